/*
 * Turns a sequence of ASCII values into bar and space elements for a one-dimensional symbol with
 * two mod-47 check characters. The array overload of validate expands each value 0..127 through
 * fullAsciiTable into either one plain character or a shift code (257..260) followed by a letter.
 * appendCheckSum then adds the C and K check characters. translate maps every entry to an index
 * 0..46 with convertToMsgVal and writes the start pattern, one six-element pattern per character
 * and the stop pattern into E04 elements. convertToHRI works the other way for readable text,
 * folding shift pairs back into single ASCII values.
 */
using System;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Native {

internal class B02 : Native.A00 {

	/// <summary>
	/// Shift codes sit above 255 so they can never collide with an ASCII value in the same int
	/// sequence. convertToMsgVal maps them to 43..46, and removeUnusedVal uses the 255 limit to
	/// tell them apart.
	/// </summary>
	private const int CC1 = 257; //($) shift
	private const int CC2 = 258; //(%) shift
	private const int CC3 = 259; //(/) shift
	private const int CC4 = 260; //(+) shift

	/// <summary>
	/// Widths of bars and spaces in modules; every pattern below lists alternating widths starting
	/// with a bar.
	/// </summary>
	private static int bar1 = 1; //bar, 1 module
	private static int bar2 = 2; //bar, 2 modules
	private static int bar3 = 3; //bar, 3 modules
	private static int bar4 = 4; //bar, 4 modules

	private static int space1 = 1; //space, 1 module
	private static int space2 = 2; //space, 2 modules
	private static int space3 = 3; //space, 3 modules
	private static int space4 = 4; //space, 4 modules
	private static int elementsPerChar = 6; //bars and spaces per character

	/// <summary>
	/// A character's position in this array is its value: addCheckSum weighs by it and maps
	/// remainders below 43 back through it, and translate uses it to pick the row in charPatterns.
	/// </summary>
	private static char[] charSet = new char[] {'0', //0
			'1', //1
			'2', //2
			'3', //3
			'4', //4
			'5', //5
			'6', //6
			'7', //7
			'8', //8
			'9', //9
			'A', //10
			'B', //11
			'C', //12
			'D', //13
			'E', //14
			'F', //15
			'G', //16
			'H', //17
			'I', //18
			'J', //19
			'K', //20
			'L', //21
			'M', //22
			'N', //23
			'O', //24
			'P', //25
			'Q', //26
			'R', //27
			'S', //28
			'T', //29
			'U', //30
			'V', //31
			'W', //32
			'X', //33
			'Y', //34
			'Z', //35
			'-', //36
			'.', //37
			' ', //38
			'$', //39
			'/', //40
			'+', //41
			'%' //42
	};

	private static char[] shiftChars = {'$', '%', '/', '+'};

	/// <summary>
	/// Indexed by ASCII value 0..127. One-character entries are encoded as themselves. validate
	/// reads three-character entries only at position 1 (which shift code) and position 2 (the
	/// letter that follows), so the leading '~' is never emitted.
	/// </summary>
	internal static string[] fullAsciiTable = {"~%U", //NUL
			"~$A", //SOH
			"~$B", //STX
			"~$C", //ETX
			"~$D", //EOT
			"~$E", //ENQ
			"~$F", //ACK
			"~$G", //BEL
			"~$H", //BS
			"~$I", //HT
			"~$J", //LF
			"~$K", //VT
			"~$L", //FF
			"~$M", //CR
			"~$N", //SO
			"~$O", //SI
			"~$P", //DLE
			"~$Q", //DC1
			"~$R", //DC2
			"~$S", //DC3
			"~$T", //DC4
			"~$U", //NAK
			"~$V", //SYN
			"~$W", //ETB
			"~$X", //CAN
			"~$Y", //EM
			"~$Z", //SUB
			"~%A", //ESC
			"~%B", //FS
			"~%C", //GS
			"~%D", //RS
			"~%E", //US
			" ", //Space
			"~/A", //!
			"~/B", //"
			"~/C", //#
			"~/D", //$
			"~/E", //%
			"~/F", //&
			"~/G", //'
			"~/H", //(
			"~/I", //)
			"~/J", //*
			"~/K", //+
			"~/L", //,
			"-", //-
			".", //.
			"~/O", // /
			"0", //0
			"1", //1
			"2", //2
			"3", //3
			"4", //4
			"5", //5
			"6", //6
			"7", //7
			"8", //8
			"9", //9
			"~/Z", //:
			"~%F", //;
			"~%G", //<
			"~%H", //=
			"~%I", //>
			"~%J", //?
			"~%V", //@
			"A", //A
			"B", //B
			"C", //C
			"D", //D
			"E", //E
			"F", //F
			"G", //G
			"H", //H
			"I", //I
			"J", //J
			"K", //K
			"L", //L
			"M", //M
			"N", //N
			"O", //O
			"P", //P
			"Q", //Q
			"R", //R
			"S", //S
			"T", //T
			"U", //U
			"V", //V
			"W", //W
			"X", //X
			"Y", //Y
			"Z", //Z
			"~%K", //[
			"~%L", //\
			"~%M", //]
			"~%N", //^
			"~%O", //_
			"~%W", //`
			"~+A", //a
			"~+B", //b
			"~+C", //c
			"~+D", //d
			"~+E", //e
			"~+F", //f
			"~+G", //g
			"~+H", //h
			"~+I", //i
			"~+J", //j
			"~+K", //k
			"~+L", //l
			"~+M", //m
			"~+N", //n
			"~+O", //o
			"~+P", //p
			"~+Q", //q
			"~+R", //r
			"~+S", //s
			"~+T", //t
			"~+U", //u
			"~+V", //v
			"~+W", //w
			"~+X", //x
			"~+Y", //y
			"~+Z", //z
			"~%P", //{
			"~%Q", //|
			"~%R", //}
			"~%S", //~
			"~%T" //DEL
	};

	/// <summary>
	/// Start has six elements and stop has seven, ending on a bar; calcBarCount relies on these
	/// lengths to size the output.
	/// </summary>
	private static int[] startPattern = {bar1, space1, bar1, space1, bar4, space1}; //Start

	private static int[] stopPattern = {bar1, space1, bar1, space1, bar4, space1, bar1}; //Stop

	/// <summary>
	/// Rows 0..42 follow charSet order and rows 43..46 are the four shift codes, so a value from
	/// convertToMsgVal indexes this array directly.
	/// </summary>
	private static int[][] charPatterns = new int[][] {new int[] {bar1, space3, bar1, space1, bar1, space2}, //0
			new int[] {bar1, space1, bar1, space2, bar1, space3}, //1
			new int[] {bar1, space1, bar1, space3, bar1, space2}, //2
			new int[] {bar1, space1, bar1, space4, bar1, space1}, //3
			new int[] {bar1, space2, bar1, space1, bar1, space3}, //4
			new int[] {bar1, space2, bar1, space2, bar1, space2}, //5
			new int[] {bar1, space2, bar1, space3, bar1, space1}, //6
			new int[] {bar1, space1, bar1, space1, bar1, space4}, //7
			new int[] {bar1, space3, bar1, space2, bar1, space1}, //8
			new int[] {bar1, space4, bar1, space1, bar1, space1}, //9
			new int[] {bar2, space1, bar1, space1, bar1, space3}, //A
			new int[] {bar2, space1, bar1, space2, bar1, space2}, //B
			new int[] {bar2, space1, bar1, space3, bar1, space1}, //C
			new int[] {bar2, space2, bar1, space1, bar1, space2}, //D
			new int[] {bar2, space2, bar1, space2, bar1, space1}, //E
			new int[] {bar2, space3, bar1, space1, bar1, space1}, //F
			new int[] {bar1, space1, bar2, space1, bar1, space3}, //G
			new int[] {bar1, space1, bar2, space2, bar1, space2}, //H
			new int[] {bar1, space1, bar2, space3, bar1, space1}, //I
			new int[] {bar1, space2, bar2, space1, bar1, space2}, //J
			new int[] {bar1, space3, bar2, space1, bar1, space1}, //K
			new int[] {bar1, space1, bar1, space1, bar2, space3}, //L
			new int[] {bar1, space1, bar1, space2, bar2, space2}, //M
			new int[] {bar1, space1, bar1, space3, bar2, space1}, //N
			new int[] {bar1, space2, bar1, space1, bar2, space2}, //O
			new int[] {bar1, space3, bar1, space1, bar2, space1}, //P
			new int[] {bar2, space1, bar2, space1, bar1, space2}, //Q
			new int[] {bar2, space1, bar2, space2, bar1, space1}, //R
			new int[] {bar2, space1, bar1, space1, bar2, space2}, //S
			new int[] {bar2, space1, bar1, space2, bar2, space1}, //T
			new int[] {bar2, space2, bar1, space1, bar2, space1}, //U
			new int[] {bar2, space2, bar2, space1, bar1, space1}, //V
			new int[] {bar1, space1, bar2, space1, bar2, space2}, //W
			new int[] {bar1, space1, bar2, space2, bar2, space1}, //X
			new int[] {bar1, space2, bar2, space1, bar2, space1}, //Y
			new int[] {bar1, space2, bar3, space1, bar1, space1}, //Z
			new int[] {bar1, space2, bar1, space1, bar3, space1}, //-
			new int[] {bar3, space1, bar1, space1, bar1, space2}, //.
			new int[] {bar3, space1, bar1, space2, bar1, space1}, //Space
			new int[] {bar3, space2, bar1, space1, bar1, space1}, //$
			new int[] {bar1, space1, bar2, space1, bar3, space1}, ///
			new int[] {bar1, space1, bar3, space1, bar2, space1}, //+
			new int[] {bar2, space1, bar1, space1, bar3, space1}, //%
			new int[] {bar1, space2, bar1, space2, bar2, space1}, //CC1
			new int[] {bar3, space1, bar2, space1, bar1, space1}, //CC2
			new int[] {bar3, space1, bar1, space1, bar2, space1}, //CC3
			new int[] {bar1, space2, bar2, space2, bar1, space1}}; //CC4

	private static int[][] emptyPatterns = new int[][] {};

	public B02() : base () {
		bcp = 5;

		bcx = false;
		bdf = bco;
		bdg = bcn;
		bdh = bcn;
		bdi = bcn;

		bdj = 2;
		bdk = 0;
	}

	/// <summary>
	/// Accepts exactly the range that fullAsciiTable covers, 0 through 127.
	/// </summary>
	protected override bool validate(int aCharVal) {
		if (aCharVal < 0 || aCharVal > 127) {
			return false;
		}
		else {
			return true;
		}
	}

	/*
	* Encode Full ASCII and additional character
	*/
	public override int[] validate (int[] srcValSeq) {

		srcValSeq = C01.filterFunctionCharacter(srcValSeq);

		// Each input value expands to one or two entries, so twice the input length is enough; the
		// unused tail is trimmed at the end.
		int[] temp = new int[srcValSeq.Length * 2];

		int charIndex = 0;
		int msgVal;
		for (msgVal = 0; msgVal < srcValSeq.Length; msgVal++) {
			// Expects each filtered value to lie in 0..127, since it indexes the 128-entry table
			// directly.
			string temp2 = fullAsciiTable[srcValSeq[msgVal]];
			if(temp2.Length == 1) {
				temp[charIndex++] = temp2[0];
			}else {
				// Example: 'a' (97) maps to "~+A", giving CC4 (260) then 'A' (65), so "a1" becomes
				// {260, 65, 49}.
				switch(temp2[1]) {
				case '$':
					temp[charIndex++] = CC1; //CC1
					break;
				case '%':
					temp[charIndex++] = CC2; //CC2
					break;
				case '/':
					temp[charIndex++] = CC3; //CC3
					break;
				case '+':
					temp[charIndex++] = CC4; //CC4
					break;
				}
				temp[charIndex++] = temp2[2];
			}

		}

		int[] result = new int[charIndex];
		Array.Copy(temp, 0, result, 0, charIndex);
		return result;

	}

	public override int[] convertCodeword(C01 userInput) {
		return userInput.getValidMsgValSeq(true);
	}

	public sealed override int[] appendCheckSum(int[] codewordSeq) {
		// K is computed over the sequence that already ends in C, so the order of these two calls
		// matters. Example: "AB" gets C = 'V' and then K = '-', producing A B V -.
		int[] result111 = addCheckSum(codewordSeq, 'C'); //C check character
		return addCheckSum(result111, 'K'); //K check character
	}

	/// <summary>
	/// Multiplies each character value by a weight counted from the rightmost character, appends
	/// the sum mod 47 as a character, and returns the longer sequence. Weights run 1..20 for C and
	/// 1..15 for K, then restart at 1. Example for C over "AB" (values 10, 11): 11*1 + 10*2 = 31,
	/// and charSet[31] is 'V'. For K over A B V: 31*1 + 11*2 + 10*3 = 83, and 83 mod 47 = 36, which
	/// is '-'.
	/// </summary>
	private int[] addCheckSum(int[] codewords, char checkType) {
		int[] valSeq = convertToValSeq(codewords);
		int sum = 0;
		int weight = 1;
		int pos;

		for (pos = 0; pos < valSeq.Length; pos++) {
			sum = sum + (valSeq[valSeq.Length - 1 - pos] * weight);
			weight++;
			if ((checkType == 'C' && weight > 20) || (checkType == 'K' && weight > 15)) {
				weight = 1;
			}
		}

		sum = sum % 47;

		int[] result = new int[codewords.Length + 1];
		Array.Copy(codewords, 0, result, 0, codewords.Length);
		// Remainders 43..46 have no charSet entry and become the shift codes that convertToMsgVal
		// maps back to 43..46.
		if (sum < 43) {
			result[codewords.Length] = charSet[sum];
		}else {
			switch(sum) {
			case 43:
				result[codewords.Length] = CC1;
				break;
			case 44:
				result[codewords.Length] = CC2;
				break;
			case 45:
				result[codewords.Length] = CC3;
				break;
			case 46:
				result[codewords.Length] = CC4;
				break;
			}
		}

		return result;
	}

	//Translate
	public override E04[] translate(int[] codewordSeq) {
		// temp holds values 0..46 in the same positions as codewordSeq, so temp[i] picks the
		// pattern row for codeword i.
		int[] temp = convertToValSeq(codewordSeq);
		E04[] table = new E04[calcBarCount(temp)];
		int msgVal;
		// Every element is created up front because translateTableData only sets fields on
		// existing objects.
		for (msgVal = 0; msgVal < table.Length; msgVal++) {
			table[msgVal] = new E04();
		}
		int tableIndex = 0;
		tableIndex = translateTableData(table, tableIndex, startPattern, false);

		for (int i = 0; i < codewordSeq.Length; i++) {
			int tempTest = convertToMsgVal(codewordSeq[i]);
			// A codeword with no value (-1) writes no pattern.
			if (tempTest >= 0 && tempTest <= 46) {
				tableIndex = translateTableData(table, tableIndex, charPatterns[temp[i]], false);
			}
		}

		// The index returned after stop is not needed, since the table is sized to end there when
		// every codeword has a value.
		translateTableData(table, tableIndex, stopPattern, true);
		return table;
	}

	/// <summary>
	/// Returns null instead of a matrix; bar output for this symbol comes from translate.
	/// </summary>
	public override E04[][] encodeCodewordsToBarMatrix(int[] codewordSeq) {
		return null;

	}

	private int[] convertToValSeq(int[] input) {
		int[] buffer = new int[input.Length];
		for (int i = 0; i < input.Length; i++) {
			buffer[i] = convertToMsgVal(input[i]);
		}
		return buffer;
	}

	/// <summary>
	/// Looks up values up to 255 linearly in charSet, so only digits, capitals and - . space $ / +
	/// % yield 0..42. Shift codes yield 43..46, and anything else yields -1.
	/// </summary>
	private int convertToMsgVal(int aCharVal) {
		if (aCharVal <= 255) {
			for (int i = 0; i < charSet.Length; i++) {
				if (aCharVal == charSet[i]) {
					return i;
				}
			}
		}else {
			switch(aCharVal) {
			case CC1:
				return 43;
			case CC2:
				return 44;
			case CC3:
				return 45;
			case CC4:
				return 46;
			}
		}

		return -1;
	}

	 //Calculate output symbol width
	private int calcBarCount(int[] msgValSeq) {
		// Counts six elements for each entry other than 126 and adds 13 for start and stop.
		// Example: "AB" with its two check characters has four entries, giving 13 + 4 * 6 = 37
		// elements.
		int count = 0;

		for(int i = 0; i < msgValSeq.Length; i++) {
			if (msgValSeq[i] != 126) {
				count++;
			}
		}

		int outLength = startPattern.Length + stopPattern.Length; //start and stop
		outLength += count * elementsPerChar; //elements of each character
		return outLength;
	}

	private int translateTableData(E04[] table, int index, int[] list, bool end0) {
		int index2 = index;
		for (int m = 0; m < list.Length; m++) {
			// Patterns alternate starting with a bar, so even positions become bars (type 0) and
			// odd positions become spaces (type 1).
			if (m % 2 == 0) {
				//Line
				table[index2].setType(0);
			}else {
				//Space
				table[index2].setType(1);
			}
			table[index2].setModuleWidth(list[m]);
			table[index2].setInterval(false);

			index2++;
		}
		// Returns the next free slot so calls can be chained across start, characters and stop.
		return index2;
	}

	//Create HRI part
	public override E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum) {
		E05[] textData = new E05[1];
		textData[0] = new E05();

		bool isIncludeCheckSum = false;
		// Check characters are added only when the caller asks and bdc is also set.
		// isIncludeCheckSum then tells removeUnusedVal that the last two entries are check
		// characters.
		if (hasChecksum && bdc) {
			msgSeqVal = appendCheckSum(msgSeqVal);
			isIncludeCheckSum = true;
		}
		//ASCII Control Code
		int[] buffer = removeUnusedVal(msgSeqVal, isIncludeCheckSum);

		textData[0].textStr = F00.convertToString(buffer);

		//y position
		textData[0].distanceY = bdd;

		return textData;
	}

	/**
	 * Create simple character string
	 *
	 * using assumption
	 * -don t exist out of defined range character value
	 */

	private int[] removeUnusedVal(int[] codewordSeq, bool isIncludeCheckSum) {
		// The output never grows past the input because a shift pair collapses to one value.
		// buffer starts at zero, so each += acts as an assignment.
		int[] buffer = new int[codewordSeq.Length];
		int index = 0;

		for (int i = 0; i < codewordSeq.Length; i++) {

			// Values up to 255 are plain characters and pass through unchanged.
			if (codewordSeq[i] <= 255) {
					buffer[index++] += codewordSeq[i];
			}else {

				//Shift characters inside the check characters are shown as '#'
				if (!isIncludeCheckSum || i < codewordSeq.Length - 2) {

					// A shift code reads the next entry as its letter, so a shift must not be the
					// last entry unless it is a check character. CC2 is not tested by name: it and
					// any other code above 255 fall to the letter ranges below. Examples: {260,
					// 65} becomes 97 ('a'), and {258, 70} becomes 59 (';').
					if (codewordSeq[i] == CC1) {
						//($) A..Z = SOH..SUB
						buffer[index++] += codewordSeq[i + 1] - 65 + 1;
					}else if (codewordSeq[i] == CC3) {
						//(/) A..Z = ! .. :
						buffer[index++] += codewordSeq[i + 1] - 65 + 33;
					}else if (codewordSeq[i] == CC4) {
						//(+) A..Z = a..z
						buffer[index++] += codewordSeq[i + 1] - 65 + 97;
					}else if (codewordSeq[i + 1] >= 65 && codewordSeq[i + 1] <= 69) {
						//A = 65
						//E = 69
						buffer[index++] += codewordSeq[i + 1] - 65 + 27;
					}else if (codewordSeq[i + 1] >= 70 && codewordSeq[i + 1] <= 74) {
						//F = 70
						//J = 74
						buffer[index++] += codewordSeq[i + 1] - 70 + 59;
					}else if (codewordSeq[i + 1] >= 75 && codewordSeq[i + 1] <= 79) {
						//K = 75
						//O = 79
						buffer[index++] += codewordSeq[i + 1] - 75 + 91;
					}else if (codewordSeq[i + 1] >= 80 && codewordSeq[i + 1] <= 84) {
						//P = 80
						//T = 84
						buffer[index++] += codewordSeq[i + 1] - 80 + 123;
					}else if (codewordSeq[i + 1] == 85) {
						//U = 85, NUL
						index++;
					}else if (codewordSeq[i + 1] == 86) {
						//V = 86
						buffer[index++] += 64;
					}else if (codewordSeq[i + 1] == 87) {
						//W = 87
						buffer[index++] += 96;
					}else {
						// Letters past W, such as X, Y and Z, map to DEL (127).
						buffer[index++] += 127;
					}

					// Skips the letter just consumed so it is not copied again as a plain
					// character.
					i++;
				}else {
					//It is the last
					buffer[index++] += 35;
				}
			}
		}

		// Trims to the entries written, since shift pairs left the tail of buffer unused.
		int[] result = new int[index];
		Array.Copy(buffer, 0, result, 0, index);

		return result;
	}
}

}
