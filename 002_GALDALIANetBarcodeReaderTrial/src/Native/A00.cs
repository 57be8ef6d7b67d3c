/*
 * Decodes a QR Code symbol from a thresholded image once three finder locations are known, and
 * keeps the decoded text. The constructor drives the whole pipeline. GetVersions estimates or
 * reads the version from two finder pairs. ReadFormatInfo samples both format copies and yields
 * one or two candidates. ReadCodewords walks module positions through the reader and sampler and
 * unmasks them. The constructor then splits the codewords into error-correction blocks per
 * ecBlockTable and checks each with rsDecoder, and DecodeData turns the data bytes into a string.
 * The first candidate that decodes sets result, with corner points from GetCorners; callers read
 * it through ca().
 */
using System;
using System.Collections;
using System.Drawing;

using Point = GALDALIA.NetBarcodeReaderTrial.Native.A07;
using QRCodeECB = GALDALIA.NetBarcodeReaderTrial.Native.F01;

namespace GALDALIA.NetBarcodeReaderTrial.Native
{
	internal class A00 {
		/// <summary>
		/// Shared by all instances and filled once by the static constructor. It is indexed
		/// [version - 1][ecBlock], and each entry holds one or two rows of {block count, codewords
		/// per block, data codewords per block}, as the constructor reads them.
		/// </summary>
		private static int[][][][] ecBlockTable;
		/// <summary>
		/// Stays null unless some version and format candidate decodes to a non-null string.
		/// </summary>
		private D05  result;
		
		private A011 image;
		/// <summary>
		/// In ReadFormatInfo and ReadCodewords a sample counts as dark when image.gk is below this
		/// value; ReadVersion passes it to image.brt instead.
		/// </summary>
		private int threshold;
		
		private B03 topLeft;
		private B03 topRight;
		private B03 bottomLeft;
		/// <summary>
		/// Created lazily on first use and then reused for every block of every candidate.
		/// </summary>
		private E04 rsDecoder;
		
		/// <summary>
		/// Entry i is the expected 18-bit pattern for version i + 7; ReadVersion compares sampled
		/// bits against it exactly, then by Hamming distance.
		/// </summary>
		private int[] versionInfoCodes = new int[]{31892, 34236, 39577, 42195, 48118, 51042, 55367, 58893, 63784, 68472, 70749, 76311, 79154, 84390, 87683, 92361, 96236, 102084, 102881, 110507, 110734, 117786, 119615, 126325, 127568, 133589, 136944, 141498, 145311, 150283, 152622, 158308, 161089, 167017};
		/// <summary>
		/// Compared with the 15-bit format reading after DecodeFormatInfo XORs that reading with a
		/// fixed constant.
		/// </summary>
		private int[] formatInfoCodes = new int[]{0, 1335, 2670, 3929, 4587, 5340, 7045, 7858, 9174, 9953, 10680, 11407, 12861, 14090, 14419, 15716, 17051, 18348, 18677, 19906, 21360, 22087, 22814, 23593, 24909, 25722, 27427, 28180, 28838, 30097, 31432, 32767};
		/// <summary>
		/// Total codewords per version, indexed by the version number itself, so index 0 holds an
		/// unused -1; ReadCodewords sizes each read with it, for example 26 for version 1.
		/// </summary>
		private int[] codewordCounts = new int[]{-1, 26, 44, 70, 100, 134, 172, 196, 242, 292, 346, 404, 466, 532, 581, 655, 733, 815, 901, 991, 1085, 1156, 1258, 1364, 1474, 1588, 1706, 1828, 1921, 2051, 2185, 2323, 2465, 2611, 2761, 2876, 3034, 3196, 3362, 3532, 3706};
		
		/// <summary>
		/// The 45 characters of alphanumeric mode in code order; a value v maps to
		/// alphanumericChars[v].
		/// </summary>
		private char[] alphanumericChars = new char[]{'0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z', ' ', '$', '%', '*', '+', '-', '.', '/', ':'};
		
		
		
		/// <summary>  
		/// Constructor.
		/// </summary>
		public A00(A011 mgr, int bwThrd, B03 f1, B03 f2, B03 f3) {
			// These fields must be set before GetVersions, ReadFormatInfo and ReadCodewords run,
			// because those methods read them instead of taking parameters.
			image = mgr;
			threshold = bwThrd;
			topLeft = f1;
			topRight = f2;
			bottomLeft = f3;
			// Null means neither version reading was non-zero, so result stays null.
			int[]  versions = GetVersions();
			if (versions == null) {
				return;
			}
			// Candidates are tried in GetVersions order, and the first that decodes returns from
			// the constructor.
			for (int version, i = 0; i < versions.Length; i++) {
				version = versions[i];
				// A null here means neither format copy decoded, so this version is skipped.
				QRCodeECB[] formats = ReadFormatInfo(version);
				if (formats != null) {
					G00 det = new G00(version, mgr, bwThrd, f1, f2, f3);
					D03 blkReader = new D03(version);
					int b0 = formats[0].adc;
					// A second format candidate makes ReadCodewords unmask the same samples twice,
					// once per mask, so cArrs holds one array per candidate; -1 means there is
					// only one.
					int b1 = formats.Length > 1 ? formats[1].adc : -1;
					int[][] cArrs = ReadCodewords(version, det, blkReader, b0, b1, null);
					for (int j = 0; j < cArrs.Length; j++) {
						if (rsDecoder == null) {
							rsDecoder = new E04(false);
						}
						// formats[j] pairs with cArrs[j] because both follow the same candidate
						// order.
						int ecBlock = formats[j].adb;
						int[][] tb = ecBlockTable[version-1][ecBlock];
						int n1 = tb[0][0];
						// tb has one row when all blocks are the same size and two when a second
						// group follows. Here and at tb[0][2]+1 below, the code treats
						// second-group blocks as one data codeword longer than first-group blocks.
						int n2 = ( tb.Length == 2 ? tb[1][0] : 0 );
						int numBlocks = n1 + n2;
						int[][] blocks = new int[numBlocks][];
						int k, m;
						for (k = 0; k < n1; k++) {
							blocks[k] = new int[tb[0][1]];
						}
						for (m = n1; m < n1+n2; m ++) {
							blocks[m] = new int[tb[1][1]];
						}
						int n, p;
						// Data codewords are interleaved across blocks, so codeword p of block n
						// sits at numBlocks * p + n. For table[4][2] ({2,33,15},{2,34,16})
						// numBlocks is 4, so block 3 takes indices 3, 7, 11 and so on.
						for (n = 0; n < numBlocks; n++) {
							for (p = 0; p < tb[0][2]; p++) {
								blocks[n][p] = cArrs[j][numBlocks*p +n];
							}
						}
						int q;
						// The extra data codeword of each long block follows the shared ones; in
						// the example, blocks 2 and 3 take indices 60 and 61.
						for (q = n1; q < numBlocks; q ++) {
							blocks[q][tb[1][2]-1] = cArrs[j][tb[0][2]*numBlocks+q-n1];
						}
						// size counts all data codewords and marks where the interleaved
						// error-correction codewords begin. In the example it is 2*15 + 2*16 = 62,
						// and 4*18 = 72 more reach the 134 of codewordCounts[5].
						int size = n1*tb[0][2];
						if ( n2 > 0 ) {
							size += n2*tb[1][2];
						}
						int[] rArrs = new int[size];
						int r = 0, rNumBlocks = -1;
						// decode each block
						for( int count = 0; count < numBlocks; count ++ ) {
							// t is this block's data length. The error-correction count tb[0][1] -
							// tb[0][2] is the same for both groups, because a long block is one
							// longer in both total and data.
							int t = (count >= n1 ) ? tb[0][2]+1: tb[0][2];
							for( int u = 0; u < tb[0][1] - tb[0][2]; u ++ ) {
								blocks[count][t+u] = cArrs[j][size + numBlocks*u+count];
							}
							// A negative return from rsDecoder.yz ends this candidate; otherwise
							// the block's first t entries are taken as its data.
							rNumBlocks = rsDecoder.yz(blocks[count], t, blocks[count].Length- t);
							if (rNumBlocks < 0) {
								break;
							}
							System.Array.Copy(blocks[count], 0, rArrs, r, t);
							r += t;
						}
						// rNumBlocks is negative only when the loop broke, so DecodeData runs only
						// when every block passed.
						if (rNumBlocks >= 0) {
							string str = DecodeData(rArrs, version);
							if (str != null) {
								result = new D05(str, GetCorners(version, det), 0, 17, bwThrd);
								return;
							}
						}
					}
					
					// For version 1 only, when the direct reads fail, reads are retried with
					// sample offsets on square rings of radius 1 to 4 around zero. Only cells
					// where |x| or |y| equals the radius are used: 8, 16, 24 and 32 offsets, 80 in
					// all.
					if (version == 1) {
                        // One I01 is reused for every offset and changed in place before each
                        // ReadCodewords call.
                        I01 offset = new I01(0, 0);
						for (int j1 = 1; j1 <= 4; j1 ++) {
							for (int j2 = -j1, x = -j1; j2 <= j1; j2++, x++) {
								for (int j3 = -j1, y = -j1; j3 <= j1; j3++, y++) {
									if (Math.Abs(x) == j1 || Math.Abs(y) == j1) {
										offset.axm = x;
										offset.axn = y;
										int[][] cArrs2 = ReadCodewords(version, det, blkReader, b0, b1, offset);
										for (int j = 0; j < cArrs2.Length; j++) {
											if (rsDecoder == null) {
												rsDecoder = new E04(false);
											}
											// Version 1 has a single block of 26 codewords, so no
											// de-interleaving is done: the first n1 are data and
											// the remaining 26 - n1 are error correction.
											int n1 = ecBlockTable[0][formats[j].adb][0][2];
											int rNumBlocks = rsDecoder.yz(cArrs2[j], n1, 26 - n1);
											if (rNumBlocks >= 0) {
												int[] rArrs = new int[n1];
												System.Array.Copy(cArrs2[j], 0, rArrs, 0, n1);
												string str = DecodeData(rArrs, version);
												if (str != null) {
													result = new D05(str, GetCorners(version, det), 0, 17, bwThrd);
													return;
												}
											}
										}
									}

								}
							}

						}
					}
				}
			}
			
		}
		
