/*
 * Mutable decoder state: position and length, image size and precision, restart and
 * progressive-scan settings, Huffman tables, buffers, component and block arrays, and a B01
 * reader. Only State and the outer HuffmanTables arrays are set at construction.
 */
using System;

namespace GALDALIA.NetBarcodeReaderTrial.Resources
{
	internal class DecoderState
	{
		internal int Position;

		internal int Length;

		internal int Width;

		internal int Height;

		internal int Precision;

		internal int ComponentCount;

		internal int RestartInterval;

		internal int RestartCount;

		internal byte[][][] HuffmanTables;

		internal int SpectralStart;

		internal int SpectralEnd;

		internal int ApproximationHigh;

		internal int ApproximationLow;

		internal int Progressive;

		internal int[] ComponentOrder;

		internal int ScanComponentCount;

		internal byte[] Buffer;

		internal byte[] OutputBuffer;

		internal B03[][][] Components;

		internal B04[] Blocks;

		internal int State;

		internal B03 CurrentComponent;

		internal GALDALIA.NetBarcodeReaderTrial.Supports.B01 Reader;

		internal byte[] Data;

		internal int Result;
		internal DecoderState()
		{
			this.State = 0;
			this.HuffmanTables = new byte[2][][];
			for (int i = 0; i < 2; i++)
			{
				// Each HuffmanTables[i][j] is still null after construction.
				this.HuffmanTables[i] = new byte[2][];
			}
		}
	}
}
