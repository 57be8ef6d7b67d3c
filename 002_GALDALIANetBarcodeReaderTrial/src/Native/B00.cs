/*
 * Wraps one source image, opened from a file path or a memory stream, so that it can be decoded
 * and then encoded again to a file. The static factories build an instance through the E01-based
 * constructors and return null instead of throwing when opening fails. After construction, ko(E01)
 * decodes the reader's content into image, or into images for type 5, using the type code held by
 * source. bsg and bsi save the decoded image by opening a B01 writer on the target path and
 * passing it to a type-specific encoder. bsj and bsk turn decoded data into Bitmap objects through
 * G02.atw.
 */
using GALDALIA.NetBarcodeReaderTrial.Supports;
using GALDALIA.NetBarcodeReaderTrial.Resources;
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;

namespace GALDALIA.NetBarcodeReaderTrial.Native
{
	internal class B00
	{
		private static bool globalFlag;
		private E01 source;
		private Supports.B01 reader;
		private bool loaded;
		private ArrayList pages;
		private Supports.D03 document;
		private Supports.D02 image;
		private List<Supports.D02> images;
		/// <summary>
		/// Returns -1 whatever path is given; the MemoryStream overload below does the same.
		/// </summary>
		internal static int ko(string path)
		{
			return -1;
		}
		internal static int ko(MemoryStream stream)
		{
			return -1;
		}
		/// <summary>
		/// The source is created with type code 0, which ko(E01) later replaces with its argument's
		/// code. Any exception from the constructor yields null.
		/// </summary>
		internal static B00 bsf(string path)
		{
			B00 result = null;
			try
			{
				result = new B00(new E01(path, 0));
			}
			catch (Exception)
			{
			}
			return result;
		}
		internal static B00 bsh(MemoryStream stream)
		{
			B00 result = null;
			try
			{
				// The E01 has a null path because the data is read from the stream instead.
				result = new B00(stream, new E01((string)null, 0));
			}
			catch (Exception)
			{
			}
			return result;
		}
		internal static B00 ko(string path, int type)
		{
			B00 result = null;
			try
			{
				result = new B00(new E01(path, type));
			}
			catch (Exception)
			{
			}
			return result;
		}
		internal static B00 ko(MemoryStream stream, int type)
		{
			B00 result = null;
			try
			{
				result = new B00(stream, new E01((string)null, type));
			}
			catch (Exception)
			{
			}
			return result;
		}
		private B00()
		{
		}
		internal B00(Supports.D02 coreImage)
		{
			image = coreImage;
		}
		/// <summary>
		/// Opens the reader on source.ya(). Any failure is rethrown as one generic exception, which
		/// the static factories catch and turn into null.
		/// </summary>
		internal B00(E01 input)
		{
			pages = null;
			try
			{
				source = input;
				reader = new Supports.B01();
				reader.amp(source.ya());
				loaded = false;
			}
			catch (Exception)
			{
				throw new Exception("Fail to open the file!");
			}
		}
		internal B00(MemoryStream stream, E01 input)
		{
			pages = null;
			// A null stream is rejected before a reader is created.
			if (stream == null)
			{
				throw new Exception("Cannot input NULL stream!");
			}
			source = input;
			reader = new Supports.B01();
			reader.amp(stream);
			loaded = false;
		}
		internal int ko(E01 input)
		{
			// A type code of 0 in source means "not yet known", so the argument's code is adopted
			// before the switch below.
			if (source.E() == 0)
			{
				source.b(input.E());
			}
			int result = 0;
			// New containers are created on every call, so results from an earlier decode are
			// dropped.
			image = new Supports.D02();
			document = new Supports.D03();
			images = new List<Supports.D02>();
			// Type 5 fills the images list and leaves image empty. A code with no case, such as 4,
			// returns 0 with nothing decoded.
			switch (source.E())
			{
			case 1:
				result = Resources.G01.Decode(image, reader);
				break;
			case 2:
				result = Resources.D01.Decode(image, reader);
				break;
			case 3:
				result = Resources.A03.sg(image, reader);
				break;
			case 5:
				result = Resources.B06.asl(images, reader);
				break;
			}
			return result;
		}
		internal int bsg(string path)
		{
			// D04.GetFileType gives -1 for a path it cannot classify, and that value is passed
			// straight back.
			int type = D04.GetFileType(path);
			if (type == -1)
			{
				return -1;
			}
			return bsi(path, type);
		}
		internal int bsi(string path, int type)
		{
			return ko(path, type, new D00());
		}
		/// <summary>
		/// Returns 12 when nothing has been decoded. For types 5 and 8, writer.amo is called first:
		/// unless it returns -1, amt opens the path, otherwise ams does, and either failing gives
		/// 12. Other types use ams and return its negative status unchanged.
		/// </summary>
		internal int ko(string path, int type, D00 options)
		{
			if (image == null)
			{
				return 12;
			}
			int status = 0;
			Supports.B01 writer = new Supports.B01();
			if (type == 5 || type == 8)
			{
				status = writer.amo(path);
				if (status != -1)
				{
					status = writer.amt(path);
					if (status < 0)
					{
						return 12;
					}
				}
				else
				{
					status = writer.ams(path);
					if (status < 0)
					{
						return 12;
					}
				}
			}
			else
			{
				status = writer.ams(path);
				if (status < 0)
				{
					return status;
				}
			}
			// The writer is closed with k() before the status is checked. A non-zero status leads
			// to amo being called on the path again.
			status = ko(writer, type);
			writer.k();
			if (status != 0)
			{
				writer.amo(path);
			}
			return status;
		}
		/// <summary>
		/// Types with no case, including 8, write nothing and return 0. Any exception from an
		/// encoder is reported as 6.
		/// </summary>
		private int ko(Supports.B01 writer, int type)
		{
			int result = 0;
			try
			{
				switch (type)
				{
				case 1:
					result = G02.atv(image, writer);
					break;
				case 2:
					result = Resources.D06.aut(image, writer);
					break;
				case 3:
					// The type 3 encoder is given a D05 whose Header comes from image.aoj().
					result = Resources.A011.rf(writer, new Supports.D05 { Header = image.aoj() }, image);
					break;
				case 5:
					result = Resources.A09.px(image, writer);
					break;
				}
			}
			catch (Exception)
			{
				result = 6;
			}
			return result;
		}
		internal Bitmap bsj()
		{
			// Returns null when G02.atw gives no data or no stream.
			Supports.B00 data = G02.atw(image);
			if (data != null && data.MemStream != null)
			{
				return new Bitmap(data.MemStream);
			}
			return null;
		}
		internal List<Bitmap> bsk()
		{
			if (images == null || images.Count == 0)
			{
				return new List<Bitmap>();
			}
			List<Bitmap> list = new List<Bitmap>();
			// Entries that give no stream are skipped, so the list can be shorter than images.
			using (List<Supports.D02>.Enumerator enumerator = images.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					Supports.D02 current = enumerator.Current;
					Supports.B00 data = G02.atw(current);
					if (data != null && data.MemStream != null)
					{
						list.Add(new Bitmap(data.MemStream));
					}
				}
			}
			return list;
		}
		internal int kp()
		{
			// Throws instead of returning 0 when pages is null or empty.
			if (pages == null || pages.Count == 0)
			{
				throw new Exception("Target file does not contain renderable page!");
			}
			return pages.Count;
		}
		internal Supports.D03 CoreDocument
		{
			get
			{
				return document;
			}
		}
		internal Supports.D02 CoreImage
		{
			get
			{
				return image;
			}
		}
	}
}