		/// <summary>
		/// Returns the constructor's outcome, or null when nothing decoded.
		/// </summary>
		internal D05 ca() {
			return result;
		}
		
		/// <summary>
		/// Builds four corner points in the order of modules (0,0), (last,0), (last,last) and
		/// (0,last), where last = 4 * version + 16, for example 20 for version 1. Each base value
		/// is moved half the distance further away from the point sampled for its diagonal inner
		/// neighbour. With a base x of 100 and a neighbour at 110, x becomes 100 + (100 - 110) / 2
		/// = 95, with integer division truncating toward zero.
		/// </summary>
		private G04 GetCorners(int version, G00 sampler) {
            int[] xs = new int[]{0, 0, 0, 0}, ys = new int[]{0, 0, 0, 0};
			int last = 17 + version*4 - 1;
			I01 module = new I01(0, 0);
			I01 point = sampler.agk(module, null, null);
			xs[0] = point.axm;
			ys[0] = point.axn;
			module.axm = 1; module.axn =1;
			point = sampler.agk(module, null, null);
			xs[0] = xs[0]+(xs[0] - point.axm)/2;
			ys[0] = ys[0]+(ys[0] - point.axn)/2;
			module.axm = last; module.axn = 0;
			sampler.agk(module, point, null);
			xs[1] = point.axm;
			ys[1] = point.axn;
			module.axm = last-1; module.axn = 1;
			point = sampler.agk(module, null, null);
			xs[1] = xs[1]+(xs[1]-point.axm)/2;
			ys[1] = ys[1]+(ys[1]-point.axn)/2;
			module.axm = last; module.axn = last;
			sampler.agk(module, point, null);
			xs[2] = point.axm;
			ys[2] = point.axn;
			module.axm = last-1; module.axn = last-1;
			point = sampler.agk(module, null, null);
			xs[2] = xs[2]+(xs[2]-point.axm)/2;
			ys[2] = ys[2]+(ys[2]-point.axn)/2;
			module.axm = 0; module.axn = last;
			sampler.agk(module, point, null);
			xs[3] = point.axm;
			ys[3] = point.axn;
			module.axm = 1; module.axn = last-1;
			point = sampler.agk(module, null, null);
			xs[3] = xs[3] + (xs[3] - point.axm) /2;
			ys[3] = ys[3] + (ys[3] - point.axn) /2;

			
			return new G04(xs, ys, 4);
		}
		
		
		/// <summary>
		/// Reads codewordCounts[version] codewords, taking module positions from reader.tg one at a
		/// time, eight per codeword, most significant bit first (j runs 128, 64, ... 1). A dark
		/// sample whose mask cell is unset, or a light one whose cell is set, gives a 1 bit, so
		/// unmasking is an XOR. When reader.tg returns null, the partly filled arrays are returned
		/// and the remaining codewords stay 0.
		/// </summary>
		private int[][] ReadCodewords(int version, G00 sampler, D03 reader, int mask1, int mask2, I01 offset) {
			int numCodedWords = mask2 != -1 ? 2 : 1;
			int[][] word = new int[numCodedWords][];
			for (int i = 0; i < numCodedWords; i ++) {
				word[i] = new int[codewordCounts[version]];
			}

			I01  pt1 = null, pt2 = null;

			for (int i= 0; i < word[0].Length; i ++) {
				for (int j = 128; j != 0; j >>= 1) {
					pt1 = reader.tg(pt1);
					if (pt1 == null) {
						return word;
					}
					
					// Each call passes the previous pt2 back into agk, along with the new module
					// and the optional offset.
					pt2 = sampler.agk(pt1, pt2, offset);
					bool dark = (image.gk(pt2.axm, pt2.axn) < threshold);
					if ((dark) ^ IsMasked(pt1, mask1)) {
						word[0][i] |= j;
					}
					// The second mask is applied to the same sample, so two format candidates cost
					// only one pass over the image.
					if (mask2 != -1 && (dark) ^ IsMasked(pt1, mask2)) {
						word[1][i] |= j;
					}
				}
			}

			return word;
		}
		
		
		/// <summary>
		/// Evaluates mask condition 0 to 7 at a module. axn is the row term in patterns 1 and 4,
		/// and axm is the column term in patterns 2 and 4. For pattern 4 at axm = 3, axn = 4: 4/2 +
		/// 3/3 = 3, which is odd, so the cell is not masked. Any mask value outside 0 to 7 leaves
		/// masked false.
		/// </summary>
		private bool IsMasked(I01 pt, int mask) {
			bool masked = false;
			int pattern = mask;
			switch (pattern) {
				case 0: masked = (( pt.axm + pt.axn) % 2 == 0); break;
				case 1: masked = (( pt.axn) % 2 == 0); break;
				case 2: masked = (( pt.axm) % 3 == 0); break;
				case 3: masked = (( pt.axm + pt.axn) % 3 == 0); break;
				case 4: masked = (( pt.axn/2 + pt.axm/3) % 2 == 0); break;
				case 5: masked = ((( pt.axm * pt.axn) % 2 ) + (( pt.axm * pt.axn) % 3) == 0); break;
				case 6: masked = (( ((( pt.axm * pt.axn) % 2 ) + (( pt.axm * pt.axn) % 3)) % 2) == 0); break;
				case 7: masked = (( ((( pt.axm * pt.axn % 3)) + (pt.axm + pt.axn) % 2) % 2) == 0); break;
			}
			return masked;
		}
		
