/*
 * Holds eleven numeric fields, plus constants for BMP header sizes, compression codes and GDI+
 * pixel formats. anj returns a new instance with every field copied. All fields are value types,
 * so the copy shares nothing with its source.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Supports
{
	internal class D01
	{
		/// <summary>
		/// These values match the byte sizes of the BMP core, info, V4 and V5 headers.
		/// </summary>
		internal const uint CoreHeaderSize = 12u;

		internal const uint InfoHeaderSize = 40u;

		internal const uint V4HeaderSize = 108u;

		internal const uint V5HeaderSize = 124u;

		/// <summary>
		/// These match the BMP compression field codes 0 to 6.
		/// </summary>
		internal const uint CompressionRgb = 0u;

		internal const uint CompressionRle8 = 1u;

		internal const uint CompressionRle4 = 2u;

		internal const uint CompressionBitFields = 3u;

		internal const uint CompressionJpeg = 4u;

		internal const uint CompressionPng = 5u;

		internal const uint CompressionAlphaBitFields = 6u;

		/// <summary>
		/// These values match System.Drawing.Imaging.PixelFormat: the low byte is an index, the
		/// next byte is bits per pixel, and the higher bits are the flags listed here. Example:
		/// 198659 is 0x30803, which is 8 bits with the indexed and GDI flags.
		/// </summary>
		internal const uint PixelFormatUndefined = 0u;

		internal const uint PixelFormatIndexed = 65536u;

		internal const uint PixelFormatGdi = 131072u;

		internal const uint PixelFormatAlpha = 262144u;

		internal const uint PixelFormatPAlpha = 524288u;

		internal const uint PixelFormatExtended = 1048576u;

		internal const uint PixelFormatCanonical = 2097152u;

		internal const uint PixelFormat1bppIndexed = 196865u;

		internal const uint PixelFormat4bppIndexed = 197634u;

		internal const uint PixelFormat8bppIndexed = 198659u;

		internal const uint PixelFormat16bppGrayScale = 1052676u;

		internal const uint PixelFormat16bppRgb555 = 135173u;

		internal const uint PixelFormat16bppRgb565 = 135174u;

		internal const uint PixelFormat16bppArgb1555 = 397319u;

		internal const uint PixelFormat24bppRgb = 137224u;

		internal const uint PixelFormat32bppRgb = 139273u;

		internal const uint PixelFormat32bppArgb = 2498570u;

		internal const uint PixelFormat32bppPArgb = 925707u;

		internal const uint PixelFormat48bppRgb = 1060876u;

		internal const uint PixelFormat64bppArgb = 3424269u;

		internal const uint PixelFormat64bppPArgb = 1851406u;

		internal uint l;

		internal uint L;

		internal uint m;

		internal ushort anh;

		internal ushort ani;

		internal uint M;

		internal uint n;

		internal uint N;

		internal uint o;

		internal uint O;

		internal uint p;
		internal D01()
		{
		}
		internal D01 anj()
		{
			checked
			{
				return new D01
				{
					l = this.l,
					L = this.L,
					m = this.m,
					anh = this.anh,
					ani = this.ani,
					M = this.M,
					n = this.n,
					N = this.N,
					o = this.o,
					O = this.O,
					p = this.p
				};
			}
		}
	}
}
