/*
 * Turns a validated message into a stream of bit fields and then into codewords. The stream holds
 * an optional macro header, an optional 4-bit value 5, and one or more segments. Each segment is a
 * 4-bit mode value, a count field whose width depends on version and mode, and data written by
 * that mode's helper class. With sysMode at MODE_AUTO, scanner methods split the input into runs
 * and name the next run's mode through mMode; any other mode puts the whole message in one
 * segment. Callers run processMessage, then appendTerminator, then getValues.
 */
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.Supports;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    internal class B04
    {
        public B04()
        {
            // Both defaults sit in public fields; version decides the count field widths from
            // getByteSegmentCountBits.
            this.sysMode = MODE_AUTO;
            this.version = 1;
            this.mBitStream = new B011();

            reset();
        }
        /// <summary>
        /// Clears the bits and the cached message, and sets mMode from sysMode, using text for auto
        /// or unknown values. It runs only from the constructor, so a second processMessage on one
        /// instance writes after the bits already there.
        /// </summary>
        private void reset()
        {
            mBitStream.reset();

            this.mSrcSeq = null;
            this.mECI = null;

            switch (sysMode)
            {
                case MODE_TEXT:
                    this.mMode = sysMode;
                    break;
                case MODE_BYTE:
                    this.mMode = sysMode;
                    break;
                case MODE_NUMBER:
                    this.mMode = sysMode;
                    break;
                case MODE_BYTE_EXT:
                    this.mMode = sysMode;
                    break;
                default:
                    this.mMode = MODE_TEXT;
                    break;
            }
        }
        /// <summary>
        /// Builds codewords from everything written so far; call it after appendTerminator so the
        /// closing zero bits are included.
        /// </summary>
        public int[] getValues()
        {
            return mBitStream.buildCodewords();
        }

        public void processMessage(C01 userInput)
        {
            this.mSrcSeq = userInput.getValidMsgValSeq(true);
            // mECI has to be set before either optimizedBitStream overload runs, because
            // appendMacroControl reads it first.
            this.mECI = userInput.getCtrlFuncMgr();
            if (sysMode == MODE_AUTO)
            {
                optimizedBitStream(this.mSrcSeq, 0, this.mSrcSeq.Length, userInput);
            }
            else
            {
                optimizedBitStream(this.mSrcSeq, 0, this.mSrcSeq.Length, sysMode, userInput);
            }
        }

        public void appendTerminator(int maxCodeword)
        {
            int bitCount = mBitStream.getBitCount();
            // Free bits left in a capacity of maxCodeword 8-bit codewords. Example: maxCodeword 26
            // gives 208 bits; with 206 already written, 2 remain.
            int newCount = maxCodeword * BITS_PER_CODEWROD - bitCount;
            if (newCount < 0)
            { // Contains some error!
                return;
            }

            // Writes four zero bits when there is room, otherwise as many as fit, and none when
            // the stream exactly fills the capacity.
            if (newCount >= BITS_STOP)
            {
                mBitStream.assign(PDF417_TERMINATOR, BITS_STOP);
            }
            else if (newCount > 0)
            {
                mBitStream.assign(PDF417_TERMINATOR, newCount);
            }
        }

        private void optimizedBitStream(int[] src, int off, int len, int sysMode, C01 userInput)
        {
            bool fnc1 = userInput.getFeatureSupport().isFNC1In1stPos();

            appendMacroControl();
            appendECISegment(userInput);

            int mode = sysMode;
            switch (mode)
            {
                // Values outside 1–4, MODE_AUTO included, leave only the headers in the stream.
                case MODE_AUTO:
                    break;
                case MODE_TEXT:
                    optimizedBitStreamForText(src, off, len, fnc1);
                    break;
                case MODE_BYTE:
                    optimizedBitStreamForByte(src, off, len, fnc1);
                    break;
                case MODE_NUMBER:
                    optimizedBitStreamForNumber(src, off, len);
                    break;
                case MODE_BYTE_EXT:
                    optimizedBitStreamForByteExt(src, off, len);
                    break;
                default:
                    break;
            }
        }
        private void optimizedBitStream(int[] src, int off, int len, C01 userInput)
        { 
            bool fnc1 = userInput.getFeatureSupport().isFNC1In1stPos();

            int offset = 0;

            appendMacroControl();
            appendECISegment(userInput);

            // Scanning starts in text mode whatever the first character is.
            mMode = MODE_TEXT;

            int i, count;
            // Each pass lets the scanner for the current mode measure a run from position i and
            // set mMode for the next run; the run is encoded and offset moves past it. A run of 0,
            // when the current mode rejects the value at i, writes nothing and only changes mode,
            // so the next pass retries the same position.
            while (offset < len)
            {
                i = off + offset;
                count = 0;

                switch (mMode)
                {
                    case MODE_TEXT:
                        // len is passed as an end position: the scanners loop while the index is
                        // below it and return the run length from i, which lines up because off is
                        // 0 on the only call.
                        count = getTextModeLength(src, i, len);
                        if (count > 0)
                        {
                            optimizedBitStreamForText(src, i, count, fnc1);
                        }
                        break;
                    case MODE_BYTE:
                        count = getByteModeLength(src, i, len);
                        if (count > 0)
                        {
                            optimizedBitStreamForByte(src, i, count, fnc1);
                        }
                        break;
                    case MODE_NUMBER:
                        count = getNumberModeLength(src, i, len);
                        if (count > 0)
                        {
                            optimizedBitStreamForNumber(src, i, count);
                        }
                        break;
                    case MODE_BYTE_EXT:
                        count = getLengthForByteModeExt(src, i, len);
                        if (count > 0)
                        {
                            optimizedBitStreamForByteExt(src, i, count);
                        }
                        break;
                    default:
                        break;
                }
                offset += count;
            }
        }
        private void appendMacroControl()
        {
            Native.C00 macroCtrl = mECI.getMacroCtrlItem();
            if (macroCtrl != null)
            {
                // The value packs the segment index in its high 16 bits and a file number in its
                // low 16 bits, and the file number is written less one. Example: 0x00020005 gives
                // index 2 and writes 4 for the file; the last 8-bit field is always 0.
                int segmentIndex = ((macroCtrl.getValue() >> 16) & 0x0000FFFF);
                int FileID = (macroCtrl.getValue() & 0x0000FFFF);
                
                int additionalOptionCount = 0;
                mBitStream.assign(PDF417_MACROSEGMENTID, BITS_MACROSEGMENTID);
                mBitStream.assign(segmentIndex, BITS_MACROSEGMENTINDEX);
                mBitStream.assign(FileID - 1, BITS_MACROFILEID);
                mBitStream.assign(additionalOptionCount, BITS_DECODERMACRONOEX);
            }
        }
        private void appendECISegment(C01 userInput)
        {
            // Writes the 4-bit value 5 only when the input flags FNC1 in first position; ECI items
            // are written per byte run in optimizedBitStreamForByte.
            if (userInput.getFeatureSupport().isFNC1In1stPos())
            {
                mBitStream.assign(PDF417_ECISEGMENTID, BITS_ECISEGMENTID);
            }
        }

        private void optimizedBitStreamForText(int[] src, int off, int len, bool fnc1)
        {
            mBitStream.assign(PDF417_TEXT_MODE, BITS_SEGMENTID);
            if (fnc1)
            {
                // With the FNC1 flag, values from 1704210 to 1704215 are left out of the count but
                // still go to the converter. Example: 10 values, 2 of them in that range, write a
                // count of 8.
                int exclude_fnc1_len = 0;
                for (int i = 0; i < len; i++)
                {
                    if (src[off + i] >= (int)1704210 && src[off + i] <= (int)1704215)
                    {
                        exclude_fnc1_len++;
                    }
                }
                mBitStream.assign(len - exclude_fnc1_len, getByteSegmentCountBits(MODE_TEXT));
            }
            else
            {
                mBitStream.assign(len, getByteSegmentCountBits(MODE_TEXT));
            }
            B013.convert(src, off, len, mBitStream, fnc1);
        }
        private void optimizedBitStreamForByte(int[] src, int off, int len, bool fnc1)
        {
            // Every ECI item on a position in this run is written before the segment header, so
            // all of the run's ECI codewords come first, even those of later positions.
            for (int i = 0; i < len; i++)
            {
                Native.C00 eciItem = mECI.getECICtrlItem(off + i);
                if (eciItem != null)
                {
                    B08.getECICodewordSeq(mBitStream, eciItem.getValue());
                }
            }
            mBitStream.assign(PDF417_BYTE_MODE, BITS_SEGMENTID);
            if (fnc1)
            {
                int exclude_fnc1_len = 0;
                for (int i = 0; i < len; i++)
                {
                    if (src[off + i] >= (int)1704210 && src[off + i] <= (int)1704215)
                    {
                        exclude_fnc1_len++;
                    }
                }
                mBitStream.assign(len - exclude_fnc1_len, getByteSegmentCountBits(MODE_BYTE));
            }
            else
            {
                mBitStream.assign(len, getByteSegmentCountBits(MODE_BYTE));
            }
            B01.bnf(src, off, len, mBitStream, fnc1);
        }
        private void optimizedBitStreamForNumber(int[] src, int off, int len)
        {
            // Number and extended byte segments count every value, with no FNC1 exclusion.
            mBitStream.assign(PDF417_NUMBER_MODE, BITS_SEGMENTID);
            mBitStream.assign(len, getByteSegmentCountBits(MODE_NUMBER));
            B014.cgw(src, off, len, mBitStream);
        }
        private void optimizedBitStreamForByteExt(int[] src, int off, int len)
        {
            mBitStream.assign(PDF417_BYTE_EXT_MODE, BITS_SEGMENTID);
            mBitStream.assign(len, getByteSegmentCountBits(MODE_BYTE_EXT));
            B015.cgq(src, off, len, mBitStream);
        }

        private int getTextModeLength(int[] src, int index, int length)
        { // with polling
            int count = index;

            // Stops at the first value the text test rejects, choosing byte if the byte test
            // accepts it and extended byte otherwise. At each digit the text test accepts, it
            // measures the digit run ahead: more than 13 digits end the text run there in number
            // mode, while 13 or fewer stay in text.
            for (; count < length; count++)
            {
                if (!B013.cfv(src[count]))
                {
                    if (B01.bnf(src[count]))
                    {
                        mMode = MODE_BYTE;
                        break;
                    }
                    else
                    {
                        mMode = MODE_BYTE_EXT;
                        break;
                    }
                }

                if (B014.cgw(src[count]))
                {
                    // The probe may set mMode itself; each early exit below sets mMode again, and
                    // reaching the end of input ends the caller's loop, so the probe's value is
                    // never read.
                    int num = getNumberModeLength(src, count, length);
                    if (num > 13)
                    {
                        mMode = MODE_NUMBER;
                        break;
                    }
                }
            }
            return count - index;
        }
        private int getByteModeLength(int[] src, int index, int length)
        { // with polling
            int count = index;
            // Leaves for extended byte at the first value the byte test rejects, for number at a
            // run of more than 6 digits, and for text at a text run of more than 6. A digit in a
            // shorter run stays in the byte run and is not tested for text. Example: 9 digits
            // ahead switch to number at the first one; 5 digits stay.
            for (; count < length; count++)
            {
                if (!B01.bnf(src[count]))
                {
                    mMode = MODE_BYTE_EXT;
                    break;
                }

                if (B014.cgw(src[count]))
                {
                    int num = getNumberModeLength(src, count, length);
                    if (num > 6)
                    {
                        mMode = MODE_NUMBER;
                        break;
                    }
                    continue;
                }

                if (B013.cfv(src[count]))
                {
                    int text = getTextModeLength(src, count, length);
                    if (text > 6)
                    {
                        mMode = MODE_TEXT;
                        break;
                    }
                }
            }
            return count - index;
        }
        private int getNumberModeLength(int[] src, int index, int length)
        {
            int count = index;
            for (; count < length; count++)
            {
                if (!B014.cgw(src[count]))
                {
                    // At the first value the digit test rejects, the next mode is text, then byte,
                    // then extended byte, whichever test accepts it first.
                    if (B013.cfv(src[count]))
                    {
                        mMode = MODE_TEXT;
                    }
                    else if (B01.bnf(src[count]))
                    {
                        mMode = MODE_BYTE;
                    }
                    else
                    {
                        mMode = MODE_BYTE_EXT;
                    }
                    break;
                }
            }
            return count - index;
        }
        private int getLengthForByteModeExt(int[] src, int index, int length)
        {
            int count = index;
            for (; count < length; ++count)
            {
                if (!B015.cgq(src[count]))
                {
                    // At the first value the extended test rejects, goes to text if the text test
                    // accepts it, otherwise to byte without a byte test.
                    if (B013.cfv(src[count]))
                    {
                        mMode = MODE_TEXT;
                    }
                    else
                    {
                        mMode = MODE_BYTE;
                    }
                    break;
                }
            }
            return count - index;
        }

        private int getByteSegmentCountBits(int aDecoderMode)
        {
            // Example: version 1 text gives 9 bits, version 10 byte 16, version 27 number 14. A
            // version outside 1–40 or MODE_AUTO gives 0.
            if (version >= 1 && version <= 9)
            {
                if (aDecoderMode == MODE_NUMBER)
                {
                    return 10;
                }
                else if (aDecoderMode == MODE_TEXT)
                {
                    return 9;
                }
                else if (aDecoderMode == MODE_BYTE)
                {
                    return 8;
                }
                else if (aDecoderMode == MODE_BYTE_EXT)
                {
                    return 8;
                }
            }
            else if (version >= 10 && version <= 26)
            {
                if (aDecoderMode == MODE_NUMBER)
                {
                    return 12;
                }
                else if (aDecoderMode == MODE_TEXT)
                {
                    return 11;
                }
                else if (aDecoderMode == MODE_BYTE)
                {
                    return 16;
                }
                else if (aDecoderMode == MODE_BYTE_EXT)
                {
                    return 10;
                }
            }
            else if (version >= 27 && version <= 40)
            {
                if (aDecoderMode == MODE_NUMBER)
                {
                    return 14;
                }
                else if (aDecoderMode == MODE_TEXT)
                {
                    return 13;
                }
                else if (aDecoderMode == MODE_BYTE)
                {
                    return 16;
                }
                else if (aDecoderMode == MODE_BYTE_EXT)
                {
                    return 12;
                }
            }

            return 0;
        }

        // Constant
        private const int MODE_AUTO = 0;
        private const int MODE_TEXT = 1;
        private const int MODE_BYTE = 2;
        private const int MODE_NUMBER = 3;
        private const int MODE_BYTE_EXT = 4;

        // mode
        private static readonly int PDF417_ECISEGMENTID = 5;
        private static readonly int PDF417_MACROSEGMENTID = 3;
        private static readonly int PDF417_TEXT_MODE = 2;
        private static readonly int PDF417_BYTE_MODE = 4;
        private static readonly int PDF417_NUMBER_MODE = 1;
        private static readonly int PDF417_BYTE_EXT_MODE = 8;
        private static readonly int PDF417_TERMINATOR = 0;

        // bits
        private static readonly int BITS_SEGMENTID = 4;
        private static readonly int BITS_ECISEGMENTID = 4;
        private static readonly int BITS_MACROSEGMENTID = 4;
        private static readonly int BITS_MACROSEGMENTINDEX = 4;
        private static readonly int BITS_MACROFILEID = 4;
        private static readonly int BITS_DECODERMACRONOEX = 8;

        private static readonly int BITS_PER_CODEWROD = 8;
        private static readonly int BITS_STOP = 4;

        /// <summary>
        /// Set before processMessage; the constructor copies it into mMode once, through reset.
        /// </summary>
        public int sysMode;
        public int version;
        private B011 mBitStream;
        private int[] mSrcSeq;
        private Native.C02 mECI;
        /// <summary>
        /// Mode of the current auto run, rewritten by the scanners to name the next run's mode.
        /// </summary>
        private int mMode;
    }
}