		/// <summary>
		/// Each ReadVersion result packs the version in the low 8 bits and its Hamming distance
		/// above them, so &gt;&gt; 8 and % 256 split them; for example, 522 gives distance 2 and
		/// version 10. dimension and dimension2 therefore hold distances, and zero in the low byte
		/// means no version. When both versions are non-zero and differ, the one with the smaller
		/// distance goes first, and a tie puts the topLeft/bottomLeft reading first.
		/// </summary>
		private int[] GetVersions() {
			int available1 = ReadVersion(topLeft, topRight, true);
			int dimension = available1 >> 8;
			available1 %= 256;
			int available2 = ReadVersion(topLeft, bottomLeft, false);
			int dimension2 = available2 >> 8;
			available2 %= 256;
			
			if (available1 == 0 && available2 == 0) {
				return null;
			}
			if (available2 == 0 || available1 == available2) {
				return new int[]{available1};
			}
			if (available1 == 0) {
				return new int[]{available2};
			}
			if (dimension < dimension2) {
				return new int[]{available1, available2};
			}
			return new int[]{available2, available1};
		}
		/// <summary>
		/// Estimates the version from the geometry of the two finders and, from version 7 up,
		/// samples the 18-bit block beside finder. isTopRight selects which of the four sampling
		/// formulas is used.
		/// </summary>
		private int ReadVersion(B03 origin, B03 finder, bool isTopRight) {
			double dx = finder.kv().adt - origin.kv().adt;
			double dy = finder.kv().adu - origin.kv().adu;
			// horizontal records whether the finders lie further apart in x or in y. The slope is
			// taken against that axis, so its magnitude is at most 1 and its angle stays within
			// plus or minus 45 degrees.
			bool horizontal = Math.Abs(dx) > Math.Abs(dy);
			double slope = horizontal ? (dy / dx) : (dx / dy);
			int sign = 0;  // global-sign
			if (horizontal) {
				sign = dx > 0 ? 1 : -1;
			}
			else {
				sign = dy > 0 ? 1 : -1; 
			}
			// maxWidth is the largest ft among the finder.kw() entries, when kw() is non-null, and
			// the largest fu among the finder.bsl() entries.
			int maxWidth = 0;
			IList widths;
			if (finder.kw() != null) {
				widths = finder.kw().btl();
				for (int k = 0; k < widths.Count; k ++) {
					Point l = (Point)widths[k];
					if (l.ft > maxWidth) {
						maxWidth = l.ft;
					}
				}
			}
			widths = finder.bsl().btl();
			for (int m = 0; m < widths.Count; m ++) {
				Point l = (Point)widths[m];
				if (l.fu > maxWidth) {
					maxWidth = l.fu;
				}
			}
			double  atanBG = Math.Atan(slope);
			double  mCosBG = Math.Cos(atanBG);
			double  mSinBG = Math.Sin(atanBG);
			
			// moduleSize treats maxWidth as 7 modules corrected for tilt: divided by cos + sin
			// when kw() is null, and multiplied by cos otherwise.
			double dis = (finder.kw() == null) ? maxWidth/(mCosBG + mSinBG) : maxWidth*mCosBG;
			double moduleSize = dis/7;
			double hor_length = finder.kv().adv(origin.kv());
			// A symbol of 4v + 17 modules has its finder centres 4v + 10 modules apart, so v is
			// rounded from (span / moduleSize - 10) / 4. For example, a span of 140 with
			// moduleSize 4 gives (35 - 10) / 4 = 6.25, which rounds to 6.
			int dimension = (int)((hor_length/moduleSize - 10)/4 + 0.5);

			// Below 7 the estimate is returned without sampling, raised to 1 if smaller, and with
			// distance 0 in its upper bits.
			if (dimension < 7) {
				if (dimension < 1) {
					dimension = 1;
				}
				return dimension;
			}
			
			bool[]  bits = new bool[18];
			
			double deltaXCosBG = moduleSize*mCosBG;
			double deltaYCosBG = moduleSize*mSinBG;
			// Samples a 3 x 6 grid: n1 runs from 5 to 7 modules back from finder toward origin,
			// and n2 from -3 to 2 modules across. Each offset is rotated by the slope angle and
			// flipped by sign.
			for (int j = 0; j < 3; j ++) {
				for (int k = 0; k < 6; k ++) {
					double n1 = j+5, n2 = k-3;
					double deltaX = 0;
					double deltaY = 0;
					if (isTopRight) {
						if (horizontal) {
							deltaX = (-n1*deltaXCosBG -  n2*deltaYCosBG)*sign;
							deltaY = (-n1*deltaYCosBG + n2*deltaXCosBG)*sign;
						}
						else {
							deltaX = (-n2*deltaXCosBG -  n1*deltaYCosBG)*sign;
							deltaY = (n2*deltaYCosBG -  n1*deltaXCosBG)*sign;
						}
					}
					else {
						if (horizontal) {
							deltaX = (-n1*deltaXCosBG +  n2*deltaYCosBG)*sign;
							deltaY = (-n1*deltaYCosBG -  n2*deltaXCosBG)*sign;
						}
						else {
							deltaX = (n2*deltaXCosBG -  n1*deltaYCosBG)*sign;
							deltaY = (-n2*deltaYCosBG -  n1*deltaXCosBG)*sign;
						}
					}
					double xd = finder.kv().adt + deltaX+0.5;
					double yd = finder.kv().adu + deltaY+0.5;
					// The index k*3 + 2 - j fixes the bit order, with bits[0] least significant in
					// ToInt; a sample counts as set when image.brt returns 0.
					bits[ k*3 +2 -j ] = (image.brt((int)xd, (int)yd, threshold) == 0);
				}
			}
			int temp = ToInt(bits);
			// An exact match gives the version directly as index + 7, with distance 0.
			for (int j2 = 0; j2 < versionInfoCodes.Length; j2 ++) {
				if (temp == versionInfoCodes[j2]) {
					return j2+7;
				}
			}
			
			// Otherwise the nearest code by Hamming distance is found over 18 bits, testing the
			// XOR from bit 2^17 down; the first code at the smallest distance wins.
			int diff = 32767; 
			int pos = -1;
			for (int j2 = 0; j2 < versionInfoCodes.Length; j2 ++) {
				int temp2 = temp ^ versionInfoCodes[j2];
				
				
				int count =131072; 
				int diff2 = 0;
				for (int j3 = 0; j3 < 18; j3 ++) {
					if ((temp2 & count) != 0) {
						diff2 ++;
					}
					count >>= 1;
				} 
				if (diff2 < diff) {
					diff = diff2;
					pos = j2;
				}
			}
			
			// More than 3 differing bits rejects the reading, and the geometric estimate is used
			// if it is at most 40, else 0. Otherwise the version and distance are packed together:
			// index 3 at distance 2 gives 3 + 7 + 512 = 522.
			if (diff > 3) {
				return dimension <= 40 ? dimension : 0;   
			}
			return pos + 7 + (diff << 8);
		}

