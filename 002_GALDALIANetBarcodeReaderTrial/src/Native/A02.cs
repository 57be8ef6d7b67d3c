/*
 * Maps numeric error codes 0 to 12 to message text, and throws E00 for a code.
 */
using System;

namespace GALDALIA.NetBarcodeReaderTrial.Native
{
	internal class A02
	{
		internal const int cw = 1;
		internal const int cx = 2;
		internal const int cy = 3;
		internal const int cz = 4;
		internal const int da = 5;
		internal const int db = 6;
		internal const int dc = 7;
		internal const int dd = 8;
		internal const int de = 9;
		internal const int a = 10;
		internal const int A = 11;
		internal const int b = 12;
		private static string[] messages = new string[]{"No Error!", "Illegal file extension! or unsupport file type!", "Undefined input file extension!", "Fail to open file!", "Fail to load file!", "Undefined output file extension!", "Null Object Error!", "Unexpected file header!", "Invalid file structure!", "Invalid argument!", "File pointer out of range!", "Feature is not supported yet!", "Unknown error!"};
		internal const int cv = 0;
		/// <summary>
		/// Always throws, so a call to dg never returns.
		/// </summary>
		internal static void dg(int code)
		{
			throw new E00(code);
		}

		internal static string brj(int code)
		{
			// Codes index the messages array directly, so brj(4) returns "Fail to load file!".
			// Negative codes or codes of 13 and up get the fallback text.
			if (code >= 0 && code < messages.Length)
			{
				return messages[code];
			}
			return "Error code out of range!";
		}

		public A02()
		{
		}
	}
}
