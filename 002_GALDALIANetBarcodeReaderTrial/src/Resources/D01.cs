using System;
using System.Collections;
using System.Collections.Generic;
using GALDALIA.NetBarcodeReaderTrial.Supports;

namespace GALDALIA.NetBarcodeReaderTrial.Resources
{
	internal class D01
	{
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
			if (marker == 33)
			{
				while (marker == 33)
				{
					marker = stream.amn();
					if (marker == 249)
					{
						control.aup = stream.amn();
						control.auq = stream.amn();
						control.aur = stream.btc();
						control.aus = stream.amn();
					}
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
			if ((descriptor.Flags & 128) != 0)
			{
				ReadColorMap(descriptor.Flags & 7, palette, stream);
			}
			marker = stream.amn();
			descriptor.Flags |= (short)((marker & 255) << 8);
			FillHeader(descriptor, image);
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
			byte[] buffer = new byte[30300];
			return DecodeImage(stream, buffer, image, (int)descriptor.Flags, sink);
		}

		private static int ReadColorMap(int bits, byte[] palette, Supports.B01 stream)
		{
			int count = 1 << (bits & 7) + 1;
			stream.amq(palette, 0, count * 3);
			return 0;
		}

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

		private static int DecodeImage(Supports.B01 stream, byte[] buffer, Supports.D05 image, int flags, Supports.D02 sink)
		{
			int previousCode = 0;
			int codeLimit = 0;
			Native.L00[] table = new Native.L00[4097];
			for (int i = 0; i < 4097; i++)
			{
				table[i] = new Native.L00();
			}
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
			byte[] output = new byte[(long)(image.Header.L * 10u + 500u)];
			int scanLineBytes = Supports.D00.amu((int)image.Header.L, (int)image.Header.ani);
			int pass = 0;
			int row = 0;
			int rowCount = 0;
			int pending = 0;
			D00 decoder = new D00();
			decoder.kd = 0;
			decoder.ka = 0;
			decoder.kc = (short)(minCodeSize + 1);
			decoder.kb = (1 << decoder.kc) - 1;
			int nextCode = clearCode + 2;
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
					table[nextCode].gw = table[previousCode].gw + 1;
					int entry = code;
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
					return 0;
				}
				while (pending >= image.Header.L)
				{
					if (image.Header.ani <= 4)
					{
						PackPixels(output, (int)image.Header.L, (int)image.Header.ani);
					}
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
						Array.Copy(output, (long)image.Header.L, output, 0L, pending - image.Header.L);
					}
					pending -= (int)image.Header.L;
					rowCount++;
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
			if (state.ka < (state.kc & 65535))
			{
				int count;
				if (state.ka != 0)
				{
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
							return 32767;
						}
						count += blockSize;
						state.ka = state.ka + blockSize * 8;
						blocks++;
					}
				}
			}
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
			stream.amn((long)(14 + headerSize));
			if (image.Header.ani <= 8)
			{
				image.ColorTable = new Supports.D04[1 << image.Header.ani];
				for (int i = 0; i < image.ColorTable.Length; i++)
				{
					image.ColorTable[i] = new Supports.D04();
				}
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
				Supports.D00.amv(image);
			}
			stream.amn((long)fileHeader.qy);
			sink.aol(image);
			ReadRows(image, stream, sink, topDown);
			return 0;
		}

		private static int ReadRows(Supports.D05 image, Supports.B01 stream, Supports.D02 sink, bool topDown)
		{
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
					stream.amq(line, 0, line.Length);
					sink.aom(line, row, line.Length);
				}
			}
			else
			{
				for (int row = (int)image.Header.m - 1; row >= 0; row--)
				{
					stream.amq(line, 0, line.Length);
					sink.aom(line, row, line.Length);
				}
			}
			return 0;
		}
	}
}
namespace GALDALIA.NetBarcodeReaderTrial.Native
{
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
					if (fileName.EndsWith(".jpg"))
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
							if (fileName.EndsWith(".tif"))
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
namespace GALDALIA.NetBarcodeReaderTrial.Native
{
	internal class D06 : B06
	{
		private const int GuardPattern = 11111;

		private ArrayList digits;

		private int[] digitPatterns = new int[]
		{
			3211,
			2221,
			2122,
			1411,
			1132,
			1231,
			1114,
			1312,
			1213,
			3112
		};

