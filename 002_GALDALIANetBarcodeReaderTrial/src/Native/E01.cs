using System;
using System.Collections;
using System.Collections.Generic;
using GALDALIA.NetBarcodeReaderTrial.Supports;

namespace GALDALIA.NetBarcodeReaderTrial.Native
{
	internal class E01
	{
		private string name;

		private int value;

		private bool enabled;

		private List<int> values;

		internal E01()
			: this(null, 0)
		{
		}

		internal E01(string name, int value)
		{
			this.name = name;
			this.value = value;
			this.enabled = true;
			this.values = new List<int>();
		}

		internal string ya()
		{
			return this.name;
		}

		internal void SetName(string name)
		{
			this.name = name;
		}

		internal int E()
		{
			return this.value;
		}

		internal void b(int value)
		{
			this.value = value;
		}

		internal bool IsEnabled()
		{
			return this.enabled;
		}
	}
}
