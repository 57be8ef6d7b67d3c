/*
 * Decodes GIF and BMP images into a Supports.D05 holding a header record and a color table, then
 * hands the result to a Supports.D02 sink. Each decoder fills the header and palette first and
 * calls sink.aol once. It then passes each decoded pixel row to sink.aom along with a row index
 * counted from the top. A negative status from either call stops decoding and is returned as is.
 * The rest of the document holds image type codes with their names and file extensions, an
 * exception carrying a numeric error code, a settings holder for D07 areas, and the GIF image
 * descriptor record.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GALDALIA.NetBarcodeReaderTrial.Supports;

namespace GALDALIA.NetBarcodeReaderTrial.Resources
{
	internal class D01
	{
		/// <summary>
		/// Reads the GIF header and any extensions, then the image descriptor and the LZW minimum
		/// code size, builds the header and palette, and hands pixel decoding to DecodeImage.
		/// </summary>
		internal static int Decode(Supports.D02 sink, Supports.B01 stream)
		{
			stream.amn(0L);
			D04 screen = new D04();
			screen.amd = new byte[6];
			stream.amq(screen.amd, 0, 6);
			screen.ame = stream.bte(false);
			screen.amf = stream.bte(false);
			screen.amg = stream.amn();
			screen.amh = stream.amn();
			screen.ami = stream.amn();
			// Default palette is grayscale, so entry i is (i, i, i) for all 256 entries. A global
			// or local color map overwrites only as many leading entries as it holds.
			byte[] palette = new byte[768];
			int index = 0;
			int offset = 0;
			while (offset < 768)
			{
				palette[offset] = (byte)index;
				palette[offset + 1] = (byte)index;
				palette[offset + 2] = (byte)index;
				offset += 3;
				index++;
			}
			if ((screen.amg & 128) != 0)
			{
				ReadColorMap(screen.amg & 7, palette, stream);
			}
			byte marker = stream.amn();
			D05 control = new D05();
			control.auq = 0;
			control.aus = 0;
			// 33 opens a GIF extension and 44 opens an image descriptor. Extensions are consumed
			// one after another until a byte other than 33 follows.
			if (marker == 33)
			{
				while (marker == 33)
				{
					marker = stream.amn();
					// Graphic control extension: the size byte, packed flags, a two-byte delay and
					// a transparent index are kept in control; its zero terminator is consumed by
					// the loop below.
					if (marker == 249)
					{
						control.aup = stream.amn();
						control.auq = stream.amn();
						control.aur = stream.btc();
						control.aus = stream.amn();
					}
					// Skips data sub-blocks, each a length byte followed by that many bytes, until
					// a zero length ends the chain.
					do
					{
						marker = stream.amn();
						stream.amo((long)(marker & 255));
					}
					while (marker != 0);
					marker = stream.amn();
				}
			}
			else
			{
				// Without an extension, bytes are skipped until the image separator 44 appears.
				if (marker != 44)
				{
					while (marker != 44)
					{
						marker = stream.amn();
					}
				}
			}
			D02 descriptor = new D02();
			descriptor.Left = stream.bte(false);
			descriptor.Top = stream.bte(false);
			descriptor.Width = stream.bte(false);
			descriptor.Height = stream.bte(false);
			descriptor.Flags = (short)(stream.amn() & 255);
			Supports.D05 image = new Supports.D05();
			image.Header = new Supports.D01();
			if ((control.auq & 1) != 0)
			{
				image.Header.O = 0u;
			}
			else
			{
				image.Header.O = 0u;
			}
			// A local color table overwrites the global one, or the grayscale default, in the same
			// palette buffer.
			if ((descriptor.Flags & 128) != 0)
			{
				ReadColorMap(descriptor.Flags & 7, palette, stream);
			}
			marker = stream.amn();
			// The LZW minimum code size is stored in the high byte of Flags, above the packed
			// descriptor byte; DecodeImage reads it back from there.
			descriptor.Flags |= (short)((marker & 255) << 8);
			FillHeader(descriptor, image);
			// FillHeader sets ani to 8 or 4, so the table has 256 or 16 entries, each copied from
			// three consecutive palette bytes.
			int colorCount = 1 << image.Header.ani;
			image.ColorTable = new Supports.D04[colorCount];
			for (int i = 0; i < colorCount; i++)
			{
				image.ColorTable[i] = new Supports.D04();
			}
			index = 0;
			for (int i = 0; i != colorCount; i++)
			{
				image.ColorTable[i].ava = palette[index++];
				image.ColorTable[i].avb = palette[index++];
				image.ColorTable[i].avc = palette[index++];
			}
			int status = sink.aol(image);
			if (status < 0)
			{
				return status;
			}
			// ReadCode stores up to 30 sub-blocks of at most 255 bytes plus a few carried-over
			// bytes, which stays well under 30300.
			byte[] buffer = new byte[30300];
			return DecodeImage(stream, buffer, image, (int)descriptor.Flags, sink);
		}

		private static int ReadColorMap(int bits, byte[] palette, Supports.B01 stream)
		{
			// Addition binds before the shift, so bits 3 gives 1 << 4 = 16 entries, or 48 bytes
			// read.
			int count = 1 << (bits & 7) + 1;
			stream.amq(palette, 0, count * 3);
			return 0;
		}

		/// <summary>
		/// Picks the output bit depth from the descriptor's color table size: 32 to 256 colors, or
		/// exactly 2, give 8 bits per pixel, and 4, 8 or 16 give 4. For example, flags &amp; 7 = 2
		/// means 8 colors and thus 4 bits.
		/// </summary>
		private static void FillHeader(D02 descriptor, Supports.D05 image)
		{
			int colorCount = 1 << (descriptor.Flags & 7) + 1;
			byte bitCount;
			if (colorCount <= 256 && colorCount > 16)
			{
				bitCount = 8;
			}
			else
			{
				if (colorCount == 2)
				{
					bitCount = 8;
				}
				else
				{
					bitCount = 4;
				}
			}
			int stride = (int)descriptor.Width;
			short height = descriptor.Height;
			stride = Supports.D00.amu(stride, (int)bitCount);
			int imageSize = stride * (int)height;
			// These fields match the layout G01 reads from a BMP: l is the header size 40, L the
			// width, m the height, anh the planes, ani the bit count and n the pixel data size.
			image.Header.l = 40u;
			image.Header.L = (uint)descriptor.Width;
			image.Header.m = (uint)descriptor.Height;
			image.Header.anh = 1;
			image.Header.ani = bitCount;
			image.Header.M = 0u;
			image.Header.n = (uint)imageSize;
			image.Header.N = 0u;
			image.Header.o = 0u;
			image.Header.p = 0u;
		}

		/// <summary>
		/// LZW decoder. It keeps each dictionary string as a chain of entries (gu the last byte, gv
		/// the prefix code, gw the length) and writes pixels into output. Every time a full row of
		/// width pixels is collected, it emits that row to the sink.
		/// </summary>
		private static int DecodeImage(Supports.B01 stream, byte[] buffer, Supports.D05 image, int flags, Supports.D02 sink)
		{
			int previousCode = 0;
			int codeLimit = 0;
			Native.L00[] table = new Native.L00[4097];
			for (int i = 0; i < 4097; i++)
			{
				table[i] = new Native.L00();
			}
			// A zero or above-8 code size is replaced by (flags & 7) + 1, the color table bit
			// count. For example, flags & 7 = 7 gives 8, so clearCode is 256 and endCode is 257.
			if (flags >> 8 == 0)
			{
				flags = (short)((flags & 7) + 1 << 8);
			}
			int minCodeSize = flags >> 8;
			int clearCode = 1 << (flags >> 8);
			int endCode = clearCode + 1;
			if (minCodeSize > 8)
			{
				flags = (flags & 7) + 1 << 8;
				minCodeSize = flags >> 8;
				clearCode = 1 << (flags >> 8);
				endCode = clearCode + 1;
			}
			bool interlaced;
			if ((flags & 64) != 0)
			{
				interlaced = true;
			}
			else
			{
				interlaced = false;
			}
			// Holds pixels not yet emitted as a row; one code can add many pixels, so the buffer
			// is sized well past a single row.
			byte[] output = new byte[(long)(image.Header.L * 10u + 500u)];
			int scanLineBytes = Supports.D00.amu((int)image.Header.L, (int)image.Header.ani);
			int pass = 0;
			int row = 0;
			int rowCount = 0;
			int pending = 0;
			// kd is the bit position in buffer, ka the bits still unread there, kc the current
			// code width and kb the mask for that width.
			D00 decoder = new D00();
			decoder.kd = 0;
			decoder.ka = 0;
			decoder.kc = (short)(minCodeSize + 1);
			decoder.kb = (1 << decoder.kc) - 1;
			int nextCode = clearCode + 2;
			// The stream must start with a clear code, otherwise -3 is returned before anything is
			// written.
			int code = ReadCode(stream, decoder, buffer);
			if (code != clearCode)
			{
				return -3;
			}
			for (int i = 0; i < 256; i++)
			{
				table[i].gu = (byte)i;
				table[i].gw = 1;
				table[i].gv = -1;
			}
			nextCode = clearCode + 2;
			codeLimit = 1 << decoder.kc;
			int firstCode = ReadCode(stream, decoder, buffer);
			output[pending++] = (byte)firstCode;
			previousCode = firstCode;
			while (true)
			{
				code = ReadCode(stream, decoder, buffer);
				if (code == endCode)
				{
					break;
				}
				// Once every row has been emitted, any remaining codes are ignored.
				if (rowCount >= image.Header.m)
				{
					return 0;
				}
				if (code == clearCode)
				{
					for (int i = 0; i < 256; i++)
					{
						table[i].gu = (byte)i;
						table[i].gw = 1;
						table[i].gv = -1;
					}
					decoder.kc = (short)(minCodeSize + 1);
					decoder.kb = (1 << decoder.kc) - 1;
					nextCode = clearCode + 2;
					codeLimit = 1 << decoder.kc;
					code = ReadCode(stream, decoder, buffer);
					output[pending++] = (byte)code;
					previousCode = code;
				}
				else if (code < nextCode)
				{
					// Known code: its string is written backward from the end of the new pixels by
					// walking the gv chain. The new entry is previousCode's string plus this
					// string's first byte.
					table[nextCode].gw = table[previousCode].gw + 1;
					int entry = code;
					// A corrupt length or one that would overrun output ends decoding quietly with
					// 0.
					if (table[code].gw < 0 || pending + table[code].gw > output.Length)
					{
						return 0;
					}
					pending += table[code].gw;
					int position = pending - 1;
					while (entry >= 0)
					{
						if (position < 0)
						{
							return 0;
						}
						output[position--] = table[entry].gu;
						entry = table[entry].gv;
					}
					position++;
					table[nextCode].gu = output[position];
					table[nextCode].gv = previousCode;
					previousCode = code;
					if (nextCode < 4096)
					{
						nextCode++;
					}
					// Code width grows when the next free code reaches 1 << kc, capped at 12 bits.
					// With minCodeSize 2, codes start 3 bits wide, and at nextCode 8 they widen to
					// 4 bits with codeLimit 16.
					if (nextCode == codeLimit)
					{
						if (decoder.kc != 12)
						{
							decoder.kc++;
						}
						decoder.kb = (1 << decoder.kc) - 1;
						codeLimit <<= 1;
					}
				}
				else if (code == nextCode)
				{
					// Code not yet in the table: its string is previousCode's string followed by
					// that string's own first byte, so the chain is written one position earlier.
					table[nextCode].gw = table[previousCode].gw + 1;
					int entry = previousCode;
					if (table[nextCode].gw < 1 || pending + table[nextCode].gw > output.Length)
					{
						return 0;
					}
					pending += table[nextCode].gw;
					int position = pending - 2;
					while (entry >= 0)
					{
						if (position < 0)
						{
							return 0;
						}
						output[position--] = table[entry].gu;
						entry = table[entry].gv;
					}
					position++;
					table[nextCode].gu = output[position];
					table[nextCode].gv = previousCode;
					// Copies the first byte into the final slot to complete the string.
					output[pending - 1] = output[position];
					previousCode = code;
					if (nextCode < 4096)
					{
						nextCode++;
					}
					if (nextCode == codeLimit)
					{
						if (decoder.kc != 12)
						{
							decoder.kc++;
						}
						decoder.kb = (1 << decoder.kc) - 1;
						codeLimit <<= 1;
					}
				}
				else
				{
					// Any code above nextCode, including the 32767 that ReadCode returns on a
					// short read, ends decoding with 0.
					return 0;
				}
				while (pending >= image.Header.L)
				{
					// Packs 1- or 4-bit pixels into the start of output in place before the row
					// goes to the sink.
					if (image.Header.ani <= 4)
					{
						PackPixels(output, (int)image.Header.L, (int)image.Header.ani);
					}
					// Rows go out in order unless the image is interlaced and at least 8 rows
					// tall.
					if (!interlaced || image.Header.m < 8u)
					{
						row = rowCount;
					}
					int status = sink.aom(output, row, scanLineBytes);
					if (status < 0)
					{
						return status;
					}
					if (pending > image.Header.L)
					{
						// Moves pixels past the emitted row to the front so that the next row
						// starts at index 0.
						Array.Copy(output, (long)image.Header.L, output, 0L, pending - image.Header.L);
					}
					pending -= (int)image.Header.L;
					rowCount++;
					// GIF interlace passes start at rows 0, 4, 2 and 1 with steps 8, 8, 4 and 2.
					// For height 10, rows are emitted as 0, 8, 4, 2, 6, 1, 3, 5, 7, 9.
					if (interlaced)
					{
						if (pass == 0)
						{
							row += 8;
							if (row >= image.Header.m)
							{
								row = 4;
								pass++;
							}
						}
						else if (pass == 1)
						{
							row += 8;
							if (row >= image.Header.m)
							{
								row = 2;
								pass++;
							}
						}
						else if (pass == 2)
						{
							row += 4;
							if (row >= image.Header.m)
							{
								row = 1;
								pass++;
							}
						}
						else if (pass == 3)
						{
							row += 2;
						}
					}
				}
			}
			return 0;
		}

		private static int ReadCode(Supports.B01 stream, D00 state, byte[] buffer)
		{
			// Refills only when fewer unread bits remain than the current code width.
			if (state.ka < (state.kc & 65535))
			{
				int count;
				if (state.ka != 0)
				{
					// kd + ka always equals the bits loaded, so the unread bits sit at the end of
					// the buffer. Copying ceil(ka / 8) bytes from kd >> 3 and keeping kd & 7
					// preserves their bit offset.
					int source = state.kd >> 3;
					count = state.ka / 8;
					if (state.ka % 8 != 0)
					{
						count++;
					}
					for (int i = 0; i != (count & 255); i++)
					{
						buffer[i] = buffer[source++];
					}
					state.kd &= 7;
				}
				else
				{
					count = 0;
					state.kd = 0;
				}
				int blocks = 0;
				int blockSize = 1;
				// Caps one refill at 30 sub-blocks; a zero-length block also stops it.
				int maxBlocks = 117;
				if (maxBlocks > 30)
				{
					maxBlocks = 30;
				}
				while (blocks != maxBlocks && blockSize != 0)
				{
					blockSize = stream.amn() & 255;
					if (blockSize != 0)
					{
						int read = stream.amq(buffer, count, blockSize);
						if (read != blockSize)
						{
							// 32767 is above any table code, so DecodeImage treats it as the end.
							return 32767;
						}
						count += blockSize;
						state.ka = state.ka + blockSize * 8;
						blocks++;
					}
				}
			}
			// Codes are packed LSB first. Three bytes hold at least 24 bits, enough for a 12-bit
			// code shifted by up to 7 bits.
			int position = state.kd >> 3;
			int bits = buffer[position + 2] & 255;
			bits <<= 8;
			bits |= buffer[position + 1] & 255;
			bits <<= 8;
			bits |= buffer[position] & 255;
			int code = bits >> (state.kd & 7) & state.kb;
			state.kd += state.kc;
			state.ka -= state.kc;
			return code;
		}

		private static void PackPixels(byte[] data, int width, int bitCount)
		{
			// Takes the low bit of each pixel, most significant bit first, and writes the last
			// partial byte even if it is empty.
			if (bitCount == 1)
			{
				int packed = 0;
				int target = 0;
				int mask = 128;
				for (int i = 0; i < width; i++)
				{
					if ((data[i] & 1) != 0)
					{
						packed |= mask;
					}
					mask >>= 1;
					if (mask == 0)
					{
						mask = 128;
						data[target] = (byte)packed;
						packed = 0;
						target++;
					}
				}
				data[target] = (byte)packed;
				return;
			}
			// Two pixels per byte, with the first pixel in the high nibble.
			if (bitCount == 4)
			{
				int target = 0;
				int source = 0;
				while (source < width)
				{
					data[target] = (byte)(data[source] << 4);
					data[target] |= (byte)(data[source + 1] & 15);
					source += 2;
					target++;
				}
			}
		}
	}

	internal class G01
	{
		private const uint BitmapSignature = 16973u;

		internal static int Decode(Supports.D02 sink, Supports.B01 stream)
		{
			// Reads the BMP file header and the info header, or the 12-byte core header, then the
			// palette, and after that seeks to the pixel data and passes rows to ReadRows.
			bool topDown = false;
			stream.amn(0L);
			G00 fileHeader = new G00();
			fileHeader.qu = stream.btb();
			fileHeader.qv = stream.btf(false);
			fileHeader.qw = stream.amn(false);
			fileHeader.qx = stream.amn(false);
			fileHeader.qy = stream.btf(false);
			Supports.D05 image = new Supports.D05();
			image.Header = new Supports.D01();
			image.Header.l = stream.btf(false);
			int headerSize = (int)image.Header.l;
			// A 12-byte core header is normalized into the 40-byte layout, with the image size
			// computed as stride times height.
			if (image.Header.l == 12u)
			{
				image.Header.L = stream.amn(false);
				image.Header.m = stream.amn(false);
				image.Header.anh = stream.amn(false);
				image.Header.ani = stream.amn(false);
				image.Header.l = 40u;
				image.Header.M = 0u;
				image.Header.n = (uint)(Supports.D00.amu((int)image.Header.L, (int)image.Header.ani) * (long)image.Header.m);
				image.Header.N = 0u;
				image.Header.o = 0u;
				image.Header.O = 0u;
				image.Header.p = 0u;
			}
			else
			{
				image.Header.L = stream.btf(false);
				// A negative height marks rows stored top-down; its magnitude is the row count.
				int height = stream.btg(false);
				if (height < 0)
				{
					image.Header.m = (uint)(-height);
					topDown = true;
				}
				else
				{
					image.Header.m = (uint)height;
				}
				image.Header.anh = stream.amn(false);
				image.Header.ani = stream.amn(false);
				image.Header.M = stream.btf(false);
				image.Header.n = stream.btf(false);
				image.Header.N = stream.btf(false);
				image.Header.o = stream.btf(false);
				image.Header.O = stream.btf(false);
				image.Header.p = stream.btf(false);
			}
			// The palette follows the 14-byte file header and the info header.
			stream.amn((long)(14 + headerSize));
			if (image.Header.ani <= 8)
			{
				image.ColorTable = new Supports.D04[1 << image.Header.ani];
				for (int i = 0; i < image.ColorTable.Length; i++)
				{
					image.ColorTable[i] = new Supports.D04();
				}
				// Core header palette entries have three bytes, and the other headers have four,
				// where auz takes the fourth. Bytes are assigned to avc, avb and ava in that
				// order.
				if (headerSize == 12)
				{
					for (int i = 0; i < image.ColorTable.Length; i++)
					{
						image.ColorTable[i].avc = stream.amn();
						image.ColorTable[i].avb = stream.amn();
						image.ColorTable[i].ava = stream.amn();
					}
				}
				else
				{
					for (int i = 0; i < image.ColorTable.Length; i++)
					{
						image.ColorTable[i].avc = stream.amn();
						image.ColorTable[i].avb = stream.amn();
						image.ColorTable[i].ava = stream.amn();
						image.ColorTable[i].auz = stream.amn();
					}
				}
			}
			else if (image.Header.ani == 16)
			{
				image.ColorTable = new Supports.D04[256];
				for (int i = 0; i < image.ColorTable.Length; i++)
				{
					image.ColorTable[i] = new Supports.D04();
				}
				// For 16-bit images, a 256-entry table is filled by D00.amv instead of being read
				// from the file.
				Supports.D00.amv(image);
			}
			// qy is the offset of the pixel data from the start of the file.
			stream.amn((long)fileHeader.qy);
			int status = sink.aol(image);
			if (status < 0)
			{
				return status;
			}
			return ReadRows(image, stream, sink, topDown);
		}

		private static int ReadRows(Supports.D05 image, Supports.B01 stream, Supports.D02 sink, bool topDown)
		{
			// Each row is read as exactly stride bytes; a short read returns -1.
			int stride = Supports.D00.amu((int)image.Header.L, (int)image.Header.ani);
			if (stride <= 0)
			{
				return -1;
			}
			byte[] line = new byte[stride];
			if (topDown)
			{
				for (int row = 0; row < image.Header.m; row++)
				{
					if (stream.amq(line, 0, line.Length) != line.Length)
					{
						return -1;
					}
					int status = sink.aom(line, row, line.Length);
					if (status < 0)
					{
						return status;
					}
				}
			}
			else
			{
				// Bottom-up files store the last row first. With height 3, the first line read is
				// passed as row 2.
				for (int row = (int)image.Header.m - 1; row >= 0; row--)
				{
					if (stream.amq(line, 0, line.Length) != line.Length)
					{
						return -1;
					}
					int status = sink.aom(line, row, line.Length);
					if (status < 0)
					{
						return status;
					}
				}
			}
			return 0;
		}
	}
}
namespace GALDALIA.NetBarcodeReaderTrial.Native
{
	/// <summary>
	/// Image type codes from -1 to 8, with TypeCount being the number of codes from 0 upward.
	/// </summary>
	internal class D04
	{
		internal const int Invalid = -1;

		internal const int Undefined = 0;

		internal const int Bmp = 1;

		internal const int Gif = 2;

		internal const int Jpeg = 3;

		internal const int Png = 4;

		internal const int Tiff = 5;

		internal const int Jp2 = 6;

		internal const int Dicom = 7;

		internal const int Pdf = 8;

		internal const int TypeCount = 9;

		/// <summary>
		/// Codes outside -1 to 8 map to "Undefined".
		/// </summary>
		internal static string GetTypeName(int type)
		{
			int num = type;
			string result;
			switch (num)
			{
				case -1:
					result = "Invalid";
					break;
				case 0:
					result = "Undefined";
					break;
				case 1:
					result = "BMP";
					break;
				case 2:
					result = "GIF";
					break;
				case 3:
					result = "JPEG";
					break;
				case 4:
					result = "PNG";
					break;
				case 5:
					result = "TIFF";
					break;
				case 6:
					result = "JP2";
					break;
				case 7:
					result = "DICOM";
					break;
				case 8:
					result = "PDF";
					break;
				default:
					result = "Undefined";
					break;
			}
			return result;
		}

		/// <summary>
		/// Matches the extension without regard to case; an unknown extension gives -1 (Invalid),
		/// not 0.
		/// </summary>
		internal static int GetFileType(string fileName)
		{
			fileName = fileName.ToLower();
			int result;
			if (fileName.EndsWith(".bmp"))
			{
				result = 1;
			}
			else
			{
				if (fileName.EndsWith(".gif"))
				{
					result = 2;
				}
				else
				{
					if (fileName.EndsWith(".jpg") || fileName.EndsWith(".jpeg"))
					{
						result = 3;
					}
					else
					{
						if (fileName.EndsWith(".png"))
						{
							result = 4;
						}
						else
						{
							if (fileName.EndsWith(".tif") || fileName.EndsWith(".tiff"))
							{
								result = 5;
							}
							else
							{
								if (fileName.EndsWith(".dcm"))
								{
									result = 7;
								}
								else
								{
									if (fileName.EndsWith(".jp2"))
									{
										result = 6;
									}
									else
									{
										if (fileName.EndsWith(".pdf"))
										{
											result = 8;
										}
										else
										{
											result = -1;
										}
									}
								}
							}
						}
					}
				}
			}
			return result;
		}
	}

	/// <summary>
	/// Exception carrying an integer code, 12 when none is given. Its message is looked up by
	/// passing the code to A02.brj.
	/// </summary>
	internal class E00 : Exception
	{
		private int errorCode;

		internal E00()
		{
			this.errorCode = 12;
		}

		internal E00(int code)
		{
			this.errorCode = code;
		}

		internal string GetErrorMessage()
		{
			return A02.brj(this.errorCode);
		}

		internal int ErrCode
		{
			get
			{
				return this.errorCode;
			}
		}
	}

	internal class J03 : J00
	{
		internal J03() : base(65536)
		{
		}
	}
}
namespace GALDALIA.NetBarcodeReaderTrial.Supports
{
	public class D06
	{
		private List<D07> areas;

		private bool maxOneBarcodePerPage;

		public D06()
		{
			this.areas = new List<D07>();
			this.maxOneBarcodePerPage = false;
		}

		public List<D07> wd()
		{
			return this.areas;
		}

		public void we(List<D07> areas)
		{
			this.areas = areas;
		}

		/// <summary>
		/// True when the list is null, which we allows, or empty.
		/// </summary>
		public bool wf()
		{
			return this.areas == null || this.areas.Count == 0;
		}

		public bool wg()
		{
			return this.maxOneBarcodePerPage;
		}

		public void wh(bool isMaxOneBarcodePerPage)
		{
			this.maxOneBarcodePerPage = isMaxOneBarcodePerPage;
		}
	}
}
namespace GALDALIA.NetBarcodeReaderTrial.Supports
{
	internal class A05
	{
		internal int xb;

		internal byte[] xc;

		internal short[] xd;

		internal short[] xe;

		internal short xf;

		internal short xg;

		internal int xh;

		internal A012 xi;

		internal A012 xj;

		internal A01[] xk;

		internal A01[] xl;

		internal int xm;

		internal int xn;

		internal int xo;

		internal int xp;

		internal int xq;
	}
}
namespace GALDALIA.NetBarcodeReaderTrial.Resources
{
	/// <summary>
	/// Flags holds the packed descriptor byte in its low byte; D01.Decode later adds the LZW
	/// minimum code size in the high byte.
	/// </summary>
	internal class D02
	{
		internal short Left;

		internal short Top;

		internal short Width;

		internal short Height;

		internal short Flags;
	}
}
