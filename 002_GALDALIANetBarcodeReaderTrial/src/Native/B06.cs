using System;
using System.Collections;

namespace GALDALIA.NetBarcodeReaderTrial.Native
{
	internal abstract class B06: A01
	{
		protected Hashtable lo;
		
		public B06()
		{}

		protected int lp(
            int[] widths, 
            int start,
            int count, 
            int scale, 
            int minValue, 
            int maxValue, 
            bool longKey)
		{
			// total series width */
			int tw = 0;
            
            //series in the non-recovery version
			int[]nw = new int[10];
			int i;
			for (i = 0; i < count; i++)
			{
				nw[i] = widths[start+i] * scale;
				tw += widths[start + i];
			}

			//series in the recovery version
			int[]	rw=new int[10];
			int[]	recBuf = new int[10];
			Array.Copy((Array)nw, 0, (Array)rw, 0, count);

			/*
			 * algorithm 1:
			 *   split up </symbol widths> into two new integer places.
			 *   <[intPart][remainder]> where [remainder] has the same
			 *   size as the count of </symbol widths>.
			 */
			int intPart;
			int remainder;
			for (i = 0; i < count; i++)
			{
				intPart = rw[i]/tw; // quo 
				remainder = rw[i] % tw; // rem 
				if (intPart == 0 || remainder > tw/2)
				{
					intPart++;
					remainder -= tw;
				}

				// save this integer portion 
				rw[i] = intPart;

				// move the remainder into the next width 
				if (i < count-1)
					rw[i + 1] += remainder;

				// preserve the remainder 
				recBuf[i] = remainder;
			}

			// compute the encoded decimal character value 
			long	v = rw[0];
			for (i = 1; i < count; i++)
			{
				v *= 10;
				v += rw[i];
			}

			int lVal;
			if ((longKey && lo.Contains(v)) || (!longKey && lo.Contains((int) v)))	
			{
				lVal = longKey ? (int) lo[v] : (int) lo[(int) v];
				if (lVal >= minValue && lVal <= maxValue)
				    return lVal;
			}

			int maxRecErrInd = 0;
			int maxRecErrVal = Math.Abs(recBuf[0]);

			for (i = 1; i < count-1; i++)
			{
				if (Math.Abs(recBuf[i]) > maxRecErrVal)
				{
					maxRecErrVal = Math.Abs(recBuf[i]);
					maxRecErrInd = i;
				}
			}

			/*
			* algorithm 2:
			*   split up </symbol widths> into two new integer places.
			*   <[intPart][remainder]> where [remainder] has the same
			*   size as the count of </symbol widths>.
			*/
			Array.Copy((Array)nw, 0, (Array)rw, 0, count);
			for (i = 0; i < count; i++)
			{
				intPart = rw[i] / tw; // quo 
				remainder = rw[i] % tw; // rem 

				if (intPart == 0)
				{
					intPart++;
					remainder -= tw;
				}
				else if (i == maxRecErrInd)
				{
					if (remainder <= tw/2)
					{
						intPart++;
						remainder -= tw;
					}
				}        
				else
				{
					if (remainder > tw/2)
					{
						intPart++;
						remainder -= tw;
					}
				}

				// save this integer portion 
				rw[i] = intPart;

				// move the remainder into the next width 
				if(i < count-1)
					rw[i + 1] += remainder;
			}

			// compute the encoded decimal character value 
			v = rw[0];
			for (i = 1; i < count; i++)
			{						
				v *= 10;
				v += rw[i];
			}

			if ((longKey && lo.Contains(v)) || (!longKey && lo.Contains((int) v)))	
			{
				lVal = longKey ? (int) lo[v] : (int) lo[(int) v];
				if (lVal >= minValue && lVal <= maxValue)
					return lVal;
			}

			/*
			 * algorithm 3:
			 *   split up <symbol widths> into two new integer places.
			 *   <[intPart][remainder]> where [remainder] has the same
			 *   size as the count of </symbol widths>.
			 */
			Array.Copy((Array)nw, 0, (Array)rw, 0, count);
			for (i = count-1; i >= 0; i--)
			{
				intPart = rw[i] / tw; // quo 
				remainder = rw[i] % tw; // rem 
				if (intPart == 0 || remainder > tw/2)
				{
					intPart++;
					remainder -= tw;
				}

				// save this integer portion 
				rw[i] = intPart;

				// move the remainder into the next width 
				if (i > 0)
					rw[i - 1] += remainder;

				// preserve the remainder 
				recBuf[i] = remainder;
			}

			// compute the encoded decimal character value 
			v = rw[0];
			for (i = 1; i < count; i++)
			{
				v *= 10;
				v += rw[i];
			}
			if ((longKey && lo.Contains(v)) || (!longKey && lo.Contains((int) v)))	
			{
				lVal = longKey ? (int)lo[v] : (int)lo[(int) v];
				if (lVal >= minValue && lVal <= maxValue)
					return lVal;
			}

			maxRecErrInd = count-1;
			maxRecErrVal = Math.Abs(recBuf[count-1]);
			for (i = count-1; i > 0; i--)
			{
				if (Math.Abs(recBuf[i]) > maxRecErrVal)
				{
					maxRecErrVal = Math.Abs(recBuf[i]);
					maxRecErrInd = i;
				}
			}


			/*
			 * algorithm 4:
			 *   split up <symbol widths> into two new integer places.
			 *   <[intPart][remainder]> where [remainder] has the same
			 *   size as the count of </symbol widths>.
			 */
			Array.Copy((Array)nw, 0, (Array)rw, 0, count);
			for (i = count-1; i >= 0; i--)
			{
				intPart = rw[i] / tw; // quo 
				remainder = rw[i] % tw; // rem 
				if (intPart == 0)
				{
					intPart++;
					remainder -= tw;
				}
				else if (i == maxRecErrInd)
				{
					if (remainder <= tw/2)
					{
						intPart++;
						remainder -= tw;
					}
				}        
				else
				{
					if (remainder > tw/2)
					{
						intPart++;
						remainder -= tw;
					}
				}

				// save this integer portion 
				rw[i] = intPart;

				// move the remainder into the next width 
				if (i > 0)
					rw[i - 1] += remainder;
			}

			// compute the encoded decimal character value 
			v = rw[0];
			for (i = 1; i < count; i++)
			{						
				v *= 10;
				v += rw[i];
			}

			if ((longKey && lo.Contains(v)) || (!longKey && lo.Contains((int) v)))	
			{
				lVal = longKey ? (int)lo[v] : (int)lo[(int) v];
				if (lVal >= minValue && lVal <= maxValue)
					return lVal;
			}

			return -1;
		}
	}
}
