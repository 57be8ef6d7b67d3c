using System;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.All
{
	/// <summary>
	/// All1D seen through the enums of one symbology's namespace (Ean13, Ean8, Code39, Code128, Planet)
	/// and the short member names their controls call. The enum values equal All's, so they are passed
	/// on by number.
	/// </summary>
	public class All1D<TType, TRotation, TUnit> : All1D
	{
		public static new TUnit DefaultUOM = To<TUnit>((int)All1D.DefaultUOM);
		public static new TRotation DefaultRotate = To<TRotation>((int)All1D.DefaultRotate);
		public static new G02 DefaultBearerBars = G02.None;
		public static new G01 DefaultCodabarStartChar = G01.A;
		public static new G01 DefaultCodabarStopChar = G01.A;

		private static T To<T>(int value)
		{
			return (T)Enum.ToObject(typeof(T), value);
		}

		public new TType SetType
		{
			get { return To<TType>((int)base.SetType); }
			set { base.SetType = (LinearType)Convert.ToInt32(value); }
		}

		public new TUnit SetUOM
		{
			get { return To<TUnit>((int)base.SetUOM); }
			set { base.SetUOM = (UnitofMeasurement)Convert.ToInt32(value); }
		}

		public new TRotation SetRotation
		{
			get { return To<TRotation>((int)base.SetRotation); }
			set { base.SetRotation = (Rotation)Convert.ToInt32(value); }
		}

		/// <summary>UPC-E number system.</summary>
		public int ZX
		{
			get { return SetUpceNumberSystem; }
			set { SetUpceNumberSystem = value; }
		}

		/// <summary>Bearer bars (ITF-14 only); G02's codes equal Itf14BearerBar's.</summary>
		public G02 ZIF
		{
			get { return (G02)(int)SetItf14BearerBar; }
			set { SetItf14BearerBar = (Itf14BearerBar)(int)value; }
		}

		/// <summary>Bearer bar width.</summary>
		public float XMY
		{
			get { return SetItf14BearerBarX; }
			set { SetItf14BearerBarX = value; }
		}

		/// <summary>Codabar start character.</summary>
		public G01 CBSC
		{
			get { return (G01)(int)SetCodabarStartChar; }
			set { SetCodabarStartChar = (CodabarSpecialChars)(int)value; }
		}

		/// <summary>Codabar stop character.</summary>
		public G01 CBEC
		{
			get { return (G01)(int)SetCodabarStopChar; }
			set { SetCodabarStopChar = (CodabarSpecialChars)(int)value; }
		}
	}
}
