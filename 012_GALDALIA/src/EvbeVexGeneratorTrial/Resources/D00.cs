namespace GALDALIA.EvbeVexGeneratorTrial.Resources
{
    using System;

    /// <summary>
    /// Facility implement class for the UPC-E barcode.
    /// </summary>
    /// <permission cref="System.Security.Permissions.SecurityPermission">
    /// Everyone can access this class.
    /// </permission>
    internal class D00 : Native.A00
    {
        /// <summary>
        /// Indicates the bar width of the first bar element. 
        /// </summary>
        private static int earX = 1;

        /// <summary>
        /// Indicates the bar width of the second bar element. 
        /// </summary>
        private static int earY = 1;

        /// <summary>
        /// Indicates the bar width of the third bar element. 
        /// </summary>
        private static int earZ = 2;

        /// <summary>
        /// Indicates the bar width of the fourth bar element. 
        /// </summary>
        private static int earEt = 2;

        /// <summary>
        /// Indicates the module count of every character pattern.
        /// </summary>
        private static int moduleCountPerCharacter = 5;

        /// <summary>
        /// Indicates the character set that the upc-e barcode can support. 
        /// </summary>
        private static char[] eleSupportCharacterSet = {
                                                           '0', '1', '2', '3', '4',
                                                           '5', '6', '7', '8', '9',
                                                           '-'
                                                       };

        /// <summary>
        /// Indicates the start bar of the barcode.
        /// </summary>
        private static int[] rhsStartBar = {
                                               earX,
                                               earY,
                                               earZ,
                                               earEt,
                                               earX
                                           };

        /// <summary>
        /// Indicates the end bar of the UPC-E barcode.
        /// </summary>
        private static int[] elsEndBar = {
                                             earX,
                                             earY,
                                             earZ,
                                             earEt,
                                             earX
                                         };

        /// <summary>
        /// An array of the digit patterns.
        /// </summary>
        private static int[][] orfPattern = {
                                                  new int[] {earX, earY, earX, earY, earZ},
                                                  new int[] {earZ, earY, earX, earY, earZ},
                                                  new int[] {earX, earEt, earX, earY, earZ},
                                                  new int[] {earZ, earEt, earX, earY, earX},
                                                  new int[] {earX, earY, earZ, earY, earZ},
                                                  new int[] {earZ, earY, earZ, earY, earX},
                                                  new int[] {earX, earEt, earZ, earY, earX},
                                                  new int[] {earX, earY, earX, earEt, earZ},
                                                  new int[] {earZ, earY, earX, earEt, earX},
                                                  new int[] {earZ, earY, earX, earY, earX},
                                              };

        /// <summary>
        /// Indicates the pattern of the dash character.
        /// </summary>
        private static int[] racMiddleBar = {
                                                earX,
                                                earY,
                                                earZ,
                                                earY,
                                                earX
                                            };
        #region Public methods

        /// <summary>
        /// Constructor.
        ///
        /// Initiate the common attributes.
        /// </summary>
        public D00()
        {
            // set the type info
            typeInfo = 1;

            // set the character encode
            characterEncode = OPTION_THIRD;

            // set the text alignment
            xcoTextAlignment = OPTION_SECOND;

            // set the text postion
            tocTextPosition = OPTION_SECOND;
            
            // set the supporting version
            sessionVersion = OPTION_SECOND;

            // set the check constraint
            cacCheckConstraint = 2;

            // set the quiet zone
            newreQuietZone = 0;
        }

        /// <summary>
        /// Checks whether a character value is in the support charset.
        /// </summary>
        /// <param name="aCharVal">
        /// Indicates the character value.
        /// </param>
        /// <returns>true if the character is supported.</returns>
        protected override bool validate(int aCharVal)
        {
            if (aCharVal >= 48 && aCharVal <= 57)
            {
                return true;
            }

            if (aCharVal == 45)
            {
                return true;
            }

            return false;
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
            return Supports.A01.filterFunctionCharacter(srcValSeq);
        }

        /// <summary>
        /// Convert userInput to codeword.
        /// 
        /// Convert the user input string value to the codeword array.
        /// </summary>
        /// <param name="userInput">
        /// Indicates an A01 object that contains the user input string.
        /// </param>
        /// <returns>The codeword sequence.</returns>
        public override int[] convertCodeword(Supports.A01 userInput)
        {
            return userInput.getValidMsgValSeq(true);
        }

        /// <summary>
        /// Append the check sum character to the codeword sequence.
        /// 
        /// Call the function in class F07 to append the checksum character
        /// to the codewordSeq.
        /// </summary>
        /// <param name="codewordSeq">
        /// An int array of the codeword sequence.
        /// </param>
        /// <returns>The check sum code word</returns>
        public override int[] appendCheckSum(int[] codewordSeq)
        {
            int[] finalSeq;

            finalSeq = Supports.F07.appendChecksum(codewordSeq, getCheckSum(codewordSeq, 'C'));

            if (codewordSeq.Length > 9)
            {
                finalSeq = Supports.F07.appendChecksum(finalSeq, getCheckSum(finalSeq, 'K'));
            }

            return finalSeq;
        }

        /// <summary>
        /// Get the check sum character value. 
        /// </summary>
        /// <param name="codewordSeq">
        /// Indicates a int array of the codeword sequence.
        /// </param>
        /// <param name="mode">
        /// 'C' or 'K', the kind of the check character.
        /// </param>
        /// <returns>The check character value.</returns>
        private int getCheckSum(int[] codewordSeq, char mode)
        {
            int finalIndex = codewordSeq.Length;
            int checkSum = 0;
            int i = 0;
            int weight = 1;

            for (i = 0; i < finalIndex; i++)
            {
                int val = codewordSeq[finalIndex - 1 - i];
                if (val >= 48 && val <= 57)
                {
                    checkSum = checkSum + (val - 48) * weight;
                }
                else if (val == 45)
                {
                    checkSum = checkSum + (10) * weight;
                }

                weight++;

                if (mode == 'C' && weight > 10)
                {
                    weight = 1;
                }
                else if (mode == 'K' && weight > 9)
                {
                    weight = 1;
                }
            }

            checkSum = checkSum % 11;

            if (checkSum != 10)
            {
                return 48 + checkSum;
            }

            return 45;
        }

        /// <summary>
        /// Translates the codewords into an array of barmodules which represent
        /// the codewords in bar and space sequences.
        /// </summary>
        /// <param name="codewordSeq">
        /// Indicates a int array of the codeword sequence.
        /// </param>
        /// <returns>bar module sequence</returns>
        public sealed override Supports.C04[] translate(int[] codewordSeq)
        {
            Supports.C04[] barmodules = new Supports.C04[getCompletedModuleCount(codewordSeq)];
            int i;
            for (i = 0; i < barmodules.Length; i++)
            {
                barmodules[i] = new Supports.C04();
            }

            int index = 0;

            // Encode the begin pattern
            index = formatOutputModuleSequenceData(barmodules, index, rhsStartBar, false);

            int v = 0;

            for (i = 0; i < codewordSeq.Length; i++)
            {
                v = codewordSeq[i] - 48;

                if (v < 0 | v > 9)
                {
                    index = formatOutputModuleSequenceData(barmodules, index, racMiddleBar, false);
                }
                else
                {
                    index = formatOutputModuleSequenceData(barmodules, index, orfPattern[v], false);
                }
            }

            // Encode the end pattern
            formatOutputModuleSequenceData(barmodules, index, elsEndBar, true);

            return barmodules;
        }

        /// <summary>
        /// Encode the codewords sequence to bar matrix.
        /// 
        /// Note:
        /// This barcode does not support this function.
        /// </summary>
        /// <param name="codewordSeq">
        /// Indicates a int array of the codeword sequence.
        /// </param>
        /// <returns>null</returns>
        public override Supports.C04[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
        {
            return null;
        }

        /// <summary>
        /// Get the length of the provided codeword sequence.
        /// 
        /// Return the count of the modules.
        /// </summary>
        /// <param name="codewordSeq">
        /// A int array of the input codeword sequence.
        /// </param>
        /// <returns>The total module of the codes</returns>
        private int getCompletedModuleCount(int[] codewordSeq)
        {
            // every fetured bar element has 5 modules
            int iTS = rhsStartBar.Length + elsEndBar.Length;
            iTS = iTS + codewordSeq.Length * moduleCountPerCharacter;
            return iTS;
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
        /// Indicates whether insert a narrow space after this pattern.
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
                if (i % 2 == 0)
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
                modules[index2].setInterval(i == pattern.Length - 1 ? !interval : false);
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

       
        
    }
        #endregion
}
