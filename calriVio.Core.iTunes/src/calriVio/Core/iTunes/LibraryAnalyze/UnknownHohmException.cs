/*
 * Defines the exception raised when a hohm type code is not handled; it keeps the raw type and
 * bytes and builds its message only when Message is read. The message gives the type in decimal
 * and hex, a hex dump of at most 64 bytes and a printable-character view of at most 96 bytes. Each
 * view ends with " ..." when it is cut short.
 */
using System;
namespace calriVio.Core.iTunes.LibraryAnalyze
{
	public class UnknownHohmException : ItlException
	{
		private int hohmType;

		private byte[] contents;

		public UnknownHohmException(int hohmType, byte[] contents)
			: base((string)null)
		{
			this.hohmType = hohmType;
			this.contents = contents;
		}

		public override string Message
		{
			get
			{
                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
				stringBuilder.Append("Unknown type：");
				stringBuilder.Append(this.hohmType);
				// The hex form follows the decimal with no separator, so type 26 prints as
				// "Unknown type：261A".
				stringBuilder.Append(string.Format("{0:X}", this.hohmType));
				int len = System.Math.Min(this.contents.Length, 64);
				stringBuilder.Append('\n');
				stringBuilder.Append("Hex:");
				for (int i = 0; i < len; i++)
				{
					stringBuilder.Append(' ');
					stringBuilder.Append(string.Format("{0:X2}", this.contents[i] & 255));
				}
				if (len < this.contents.Length)
				{
					stringBuilder.Append(" ...");
				}
				len = System.Math.Min(this.contents.Length, 96);
				stringBuilder.Append('\n');
				stringBuilder.Append("ASCII：");
				for (int i = 0; i < len; i++)
				{
					int i2 = this.contents[i] & 255;
					// Only bytes 32 to 126 appear as characters; every other byte shows as '.', so
					// 41 00 42 prints as "A.B".
					if (i2 >= 32 && i2 <= 126)
					{
						stringBuilder.Append((char)i2);
					}
					else
					{
						stringBuilder.Append('.');
					}
				}
				if (len < this.contents.Length)
				{
					stringBuilder.Append(" ...");
				}
				return stringBuilder.ToString();
			}
		}
	}
}
