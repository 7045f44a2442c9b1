/*
 * Outer header of the binary library file and the body it wraps. The file starts with the tag
 * "hdfm", written as "mfdh" when the file's ints are little-endian (isMustReverse is then false),
 * then the header length and the file length (which must be the file's size); the rest of the
 * header (an unknown int, the version string ...) is kept as it is. The body after the header is
 * stored encrypted with AES-128 in ECB mode under the format's fixed key: all of it, or only its
 * first bytes when the header's crypt size (the int at header offset 92) is set. A body whose decrypted
 * bytes start with a zlib header is compressed and is inflated. fileData holds the decoded body;
 * write stores a rebuilt body the same way behind the same header.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using calriVio.Core.iTunes.Util.AES;

namespace calriVio.Core.iTunes.LibraryAnalyze
{
	public class Hdfm
	{
		/// <summary>
		/// Key of the library file format's encryption (16 ASCII bytes, AES-128).
		/// </summary>
		private const string ItlKey = "BHUILuilfghuila3";

		private const int CryptSizeOffset = 92;

		/// <summary>
		/// Decoded body: the blocks that ParseLibrary.drain walks.
		/// </summary>
		public byte[] fileData;

		/// <summary>
		/// True when the file's ints are big-endian ("hdfm"), so their bytes must be reversed.
		/// </summary>
		public bool isMustReverse;

		private byte[] header;

		private bool isCompressed;

		public static Hdfm read(BinaryReader reader, long fileLength)
		{
			Hdfm hdr = new Hdfm();
			byte[] tag = reader.ReadBytes(4);
			string tagText = Encoding.ASCII.GetString(tag);
			if (tagText == "hdfm")
			{
				hdr.isMustReverse = true;
			}
			else if (tagText == "mfdh")
			{
				hdr.isMustReverse = false;
			}
			else
			{
				throw new ItlException("Not a library file: it starts with \"" + tagText + "\"");
			}
			byte[] headerLengthBytes = reader.ReadBytes(4);
			int headerLength = Util.ToInt32(headerLengthBytes, 0, hdr.isMustReverse);
			if (headerLength < 16 || headerLength > fileLength)
			{
				throw new ItlException("Invalid library header length " + headerLength);
			}
			hdr.header = new byte[headerLength];
			Array.Copy(tag, hdr.header, 4);
			Array.Copy(headerLengthBytes, 0, hdr.header, 4, 4);
			if (reader.Read(hdr.header, 8, headerLength - 8) != headerLength - 8)
			{
				throw new ItlException("Library header is cut short");
			}
			int storedLength = Util.ToInt32(hdr.header, 8, hdr.isMustReverse);
			if (storedLength != fileLength)
			{
				throw new ItlException("Library file is " + fileLength + " bytes, its header says " + storedLength);
			}

			byte[] body = reader.ReadBytes((int)(fileLength - headerLength));
			if (body.Length != fileLength - headerLength)
			{
				throw new ItlException("Library body is cut short");
			}
			hdr.crypt(body, false);
			hdr.isCompressed = body.Length > 1 && body[0] == 0x78 && (body[0] * 256 + body[1]) % 31 == 0;
			hdr.fileData = hdr.isCompressed ? inflate(body) : body;
			return hdr;
		}

		/// <summary>
		/// Skips an hdfm block met inside the body; drain has read its first localRead bytes.
		/// </summary>
		public static void readInline(BinaryReader reader, int length, int localRead, bool isMustReverse)
		{
			int remaining = length - localRead;
			if (remaining < 0 || reader.ReadBytes(remaining).Length != remaining)
			{
				throw new ItlException("Inline hdfm block of " + length + " bytes is cut short");
			}
		}

		/// <summary>
		/// Writes this header, with the new file length, and data encoded as the body was read.
		/// </summary>
		public void write(BinaryWriter writer, byte[] data)
		{
			byte[] body = isCompressed ? deflate(data) : (byte[])data.Clone();
			crypt(body, true);
			byte[] newHeader = (byte[])header.Clone();
			Array.Copy(Util.GetBytes(newHeader.Length + body.Length, 4), 0, newHeader, 8, 4);
			if (!isMustReverse)
			{
				Array.Reverse(newHeader, 8, 4);
			}
			writer.Write(newHeader);
			writer.Write(body);
			writer.Flush();
		}

		/// <summary>
		/// Encrypts or decrypts in place the whole 16-byte blocks within the crypt size.
		/// </summary>
		private void crypt(byte[] body, bool encrypt)
		{
			int cryptSize = body.Length;
			if (header.Length >= CryptSizeOffset + 4)
			{
				int headerCryptSize = Util.ToInt32(header, CryptSizeOffset, isMustReverse);
				if (headerCryptSize > 0 && headerCryptSize < cryptSize)
				{
					cryptSize = headerCryptSize;
				}
			}
			cryptSize -= cryptSize % 16;
			if (cryptSize == 0)
			{
				return;
			}
			byte[] part = new byte[cryptSize];
			Array.Copy(body, part, cryptSize);
			// ECB works block by block, so the padded encryption's first cryptSize bytes are the
			// blocks themselves; its added padding block is dropped.
			part = encrypt ? AESEncDecCode.Encrypt(ItlKey, part) : AESEncDecCode.Decrypt(ItlKey, part);
			Array.Copy(part, body, cryptSize);
		}

		private static byte[] inflate(byte[] zlibData)
		{
			using (MemoryStream output = new MemoryStream())
			using (DeflateStream deflate = new DeflateStream(new MemoryStream(zlibData, 2, zlibData.Length - 2), CompressionMode.Decompress))
			{
				deflate.CopyTo(output);
				return output.ToArray();
			}
		}

		/// <summary>
		/// zlib stream: header 78 9C, deflate data, Adler-32 of data (big-endian).
		/// </summary>
		private static byte[] deflate(byte[] data)
		{
			MemoryStream output = new MemoryStream();
			output.WriteByte(0x78);
			output.WriteByte(0x9C);
			using (DeflateStream deflate = new DeflateStream(output, CompressionMode.Compress, true))
			{
				deflate.Write(data, 0, data.Length);
			}
			uint a = 1, b = 0;
			foreach (byte d in data)
			{
				a = (a + d) % 65521;
				b = (b + a) % 65521;
			}
			output.Write(Util.GetBytes((int)((b << 16) | a), 4), 0, 4);
			return output.ToArray();
		}
	}
}
