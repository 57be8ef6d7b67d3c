/*
 * Exception that keeps its own message string, separate from Exception.Message. The parameterless
 * constructor stores ERR_MSG_UNKNOWN, and getError returns whatever was stored.
 */
using System;

using GALDALIA.NetWinBarcodeGeneratorTrial.Enums;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Native
{
	internal class F01 : Exception
	{
		private string error;

		public static string ERR_MSG_INVALID_DATA_MESSAGE = "Invalid Data Message";
		public static string ERR_MSG_INVALID_PARAMETERS = "Invalid Parameters";
		public static string ERR_MSG_UNKNOWN = "Unknown";

		public F01()
			: base()
		{
			error = ERR_MSG_UNKNOWN;
		}

		public F01(String errMessage)
			: base()
		{
			// The text goes only into error, because base() receives no message.
			error = errMessage;
		}

		public String getError()
		{
			return error;
		}
	} // End of Class F01
} // End of Namespace