		/// <summary>
		/// Samples both copies of the 15-bit format field and returns one or two decodable
		/// candidates, or null. size = 4 * version + 10 is the span between finder centres in
		/// modules, so delta / size is one module step. Going 5 steps out from a finder centre
		/// along one axis reaches the format row or column, and (-3 + j) steps along the other axis
		/// walk across it.
		/// </summary>
		private QRCodeECB[] ReadFormatInfo(int version) {
			bool[][] bits = new bool[2][];
			for (int i = 0; i < 2; i ++) {
				bits[i] = new bool[15];
			}
			bool horzFlag = Math.Abs(topRight.kv().adt - topLeft.kv().adt) > Math.Abs(topRight.kv().adu - topLeft.kv().adu);
			int size = version*4+10;

			// When the topLeft to topRight line is closer to vertical, the else branch swaps which
			// delta is used on which axis and keeps the same bit layout.
			if( horzFlag ) {
				double deltaX1 = topRight.kv().adt - topLeft.kv().adt;
				double deltaY1 = topRight.kv().adu - topLeft.kv().adu;
				double deltaX2 = bottomLeft.kv().adt - topLeft.kv().adt;
				double deltaY2 = bottomLeft.kv().adu - topLeft.kv().adu;
				for (int j = 0; j < 9; j ++) {
					double sampleX = topLeft.kv().adt + deltaX1*5/size + (-3+j)*deltaX2/size;
					double sampleY =  topLeft.kv().adu + (-3+j)*deltaY2/size + deltaY1*5/size;
					// j = 6 writes bits[6] and j = 7 then overwrites it, so nine samples fill bits
					// 0 to 7 of the first copy.
					int skip = j < 7 ? 0 : -1;
					bits[0][j+skip] = image.gk((int)sampleX, (int)sampleY) < threshold;
				}
				// The second copy takes seven samples beside the bottom-left finder, which fill
				// bits 8 to 14.
				for (int j = 0; j < 7; j ++) {
					double sampleX = bottomLeft.kv().adt + deltaX1*5/size + (-3+j)*deltaX2/size;
					double sampleY = bottomLeft.kv().adu + (-3+j)*deltaY2/size + deltaY1*5/size;
					bits[1][j+8] = image.gk((int)sampleX, (int)sampleY) < threshold;
				}
				// This walk fills bits 14 down to 8, and j = 7 overwrites the bits[8] written at j
				// = 6. j = 8 rewrites bits[7] from the same corner position the first loop sampled
				// at its j = 8.
				for (int j = 0; j < 9; j ++) {
					double sampleX = topLeft.kv().adt + (-3+j)*deltaX1/size +deltaX2*5/size;
					double sampleY = topLeft.kv().adu + (-3+j)*deltaY1/size + deltaY2*5/size;
					int skip = j <= 6 ? 0 : 1;
					bits[0][14-j+skip] = image.gk((int)sampleX, (int)sampleY) < threshold;
				}
				// Eight samples beside the top-right finder, starting 4 steps before it, fill bits
				// 7 down to 0 of the second copy.
				for (int j = 0; j < 8; j ++) {
					double sampleX = topRight.kv().adt + (-4+j)*deltaX1/size + deltaX2*5/size;
					double sampleY =  topRight.kv().adu + (-4+j)*deltaY1/size + deltaY2*5/size;
					bits[1][7-j] = image.gk((int)sampleX, (int)sampleY) < threshold;
				}
			}
			else {
				double deltaX1 = bottomLeft.kv().adt - topLeft.kv().adt;
				double deltaY1 = bottomLeft.kv().adu - topLeft.kv().adu;
				double deltaX2 = topRight.kv().adt - topLeft.kv().adt;
				double deltaY2 = topRight.kv().adu - topLeft.kv().adu;
				for (int j = 0; j < 9; j ++) {
					double sampleX = topLeft.kv().adt + (-3+j)*deltaX1/size + deltaX2*5/size;
					double sampleY = topLeft.kv().adu + deltaY2*5/size + (-3+j)*deltaY1/size;
					int skip = j < 7 ? 0 : -1;
					bits[0][j+skip] = image.gk((int)sampleX, (int)sampleY) < threshold;
				}
				for (int j = 0; j < 7; j ++) {
					double sampleX = bottomLeft.kv().adt + (-3+j)*deltaX1/size + deltaX2*5/size;
					double sampleY = bottomLeft.kv().adu + deltaY2*5/size + (-3+j)*deltaY1/size;
					bits[1][j+8] = image.gk((int)sampleX, (int)sampleY) < threshold;
				}
				for (int j = 0; j < 9; j ++) {
					double sampleX = topLeft.kv().adt + deltaX1*5/size + (-3+j)*deltaX2/size;
					double sampleY = topLeft.kv().adu + (-3+j)*deltaY2/size + deltaY1*5/size;
					int skip = j <= 6 ? 0 : 1;
					bits[0][14-j+skip] = image.gk((int)sampleX, (int)sampleY) < threshold;
				}
				for (int j = 0; j < 8; j ++) {
					double sampleX = topRight.kv().adt + deltaX1*5/size + (-4+j)*deltaX2/size ;
					double sampleY = topRight.kv().adu + (-4+j)*deltaY2/size + deltaY1*5/size;
					bits[1][7-j] = image.gk((int)sampleX, (int)sampleY) < threshold;
				}
			}
			
			int  temp1 = ToInt(bits[0]);
			int  temp2 = ToInt(bits[1]);	
			// Matching readings are decoded once. Differing readings are decoded separately: any
			// that fail are dropped, and only one is kept when l1.adf(l2) holds.
			if (temp1 == temp2) {
				QRCodeECB l = DecodeFormatInfo(temp1);
				if (l != null)
					return (new QRCodeECB[]{l});
			}
			else {
				QRCodeECB  l1 = DecodeFormatInfo(temp1);
				QRCodeECB  l2 = DecodeFormatInfo(temp2);
				if (l1 == null && l2 == null)
					return null;
				if (l1 == null)
					return (new QRCodeECB[]{l2});
				if (l2 == null)
					return (new QRCodeECB[]{l1});
				if (l1.adf(l2))
					return (new QRCodeECB[]{l1});
				return (new QRCodeECB[]{l1, l2});
			}
			// Reached only when the two readings match but fail to decode.
			return null;
		}
		
		
		/// <summary>
		/// XORs the reading with a fixed constant, then looks for an exact entry in formatInfoCodes
		/// and reports distance 0. Otherwise it takes the first entry at the smallest Hamming
		/// distance over 15 bits, and returns null beyond 3 differing bits. From the chosen value,
		/// bits 13 to 14 and bits 10 to 12 become the first two F01 arguments; for example, 0x6400
		/// yields 3 and 1.
		/// </summary>
		private QRCodeECB DecodeFormatInfo(int bits) {
			bits ^= 21522;
			for (int code, i = 0; i < formatInfoCodes.Length; i++) {
				code = formatInfoCodes[i];
				if (bits == code)
					return new QRCodeECB((bits & 24576) >> 13,(bits & 7168) >> 10 , 0);
			}
			int distance = 32767, pos = -1;
			for (int i = 0; i < formatInfoCodes.Length; i ++) {
				int code = formatInfoCodes[i];
				int diff = bits ^ code;
				int sum = 16384;
				int d = 0;
				for (int j = 0; j < 15; j ++) {
					if ((diff & sum) != 0) {
						d ++;
					}
					sum >>= 1;
				}
				if (d < distance) {
					distance = d;
					pos = i;
				}
			}
			if (distance > 3) {
				return null;
			}
			bits = formatInfoCodes[pos];
			return new QRCodeECB( (bits & 24576) >> 13, (bits & 7168) >> 10, distance);
		}
		
		/// <summary>
		/// Little-endian: bits[i] adds 2^i, so {true, false, true} gives 5.
		/// </summary>
		private int ToInt(bool[] bits) {
			int value = 0;
			int weight = 1;
			for (int i = 0; i < bits.Length; i ++) {
				if (bits[i]) {
					value += weight;
				}
				weight <<= 1;
			}
			return value;
		}
		
