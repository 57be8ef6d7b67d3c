namespace GALDALIA.EvbeVexGeneratorTrial.Resources
{
    using System;

    /// <summary>
    /// Support the 13 digit barcode built from RSS symbol element widths.
    /// </summary>
    /// <permission cref="System.Security.Permissions.SecurityPermission">
    /// Everyone can access this class.
    /// </permission>
    internal class F00 : Native.A00
    {
        /// <summary>
        /// Indicates if the data must contain a composite component, EAN.UCC linear component in case of GS1 DataBar,
        /// EAN.UCC composite component in case of some inter-industry barcode.
        /// </summary>
        private bool compositeSymbol;

        /// <summary>
        /// construct function
        /// </summary>
        public F00()
        {
            // set the type key
            typeInfo = 51;

            // set the character encode
            characterEncode = OPTION_FIRST;

            // set the text alignment
            xcoTextAlignment = OPTION_SECOND;

            // set the text postion
            tocTextPosition = OPTION_FIRST;

            // set the support version
            sessionVersion = OPTION_SECOND;

            // set the barcode has no clear
            clrRequired = false;

            // set the check constraint
            cacCheckConstraint = 0;

            // set the quiet zone
            newreQuietZone = 0;

            // initial the helper attributes
            compositeSymbol = false;
        }

        /// <summary>
        /// Checks whether a character value is a digit.
        /// </summary>
        /// <param name="aCharVal">
        /// Indicates the character value.
        /// </param>
        /// <returns>true if the character is supported.</returns>
        protected override bool validate(int aCharVal)
        {
            return aCharVal >= 48 && aCharVal <= 57;
        }

        /// <summary>
        /// /validate the input character sequences
        /// </summary>
        /// <param name="srcValSeq">
        /// int array of ACSII code of the input character which will be validated.
        /// </param>
        /// <returns>
        /// the validated data
        /// </returns>
        public override int[] validate(int[] srcValSeq)
        {
            srcValSeq = Supports.A01.filterFunctionCharacter(srcValSeq);
            int[] finalSrcVal = null;
            if (srcValSeq.Length == MESSAGE_LENGTH)
            {
                if (srcValSeq[0] == 48 || srcValSeq[0] == 49)
                {
                    finalSrcVal = new int[MESSAGE_LENGTH];
                    Array.Copy(srcValSeq, 0, finalSrcVal, 0, MESSAGE_LENGTH);
                }
            }

            return finalSrcVal;
        }

        /// <summary>
        /// Convert userInput to codeword.
        ///
        /// Convert the user input string value to the codeword array.
        /// </summary>
        /// <param name="userInput">
        /// Indicates an A01 object that contains the user input string.
        /// </param>
        /// <returns>codewordSeq</returns>
        public override int[] convertCodeword(Supports.A01 userInput)
        {
            return userInput.getValidMsgValSeq(true);
        }

        /// <summary>
        /// Append the check sum to the codeword sequence.
        /// 
        /// There has no other check procedure needed.
        /// </summary>
        /// <param name="codewordSeq">
        /// An int array of the codeword sequence.
        /// </param>
        /// <returns>The unchanged codeword sequence.</returns>
        public override int[] appendCheckSum(int[] codewordSeq)
        {
            return codewordSeq;
        }

        /// <summary>
        /// Translates the codewords into an array of barmodules which represent
        /// the codewords in bar and space sequences.
        /// </summary>
        /// <param name="codewordSeq">
        /// Indicates a int array of the codeword sequence.
        /// </param>
        /// <returns>bar module sequences</returns>
        public override Supports.C04[] translate(int[] codewordSeq)
        {
            Supports.C04[] barmodules = new Supports.C04[getCompletedModuleCount()];
            int i;
            for (i = 0; i < barmodules.Length; i++)
            {
                barmodules[i] = new Supports.C04();
            }

            int index = 0;

            // Encode the begin pattern
            index = formatOutputModuleSequenceData(barmodules, index, begBar, false);

            // Encode the data pattern
            int[] data = F08.getSymbolElementWidths(codewordSeq, compositeSymbol);
            index = formatOutputModuleSequenceData(barmodules, index, data, false);

            // Encode the end pattern
            formatOutputModuleSequenceData(barmodules, index, endBar, true);

            return barmodules;
        }

        /// <summary>
        /// Wrap the bar modules into a matrix of one row.
        /// </summary>
        /// <param name="codewordSeq">
        /// Indicates a int array of the codeword sequence.
        /// </param>
        /// <returns>The bar matrix.</returns>
        public override Supports.C04[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
        {
            Supports.C04[] barmodules = translate(codewordSeq);
            if (barmodules == null)
            {
                return null;
            }

            Supports.C04[][] matrixData = new Supports.C04[1][];
            matrixData[0] = barmodules;
            return matrixData;
        }

        /// <summary>
        /// Get the complete module count.
        /// </summary>
        /// <returns>The module count.</returns>
        private int getCompletedModuleCount()
        {
            return 46;
        }

        /// <summary>
        /// Format the pattern data to barmodule data.
        /// </summary>
        /// <param name="modules">
        /// The barmodule data.
        /// </param>
        /// <param name="index">
        /// Indicates where the pattern put in the barmodule array.
        /// </param>
        /// <param name="pattern">
        /// The pattern data.
        /// </param>
        /// <param name="interval">
        /// Not used by this barcode.
        /// </param>
        /// <returns>the new index</returns>
        private int formatOutputModuleSequenceData(
            Supports.C04[] modules,
            int index,
            int[] pattern,
            bool interval)
        {
            int index2 = index;
            for (int i = 0; i < pattern.Length; i++)
            {
                if (index2 % 2 == 1)
                {
                    // bar
                    modules[index2].setType(0);
                }
                else
                {
                    // space
                    modules[index2].setType(1);
                }

                modules[index2].setModuleWidth(pattern[i]);
                modules[index2].setInterval(false);
                index2++;
            }

            return index2;
        }

        /// <summary>
        /// Get the HRI sequences.
        /// </summary>
        /// <param name="msgSeqVal">
        /// Indicates a int array of the codeword sequence.
        /// </param>
        /// <param name="hasChecksum">
        /// Indicates whether the HRI has checksum.
        /// </param>
        /// <returns>The HRI lines.</returns>
        public override Supports.C05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            Supports.C05[] textSet = new Supports.C05[1];
            textSet[0] = new Supports.C05();
            if (hasChecksum && requireCheckSum)
            {
                msgSeqVal = appendCheckSum(msgSeqVal);
            }

            textSet[0].textStr = Supports.F07.convertToString(msgSeqVal);
            textSet[0].distanceY = commonCharDistY;
            return textSet;
        }

        /// <summary>
        /// Gets if the data must contain a composite component, EAN.UCC linear component in case of GS1 DataBar, 
        /// EAN.UCC composite component in case of some inter-industry barcode
        /// </summary>
        /// <value>
        /// The composite symbol.
        /// </value>
        public bool getCompositeSymbol()
        {
            return compositeSymbol;
        }

        /// <summary>
        /// Sets the composite symbol.
        /// </summary>
        /// <value>
        /// The composite symbol.
        /// </value>
        public void setCompositeSymbol(bool compositeSymbol)
        {
            this.compositeSymbol = compositeSymbol;
        }
        #region Data Object
        
        /// <summary>
        /// Indicates codewords in the source message.
        /// </summary>
        private static int MESSAGE_LENGTH = 13;

        /// <summary>
        /// Indicates the bar width of the first bar element.
        /// </summary>
        private static int X12 = 1;

        /// <summary>
        /// Indicates the bar width of the second bar element.
        /// </summary>
        private static int Y12 = 1;

        /// <summary>
        /// Indicates the define pattern of the START bar.
        /// </summary>
        private static int[] begBar = { Y12, X12 };

        /// <summary>
        /// Indicates the define pattern of the STOP bar.
        /// </summary>
        private static int[] endBar = { Y12, X12 };

        #endregion
    }
}