		private int[] startPatterns = new int[]
		{
			1113211,
			1112221,
			1112122,
			1111411,
			1111132,
			1111231,
			1111114,
			1111312,
			1111213,
			1113112
		};

		private int[] endPatterns = new int[]
		{
			3211111,
			2221111,
			2122111,
			1411111,
			1132111,
			1231111,
			1114111,
			1312111,
			1213111,
			3112111
		};

		public D06()
		{
			this.BuildPatternTable();
			this.digits = new ArrayList();
			this.ch = 2;
		}

		private void BuildPatternTable()
		{
			this.lo = new Hashtable();
			for (int i = 0; i < 10; i++)
			{
				this.lo[this.digitPatterns[i]] = i;
			}
			for (int i = 0; i < 10; i++)
			{
				this.lo[this.startPatterns[i]] = i + 10;
			}
			for (int i = 0; i < 10; i++)
			{
				this.lo[this.endPatterns[i]] = i + 20;
			}
			this.lo[11111] = 30;
		}

		internal override int AonGa(int type)
		{
			return (type != 59) ? -1 : 59;
		}

		internal override bool K5h61Z()
		{
			return true;
		}

		internal override double Ye4Gy()
		{
			return 9.5;
		}

		internal override double cl()
		{
			return 9.5;
		}

		internal sealed override int ck(int lineX, int lineY, int runCount, int[] runs, int orientation, int options)
		{
			int start = (runs[0] == 0) ? 3 : 1;
			int sum = runs[start];
			for (int i = 1; i < 7; i++)
			{
				sum += runs[start + i];
			}
			int best = 32767;
			int scale = 1;
			while (start + 7 <= runCount)
			{
				int threshold = sum * 7 / 10;
				if ((start == 1 || threshold < runs[start - 1] * scale) && runs[start + 7] < threshold)
				{
					int code = this.lp(runs, start, 7, 10, 10, 19, false);
					if (code >= 0)
					{
						this.cj(lineX, lineY, runs, start, 7, orientation, code, true, options);
						if (sum < best)
						{
							best = sum;
						}
					}
				}
				else if (runs[start - 1] < threshold && (start == runCount - 8 || threshold < runs[start + 7] * scale))
				{
					int code = this.lp(runs, start, 7, 10, 20, 29, false);
					if (code >= 0)
					{
						this.cj(lineX, lineY, runs, start, 7, orientation, code, false, options);
						if (sum < best)
						{
							best = sum;
						}
					}
				}
				sum -= runs[start] + runs[start + 1];
				start += 2;
				sum += runs[start + 5] + runs[start + 6];
			}
			return best;
		}

		internal override void e2PVZ(int lineIndex, int[] runs, H02 start, H02 end)
		{
			int code = this.lp(runs, 0, 7, 10, 10, 19, false);
			if (code < 10 || code >= 20)
			{
				return;
			}
			this.digits.Clear();
			this.digits.Add(code - 10);
			int position = 7;
			int digitIndex = 1;
			while (true)
			{
				if (digitIndex > 0 && digitIndex < 6)
				{
					code = this.lp(runs, position, 4, 7, 0, 9, false);
					if (code < 0 || code >= 10)
					{
						break;
					}
					this.digits.Add(code);
					position += 4;
					digitIndex++;
				}
				else
				{
					if (digitIndex == 6)
					{
						code = this.lp(runs, position, 5, 5, 30, 30, false);
						if (code != 30)
						{
							break;
						}
						position += 5;
						digitIndex = 7;
					}
					else
					{
						if (digitIndex <= 6 || digitIndex >= 12)
						{
							break;
						}
						code = this.lp(runs, position, 4, 7, 0, 9, false);
						if (code < 0 || code >= 10)
						{
							break;
						}
						this.digits.Add(code);
						position += 4;
						digitIndex++;
					}
				}
			}
			code = this.lp(runs, position, 7, 10, 20, 29, false);
			if (code < 20)
			{
				return;
			}
			this.digits.Add(code - 20);
			this.cj(this.digits, start, end);
		}

		private bool HasValidChecksum(string values)
		{
			int sum = 0;
			for (int i = values.Length - 2; i >= 0; i -= 2)
			{
				sum += (int)(values[i] * '\u0003');
			}
			for (int i = values.Length - 3; i >= 0; i -= 2)
			{
				sum += (int)values[i];
			}
			return (sum + (int)values[values.Length - 1]) % 10 == 0;
		}

