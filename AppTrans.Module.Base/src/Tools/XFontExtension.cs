/*
 * IsSupport, which HistoryExport.BulidFont asks of each font it tries: whether the font has a
 * glyph for every character of the text. PDFsharp keeps its glyph tables internal, so the font is
 * asked through Windows GDI (GetGlyphIndicesW), which marks the characters the font lacks.
 * Control characters (line breaks) need no glyph.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using PdfSharp.Drawing;

namespace PdfSharp.Extensions
{
    public static class XFontExtension
    {
        private const uint GGI_MARK_NONEXISTING_GLYPHS = 1;
        private const uint GDI_ERROR = 0xFFFFFFFF;

        public static bool IsSupport(this XFont font, string text)
        {
            string chars = new string((text ?? "").Where(c => !char.IsControl(c)).ToArray());
            if (chars.Length == 0)
            {
                return true;
            }
            using (Font gdiFont = new Font(font.GdiFontFamily ?? new FontFamily(font.Name), (float)font.Size))
            using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                IntPtr hdc = graphics.GetHdc();
                IntPtr hfont = gdiFont.ToHfont();
                IntPtr oldFont = SelectObject(hdc, hfont);
                try
                {
                    ushort[] indices = new ushort[chars.Length];
                    uint count = GetGlyphIndicesW(hdc, chars, chars.Length, indices, GGI_MARK_NONEXISTING_GLYPHS);
                    return count != GDI_ERROR && indices.All(i => i != 0xFFFF);
                }
                finally
                {
                    SelectObject(hdc, oldFont);
                    DeleteObject(hfont);
                    graphics.ReleaseHdc(hdc);
                }
            }
        }

        [DllImport("gdi32.dll", CharSet = CharSet.Unicode)]
        private static extern uint GetGlyphIndicesW(IntPtr hdc, string text, int count, [Out] ushort[] indices, uint flags);

        [DllImport("gdi32.dll")]
        private static extern IntPtr SelectObject(IntPtr hdc, IntPtr obj);

        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr obj);
    }
}
