/*
 * Implements a fixed-width unsigned integer of 160 bits, held as ten 16-bit words with the most
 * significant word first, and supports add, subtract, multiply, divide, remainder and compare.
 * Values come from a decimal or hex string or from the low 32 bits of a long. A string is
 * classified first and then parsed. The arithmetic methods build new instances and leave their
 * inputs unchanged. Results that exceed the width wrap around or come back as zero. Values can be
 * read back as a 40-digit hex string, a long, or single words.
 */
using System;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Resources {
	internal class A01 {
		/// <summary>
		/// Ten words of 16 bits give 160 bits, so toString always prints 40 hex digits.
		/// </summary>
		private static int WordCount = 10;

		private static int TypeInvalid = 0;

		private static int TypeDecimal = 1;

		private static int TypeHex = 2;

		/// <summary>
		/// Set to 0 in each constructor and read only by toString to pick the "-0x" prefix.
		/// </summary>
		private int sign;

		/// <summary>
		/// words[0] is the most significant word and words[WordCount - 1] the least; each word is
		/// meant to hold 0..0xffff.
		/// </summary>
		private long[] words;

		/// <summary>
		/// constructor
		/// </summary>
		public A01() {
			this.sign = 0;
			if(this.words == null) {
				this.words = new long[WordCount];
			}
			this.clear();
		}

		/// <summary>
		/// constructor,can deal the hex string and decimal
		/// </summary>
		public A01(string str) {
			this.sign = 0;
			if(this.words == null) {
				this.words = new long[WordCount];
			}
			this.clear();

			int len = str.Length;
			if(len == 0) {
				return;
			}
			// Empty or invalid strings leave the value at zero rather than throwing.
			int type = this.detectType(str);
			if(type == TypeInvalid) {
				return;
			}
			this.parse(str, type);
		}

		/// <summary>
		/// constructor,can deal the specified radix by sysType hex or decimal
		/// </summary>
		public A01(string str, int sysType) {
			this.sign = 0;
			if(this.words == null) {
				this.words = new long[WordCount];
			}
			this.clear();

			int len = str.Length;
			if(len == 0) {
				return;
			}
			int type = this.detectType(str);
			if(type == TypeInvalid) {
				return;
			}
			// A string with hex letters is refused under sysType decimal, but plain digits under
			// sysType hex are read as hex, so "10" becomes 16; any other sysType matches no branch
			// in parse and leaves zero.
			if(type == TypeHex && sysType == TypeDecimal) {
				return;
			}
			this.parse(str, sysType);
		}

		/// <summary>
		/// constructor, use int value to acquire number
		/// </summary>
		public A01(long val) {
			this.sign = 0;
			if(this.words == null) {
				this.words = new long[WordCount];
			}
			this.clear();

			// Only the low 32 bits are kept, for example 0x12345 gives words[9] = 0x2345 and
			// words[8] = 0x1.
			this.words[WordCount - 1] = val & 0xffffL;
			this.words[WordCount - 2] = (val >> 16) & 0xffffL;
		}

		private void parse(string str, int type) {
			str = str.ToUpper();
			if(type == TypeDecimal) {
				A01 result, ten;
				result = new A01();
				ten = new A01();
				ten.words[WordCount - 1] = 10;
				for(int i = 0; i < str.Length; i++) {
					result = mul(result, ten);
					// Horner's rule, value = value * 10 + digit, so "42" goes 0, 4, 42.
					result.words[WordCount - 1] += str[i] - 48;
				}
				for(int i = 0; i < WordCount; i++) {
					this.words[i] = result.words[i];
				}
				return;
			}
			if(type == TypeHex) {
				int i;
				i = WordCount - 1;
				// Reads digits from the right, packing four per word, and stops once word 0 is
				// full, so digits beyond 40 on the left are dropped.
				for(int j = 0; j < str.Length; j++) {
					int val = hexDigitValue(str[str.Length - j - 1]);
					this.words[i] += val << ((j % 4) * 4);
					if((j % 4) == 3) {
						if(i == 0) {
							return;
						} else {
							i--;
						}
					}
				}
			}
		}

		private int hexDigitValue(char ch) {
			if(ch >= '0' && ch <= '9') {
				return ch - 48;
			} else if(ch >= 'A' && ch <= 'F') {
				return (ch - 'A') + 10;
			} else if(ch >= 'a' && ch <= 'f') {
				return (ch - 'A') + 10;
			} else {
				// Any other character counts as digit 0.
				return 0;
			}
		}

		private void clear() {
			for(int i = 0; i < WordCount; i++) {
				this.words[i] = 0;
			}
		}

		/// <summary>
		/// 0 invalid character
		/// 1 decimal number
		/// 2 hex number
		/// </summary>
		private int detectType(string str) {
			// One hex letter anywhere makes the whole string hex; any character outside 0-9, A-F
			// and a-f makes it invalid, for example "1F" is hex and "1G" is invalid.
			int type = TypeDecimal;
			for(int i = 0; i < str.Length; i++) {
				char ch = str[i];
				if(ch < '0' || ch > '9') {
					type = TypeHex;
					if(ch < 'A' || ch > 'F') {
						if(ch < 'a' || ch > 'f') {
							return TypeInvalid;
						}
					}
				}
			}
			return type;
		}

		/// <summary>
		/// to be converted to hex string
		/// </summary>
		/// <returns></returns>
		public string toString() {
			string strRet;

			// This string indicates whether the number is negative or positive.
			strRet = (this.sign >= 0) ? "0x" : "-0x";
			// Start at the highest place value and work toward the lowest. 
			// Convert each hex digit into char and add it to the string. 
			for(int i = 0; i < WordCount; i++) {
				// Compute a hex digit. 
				long digit;
				// Each word gives four digits from its high nibble down, and leading zeros are
				// kept, so 255 prints as 38 zeros then "FF".
				digit = (this.words[i] & 0xf000L) >> (4 * 3);
				strRet += (char)((digit < 10) ? (48 + digit) : (65 + (digit - 10)));
				digit = (this.words[i] & 0xf00L) >> (4 * 2);
				strRet += (char)((digit < 10) ? (48 + digit) : (65 + (digit - 10)));
				digit = (this.words[i] & 0xf0L) >> (4 * 1);
				strRet += (char)((digit < 10) ? (48 + digit) : (65 + (digit - 10)));
				digit = (this.words[i] & 0xfL) >> (4 * 0);
				strRet += (char)((digit < 10) ? (48 + digit) : (65 + (digit - 10)));
			}

			return (strRet);
		}

		/// <summary>
		/// add number1 and number2
		/// </summary>
		public static A01 add(A01 num1, A01 num2) {
			A01 numRes = new A01();
			long carry = 0;
			// Ripple carry from the lowest word upward; a carry out of word 0 is dropped, so sums
			// wrap modulo 2^160.
			for(int i = WordCount - 1; i > 0; i--) {
				long data = num1.words[i] + num2.words[i] + carry;
				numRes.words[i] = data & 0xffffL;
				carry = (data >> 16) & 0xffffL;
			}
			long data1 = num1.words[0] + num2.words[0] + carry;
			numRes.words[0] = data1 & 0xffffL;
			return numRes;
		}

		/// <summary>
		/// subtract number2 from number1
		/// </summary>
		public static A01 sub(A01 num1, A01 num2) {
			A01 numRes = new A01();
			long borrow = 0;
			// A negative word difference borrows 0x10000 from the next word up, so num1 < num2
			// wraps to 2^160 minus the difference.
			for(int i = WordCount - 1; i > 0; i--) {
				long data = num1.words[i] - num2.words[i] - borrow;
				if(data >= 0) {
					numRes.words[i] = data;
				} else {
					numRes.words[i] = data + 0x10000L;
				}
				borrow = (data >= 0) ? 0 : 1;
			}
			long data1 = num1.words[0] - num2.words[0] - borrow;
			if(data1 >= 0) {
				numRes.words[0] = data1;
			} else {
				numRes.words[0] = data1 + 0x10000L;
			}
			return numRes;
		}

		/// <summary>
		/// compare the number1 forward number2
		/// </summary>
		/// <returns>1 num1 is bigger
		///		    0 equals
		///		   -1 num1 is smaller
		///	</returns>
		public static int compare(A01 num1, A01 num2) {
			// Compares unsigned magnitudes from the most significant word down and ignores sign.
			for(int i = 0; i < WordCount; i++) {
				if(num1.words[i] > num2.words[i]) {
					return 1;
				}
				if(num1.words[i] < num2.words[i]) {
					return -1;
				}
			}
			return 0;
		}

		/// <summary>
		/// multiplication of numbers
		/// </summary>
		public static A01 mul(A01 num1, A01 num2) {
			A01 numRes = new A01();

			for(int i = 0; i < WordCount; i++) {
				if(num1.words[i] == 0) {
					continue;
				}
				for(int j = 0; j < WordCount; j++) {
					if(num2.words[j] == 0) {
						continue;
					}
					// Word i has weight 2^(16*(9-i)), so a product of words i and j lands at index
					// i+j-9; a negative index means overflow and the whole result becomes zero.
					if(((i + j) < WordCount - 1)) {
						return new A01();
					}
					A01 curNumber = new A01();
					long data = num1.words[i] * num2.words[j];
					curNumber.words[i + j - (WordCount - 1)] = data & 0xffffL;
					// At index 0 a product wider than 16 bits has no word for its high half, so
					// this also returns zero.
					if((i + j) < WordCount && (data > 0xffffL)) {
						return new A01();
					}
					// The high half of the 32-bit product goes one word more significant, at index
					// i+j-10.
					if((i + j) >= WordCount) curNumber.words[i + j - (WordCount)] = (data >> 16) & 0xffffL;
					numRes = add(numRes, curNumber);
				}
			}
			return numRes;
		}

		/// <summary>
		/// division of numbers
		/// </summary>
		public static A01 div(A01 num1, int num2) {
			A01 numRes = new A01();
			int addval = 0;
			for(int i = 0; i < WordCount; i++) {
				// Short division by a 16-bit digit, with the previous remainder shifted in above
				// it; data stays within int only while num2 ≤ 32768, and num2 = 0 throws.
				int data = (int) (num1.words[i] & 0xffffL) + (addval << 16);
				numRes.words[i] = data / num2;
				addval = data % num2;
			}
			return numRes;
		}

		/// <summary>
		/// mod of numbers
		/// </summary>
		public static int mod(A01 num1, int num2) {
			A01 numRes = new A01();
			int addval = 0;
			for(int i = 0; i < WordCount; i++) {
				int data = (int) (num1.words[i] & 0xffffL) + (addval << 16);
				numRes.words[i] = data / num2;
				addval = data % num2;
			}
			// Remainder after the same pass, for example 0x12345 mod 10: word 1 leaves 1, then
			// 65536 + 9029 = 74565 leaves 5.
			return addval;
		}

		/// <summary>
		/// Gets int
		/// </summary>
		/// <summary>
		/// Quotient of two numbers (shift-and-subtract long division).
		/// </summary>
		public static A01 div(A01 num1, A01 num2) {
			A01 remainder;
			return divide(num1, num2, out remainder);
		}

		/// <summary>
		/// Remainder of two numbers.
		/// </summary>
		public static A01 mod(A01 num1, A01 num2) {
			A01 remainder;
			divide(num1, num2, out remainder);
			return remainder;
		}

		private static A01 divide(A01 num1, A01 num2, out A01 remainder) {
			A01 quotient = new A01();
			remainder = new A01();
			// Binary long division over all 160 bits: double the remainder, bring in the next bit
			// of num1, and subtract num2 whenever the remainder reaches it, setting that quotient
			// bit.
			for(int bit = WordCount * 16 - 1; bit >= 0; bit--) {
				remainder = add(remainder, remainder);
				// bit / 16 counts words from the least significant end and bit % 16 selects the
				// bit inside that word.
				remainder.words[WordCount - 1] |= (num1.words[WordCount - 1 - bit / 16] >> (bit % 16)) & 1L;
				if(compare(remainder, num2) >= 0) {
					remainder = sub(remainder, num2);
					quotient.words[WordCount - 1 - bit / 16] |= 1L << (bit % 16);
				}
			}
			return quotient;
		}

		public long longValue() {
			long val = 0;
			// Packs the lowest four words into 64 bits; bit 15 of words[6] becomes the long's sign
			// bit.
			for(int i = WordCount - 4; i < WordCount; i++) {
				val = (val << 16) | (this.words[i] & 0xffffL);
			}
			return val;
		}

		public int getInt(int idx) {

			// idx 0..7 maps to words[2]..words[9], so getInt(7) is the least significant word.
			return (int) (this.words[idx + WordCount - 8] & 0xffffL);
		}
	}
}