		/// <summary>
		/// Parses the data codewords as 4-bit mode segments, each followed by a count whose width
		/// depends on the version band (up to 9, 10 to 26, then 27 and up), and appends decoded
		/// characters to one string. Parsing stops at mode 0, at an unlisted mode, or when fewer
		/// than 4 bits remain. Modes 3, 5, 7, 9, 14 and 15 consume their fields and add nothing.
		/// </summary>
		private string DecodeData(int[] data, int version) {
			int bitOffset = 0;
			string result = "";
			while (true) {
				if (data.Length*8 - bitOffset < 4 )
					break;
				int mode = ReadBits(4, bitOffset, data);
				bitOffset +=4;
				if (mode == 0)
					break;
				if (mode == 1) {   
					//Numeric mode
					int countBits;
					if (version <= 9) {
						countBits = 10;
					}
					else if (version <= 26) {
						countBits = 12;
					}
					else {
						countBits = 14;
					}
					int count = ReadBits(countBits, bitOffset, data);
					bitOffset += countBits;
					while (count > 0) {
						int groupBits, bytesToDecode;
						// Three digits pack into 10 bits, a final pair into 7 and a final single
						// digit into 4; count -= 3 takes count to zero or below after a short
						// tail, which ends the loop.
						if (count >= 3) {
							groupBits = 10;
							bytesToDecode = 3;
						}
						else if (count == 2) {
							groupBits = 7;
							bytesToDecode = 2;
						}
						else {
							groupBits = 4;
							bytesToDecode = 1;
						}
						int groupValue = ReadBits(groupBits, bitOffset, data);
						bitOffset += groupBits;
						string digits = System.Convert.ToString(groupValue);
						// Left zero padding restores leading zeros, so value 12 read as a
						// three-digit group becomes "012".
						while (digits.Length < bytesToDecode) {
							digits = "0" + digits;
						}
						result += digits;
						count -= 3;
					}
				}
				else if (mode == 2) {   
					//Alphanumeric mode
					int countBits;
					if (version <= 9) {
						countBits = 9;
					}
					else if (version <= 26) {
						countBits = 11;
					}
					else {
						countBits = 13;
					}
					int count = ReadBits(countBits, bitOffset, data);
					bitOffset += countBits;
					while (count > 0) {
						int pairBits;
						// A pair is stored as 45 * first + second in 11 bits, and a last odd
						// character takes 6 bits. For example, 779 gives alphanumericChars[17] =
						// 'H' followed by alphanumericChars[14] = 'E'.
						if (count >= 2) {
							pairBits = 11;
						}
						else {
							pairBits = 6;
						}
						int value = ReadBits(pairBits, bitOffset, data);
						bitOffset += pairBits;
						if (count >= 2) {
							result += alphanumericChars[value/45];
						}
						result += alphanumericChars[value%45];
						count -= 2;
					}
				}
				else if (mode == 4) {   //Byte mode
					int countBits;
					if (version <= 9) {
						countBits = 8;
					}
					else if (version <= 26) {
						countBits = 16;
					}
					else {
						countBits = 16;
					}
					int count = ReadBits(countBits, bitOffset, data);
					bitOffset += countBits;
					// Each 8-bit value becomes one char with the same code unit, with no
					// character-set conversion.
					while (count > 0) {
						int charBits = 8;
						int value = ReadBits(charBits, bitOffset, data);
						bitOffset += charBits;
						if (value == -1)
							break;
						result += (char)value;
						count --;
					}
				}
				else if (mode == 8) {  //Kanji mode
					int countBits;
					if (version <= 9) {
						countBits = 8;
					}
					else if (version <= 26) {
						countBits = 10;
					}
					else {
						countBits = 12;
					}
					int count = ReadBits(countBits, bitOffset, data);
					bitOffset += countBits;
					while (count > 0) {
						int charBits = 13;
						int value = ReadBits(charBits, bitOffset, data);
						bitOffset += charBits;
						// Each 13-bit value is split into high = value / 0xC0 and low = value %
						// 0xC0, then rebuilt as high * 0x100 + low. It is shifted by 0x8140 when
						// high is below 0x1F and by 0xC140 otherwise, and appended as two chars,
						// high byte then low byte; value 0 gives 0x81 then 0x40.
						int low = value%0xC0;
						int high = value/0xC0;
						int code = high*0x100 + low;
						if (high < 0x1F) {
							code += 0x8140;
						}
						else {
							code += 0xC140;
						}
						result += System.Convert.ToChar(code/0x100);
						result += System.Convert.ToChar(code%0x100);
						count --;
					}
				}
				else if (mode == 3) {   // Structured Append
					// Consumes 16 bits (4 + 4 + 8) without using them.
					ReadBits(4, bitOffset, data); 
					bitOffset += 4;
					ReadBits(4, bitOffset, data); 
					bitOffset += 4;
					ReadBits(8, bitOffset, data); 
					bitOffset += 8;
				}
				else if (mode == 5) {   //FNC1 first position(0101)
				}
				else if (mode == 7) {   //Extention
					// Reads one flag bit; 0 means 7 more bits, otherwise a second flag selects 14
					// bits (0) or 22 bits (1). All of these bits are skipped.
					int length = 1;
					int flag1 = ReadBits(length, bitOffset, data);
					bitOffset += length;
					if (flag1 == 0)  {
						length = 7;
					}
					else {
						int flag2 = ReadBits(length, bitOffset, data);
						bitOffset += length;
						if (flag2 == 0) {
							length = 14;
						}
						else {
							length = 22;
						}
					}
					ReadBits(length, bitOffset, data);
					bitOffset += length;
				}
				else if (mode == 9) {    //FNC1 second position
					// Skips 8 bits.
					ReadBits(8, bitOffset, data); 
					bitOffset += 8;
				}
				else if (mode == 14) {
					// Same variable-length skip as mode 7: 7, 14 or 22 bits, chosen by one or two
					// flag bits.
					int length = 1;
					int flag1 = ReadBits(length, bitOffset, data);
					bitOffset += length;
					if (flag1 == 0)  {
						length = 7;
					}
					else {
						int flag2 = ReadBits(length, bitOffset, data);
						bitOffset += length;
						if (flag2 == 0) {
							length = 14;
						}
						else {
							length = 22;
						}
					}
					ReadBits(length, bitOffset, data);
					bitOffset += length;
				}
				else if (mode == 15) {
					// Same variable-length skip as modes 7 and 14.
					int length = 1;
					int flag1 = ReadBits(length, bitOffset, data);
					bitOffset += length;
					if (flag1 == 0)  {
						length = 7;
					}
					else {
						int flag2 = ReadBits(length, bitOffset, data);
						bitOffset += length;
						if (flag2 == 0) {
							length = 14;
						}
						else {
							length = 22;
						}
					}
					ReadBits(length, bitOffset, data);
					bitOffset += length;
				}
				else {
					break;
				}
      		}
			
			return result;
      		
      	}
		
		/// <summary>
		/// Reads count bits from bit offset, most significant first within each byte, and returns
		/// them as a big-endian value. For example, data[0] = 0x4A (01001010) with offset 4 and
		/// count 4 gives 1010, which is 10. Callers must keep offset + count within data.Length *
		/// 8, because indexing data past its end throws IndexOutOfRangeException.
		/// </summary>
		private int ReadBits(int count, int offset, int[] data) {
			int value = 0;
			for (int i = 0; i < count; i ++) {
				value <<= 1;
				int j = (offset+i)/8;
				int k = 7-(offset+i)%8;
				int l = data[j];
				if ((l & (1 << k)) != 0)
					value |= 1;
			}
			return value;
		}

