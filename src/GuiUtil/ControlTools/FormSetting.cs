/*
 * Records a form's location and size, saves and loads them in a versioned binary layout, and puts
 * them back on a form only when they fit strictly inside one screen. A rectangle of all -1 marks
 * that no bounds have been stored yet.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using WelmeRex.StdLib.BaseUtil;

namespace WelmeRex.GuiUtil.ControlTools
{
	public class FormSetting : ICloneable, ICopyMember
	{
		public FormSetting()
		{
		}

		/// <summary>
		/// Each -1 component marks unset bounds, and SetTo ignores them.
		/// </summary>
		private Rectangle form_rect = new Rectangle(-1, -1, -1, -1);

		public void SetFrom(Form f)
		{
			form_rect = new Rectangle(f.Location, f.Size);
		}

		public void SetTo(Form f)
		{
			// A negative value in any component, such as the initial -1, leaves the form
			// unchanged.
			if(form_rect.X < 0 || form_rect.Y < 0 || form_rect.Width < 0 || form_rect.Height < 0)
				return;

			foreach(Screen s in Screen.AllScreens)
			{
				// The comparisons are strict, so touching a screen edge counts as outside. On a
				// screen at (0,0,1920,1080), a form with Top 0 fails because 0 > 0 is false.
				if(FormRectangle.Top > s.Bounds.Top && FormRectangle.Bottom < s.Bounds.Bottom)
				{
					if(FormRectangle.Left > s.Bounds.Left && FormRectangle.Right < s.Bounds.Right)
					{
f.Location = form_rect.Location;
f.Size = form_rect.Size;
						return;
					}
				}
			}
		}

		public Rectangle FormRectangle
		{
			get
			{
				return form_rect;
			}

			set
			{
				form_rect = value;
			}
		}


		//フォーマットのバージョン

		public void FileWriter(BinaryWriter bw)
		{
			////////////////////
			//フォーマットVerで局わける
			////////////////////
			int format_ver = 1;
			// The layout is version 1 followed by X, Y, Width and Height as Int32. FileRead
			// expects the same order.
			bw.Write(format_ver);

			bw.Write(form_rect.X);
			bw.Write(form_rect.Y);
			bw.Write(form_rect.Width);
			bw.Write(form_rect.Height);
		}

		public void FileRead(BinaryReader br)
		{
			////////////////////
			//フォーマットVerで局わける
			////////////////////

			//ファイルフォーマットが一致しない時はエラー
			int format_ver = br.ReadInt32();
			// Any version other than 1 throws before the bounds are read.
			if(format_ver != 1)
				throw new Exception("FormSetting フォーマットエラー");

			form_rect.X = br.ReadInt32();
			form_rect.Y = br.ReadInt32();
			form_rect.Width = br.ReadInt32();
			form_rect.Height = br.ReadInt32();
		}

		public virtual bool CopyMember(object src)
		{
			// Returns false and copies nothing when src is not a FormSetting.
			bool b1 = src is FormSetting;
			if(! b1)
				return false;

			FormSetting form_setting = (FormSetting)src;

			//代入先のLocationとSizeに値を代入するのではなく、Rectangleの値を代入する形にしときます。
			this.FormRectangle = form_setting.FormRectangle;

			return true;
		}

		public virtual object Clone()
		{
			FormSetting dest = new FormSetting();

			dest.CopyMember(this);

			return dest;
		}
	}
}
