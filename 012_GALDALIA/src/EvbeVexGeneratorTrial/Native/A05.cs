namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
    using System;

    /// <summary>
    /// Indentical to A03, but shows the ISBN-13 number at the top.
    /// </summary>
    /// <permission cref="System.Security.Permissions.SecurityPermission">
    /// Everyone can access this class.
    /// </permission>
    internal class A05 : A03
    {
        /// <summary>
        /// Indicates whether show the human readable text on the top.
        /// </summary>
        public bool showTopText;

        /// <summary>
        /// Initializes a new instance of the A05 class.
        ///
        /// Initialize the common attribute.
        /// </summary>
        public A05()
        {
            // set the type info
            typeInfo = 13;

            // set the showTopText attribute
            showTopText = true;
        }

        /// <summary>
        /// Validate the source sequences.
        ///
        /// Filter out the invalid characters in the srcValSeq.
        /// </summary>
        /// <param name="srcValSeq">
        /// Indicates a source sequences.
        /// The original sequences may contain some characters
        /// that are not in the support charset.
        /// Some validation is need to prevent this occur.
        /// </param>
        /// <returns>The valid source sequences.</returns>
        public override int[] validate(int[] srcValSeq)
        {
            srcValSeq = Supports.A01.filterFunctionCharacter(srcValSeq);
            if (srcValSeq.Length != ISBN_DATA_LENGTH)
            {
                return null;
            }

            if (srcValSeq[0] != 57 || srcValSeq[1] != 55 || (srcValSeq[2] != 56 && srcValSeq[2] != 57))
            {
                return null;
            }

            return srcValSeq;
        }

        /// <summary>
        /// Get the Human-Readable-Information lines.
        /// </summary>
        /// <param name="msgSeqVal">
        /// The codeword.
        /// </param>
        /// <param name="hasChecksum">
        /// Indicates whether the HRI has checksum character.
        /// </param>
        /// <returns>HRI lines and its descriptors</returns>
        public override Supports.C05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            // append the check digit
            int[] outputMsgSeqVal = appendCheckSum(msgSeqVal);

            String outputMsgVal = Supports.F07.convertToString(outputMsgSeqVal);
            Supports.C05[] outputHriSet;
            if (showTopText)
            {
                outputHriSet = new Supports.C05[4];
            }
            else
            {
                outputHriSet = new Supports.C05[3];
            }

            // the 1th HRI
            outputHriSet[0] = new Supports.C05();
            outputHriSet[0].textStr = outputMsgVal.Substring(1, 6);

            // get the start index for 6 numbers
            outputHriSet[0].startBarId = A02.startBar.Length;
            outputHriSet[0].stopBarId = outputHriSet[0].startBarId + 6 * A02.charModuleCount;

            outputHriSet[0].distanceX = 0;
            outputHriSet[0].distanceY = commonCharDistY;

            // the 2nd HRI
            outputHriSet[1] = new Supports.C05();
            outputHriSet[1].textStr = outputMsgVal.Substring(7, 6);
            outputHriSet[1].startBarId = A02.startBar.Length + 6 * A02.charModuleCount + A02.barMid.Length;
            outputHriSet[1].stopBarId = outputHriSet[1].startBarId + 6 * A02.charModuleCount;
            outputHriSet[1].distanceX = 0;
            outputHriSet[1].distanceY = commonCharDistY;

            // the 3rd HRI
            outputHriSet[2] = new Supports.C05();
            outputHriSet[2].textStr = outputMsgVal.Substring(0, 1);
            outputHriSet[2].startBarId = 0;
            outputHriSet[2].stopBarId = A02.startBar.Length;
            outputHriSet[2].position = Supports.C05.TEXT_POSITION_BOTTOMLEFT;
            outputHriSet[2].distanceX = 2;
            outputHriSet[2].distanceY = commonCharDistY;

            if (showTopText)
            {
                // the 4th HRI
                outputHriSet[3] = new Supports.C05();
                String strTemp = "ISBN ";
                strTemp = strTemp + outputMsgVal.Substring(0, 3) + "-";
                strTemp = strTemp + outputMsgVal.Substring(3, 1) + "-";
                strTemp = strTemp + outputMsgVal.Substring(4, 6) + "-";
                strTemp = strTemp + outputMsgVal.Substring(10, 2) + "-";
                strTemp = strTemp + outputMsgVal.Substring(12, 1);
                outputHriSet[3].textStr = strTemp;
                outputHriSet[3].position = Supports.C05.TEXT_POSITION_TOPCENTER;
                outputHriSet[3].distanceX = 0;
                outputHriSet[3].distanceY = 0;
                outputHriSet[3].textType = 1;
            }

            return outputHriSet;
        }

        #region Private Data

        /// <summary>
        /// Indicates the data length of the bar element.
        /// </summary>
        private static int ISBN_DATA_LENGTH = 12;
        #endregion
    }

    /// <summary>
    /// This class extends the A05 class to support some additional operations.
    ///
    /// We allow the barcode SBI to support the 2nd dimension characters attached
    /// to the main barcode field. These 2nd dimension characters are used to specify
    /// the page number.
    /// </summary>
    /// <permission cref="System.Security.Permissions.SecurityPermission">
    /// Everyone can access this class.
    /// </permission>
    internal class A06 : A05
    {
        /// <summary>
        /// Indicates the length of the ISBN13 data.
        /// </summary>
        private static int ISBN_DATA_LENGTH = 12;

        /// <summary>
        /// Indicates the length of the page number control sector.
        /// </summary>
        private static int SBI_CONTROL_SECTOR_LENGTH = 2;

        /// <summary>
        /// Initialize the common attribute.
        /// </summary>
        public A06()
        {
            // set the type info
            typeInfo = 46;

            // set whether support he add-on data
            addonProc = true;
        }

        /// <summary>
        /// Validate the source sequences.
        /// 
        /// Filter out the invalid characters in the srcValSeq.
        /// </summary>
        /// <param name="srcValSeq">
        /// Indicates a source sequences.
        /// The original sequences may contain some characters
        /// that are not in the support charset.
        /// Some validation is need to prevent this occur.
        /// </param>
        /// <returns>The valid source sequences.</returns>
        public sealed override int[] validate(int[] srcValSeq)
        {
            srcValSeq = Supports.A01.filterFunctionCharacter(srcValSeq, 2752513);

            // if the length of the input is not right, return
            int[] outputSrcValSeq = null;
            if (srcValSeq.Length != ISBN_DATA_LENGTH + 1 + SBI_CONTROL_SECTOR_LENGTH)
            {
                return outputSrcValSeq;
            }

            // if the separator is missing, return
            if (srcValSeq[ISBN_DATA_LENGTH] != 2752513)
            {
                return outputSrcValSeq;
            }

            // if the first three isbn data are out of range, return
            if (srcValSeq[0] != 57 || srcValSeq[1] != 55 || (srcValSeq[2] != 56 && srcValSeq[2] != 57))
            {
                return outputSrcValSeq;
            }
            
            // copy the old seq data to the new seq string
            outputSrcValSeq = new int[ISBN_DATA_LENGTH + 1 + SBI_CONTROL_SECTOR_LENGTH];
            Array.Copy(srcValSeq, 0, outputSrcValSeq, 0, outputSrcValSeq.Length);

            return outputSrcValSeq;
        }

        /// <summary>
        /// Translates the codewords into an array of barmodules which represent
        /// the codewords in bar and space sequences.
        /// </summary>
        /// <param name="codewordSeq">
        /// Indicates a int array of the codeword sequence.
        /// </param>
        /// <param name="index">
        /// Not used.
        /// </param>
        /// <returns>bar module sequence</returns>
        public Supports.C04[] translate(int[] codewordSeq, int index)
        {
            string message = Supports.F07.convertToString(codewordSeq);
            return encodeHori(message);
        }
    }
}
