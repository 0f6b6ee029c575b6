/*
 * Holds a page rectangle, orientation and margins, copies them deeply, and stores them in a
 * versioned binary layout. Write emits version 1 followed by the fields, and ReadCreate reads them
 * back in the same order.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;

using WelmeRex.StdLib.ExIOs;

namespace WelmeRex.DrawUtil.PageSettings
{
	/// <summary>
	/// Page size, orientation and margins of a document, in hundredths of a millimetre.
	/// </summary>
	public class PageSizeSetting : ICloneable
	{
		/// <summary>
		/// A new setting is an A4 portrait page with no margins.
		/// </summary>
		public PageSizeSetting()
		{
			PageRect = new Rectangle(0, 0, 21000, 29700);
			Landscape = false;
			Margin = new Margins(0, 0, 0, 0);
		}

		//! 用紙の矩形
		public Rectangle PageRect { get; set; }

		//! 横向き
		public bool Landscape { get; set; }

		//! 余白
		public Margins Margin { get; set; }

		public void SetMargin(Margins m)
		{
			// Margins is a class, so storing a clone keeps later edits to m from reaching this
			// setting.
			Margin = (Margins)m.Clone();
		}

		public object Clone()
		{
			var pss = new PageSizeSetting();
			pss.PageRect = PageRect;
			pss.Landscape = Landscape;
			pss.SetMargin(Margin);
			return pss;
		}

		/// <summary>
		/// The record is 37 bytes: version (4), four rectangle ints (16), the bool (1) and four
		/// margin ints (16).
		/// </summary>
		public void Write(BinaryWriter w)
		{
			const int version = 1;
			w.Write(version);
			w.Write(PageRect.X);
			w.Write(PageRect.Y);
			w.Write(PageRect.Width);
			w.Write(PageRect.Height);
			w.Write(Landscape);
			w.Write(Margin.Left);
			w.Write(Margin.Right);
			w.Write(Margin.Top);
			w.Write(Margin.Bottom);
		}

		public static PageSizeSetting ReadCreate(BinaryReader r)
		{
			int ver = r.ReadInt32();
			// Any version other than 1 throws VerException before any field is read.
			if (ver != 1) { throw new VerException(typeof(PageSizeSetting)); }

			var pss = new PageSizeSetting();
			// Fields are read in exactly the order Write writes them, so a change to one method
			// needs the same change in the other.
			pss.PageRect = new Rectangle(r.ReadInt32(), r.ReadInt32(), r.ReadInt32(), r.ReadInt32());
			pss.Landscape = r.ReadBoolean();
			int left = r.ReadInt32();
			int right = r.ReadInt32();
			int top = r.ReadInt32();
			int bottom = r.ReadInt32();
			pss.Margin = new Margins(left, right, top, bottom);
			return pss;
		}
	}
}