		internal override string fvNS5(string values)
		{
			if (!this.HasValidChecksum(values))
			{
				return null;
			}
			string text = "";
			for (int i = 0; i < values.Length; i++)
			{
				text += (char)(values[i] + '0');
			}
			return text;
		}
	}

	internal class E02
	{
		private C05 converter;

		private A07 area;

		private byte[][] pixels;

		private int columns;

		private int rows;

		private int blockColumn;

		private int blockRow;

		private I01[] verticalPoints;

		private I01[] horizontalPoints;

		internal F06[] corners;

		public E02(C05 cnvt, F06[] pts, int cols, int rows, int blkColId, int blkRowId)
		{
			this.converter = cnvt;
			this.area = cnvt.oq;
			this.pixels = cnvt.oi;
			this.columns = cols;
			this.rows = rows;
			this.blockColumn = blkColId;
			this.blockRow = blkRowId;
			this.verticalPoints = null;
			this.horizontalPoints = null;
			this.corners = new F06[pts.Length];
			for (int i = 0; i < pts.Length; i++)
			{
				this.corners[i] = new F06(pts[i].adt, pts[i].adu);
			}
		}

		internal void Release()
		{
			this.area = null;
			this.pixels = null;
			this.corners = null;
		}

		private I01 GetCellCenter(int column, int row, int rowCount, int columnCount)
		{
			double topX = this.corners[0].adt + (this.corners[1].adt - this.corners[0].adt) * (double)(column + 1) / (double)(columnCount + 2);
			double topY = this.corners[0].adu + (this.corners[1].adu - this.corners[0].adu) * (double)(column + 1) / (double)(columnCount + 2);
			double bottomX = this.corners[3].adt + (this.corners[2].adt - this.corners[3].adt) * (double)(column + 1) / (double)(columnCount + 2);
			double bottomY = this.corners[3].adu + (this.corners[2].adu - this.corners[3].adu) * (double)(column + 1) / (double)(columnCount + 2);
			double leftX = this.corners[0].adt + (this.corners[3].adt - this.corners[0].adt) * (double)(row + 1) / (double)(rowCount + 2);
			double leftY = this.corners[0].adu + (this.corners[3].adu - this.corners[0].adu) * (double)(row + 1) / (double)(rowCount + 2);
			double rightX = this.corners[1].adt + (this.corners[2].adt - this.corners[1].adt) * (double)(row + 1) / (double)(rowCount + 2);
			double rightY = this.corners[1].adu + (this.corners[2].adu - this.corners[1].adu) * (double)(row + 1) / (double)(rowCount + 2);
			double numeratorX = (bottomX - topX) * (leftX * rightY - rightX * leftY) - (rightX - leftX) * (topX * bottomY - bottomX * topY);
			double numeratorY = (leftY - rightY) * (topX * bottomY - bottomX * topY) - (topY - bottomY) * (leftX * rightY - rightX * leftY);
			double denominator = (topX - bottomX) * (leftY - rightY) - (topY - bottomY) * (leftX - rightX);
			return new I01((int)(numeratorX / denominator + 0.5) - this.area.fr, (int)(numeratorY / denominator + 0.5) - this.area.fs);
		}

		internal int GetModule(int column, int row, int rowCount, int columnCount)
		{
			I01 point = this.GetCellCenter(column, row, rowCount, columnCount);
			int x = point.axm;
			int y = point.axn;
			if (x < 0 || x >= this.pixels.Length || y < 0 || y >= this.pixels[0].Length)
			{
				return 0;
			}
			if (this.pixels[x][y] != 0)
			{
				return 0;
			}
			return 1;
		}