		/// <summary>
		/// Builds 40 version rows of ecBlockTable, each with four entries of one or two rows. The
		/// constructor relies on block count times codewords per block, summed over an entry's
		/// rows, equalling the codeword count it reads: version 5 entry 2 gives 2*33 + 2*34 = 134,
		/// and version 7 entry 3 gives 4*39 + 1*40 = 196.
		/// </summary>
		static A00() {
			int[][][][] table = new int[40][][][];
			table[0] = new int[4][][];
			table[0][0] = new int[1][];
			table[0][0][0] = new int[]{1, 26, 19};
			table[0][1] = new int[1][];
			table[0][1][0] = new int[]{1, 26, 16};
			table[0][2] = new int[1][];
			table[0][2][0] = new int[]{1, 26, 13};
			table[0][3] = new int[1][];
			table[0][3][0] = new int[]{1, 26, 9};

			table[1] = new int[4][][];
			table[1][0] = new int[1][];
			table[1][0][0] = new int[]{1, 44, 34};
			table[1][1] = new int[1][];
			table[1][1][0] = new int[]{1, 44, 28};
			table[1][2] = new int[1][];
			table[1][2][0] = new int[]{1, 44, 22};
			table[1][3] = new int[1][];
			table[1][3][0] = new int[]{1, 44, 16};

			table[2] = new int[4][][];
			table[2][0] = new int[1][];
			table[2][0][0] = new int[]{1, 70, 55};
			table[2][1] = new int[1][];
			table[2][1][0] = new int[]{1, 70, 44};
			table[2][2] = new int[1][];
			table[2][2][0] = new int[]{2, 35, 17};
			table[2][3] = new int[1][];
			table[2][3][0] = new int[]{2, 35, 13};

			table[3] = new int[4][][];
			table[3][0] = new int[1][];
			table[3][0][0] = new int[]{1, 100, 80};
			table[3][1] = new int[1][];
			table[3][1][0] = new int[]{2, 50, 32};
			table[3][2] = new int[1][];
			table[3][2][0] = new int[]{2, 50, 24};
			table[3][3] = new int[1][];
			table[3][3][0] = new int[]{4, 25, 9};

			table[4] = new int[4][][];
			table[4][0] = new int[1][];
			table[4][0][0] = new int[]{1, 134, 108};
			table[4][1] = new int[1][];
			table[4][1][0] = new int[]{2, 67, 43};
			table[4][2] = new int[2][];
			table[4][2][0] = new int[]{2, 33, 15};
			table[4][2][1] = new int[]{2, 34, 16};
			table[4][3] = new int[2][];
			table[4][3][0] = new int[]{2, 33, 11};
			table[4][3][1] = new int[]{2, 34, 12};

			table[5] = new int[4][][];
			table[5][0] = new int[1][];
			table[5][0][0] = new int[]{2, 86, 68};
			table[5][1] = new int[1][];
			table[5][1][0] = new int[]{4, 43, 27};
			table[5][2] = new int[1][];
			table[5][2][0] = new int[]{4, 43, 19};
			table[5][3] = new int[1][];
			table[5][3][0] = new int[]{4, 43, 15};

			table[6] = new int[4][][];
			table[6][0] = new int[1][];
			table[6][0][0] = new int[]{2, 98, 78};
			table[6][1] = new int[1][];
			table[6][1][0] = new int[]{4, 49, 31};
			table[6][2] = new int[2][];
			table[6][2][0] = new int[]{2, 32, 14};
			table[6][2][1] = new int[]{4, 33, 15};
			table[6][3] = new int[2][];
			table[6][3][0] = new int[]{4, 39, 13};
			table[6][3][1] = new int[]{1, 40, 14};

			table[7] = new int[4][][];
			table[7][0] = new int[1][];
			table[7][0][0] = new int[]{2, 121, 97};
			table[7][1] = new int[2][];
			table[7][1][0] = new int[]{2, 60, 38};
			table[7][1][1] = new int[]{2, 61, 39};
			table[7][2] = new int[2][];
			table[7][2][0] = new int[]{4, 40, 18};
			table[7][2][1] = new int[]{2, 41, 19};
			table[7][3] = new int[2][];
			table[7][3][0] = new int[]{4, 40, 14};
			table[7][3][1] = new int[]{2, 41, 15};

			table[8] = new int[4][][];
			table[8][0] = new int[1][];
			table[8][0][0] = new int[]{2, 146, 116};
			table[8][1] = new int[2][];
			table[8][1][0] = new int[]{3, 58, 36};
			table[8][1][1] = new int[]{2, 59, 37};
			table[8][2] = new int[2][];
			table[8][2][0] = new int[]{4, 36, 16};
			table[8][2][1] = new int[]{4, 37, 17};
			table[8][3] = new int[2][];
			table[8][3][0] = new int[]{4, 36, 12};
			table[8][3][1] = new int[]{4, 37, 13};

			table[9] = new int[4][][];
			table[9][0] = new int[2][];
			table[9][0][0] = new int[]{2, 86, 68};
			table[9][0][1] = new int[]{2, 87, 69};
			table[9][1] = new int[2][];
			table[9][1][0] = new int[]{4, 69, 43};
			table[9][1][1] = new int[]{1, 70, 44};
			table[9][2] = new int[2][];
			table[9][2][0] = new int[]{6, 43, 19};
			table[9][2][1] = new int[]{2, 44, 20};
			table[9][3] = new int[2][];
			table[9][3][0] = new int[]{6, 43, 15};
			table[9][3][1] = new int[]{2, 44, 16};

			table[10] = new int[4][][];
			table[10][0] = new int[1][];
			table[10][0][0] = new int[]{4, 101, 81};
			table[10][1] = new int[2][];
			table[10][1][0] = new int[]{1, 80, 50};
			table[10][1][1] = new int[]{4, 81, 51};
			table[10][2] = new int[2][];
			table[10][2][0] = new int[]{4, 50, 22};
			table[10][2][1] = new int[]{4, 51, 23};
			table[10][3] = new int[2][];
			table[10][3][0] = new int[]{3, 36, 12};
			table[10][3][1] = new int[]{8, 37, 13};

			table[11] = new int[4][][];
			table[11][0] = new int[2][];
			table[11][0][0] = new int[]{2, 116, 92};
			table[11][0][1] = new int[]{2, 117, 93};
			table[11][1] = new int[2][];
			table[11][1][0] = new int[]{6, 58, 36};
			table[11][1][1] = new int[]{2, 59, 37};
			table[11][2] = new int[2][];
			table[11][2][0] = new int[]{4, 46, 20};
			table[11][2][1] = new int[]{6, 47, 21};
			table[11][3] = new int[2][];
			table[11][3][0] = new int[]{7, 42, 14};
			table[11][3][1] = new int[]{4, 43, 15};

			table[12] = new int[4][][];
			table[12][0] = new int[1][];
			table[12][0][0] = new int[]{4, 133, 107};
			table[12][1] = new int[2][];
			table[12][1][0] = new int[]{8, 59, 37};
			table[12][1][1] = new int[]{1, 60, 38};
			table[12][2] = new int[2][];
			table[12][2][0] = new int[]{8, 44, 20};
			table[12][2][1] = new int[]{4, 45, 21};
			table[12][3] = new int[2][];
			table[12][3][0] = new int[]{12, 33, 11};
			table[12][3][1] = new int[]{4, 34, 12};
			
			table[13] = new int[4][][];
			table[13][0] = new int[2][];
			table[13][0][0] = new int[]{3, 145, 115};
			table[13][0][1] = new int[]{1, 146, 116};
			table[13][1] = new int[2][];
			table[13][1][0] = new int[]{4, 64, 40};
			table[13][1][1] = new int[]{5, 65, 41};
			table[13][2] = new int[2][];
			table[13][2][0] = new int[]{11, 36, 16};
			table[13][2][1] = new int[]{5, 37, 17};
			table[13][3] = new int[2][];
			table[13][3][0] = new int[]{11, 36, 12};
			table[13][3][1] = new int[]{5, 37, 13};

			table[14] = new int[4][][];
			table[14][0] = new int[2][];
			table[14][0][0] = new int[]{5, 109, 87};
			table[14][0][1] = new int[]{1, 110, 88};
			table[14][1] = new int[2][];
			table[14][1][0] = new int[]{5, 65, 41};
			table[14][1][1] = new int[]{5, 66, 42};
			table[14][2] = new int[2][];
			table[14][2][0] = new int[]{5, 54, 24};
			table[14][2][1] = new int[]{7, 55, 25};
			table[14][3] = new int[2][];
			table[14][3][0] = new int[]{11, 36, 12};
			table[14][3][1] = new int[]{7, 37, 13};

			table[15] = new int[4][][];
			table[15][0] = new int[2][];
			table[15][0][0] = new int[]{5, 122, 98};
			table[15][0][1] = new int[]{1, 123, 99};
			table[15][1] = new int[2][];
			table[15][1][0] = new int[]{7, 73, 45};
			table[15][1][1] = new int[]{3, 74, 46};
			table[15][2] = new int[2][];
			table[15][2][0] = new int[]{15, 43, 19};
			table[15][2][1] = new int[]{2, 44, 20};
			table[15][3] = new int[2][];
			table[15][3][0] = new int[]{3, 45, 15};
			table[15][3][1] = new int[]{13, 46, 16};

			table[16] = new int[4][][];
			table[16][0] = new int[2][];
			table[16][0][0] = new int[]{1, 135, 107};
			table[16][0][1] = new int[]{5, 136, 108};
			table[16][1] = new int[2][];
			table[16][1][0] = new int[]{10, 74, 46};
			table[16][1][1] = new int[]{1, 75, 47};
			table[16][2] = new int[2][];
			table[16][2][0] = new int[]{1, 50, 22};
			table[16][2][1] = new int[]{15, 51, 23};
			table[16][3] = new int[2][];
			table[16][3][0] = new int[]{2, 42, 14};
			table[16][3][1] = new int[]{17, 43, 15};

			table[17] = new int[4][][];
			table[17][0] = new int[2][];
			table[17][0][0] = new int[]{5, 150, 120};
			table[17][0][1] = new int[]{1, 151, 121};
			table[17][1] = new int[2][];
			table[17][1][0] = new int[]{9, 69, 43};
			table[17][1][1] = new int[]{4, 70, 44};
			table[17][2] = new int[2][];
			table[17][2][0] = new int[]{17, 50, 22};
			table[17][2][1] = new int[]{1, 51, 23};
			table[17][3] = new int[2][];
			table[17][3][0] = new int[]{2, 42, 14};
			table[17][3][1] = new int[]{19, 43, 15};

			table[18] = new int[4][][];
			table[18][0] = new int[2][];
			table[18][0][0] = new int[]{3, 141, 113};
			table[18][0][1] = new int[]{4, 142, 114};
			table[18][1] = new int[2][];
			table[18][1][0] = new int[]{3, 70, 44};
			table[18][1][1] = new int[]{11, 71, 45};
			table[18][2] = new int[2][];
			table[18][2][0] = new int[]{17, 47, 21};
			table[18][2][1] = new int[]{4, 48, 22};
			table[18][3] = new int[2][];
			table[18][3][0] = new int[]{9, 39, 13};
			table[18][3][1] = new int[]{16, 40, 14};

			table[19] = new int[4][][];
			table[19][0] = new int[2][];
			table[19][0][0] = new int[]{3, 135, 107};
			table[19][0][1] = new int[]{5, 136, 108};
			table[19][1] = new int[2][];
			table[19][1][0] = new int[]{3, 67, 41};
			table[19][1][1] = new int[]{13, 68, 42};
			table[19][2] = new int[2][];
			table[19][2][0] = new int[]{15, 54, 24};
			table[19][2][1] = new int[]{5, 55, 25};
			table[19][3] = new int[2][];
			table[19][3][0] = new int[]{15, 43, 15};
			table[19][3][1] = new int[]{10, 44, 16};

			table[20] = new int[4][][];
			table[20][0] = new int[2][];
			table[20][0][0] = new int[]{4, 144, 116};
			table[20][0][1] = new int[]{4, 145, 117};
			table[20][1] = new int[1][];
			table[20][1][0] = new int[]{17, 68, 42};
			table[20][2] = new int[2][];
			table[20][2][0] = new int[]{17, 50, 22};
			table[20][2][1] = new int[]{6, 51, 23};
			table[20][3] = new int[2][];
			table[20][3][0] = new int[]{19, 46, 16};
			table[20][3][1] = new int[]{6, 47, 17};

			table[21] = new int[4][][];
			table[21][0] = new int[2][];
			table[21][0][0] = new int[]{2, 139, 111};
			table[21][0][1] = new int[]{7, 140, 112};
			table[21][1] = new int[1][];
			table[21][1][0] = new int[]{17, 74, 46};
			table[21][2] = new int[2][];
			table[21][2][0] = new int[]{7, 54, 24};
			table[21][2][1] = new int[]{16, 55, 25};
			table[21][3] = new int[1][];
			table[21][3][0] = new int[]{34, 37, 13};

			table[22] = new int[4][][];
			table[22][0] = new int[2][];
			table[22][0][0] = new int[]{4, 151, 121};
			table[22][0][1] = new int[]{5, 152, 122};
			table[22][1] = new int[2][];
			table[22][1][0] = new int[]{4, 75, 47};
			table[22][1][1] = new int[]{14, 76, 48};
			table[22][2] = new int[2][];
			table[22][2][0] = new int[]{11, 54, 24};
			table[22][2][1] = new int[]{14, 55, 25};
			table[22][3] = new int[2][];
			table[22][3][0] = new int[]{16, 45, 15};
			table[22][3][1] = new int[]{14, 46, 16};

			table[23] = new int[4][][];
			table[23][0] = new int[2][];
			table[23][0][0] = new int[]{6, 147, 117};
			table[23][0][1] = new int[]{4, 148, 118};
			table[23][1] = new int[2][];
			table[23][1][0] = new int[]{6, 73, 45};
			table[23][1][1] = new int[]{14, 74, 46};
			table[23][2] = new int[2][];
			table[23][2][0] = new int[]{11, 54, 24};
			table[23][2][1] = new int[]{16, 55, 25};
			table[23][3] = new int[2][];
			table[23][3][0] = new int[]{30, 46, 16};
			table[23][3][1] = new int[]{2, 47, 17};

			table[24] = new int[4][][];
			table[24][0] = new int[2][];
			table[24][0][0] = new int[]{8, 132, 106};
			table[24][0][1] = new int[]{4, 133, 107};
			table[24][1] = new int[2][];
			table[24][1][0] = new int[]{8, 75, 47};
			table[24][1][1] = new int[]{13, 76, 48};
			table[24][2] = new int[2][];
			table[24][2][0] = new int[]{7, 54, 24};
			table[24][2][1] = new int[]{22, 55, 25};
			table[24][3] = new int[2][];
			table[24][3][0] = new int[]{22, 45, 15};
			table[24][3][1] = new int[]{13, 46, 16};

			table[25] = new int[4][][];
			table[25][0] = new int[2][];
			table[25][0][0] = new int[]{10, 142, 114};
			table[25][0][1] = new int[]{2, 143, 115};
			table[25][1] = new int[2][];
			table[25][1][0] = new int[]{19, 74, 46};
			table[25][1][1] = new int[]{4, 75, 47};
			table[25][2] = new int[2][];
			table[25][2][0] = new int[]{28, 50, 22};
			table[25][2][1] = new int[]{6, 51, 23};
			table[25][3] = new int[2][];
			table[25][3][0] = new int[]{33, 46, 16};
			table[25][3][1] = new int[]{4, 47, 17};

			table[26] = new int[4][][];
			table[26][0] = new int[2][];
			table[26][0][0] = new int[]{8, 152, 122};
			table[26][0][1] = new int[]{4, 153, 123};
			table[26][1] = new int[2][];
			table[26][1][0] = new int[]{22, 73, 45};
			table[26][1][1] = new int[]{3, 74, 46};
			table[26][2] = new int[2][];
			table[26][2][0] = new int[]{8, 53, 23};
			table[26][2][1] = new int[]{26, 54, 24};
			table[26][3] = new int[2][];
			table[26][3][0] = new int[]{12, 45, 15};
			table[26][3][1] = new int[]{28, 46, 16};
			
			table[27] = new int[4][][];
			table[27][0] = new int[2][];
			table[27][0][0] = new int[]{3, 147, 117};
			table[27][0][1] = new int[]{10, 148, 118};
			table[27][1] = new int[2][];
			table[27][1][0] = new int[]{3, 73, 45};
			table[27][1][1] = new int[]{23, 74, 46};
			table[27][2] = new int[2][];
			table[27][2][0] = new int[]{4, 54, 24};
			table[27][2][1] = new int[]{31, 55, 25};
			table[27][3] = new int[2][];
			table[27][3][0] = new int[]{11, 45, 15};
			table[27][3][1] = new int[]{31, 46, 16};

			table[28] = new int[4][][];
			table[28][0] = new int[2][];
			table[28][0][0] = new int[]{7, 146, 116};
			table[28][0][1] = new int[]{7, 147, 117};
			table[28][1] = new int[2][];
			table[28][1][0] = new int[]{21, 73, 45};
			table[28][1][1] = new int[]{7, 74, 46};
			table[28][2] = new int[2][];
			table[28][2][0] = new int[]{1, 53, 23};
			table[28][2][1] = new int[]{37, 54, 24};
			table[28][3] = new int[2][];
			table[28][3][0] = new int[]{19, 45, 15};
			table[28][3][1] = new int[]{26, 46, 16};

			table[29] = new int[4][][];
			table[29][0] = new int[2][];
			table[29][0][0] = new int[]{5, 145, 115};
			table[29][0][1] = new int[]{10, 146, 116};
			table[29][1] = new int[2][];
			table[29][1][0] = new int[]{19, 75, 47};
			table[29][1][1] = new int[]{10, 76, 48};
			table[29][2] = new int[2][];
			table[29][2][0] = new int[]{15, 54, 24};
			table[29][2][1] = new int[]{25, 55, 25};
			table[29][3] = new int[2][];
			table[29][3][0] = new int[]{23, 45, 15};
			table[29][3][1] = new int[]{25, 46, 16};

			table[30] = new int[4][][];
			table[30][0] = new int[2][];
			table[30][0][0] = new int[]{13, 145, 115};
			table[30][0][1] = new int[]{3, 146, 116};
			table[30][1] = new int[2][];
			table[30][1][0] = new int[]{2, 74, 46};
			table[30][1][1] = new int[]{29, 75, 47};
			table[30][2] = new int[2][];
			table[30][2][0] = new int[]{42, 54, 24};
			table[30][2][1] = new int[]{1, 55, 25};
			table[30][3] = new int[2][];
			table[30][3][0] = new int[]{23, 45, 15};
			table[30][3][1] = new int[]{28, 46, 16};

			table[31] = new int[4][][];
			table[31][0] = new int[1][];
			table[31][0][0] = new int[]{17, 145, 115};
			table[31][1] = new int[2][];
			table[31][1][0] = new int[]{10, 74, 46};
			table[31][1][1] = new int[]{23, 75, 47};
			table[31][2] = new int[2][];
			table[31][2][0] = new int[]{10, 54, 24};
			table[31][2][1] = new int[]{35, 55, 25};
			table[31][3] = new int[2][];
			table[31][3][0] = new int[]{19, 45, 15};
			table[31][3][1] = new int[]{35, 46, 16};

			table[32] = new int[4][][];
			table[32][0] = new int[2][];
			table[32][0][0] = new int[]{17, 145, 115};
			table[32][0][1] = new int[]{1, 146, 116};
			table[32][1] = new int[2][];
			table[32][1][0] = new int[]{14, 74, 46};
			table[32][1][1] = new int[]{21, 75, 47};
			table[32][2] = new int[2][];
			table[32][2][0] = new int[]{29, 54, 24};
			table[32][2][1] = new int[]{19, 55, 25};
			table[32][3] = new int[2][];
			table[32][3][0] = new int[]{11, 45, 15};
			table[32][3][1] = new int[]{46, 46, 16};
			
			table[33] = new int[4][][];
			table[33][0] = new int[2][];
			table[33][0][0] = new int[]{13, 145, 115};
			table[33][0][1] = new int[]{6, 146, 116};
			table[33][1] = new int[2][];
			table[33][1][0] = new int[]{14, 74, 46};
			table[33][1][1] = new int[]{23, 75, 47};
			table[33][2] = new int[2][];
			table[33][2][0] = new int[]{44, 54, 24};
			table[33][2][1] = new int[]{7, 55, 25};
			table[33][3] = new int[2][];
			table[33][3][0] = new int[]{59, 46, 16};
			table[33][3][1] = new int[]{1, 47, 17};

			table[34] = new int[4][][];
			table[34][0] = new int[2][];
			table[34][0][0] = new int[]{12, 151, 121};
			table[34][0][1] = new int[]{7, 152, 122};
			table[34][1] = new int[2][];
			table[34][1][0] = new int[]{12, 75, 47};
			table[34][1][1] = new int[]{26, 76, 48};
			table[34][2] = new int[2][];
			table[34][2][0] = new int[]{39, 54, 24};
			table[34][2][1] = new int[]{14, 55, 25};
			table[34][3] = new int[2][];
			table[34][3][0] = new int[]{22, 45, 15};
			table[34][3][1] = new int[]{41, 46, 16};

			table[35] = new int[4][][];
			table[35][0] = new int[2][];
			table[35][0][0] = new int[]{6, 151, 121};
			table[35][0][1] = new int[]{14, 152, 122};
			table[35][1] = new int[2][];
			table[35][1][0] = new int[]{6, 75, 47};
			table[35][1][1] = new int[]{34, 76, 48};
			table[35][2] = new int[2][];
			table[35][2][0] = new int[]{46, 54, 24};
			table[35][2][1] = new int[]{10, 55, 25};
			table[35][3] = new int[2][];
			table[35][3][0] = new int[]{2, 45, 15};
			table[35][3][1] = new int[]{64, 46, 16};

			table[36] = new int[4][][];
			table[36][0] = new int[2][];
			table[36][0][0] = new int[]{17, 152, 122};
			table[36][0][1] = new int[]{4, 153, 123};
			table[36][1] = new int[2][];
			table[36][1][0] = new int[]{29, 74, 46};
			table[36][1][1] = new int[]{14, 75, 47};
			table[36][2] = new int[2][];
			table[36][2][0] = new int[]{49, 54, 24};
			table[36][2][1] = new int[]{10, 55, 25};
			table[36][3] = new int[2][];
			table[36][3][0] = new int[]{24, 45, 15};
			table[36][3][1] = new int[]{46, 46, 16};

			table[37] = new int[4][][];
			table[37][0] = new int[2][];
			table[37][0][0] = new int[]{4, 152, 122};
			table[37][0][1] = new int[]{18, 153, 123};
			table[37][1] = new int[2][];
			table[37][1][0] = new int[]{13, 74, 46};
			table[37][1][1] = new int[]{32, 75, 47};
			table[37][2] = new int[2][];
			table[37][2][0] = new int[]{48, 54, 24};
			table[37][2][1] = new int[]{14, 55, 25};
			table[37][3] = new int[2][];
			table[37][3][0] = new int[]{42, 45, 15};
			table[37][3][1] = new int[]{32, 46, 16};

			table[38] = new int[4][][];
			table[38][0] = new int[2][];
			table[38][0][0] = new int[]{20, 147, 117};
			table[38][0][1] = new int[]{4, 148, 118};
			table[38][1] = new int[2][];
			table[38][1][0] = new int[]{40, 75, 47};
			table[38][1][1] = new int[]{7, 76, 48};
			table[38][2] = new int[2][];
			table[38][2][0] = new int[]{43, 54, 24};
			table[38][2][1] = new int[]{22, 55, 25};
			table[38][3] = new int[2][];
			table[38][3][0] = new int[]{10, 45, 15};
			table[38][3][1] = new int[]{67, 46, 16};

			table[39] = new int[4][][];
			table[39][0] = new int[2][];
			table[39][0][0] = new int[]{19, 148, 118};
			table[39][0][1] = new int[]{6, 149, 119};
			table[39][1] = new int[2][];
			table[39][1][0] = new int[]{18, 75, 47};
			table[39][1][1] = new int[]{31, 76, 48};
			table[39][2] = new int[2][];
			table[39][2][0] = new int[]{34, 54, 24};
			table[39][2][1] = new int[]{34, 55, 25};
			table[39][3] = new int[2][];
			table[39][3][0] = new int[]{20, 45, 15};
			table[39][3][1] = new int[]{61, 46, 16};

			// The static field is assigned only after every row has been built.
			ecBlockTable = table;

		}
	}
}
