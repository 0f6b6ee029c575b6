/*
 * Holds the drawing tool's user settings, namely window and toolbar layouts, key bindings, mouse
 * wheel actions, selection sizes and drawing quality, in one binary file under the user's
 * application data folder. The constructor sets defaults, LoadSetting overwrites them from the
 * file, and SaveSetting writes them back. Both go through the fields in one fixed order after a
 * leading version number, so a change to one must be made in the other.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

using WelmeRex.GuiUtil.ControlTools;

namespace WelmeRex.Beldavia.BeldaviaDrawTool
{
	/// <summary>
	/// アプリケーションの環境設定。ユーザーのアプリケーションデータフォルダの一つのファイルに保存されます。
	/// </summary>
	public class EnvironmentData
	{
		/// <summary>
		/// マウスホイールの操作
		/// </summary>
		public enum MouseWheelOperations : int
		{
			/// <summary>
			/// Saved as these Int32 values, so renumbering changes what existing files mean.
			/// </summary>
			VScroll = 0,
			HScroll = 1,
			Zoom = 2,
		}

		public EnvironmentData()
		{
			MainFormSetting = new FormSetting();
			PropShapeSetting = new FormSetting();
			CustomDataFormSetting = new FormSetting();
			CustomDataListFormSetting = new FormSetting();
			ShapeTextListFormSetting = new FormSetting();
			ToolStdSetting = new ToolBarSetting();
			ToolShapeSetting = new ToolBarSetting();
			ToolShapeViewRect = Rectangle.Empty;
			KeyCom = new ShortcutCommand();
			KeyCom.CreateDefault();
			WheelOp = MouseWheelOperations.VScroll;
			WheelOpShift = MouseWheelOperations.HScroll;
			WheelOpCtrl = MouseWheelOperations.Zoom;
			SelectMargin = 4;
			VertexSize = 6;
			MoreSelectShapeModKey = Keys.Shift;
			DrawMode = SmoothingMode.AntiAlias;
			DrawTextMode = TextRenderingHint.AntiAlias;
		}

		public FormSetting MainFormSetting { get; set; }
		public FormSetting PropShapeSetting { get; set; }
		public FormSetting CustomDataFormSetting { get; set; }
		public FormSetting CustomDataListFormSetting { get; set; }
		public FormSetting ShapeTextListFormSetting { get; set; }
		public ToolBarSetting ToolStdSetting { get; set; }
		public ToolBarSetting ToolShapeSetting { get; set; }
		public Rectangle ToolShapeViewRect { get; set; }

		//! キーバインド
		public ShortcutCommand KeyCom { get; set; }

		//! マウスホイール(修飾キーなし、Shift、Ctrl)と逆方向
		public MouseWheelOperations WheelOp { get; set; }
		/// <summary>
		/// The Reverse flags are left false by the constructor.
		/// </summary>
		public bool WheelOpReverse { get; set; }
		public MouseWheelOperations WheelOpShift { get; set; }
		public bool WheelOpShiftReverse { get; set; }
		public MouseWheelOperations WheelOpCtrl { get; set; }
		public bool WheelOpCtrlReverse { get; set; }

		//! 選択の余裕幅(ピクセル)
		public int SelectMargin { get; set; }
		//! 頂点の大きさ(ピクセル)
		public int VertexSize { get; set; }
		//! 追加選択の修飾キー、None で追加選択なし
		public Keys MoreSelectShapeModKey { get; set; }
		//! 図形の描画モード
		public SmoothingMode DrawMode { get; set; }
		//! 文字の描画モード
		public TextRenderingHint DrawTextMode { get; set; }

		/// <summary>
		/// 設定ファイルのパス
		/// </summary>
		private static string SettingFileName
		{
			get
			{
				// Recomputed on each access; only SaveSetting creates the folder.
				string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WelmeRex", "BeldaviaDrawTool");
				return Path.Combine(dir, "environment.dat");
			}
		}

		/// <summary>
		/// 設定の読み込み。ファイルがなければ既定値のままです。
		/// </summary>
		public void LoadSetting()
		{
			// Without a file the constructor's defaults stay.
			if (!File.Exists(SettingFileName)) { return; }

			using (var br = new BinaryReader(File.OpenRead(SettingFileName)))
			{
				const int version = 1;
				// A file of another version is skipped whole, so every setting keeps its default.
				if (br.ReadInt32() != version) { return; }

				// Reads follow SaveSetting's write order exactly; if the file ends early,
				// EndOfStreamException is thrown and the fields already read keep their new
				// values.
				MainFormSetting.FileRead(br);
				PropShapeSetting.FileRead(br);
				CustomDataFormSetting.FileRead(br);
				CustomDataListFormSetting.FileRead(br);
				ShapeTextListFormSetting.FileRead(br);
				ToolStdSetting.FileRead(br);
				ToolShapeSetting.FileRead(br);
				ToolShapeViewRect = new Rectangle(br.ReadInt32(), br.ReadInt32(), br.ReadInt32(), br.ReadInt32());
				// KeyCom is replaced by the object ReadCreate returns, while the settings above
				// are read into the existing objects.
				KeyCom = ShortcutCommand.ReadCreate(br);
				// Casting to an enum does not check the value, so an unknown number from the file
				// is kept as is.
				WheelOp = (MouseWheelOperations)br.ReadInt32();
				WheelOpReverse = br.ReadBoolean();
				WheelOpShift = (MouseWheelOperations)br.ReadInt32();
				WheelOpShiftReverse = br.ReadBoolean();
				WheelOpCtrl = (MouseWheelOperations)br.ReadInt32();
				WheelOpCtrlReverse = br.ReadBoolean();
				SelectMargin = br.ReadInt32();
				VertexSize = br.ReadInt32();
				MoreSelectShapeModKey = (Keys)br.ReadInt32();
				DrawMode = (SmoothingMode)br.ReadInt32();
				DrawTextMode = (TextRenderingHint)br.ReadInt32();
			}
		}

		/// <summary>
		/// 設定の保存
		/// </summary>
		public void SaveSetting()
		{
			// Creates the folder on first save; an existing folder is left as it is.
			Directory.CreateDirectory(Path.GetDirectoryName(SettingFileName));
			// File.Create empties any existing file, so all of it is rewritten.
			using (var bw = new BinaryWriter(File.Create(SettingFileName)))
			{
				const int version = 1;
				// Written first so LoadSetting can skip files of another layout.
				bw.Write(version);

				MainFormSetting.FileWriter(bw);
				PropShapeSetting.FileWriter(bw);
				CustomDataFormSetting.FileWriter(bw);
				CustomDataListFormSetting.FileWriter(bw);
				ShapeTextListFormSetting.FileWriter(bw);
				ToolStdSetting.FileWriter(bw);
				ToolShapeSetting.FileWriter(bw);
				// Four Int32 in X, Y, Width, Height order, as LoadSetting rebuilds the Rectangle.
				bw.Write(ToolShapeViewRect.X);
				bw.Write(ToolShapeViewRect.Y);
				bw.Write(ToolShapeViewRect.Width);
				bw.Write(ToolShapeViewRect.Height);
				KeyCom.Write(bw);
				// Enums are written as Int32 and each bool as one byte.
				bw.Write((int)WheelOp);
				bw.Write(WheelOpReverse);
				bw.Write((int)WheelOpShift);
				bw.Write(WheelOpShiftReverse);
				bw.Write((int)WheelOpCtrl);
				bw.Write(WheelOpCtrlReverse);
				bw.Write(SelectMargin);
				bw.Write(VertexSize);
				bw.Write((int)MoreSelectShapeModKey);
				bw.Write((int)DrawMode);
				bw.Write((int)DrawTextMode);
			}
		}
	}
}