		internal int ScoreTiming(int columnCount, int rowCount)
		{
			double x0 = this.corners[0].adt;
			double y0 = this.corners[0].adu;
			double x1 = this.corners[1].adt;
			double y1 = this.corners[1].adu;
			double x2 = this.corners[2].adt;
			double y2 = this.corners[2].adu;
			double x3 = this.corners[3].adt;
			double y3 = this.corners[3].adu;
			double startX = x1 + (x3 - x1) / (double)(columnCount + 2);
			double startY = y1 + (y3 - y1) / (double)(rowCount + 2);
			double endX = x2 - (x2 - x0) / (double)(columnCount + 2);
			double endY = y2 - (y2 - y0) / (double)(rowCount + 2);
			int matches = 0;
			for (int i = 0; i <= columnCount; i++)
			{
				double px = startX + (endX - startX) * (double)i / (double)columnCount;
				double py = startY + (endY - startY) * (double)i / (double)columnCount;
				int x = (int)(px + 0.5) - this.area.fr;
				int y = (int)(py + 0.5) - this.area.fs;
				if (x >= 0 && x < this.pixels.Length && y >= 0 && y < this.pixels[0].Length)
				{
					bool isDark = this.pixels[x][y] == 0;
					if (i % 2 == 0 && !isDark)
					{
						matches++;
					}
					else
					{
						if (i % 2 != 0 && isDark)
						{
							matches++;
						}
					}
				}
			}
			startX = endX;
			startY = endY;
			endX = x3 - (x3 - x1) / (double)(columnCount + 2);
			endY = y3 - (y3 - y1) / (double)(rowCount + 2);
			for (int j = 0; j <= rowCount; j++)
			{
				double px = startX + (endX - startX) * (double)j / (double)rowCount;
				double py = startY + (endY - startY) * (double)j / (double)rowCount;
				int x = (int)(px + 0.5) - this.area.fr;
				int y = (int)(py + 0.5) - this.area.fs;
				if (x >= 0 && x < this.pixels.Length && y >= 0 && y < this.pixels[0].Length)
				{
					bool isDark = this.pixels[x][y] == 0;
					if (j % 2 == 0 && !isDark)
					{
						matches++;
					}
					else
					{
						if (j % 2 != 0 && isDark)
						{
							matches++;
						}
					}
				}
			}
			matches *= 100;
			return matches / (columnCount + rowCount);
		}

		internal void AdjustCorner(int columnCount, int rowCount, int radius)
		{
			this.ScoreTiming(columnCount, rowCount);
			double cornerX = this.corners[2].adt;
			double cornerY = this.corners[2].adu;
			double rightX = 0.0;
			double rightY = 0.0;
			if (this.blockColumn == 0)
			{
				rightX = this.corners[1].adt;
				rightY = this.corners[1].adu;
			}
			double leftX = 0.0;
			double leftY = 0.0;
			if (this.blockRow == 0)
			{
				leftX = this.corners[3].adt;
				leftY = this.corners[3].adu;
			}
			int bestScore = -1;
			int minDx = -1;
			int maxDx = -1;
			int minDy = -1;
			int maxDy = -1;
			for (int dy = -radius; dy <= radius; dy++)
			{
				for (int dx = -radius; dx <= radius; dx++)
				{
					this.corners[2].adt = cornerX + (double)dx;
					this.corners[2].adu = cornerY + (double)dy;
					if (this.blockColumn == 0 && this.blockRow < this.rows - 1)
					{
						this.corners[1].adt = rightX + (double)dx;
						this.corners[1].adu = rightY + (double)dy;
					}
					if (this.blockRow == 0 && this.blockColumn < this.columns - 1)
					{
						this.corners[3].adt = leftX + (double)dx;
						this.corners[3].adu = leftY + (double)dy;
					}
					int score = this.ScoreTiming(columnCount, rowCount);
					if (score > bestScore)
					{
						bestScore = score;
						minDx = dx;
						maxDx = dx;
						minDy = dy;
						maxDy = dy;
					}
					else
					{
						if (score == bestScore)
						{
							if (dx < minDx)
							{
								minDx = dx;
							}
							else
							{
								if (dx > maxDx)
								{
									maxDx = dx;
								}
							}
							if (dy < minDy)
							{
								minDy = dy;
							}
							else
							{
								if (dy > maxDy)
								{
									maxDy = dy;
								}
							}
						}
					}
				}
			}
			int offsetX = (minDx + maxDx) / 2;
			int offsetY = (minDy + maxDy) / 2;
			this.corners[2].adt = cornerX + (double)offsetX;
			this.corners[2].adu = cornerY + (double)offsetY;
			if (this.blockColumn == 0 && this.blockRow < this.rows - 1)
			{
				this.corners[1].adt = rightX + (double)offsetX;
				this.corners[1].adu = rightY + (double)offsetY;
			}
			if (this.blockRow == 0 && this.blockColumn < this.columns - 1)
			{
				this.corners[3].adt = leftX + (double)offsetX;
				this.corners[3].adu = leftY + (double)offsetY;
			}
		}

