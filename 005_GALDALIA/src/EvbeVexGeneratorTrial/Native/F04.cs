using System;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
	class F04
	{
		private const int SET_A = 0x01;
		private const int SET_B = 0x02;
		private const int SET_C = 0x03;

		private const int SHIFT = 98;
		private const int CODE_C = 99;
		private const int CODE_B = 100;
		private const int CODE_A = 101;
		private const int FNC1 = 102;
		private const int START_A = 103;
		private const int START_B = 104;
		private const int START_C = 105;
		private const int FNC1_INPUT = 1704224;

		/// <summary>
		///  <description>
		///  최적화된 Code128 바코드 Value 배열을 반환하는 함수
		///  </description>
		/// </summary>
		internal static int[] ams(int[] srcStream, bool optimize)
		{
			int[] optPart = new int[2000];
			int j = 0;
			int k = 0x02;
			int x = 0;
			int valueStart = GetStartCode(srcStream);
			if (valueStart == START_A)
			{
				k = 0x01;
			}
			else if (valueStart == START_B)
			{
				k = 0x02;
			}
			else
			{
				k = 0x03;
			}
			optPart[j++] = valueStart;

			if (optimize == true)
			{
				optPart[j++] = FNC1;
			}

			while (x < srcStream.Length)
			{
				if (k == 0x03)
				{
					int seqLen = CountDigits(srcStream, x);
					for (int i = 0; i < seqLen / 2; i++)
					{
						optPart[j++] = GetCodeValue(0x03, srcStream[x], srcStream[x + 1]);
						x += 2;
					}
					if (seqLen % 2 == 0)
					{
						if (IsFnc1At(srcStream, x))
						{
							optPart[j++] = FNC1;
							x++;
							k = 0x03;
						}
						else if (x + 2 < srcStream.Length && IsCodeAOnly(srcStream[x]) && IsCodeBOnly(srcStream[x + 1]))
						{
							optPart[j++] = CODE_A;
							k = 0x01;
						}
						else
						{
							optPart[j++] = CODE_B;
							k = 0x02;
						}
					}
					else
					{
						if (x + 3 < srcStream.Length && IsCodeAOnly(srcStream[x + 1]) && IsCodeBOnly(srcStream[x + 2]))
						{
							optPart[j++] = CODE_A;
							k = 0x01;
						}
						else
						{
							optPart[j++] = CODE_B;
							k = 0x02;
						}
					}
				}
				else if (k == 0x01)
				{
					if (IsDigit(srcStream[x]))
					{
						if (x + 3 < srcStream.Length && AreDigits(srcStream, x, 4))
						{
							int seqLen = CountDigits(srcStream, x);
							if (seqLen % 2 == 1)
							{
								optPart[j++] = GetCodeValue(0x01, srcStream[x++], 0x00);
							}
							optPart[j++] = CODE_C;
							k = 0x03;
						}
						else
						{
							optPart[j++] = GetCodeValue(0x01, srcStream[x++], 0x00);
						}
					}
					else if (IsCodeBOnly(srcStream[x]))
					{
						if (x + 2 < srcStream.Length && IsCodeAPreferred(srcStream, x + 1))
						{
							optPart[j++] = SHIFT;
							optPart[j++] = GetCodeValue(0x02, srcStream[x++], 0x00);
						}
						else
						{
							optPart[j++] = CODE_B;
							k = 0x02;
						}
					}
					else
					{
						optPart[j++] = GetCodeValue(0x01, srcStream[x++], 0x00);
					}
				}
				else if (k == 0x02)
				{
					if (IsDigit(srcStream[x]))
					{
						if (x + 3 < srcStream.Length && AreDigits(srcStream, x, 4))
						{
							int seqLen = CountDigits(srcStream, x);
							if (seqLen % 2 == 1)
							{
								optPart[j++] = GetCodeValue(0x02, srcStream[x++], 0x00);
							}
							optPart[j++] = CODE_C;
							k = 0x03;
						}
						else
						{
							optPart[j++] = GetCodeValue(0x02, srcStream[x++], 0x00);
						}
					}
					else if (IsCodeAOnly(srcStream[x]))
					{
						if (x + 2 < srcStream.Length && !IsCodeAPreferred(srcStream, x + 1))
						{
							optPart[j++] = SHIFT;
							optPart[j++] = GetCodeValue(0x01, srcStream[x++], 0x00);
						}
						else
						{
							optPart[j++] = CODE_A;
							k = 0x01;
						}
					}
					else
					{
						optPart[j++] = GetCodeValue(0x02, srcStream[x++], 0x00);
					}
				}
			}

			if (optPart[j - 1] == CODE_A || optPart[j - 1] == CODE_B || optPart[j - 1] == CODE_C)
			{
				j--;
			}
			int[] result = new int[j];
			Array.Copy(optPart, 0, result, 0, j);
			return result;
		}

		/// <summary>
		///  <description>
		///  주어진 위치의 값이 FNC1 문자이면 true를 아니면 false를 반환
		///  </description>
		/// </summary>
		private static bool IsFnc1At(int[] srcStream, int startPos)
		{
			if (startPos < srcStream.Length && srcStream[startPos] == FNC1_INPUT)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		///  <description>
		///  시작 위치 이후에 CodeB 전용 문자보다 CodeA 전용 문자가 먼저 나오면 true, 
		///  그 외는 false를 반환
		///  </description>
		/// </summary>
		private static bool IsCodeAPreferred(int[] srcStream, int startPos)
		{
			for (int i = startPos; i < srcStream.Length; i++)
			{
				if (IsCodeBOnly(srcStream[i]))
				{
					return false;
				}
				else if (IsCodeAOnly(srcStream[i]))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		///  <description>
		///  시작 위치에서부터 흘러온 인자들을 중에서 연속한 숫자의 개수를 반환하는 함수
		///  </description>
		/// </summary>
		private static int CountDigits(int[] srcStream, int StartPos)
		{
			int cnt = 0;
			for (int i = StartPos; i < srcStream.Length; i++)
			{
				if (IsDigit(srcStream[i]))
				{
					cnt++;
				}
				else
				{
					break;
				}
			}
			return cnt;
		}

		/// <summary>
		///  <description>
		///  시작 위치에서부터 주어진 길이만큼의 값이 모두 숫자인지 확인하여
		///  True나 False를 반환하는 함수 (배열의 끝에서 확인을 멈춤)
		///  </description>
		/// </summary>
		private static bool AreDigits(int[] srcStream, int StartPos, int Length)
		{
			int streamLen = srcStream.Length;
			for (int i = StartPos; i < StartPos + Length; i++)
			{
				if (i >= streamLen)
				{
					break;
				}
				if (!IsDigit(srcStream[i]))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		///  <description>
		///  주어진 값이 0 ~ 9 사이의 숫자인지를 확인하여 true나 false를 반환
		///  </description>
		/// </summary>
		private static bool IsDigit(int a)
		{
			return a >= 48 && a <= 57 ? true : false;
		}

		/// <summary>
		///  <description>
		///  주어진 값이 A자판 전용 문자 0 ~ 31 사이의 값인지를 확인하여
		///  true나 false를 반환
		///  </description>
		/// </summary>
		private static bool IsCodeAOnly(int a)
		{
			return a <= 31;
		}

		/// <summary>
		///  <description>
		///  FNC1 문자이거나 숫자 2자리 값을 입력받아
		///  해당 자판에 따른 Code Value를 리턴해주는 함수
		///  </description>
		/// </summary>
		private static int GetCodeValue(int codeView, int srcValue1, int srcValue2)
		{
			if (srcValue1 == FNC1_INPUT)
			{
				return FNC1;
			}
			switch (codeView)
			{
				case 0x01:
					if (srcValue1 >= 0x20)
					{
						return srcValue1 - 0x20;
					}
					else
					{
						return srcValue1 + 0x40;
					}
				case 0x02:
					return srcValue1 - 0x20;
				case 0x03:
					return (srcValue1 - 0x30) * 10 + (srcValue2 - 0x30);
				default:
					return -1;
			}
		}

		/// <summary>
		///  <description>
		///  입력 문자열을 전체적으로 확인하여 적절한 시작 자판의 Codeword 값을 리턴
		///  </description>
		/// </summary>
		private static int GetStartCode(int[] srcValue)
		{
			if (srcValue.Length == 2)
			{
				if (IsDigit(srcValue[0]) && IsDigit(srcValue[1]))
				{
					return START_C;
				}
			}
			if (srcValue.Length >= 4)
			{
				if (AreDigits(srcValue, 0, 4))
				{
					return START_C;
				}
			}
			if (srcValue.Length > 1 && IsCodeAOnly(srcValue[0]) && IsCodeBOnly(srcValue[1]))
			{
				return START_A;
			}
			return START_B;
		}

		/// <summary>
		///  <description>
		///  주어진 값이 B자판 전용 문자 96 ~ 127 사이의 값인지를 확인하여
		///  true나 false를 반환
		///  </description>
		/// </summary>
		private static bool IsCodeBOnly(int a)
		{
			return a >= 96 && a <= 127 ? true : false;
		}
	}
}
