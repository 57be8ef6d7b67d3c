/*
 * Holds a 104-bit unsigned number as one int per bit, with the least significant bit at index 0,
 * and does big-number arithmetic on it: shifted addition, multiplication by another such number,
 * and long division by a small int that yields quotient and remainder. a() and bsm() read small
 * results back out. ln() packs the bits into 13 bytes and runs an 11-bit CRC-style check against a
 * given value. Each operation builds a new instance, and division works on a copy, so the operands
 * are left unchanged.
 */
using System;

namespace GALDALIA.NetBarcodeReaderTrial.Native
{    
    internal class B05
    {
        /// <summary>
        /// Bit count, 104, taken as 13 groups of 8; ln() depends on exactly this size.
        /// </summary>
        private static int capacity = 13*8;

        /// <summary>
        /// Every entry is 0 or 1; the constructors and the adder only ever store those two values.
        /// </summary>
        private Int32[] coefficients;

        internal B05()
        {
            coefficients = new int[capacity];
        }

        /// <summary>
        /// Loads the bits of value lowest first, so 6 sets entries 1 and 2. Once value has been
        /// shifted down to zero, the remaining entries stay 0.
        /// </summary>
        internal B05(int value)
        {
            coefficients = new int[capacity];
            for (int i = 0; i < capacity; i++)
            {
                coefficients[i] = value & 1;
                value >>= 1;
            }
        }

        internal B05(B05 source)
        {
            this.coefficients = new int[capacity];
            Array.Copy(
                (Array) source.coefficients, 
                0, 
                (Array) coefficients,
                0,
                capacity);
        }

        /// <summary>
        /// Returns this + (other shifted up by shift bits), added bit by bit with a carry: a column
        /// sum of 2 or 3 stores sum-2 and carries 1. Bits of other pushed past index 103 and a
        /// final carry are dropped, so the result wraps modulo 2^104. Example: 3 + (1 &lt;&lt; 1)
        /// gives 101, which is 5.
        /// </summary>
        internal B05 lm(B05 other, int shift)
        {
            B05 polynomials = new B05();
            int cou = 0;
            for (int i = 0; i < capacity; i++)
            {
                int j = i - shift;
                int sum = coefficients[i] + cou;
                if (j >= 0)
                    sum += other.coefficients[j];
                if (sum == 2 || sum == 3)
                {
                    sum -= 2;
                    cou = 1;
                }
                else
                    cou = 0;
                polynomials.coefficients[i] = sum;
            }
            return polynomials;
        }

        internal B05 lm(B05 other)
        {            
            // Shift-and-add multiply: for each set bit i of this, other<<i is added to the running
            // total, so 5 × other adds other and other<<2.
            B05 result = new B05();
            for (int i = 0; i < capacity; i++)
                if (coefficients[i] != 0)
                    result = result.lm(other, i);
            return result;
        }

        /// <summary>
        /// Long division of this by number, producing one quotient bit per step from the top. The
        /// window is one bit wider than number's bit length: after a subtraction leaves it below
        /// number, shifting in the next bit keeps it below 2×number, so one subtraction always
        /// suffices. Example: 13 / 5 gives bits = 4; at i = 5 the window value 6 drops to 1 and a
        /// quotient bit is set, at i = 4 the window 3 is left alone, giving quotient 2 and
        /// remainder 3.
        /// </summary>
        internal B05[] lm(int number)
        {
            // step 0 -  number of significant bits
            int msb = number;
            int bits = 0;
            while (msb != 0)
            {
                msb >>= 1;
                bits++;
            }
            bits++;

            B05 q = new B05(this);
            B05 f1 = new B05();
            int reminder = 0;
            // f2 holds the value 2; multiplying f1 by it shifts the quotient left one bit before
            // each new bit goes into entry 0.
            B05 f2 = new B05(2);
            int i, n1, j0, dg, j;

            //steps 1,2,3,4,5,6
            for (i = capacity; i >= bits; i--)
            {
                //step 1 - computing high part 
                n1 = 0;
                j0 = 1;
                for (dg = 0; dg < bits; dg++)
                {
                    // Reads q[i-bits .. i-1] as an integer, with the lowest index as its lowest
                    // bit.
                    if (q.coefficients[i - bits + dg] != 0)
                        n1 += j0;
                    j0 <<= 1;
                }
                f1 = f1.lm(f2);

                if (n1 >= number)
                {
                    // Only the value from the last step, i == bits, survives as the returned
                    // remainder.
                    reminder = n1 - number;
                    f1.coefficients[0] = 1;
                    
                    //step 4
                    n1 -= number;
                    // Writes the reduced window back into q so the next, lower window continues
                    // from the partial remainder.
                    for (j = 0; j < bits; j++)
                    {
                        if ((n1 & 1) != 0)
                            q.coefficients[i - bits + j] = 1;
                        else
                            q.coefficients[i - bits + j] = 0;
                        n1 >>= 1;
                    }
                }
                else
                    reminder = n1;
            }
            B05[] pair = new B05[2];
            pair[0] = f1;
            pair[1] = new B05(reminder);
            return pair;
        }
        
        /// <summary>
        /// Low 4 bits as an int, 0..15.
        /// </summary>
        internal int a()
        {
            int result = 0;
            int j0 = 1;
            for (int i = 0; i < 4; i++)
            {
                if (coefficients[i] != 0)
                    result += j0;
                j0 <<= 1;
            }
            return result;
        }

        /// <summary>
        /// Low digits bits as a long, lowest index as lowest bit.
        /// </summary>
        internal long bsm(int digits)
        {
            long result = 0;
            long j0 = 1;
            for (int i = 0; i < digits; i++)
            {
                if (coefficients[i] != 0)
                    result += j0;
                j0 <<= 1;
            }
            return result;
        }

        /// <summary>
        /// Packs the bits into 13 bytes, with input[0] holding bits 96..103 and input[12] bits
        /// 0..7. It then runs an 11-bit shift register seeded with all ones, which XORs in 0xF35
        /// whenever its top bit differs from the incoming bit. Only bits 5..0 of input[0] are fed
        /// in: shifting by 5 puts bit 5 at the 1024 test position and the first loop takes six
        /// steps, so 102 bits are checked in all. Returns true when the final register equals bch.
        /// </summary>
        internal bool ln(int bch)
        {
            //step 0 - convert from bit array to 13 int array
            int[] input = new int[13];
            int di = 0;
            int j0, f;
            for (int i = capacity; i > 0; i -= 8)
            {
                j0 = 0;
                f = 1;
                for (int j = 0; j < 8; j++)
                {
                    if (coefficients[i - 8 + j] != 0)
                        j0 += f;
                    f <<= 1;
                }
                input[di++] = j0;
            }
            
            int dditr = 2047;
            int mod = 0xF35;
            int n1 = input[0] << 5;
            
            for (int j = 2; j < 8; j++)
            {
                if (((dditr ^ n1) & 1024) != 0)
                    dditr = (dditr << 1) ^ mod;
                else
                    dditr <<= 1;
                // Keeps the register at 11 bits after each shift.
                dditr &= 2047;
                n1 <<= 1;
            }
            
            for (int i = 1; i < 13; i++)
            {
                n1 = input[i] << 3;
                for (int j = 0; j < 8; j++)
                {
                    if (((dditr ^ n1) & 1024) != 0)
                        dditr = (dditr << 1) ^ mod;
                    else
                        dditr <<= 1;
                    dditr &= 2047;
                    n1 <<= 1;
                }
            }
            return (dditr == bch);
        }
    }
}