		internal void ScanTiming(bool horizontal, int rowCount, int columnCount)
		{
			I01 first;
			I01 last;
			if (horizontal)
			{
				first = this.GetCellCenter(-1, rowCount, rowCount, columnCount);
				last = this.GetCellCenter(columnCount, rowCount, rowCount, columnCount);
			}
			else
			{
				first = this.GetCellCenter(columnCount, -1, rowCount, columnCount);
				last = this.GetCellCenter(columnCount, rowCount, rowCount, columnCount);
			}
			int startX = first.axm;
			int startY = first.axn;
			int endX = last.axm;
			int endY = last.axn;
			int deltaX = Math.Abs(endX - startX);
			int deltaY = Math.Abs(endY - startY);
			bool stepsInX = deltaX > deltaY;
			int major = stepsInX ? deltaX : deltaY;
			int minor = stepsInX ? deltaY : deltaX;
			int error = major / 2;
			int length = Math.Max(deltaX, deltaY) + 1;
			int[] samples = new int[length];
			I01[] points = new I01[length];
			int x = startX;
			int y = startY;
			for (int j = 0; j < length; j++)
			{
				points[j] = new I01(x, y);
				if (x < 0 || x >= this.pixels.Length || y < 0 || y >= this.pixels[0].Length)
				{
					samples[j] = 1;
				}
				else
				{
					samples[j] = (int)this.pixels[x][y];
				}
				error -= minor;
				bool stepMinor = false;
				if (error < 0)
				{
					stepMinor = true;
					error += major;
				}
				if (stepsInX)
				{
					if (x == endX)
					{
						break;
					}
					x = ((endX <= startX) ? (x - 1) : (x + 1));
					if (stepMinor)
					{
						y = ((endY <= startY) ? (y - 1) : (y + 1));
					}
				}
				else
				{
					if (y == endY)
					{
						break;
					}
					y = ((endY <= startY) ? (y - 1) : (y + 1));
					if (stepMinor)
					{
						x = ((endX <= startX) ? (x - 1) : (x + 1));
					}
				}
			}
			int segmentCount = 1;
			int current = samples[0];
			int segmentStart = 0;
			int[] centers = new int[Math.Max(columnCount, rowCount) + 3];
			for (int k = 1; k < length; k++)
			{
				if (samples[k] != current)
				{
					segmentCount++;
					current = samples[k];
					int center = (segmentStart + k) / 2;
					if (segmentCount < centers.Length)
					{
						centers[segmentCount] = center;
					}
					segmentStart = k;
				}
			}
			if (horizontal && segmentCount == columnCount + 2 && samples[0] == 0)
			{
				this.horizontalPoints = new I01[columnCount];
				for (int l = 0; l < columnCount; l++)
				{
					this.horizontalPoints[l] = new I01(points[centers[l + 3]].axm + this.area.fr, points[centers[l + 3]].axn + this.area.fs);
				}
				return;
			}
			if (!horizontal && segmentCount == rowCount + 2 && samples[0] == 0)
			{
				this.verticalPoints = new I01[rowCount];
				for (int m = 0; m < rowCount; m++)
				{
					this.verticalPoints[m] = new I01(points[centers[m + 3]].axm + this.area.fr, points[centers[m + 3]].axn + this.area.fs);
				}
			}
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
	internal class D02
	{
		internal short Left;

		internal short Top;

		internal short Width;

		internal short Height;

		internal short Flags;
	}
}
namespace GALDALIA.NetBarcodeReaderTrial.Native
{
	internal class E01
	{
		private string name;

		private int value;

		private bool enabled;

		private List<int> values;

		internal E01()
			: this(null, 0)
		{
		}

		internal E01(string name, int value)
		{
			this.name = name;
			this.value = value;
			this.enabled = true;
			this.values = new List<int>();
		}

		internal string GetName()
		{
			return this.name;
		}

		internal void SetName(string name)
		{
			this.name = name;
		}

		internal int GetValue()
		{
			return this.value;
		}

		internal void SetValue(int value)
		{
			this.value = value;
		}

		internal bool IsEnabled()
		{
			return this.enabled;
		}
	}
}
