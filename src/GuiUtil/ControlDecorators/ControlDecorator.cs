/*
 * Positions up to four controls docked to the top, left, right and bottom edges of a host control,
 * and works out the main area and the four corner rectangles between them. SetDecoratorControls
 * wraps each control in a LayoutParam and adds the non-null ones to the host. It then links each
 * side's two MarginParams to the neighbouring sides, so the top and bottom strips are inset by the
 * left and right widths, and the left and right strips are shortened by the top and bottom
 * heights. RecalcLayout, also run from OnSizeChanged, has each LayoutParam compute and apply its
 * rectangle, then derives the main and corner rectangles from them. A side's thickness is its
 * BasicSize when positive and otherwise the control's current width or height. It is zero when the
 * control is absent or its cached visibility flag is false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelmeRex.GuiUtil.ControlDecorators
{
	/// <summary>
	/// DockStyle が違う4つのDocking Control をポジショニングします。
	/// </summary>
	public class ControlDecorator
	{
		/// <summary>
		/// The four side params stay null until SetDecoratorControls runs. RecalcLayout checks only
		/// top_param before using all four.
		/// </summary>
		protected LayoutParam bottom_param = null;
		protected LayoutParam right_param = null;
		protected LayoutParam top_param = null;
		protected LayoutParam left_param = null;
		/// <summary>
		/// The host control. SetDecoratorControls and OnSizeChanged dereference it, so it must be
		/// set before either is called.
		/// </summary>
		protected Control ref_decorator_ctrl = null;

		/// <summary>
		/// All five rectangles stay empty until the first RecalcLayout.
		/// </summary>
		protected Rectangle main_rect = new Rectangle();
		protected Rectangle topleft_rect = new Rectangle();
		protected Rectangle topright_rect = new Rectangle();
		protected Rectangle bottomleft_rect = new Rectangle();
		protected Rectangle bottomright_rect = new Rectangle();

		/// <summary>
		/// Leaves the host null. RefDecoratorControl must be assigned before SetDecoratorControls
		/// is called.
		/// </summary>
		public ControlDecorator() : base()
		{}

		public ControlDecorator(Control c) : base()
		{
			ref_decorator_ctrl = c;
		}

		public LayoutParam BottomParam
		{
			get
			{ 
				return bottom_param;
			}
		}

		public LayoutParam RightParam
		{
			get
			{ 
				return right_param;
			}
		}

		public LayoutParam TopParam
		{
			get
			{ 
				return top_param;
			}
		}
		
		public LayoutParam LeftParam
		{
			get
			{ 
				return left_param;
			}
		}

		/// <summary>
		/// Returns null both before SetDecoratorControls has run and when that side was given no
		/// control.
		/// </summary>
		public Control BottomControl
		{
			get
			{
				if(BottomParam == null)
				{
					return null;
				}

				return BottomParam.DockingControl;
			}
		}

		public Control RightControl
		{
			get
			{
				if(RightParam == null)
				{
					return null;
				}

				return RightParam.DockingControl;
			}
		}

		public Control TopControl
		{
			get
			{
				if(TopParam == null)
				{
					return null;
				}

				return TopParam.DockingControl;
			}
		}

		public Control LeftControl
		{
			get
			{
				if(LeftParam == null)
				{
					return null;
				}

				return LeftParam.DockingControl;
			}
		}

		/// <summary>
		/// Reads the control's live Visible property, not the visibility flag cached in its
		/// LayoutParam, which is the flag the size calculation uses.
		/// </summary>
		public bool IsVisibleBottom
		{
			get	
			{ 
				if(BottomControl == null)
				{
					return false;
				}

				return BottomControl.Visible;
			}
		}
		
		public bool IsVisibleRight
		{
			get	
			{ 
				if(RightControl == null)
				{
					return false;
				}

				return RightControl.Visible;
			}
		}

		public bool IsVisibleTop
		{
			get	
			{ 
				if(TopControl == null)
				{
					return false;
				}

				return TopControl.Visible;
			}
		}

		public bool IsVisibleLeft
		{
			get	
			{ 
				if(LeftControl == null)
				{
					return false;
				}

				return LeftControl.Visible;
			}
		}
	
		public Control RefDecoratorControl
		{
			get
			{
				return ref_decorator_ctrl;
			}
			set
			{
				ref_decorator_ctrl = value;
			}
		}

		public Rectangle MainRect
		{
			get
			{
				return main_rect;
			}
		}

		public Rectangle TopLeftRect
		{
			get
			{
				return topleft_rect;
			}
		}

		public Rectangle TopRightRect
		{
			get
			{
				return topright_rect;
			}
		}

		public Rectangle BottomLeftRect
		{
			get
			{
				return bottomleft_rect;
			}
		}

		public Rectangle BottomRightRect
		{
			get
			{
				return bottomright_rect;
			}
		}

		/// <summary>
		/// Any argument may be null. A LayoutParam is still created for it, so layout and margins
		/// treat that side as zero thickness. The method always returns true.
		/// </summary>
		public bool SetDecoratorControls(Control t_ctrl, Control l_ctrl, Control r_ctrl, Control b_ctrl)
		{
			// Layout is suspended while controls are added. ResumeLayout(false) does not force a
			// layout pass, so RecalcLayout must be called to position anything.
			ref_decorator_ctrl.SuspendLayout();
			top_param = new LayoutParam(t_ctrl, DockStyle.Top);
			// CreateNullMargin must run before the margin links below, because it creates the
			// MarginParam objects those lines assign into.
			top_param.CreateNullMargin();
			if(t_ctrl != null)
			{
				ref_decorator_ctrl.Controls.Add(t_ctrl);
			}

			left_param = new LayoutParam(l_ctrl, DockStyle.Left);
			left_param.CreateNullMargin();
			if(l_ctrl != null)
			{
				ref_decorator_ctrl.Controls.Add(l_ctrl);
			}

			right_param = new LayoutParam(r_ctrl, DockStyle.Right);
			right_param.CreateNullMargin();
			if(r_ctrl != null)
			{
				ref_decorator_ctrl.Controls.Add(r_ctrl);
			}

			bottom_param = new LayoutParam(b_ctrl, DockStyle.Bottom);
			bottom_param.CreateNullMargin();
			if(b_ctrl != null)
			{
				ref_decorator_ctrl.Controls.Add(b_ctrl);
			}
			// MarginParam の リンク設定

			// topコントロール
			top_param.ForwardMargin.RefLayoutParam = left_param;	//ref
			// Top and bottom reference left and right, and left and right reference top and
			// bottom. For a 400x300 host with top 30, left 50, right 40 and bottom 20: top is
			// (50,0,310,30), left is (0,30,50,250), right is (360,30,40,250) and bottom is
			// (50,280,310,20).
			top_param.BackMargin.RefLayoutParam = right_param;	//ref
			// leftコントロール
			left_param.ForwardMargin.RefLayoutParam = top_param;	// topleft
			left_param.BackMargin.RefLayoutParam = bottom_param;	// bottomleft
			// rightコントロール
			right_param.ForwardMargin.RefLayoutParam = top_param;	// topright
			right_param.BackMargin.RefLayoutParam = bottom_param;	//bottomright
			// bottomコントロール
			bottom_param.ForwardMargin.RefLayoutParam = left_param;	//forward
			bottom_param.BackMargin.RefLayoutParam = right_param;	//back

			ref_decorator_ctrl.ResumeLayout(false);
			return true;
		}

		/// <summary>
		/// A null top_param means SetDecoratorControls has not run. The method then returns and
		/// leaves every rectangle unchanged.
		/// </summary>
		public void RecalcLayout(Rectangle decorator_rect)
		{
			if(top_param == null)
				return;

			// 装飾するコントロールのレクトを計算してもらう
			Rectangle topcontrol_rect    = top_param.UpdateControlRect(decorator_rect);
			// Each UpdateControlRect call also moves and resizes its control, so calling this
			// method repositions the controls as well as computing rectangles.
			Rectangle leftcontrol_rect   = left_param.UpdateControlRect(decorator_rect);
			Rectangle rightcontrol_rect  = right_param.UpdateControlRect(decorator_rect);
			Rectangle bottomcontrol_rect = bottom_param.UpdateControlRect(decorator_rect);

			// MainRect
			Point pnt_mainrect = new Point(leftcontrol_rect.Right, topcontrol_rect.Bottom);
			// The main area lies between the inner edges of the four strips. In the 400x300
			// example it is (50,30) with size 360-50=310 by 280-30=250.
			Size size_mainrect = new Size(
				rightcontrol_rect.Left - leftcontrol_rect.Right, 
				bottomcontrol_rect.Top - topcontrol_rect.Bottom);
			main_rect = new Rectangle(pnt_mainrect, size_mainrect);

			// TopLeftRect
			Size size_topleft = new Size(leftcontrol_rect.Width,topcontrol_rect.Height);
			// The four corners fill the squares left empty by the margin insets. In the example,
			// top-left is (0,0,50,30), top-right is (360,0,40,30), bottom-left is (0,280,50,20)
			// and bottom-right is (360,280,40,20).
			topleft_rect = new Rectangle(decorator_rect.Location, size_topleft);
			
			// TopRightRect
			Point pnt_topright = new Point(topcontrol_rect.Right, topcontrol_rect.Top);
			Size size_topright = new Size(rightcontrol_rect.Right - topcontrol_rect.Right, rightcontrol_rect.Top - topcontrol_rect.Top);
			topright_rect = new Rectangle(pnt_topright, size_topright);
			
			// BottomLeftRect
			Point pnt_bottomleft = new Point(decorator_rect.Left, bottomcontrol_rect.Top);
			Size size_bottomleft = new Size(leftcontrol_rect.Width, decorator_rect.Bottom - bottomcontrol_rect.Top);
			bottomleft_rect = new Rectangle(pnt_bottomleft, size_bottomleft);

			// BottomRightRect
			Point pnt_bottomright = new Point(rightcontrol_rect.Left, bottomcontrol_rect.Top);
			Size size_bottomright = new Size(rightcontrol_rect.Width, bottomcontrol_rect.Height);
			bottomright_rect = new Rectangle(pnt_bottomright, size_bottomright);
		}

		#region デバグ用
		//デバグ用参照可能メソッド
		public Rectangle TestCalcMainRect(Size client_size, bool r_visible, bool b_visible)
		{
			//Top
			int top_h = top_param.GetControlDockSize();

			//Left
			int left_w = left_param.GetControlDockSize();

			// Right
			int right_w = 0;
			// This debug calculation moves no controls. It uses the dock size for top and left,
			// but BasicSize for right and bottom only when the matching flag is true. It assumes
			// the client area starts at (0,0), and it needs SetDecoratorControls to have run.
			if(r_visible)
			{
				right_w = right_param.BasicSize;
			}

			// Bottom
			int bottom_h = 0;
			if(b_visible)
			{
				bottom_h = bottom_param.BasicSize;
			}

			Point main_pnt = new Point(left_w, top_h);
			Size main_size = new Size(client_size.Width - left_w - right_w, client_size.Height - top_h - bottom_h);

			return new Rectangle(main_pnt, main_size);
		}
		#endregion

		public void OnSizeChanged(object sender, EventArgs e)
		{
			// Has event-handler parameters and recomputes the layout from the host's current
			// client rectangle.
			RecalcLayout(ref_decorator_ctrl.ClientRectangle);
		}
	}

	/// <summary>
	/// 各フォームに配置するクラス
	/// </summary>
	public class LayoutParam
	{
		protected Control docking_ctrl;
		protected int basic_size;	// 幅or高さの基本幅
		/// <summary>
		/// Cached visibility used by the size calculation. It is taken from the control at
		/// construction and changes only through CtrlVisible, and it is false when there is no
		/// control.
		/// </summary>
		protected bool ctrl_visible;
		protected MarginParam forward_margin;
		protected MarginParam back_margin;
		protected DockStyle layout_pos = DockStyle.Top;

		/// <summary>
		/// For Top and Bottom the basic size starts as the control's height, and for Left and Right
		/// as its width. Other DockStyles, or a null control, leave it at 0.
		/// </summary>
		public LayoutParam(Control ctrl, DockStyle ds)
		{
			docking_ctrl = ctrl;
			layout_pos = ds;

			if(docking_ctrl != null)
			{
				ctrl_visible = docking_ctrl.Visible;
				switch(LayoutPos)
				{
					case DockStyle.Top:
					case DockStyle.Bottom:
						basic_size = ctrl.Height;
						break;

					case DockStyle.Left:
					case DockStyle.Right:
						basic_size = ctrl.Width;
						break;
				}
			}
		}

		public Control DockingControl
		{
			get
			{
				return docking_ctrl;
			}
		}

		public bool CtrlVisible
		{
			get
			{
				// コントロールが null の時は false のときと同じ
				return ctrl_visible;
			}

			set
			{
				// コントロールが null の時は false のときと同じ
				if(docking_ctrl != null)
				{
					// The setter also pushes the value to the control, so the cached flag and the
					// control's Visible change together.
					ctrl_visible = value;
					docking_ctrl.Visible = value;
				}
				else
				{
					ctrl_visible = false;
				}
			}
		}
	
		public DockStyle LayoutPos
		{
			get
			{ 
				return layout_pos;
			}

			set
			{ 
				layout_pos = value;
			}
		}

		public int BasicSize
		{
			get
			{
				// 0以下は無効
				return basic_size;
			}
			// Values are stored without checks. The size methods ignore any value of 0 or below
			// and fall back to the control's live size.
			set
			{
				// 無効な値の代入(0以下)は無効
				// なので普通に代入する
				basic_size = value;
			}
		}
		
		public MarginParam ForwardMargin
		{
			get
			{
				return forward_margin;
			}
			set
			{
				forward_margin = value;
			}
		}

		public MarginParam BackMargin
		{
			get
			{
				return back_margin;
			}
			set
			{
				back_margin = value;
			}
		}

		/// <summary>
		/// The new margins are auto margins with no reference, so they return 0 until
		/// RefLayoutParam is linked.
		/// </summary>
		public void CreateNullMargin()
		{
			forward_margin = new MarginParam(layout_pos);
			back_margin = new MarginParam(layout_pos);
		}

		//-------------------
		//サイズ計算
		//-------------------

		public int GetControlDockSize()
		{
			if(DockingControl == null)
			{
				return 0;		//docking_ctrl == null だと計算できないため、このサイズは 0 とする
			}

			// Ｌａｙｏｕｔ Ｐｏｓの配置にあわせて、横幅と高さどっちで計算するか切り替える
			switch(LayoutPos)
			{
				case DockStyle.Top:
				case DockStyle.Bottom:
					return GetControlDockHeight();

				case DockStyle.Left:
				case DockStyle.Right:
					return GetControlDockWidth();

				// Fill, None and any other style report thickness 0.
				default:
					return 0;
			}
		}

		protected int GetControlDockHeight()
		{
			int ctrather_height = 0;
			// Example: when visible, with Height 25 and BasicSize 30, the result is 30; with
			// BasicSize 0 it is 25; when the flag is false it is 0 whatever the sizes.
			if(ctrl_visible)
			{
				ctrather_height = DockingControl.Height;
				if(0 < BasicSize)	// 0以下は無効
					ctrather_height = BasicSize;
			}

			return ctrather_height;
		}

		protected int GetControlDockWidth()
		{
			int ctrather_width = 0;
			if(ctrl_visible)
			{
				ctrather_width = DockingControl.Width;
				if(0 < BasicSize)	// 0以下は無効
					ctrather_width = BasicSize;
			}

			return ctrather_width;
		}

		/// <summary>
		/// Returns Rectangle.Empty for any style other than the four edges.
		/// </summary>
		public Rectangle CalcControlRect(Rectangle rectParent)
		{
			switch(layout_pos)
			{
				case DockStyle.Top:
					return CalcControlRectTop(rectParent);

				case DockStyle.Bottom:
					return CalcControlRectBottom(rectParent);

				case DockStyle.Left:
					return CalcControlRectLeft(rectParent);

				case DockStyle.Right:
					return CalcControlRectRight(rectParent);
			}

			return Rectangle.Empty;
		}

		protected Rectangle CalcControlRectTop(Rectangle rectParent)
		{
			// 位置を調整するコントロールの高さ

			int w = GetControlDockSize();
			// The margins come from the linked sides, which are the left and right dock widths for
			// a top strip.
			int fm = ForwardMargin.GetMarginSize();
			int bm = BackMargin.GetMarginSize();

			//定義
			int top = rectParent.Top;
			int left = rectParent.Left + fm;
			int right = rectParent.Right - bm;

			// The strip's width is the parent width less both margins and its height is the dock
			// size. A 400-wide parent with margins 50 and 40 gives a width of 310.
			return new Rectangle(left, top, right - left, w);
		}

		protected Rectangle CalcControlRectBottom(Rectangle rectParent)
		{
			// 位置を調整するコントロールの高さ
			int w = GetControlDockSize();
			int fm = ForwardMargin.GetMarginSize();
			int bm = BackMargin.GetMarginSize();

			//定義
			int top = rectParent.Bottom - w;
			int left = rectParent.Left + fm;
			int right = rectParent.Right - bm;

			// The bottom strip is anchored so that its lower edge meets the parent's bottom edge.
			return new Rectangle(left, top, right - left, w);
		}

		protected Rectangle CalcControlRectLeft(Rectangle rectParent)
		{
			// 位置を調整するコントロールの幅
			int w = GetControlDockSize();
			int fm = ForwardMargin.GetMarginSize();
			int bm = BackMargin.GetMarginSize();

			//定義
			int top = rectParent.Top + fm;
			int left = rectParent.Left;
			// The height is the parent's Height less both margins, starting below the top margin.
			// Height 300 with margins 30 and 20 gives 250 from y=30.
			int bottom = rectParent.Height - fm - bm;

			return new Rectangle(left, top, w, bottom);
		}

		protected Rectangle CalcControlRectRight(Rectangle rectParent)
		{
			// 位置を調整するコントロールの幅
			int w = GetControlDockSize();
			int fm = ForwardMargin.GetMarginSize();
			int bm = BackMargin.GetMarginSize();

			//定義
			int top = rectParent.Top + fm;
			// The right strip is anchored so that its outer edge meets the parent's right edge.
			int left = rectParent.Right - w;
			int bottom = rectParent.Height - fm - bm;

			return new Rectangle(left, top, w, bottom);
		}

		/// <summary>
		/// Applies the computed rectangle only when a control exists. It returns the rectangle
		/// either way, so RecalcLayout can treat an absent side as a strip of zero thickness.
		/// </summary>
		public Rectangle UpdateControlRect(Rectangle rectParent)
		{
			Rectangle rect = CalcControlRect(rectParent);

			if(DockingControl != null)
			{
				DockingControl.Location = rect.Location;
				DockingControl.Size     = rect.Size;
			}

			return rect;
		}
	}

	/// <summary>
	/// 各々のMarginを定義するクラス
	/// </summary>
	public class MarginParam
	{
		/// <summary>
		/// Used only when AutoMargin is false.
		/// </summary>
		protected int control_margin;
		protected LayoutParam ref_layout_param = null;

		protected DockStyle layout_pos = DockStyle.Top;

		/// <summary>
		/// Auto margins are the default, so a new MarginParam follows its referenced side until
		/// AutoMargin is cleared.
		/// </summary>
		protected bool auto_margin = true;

		public MarginParam(DockStyle ds)
		{
			layout_pos = ds;
		}


		public DockStyle LayoutPos
		{
			get
			{ 
				return layout_pos;
			}

			set
			{ 
				layout_pos = value;
			}
		}

		public int ControlMargin
		{
			get
			{
				return control_margin;
			}
			set
			{
				control_margin = value;
			}
		}

		public bool AutoMargin
		{
			get
			{ 
				return auto_margin;
			}

			set
			{ 
				auto_margin = value;
			}
		}

		public LayoutParam RefLayoutParam
		{
			get
			{
				return ref_layout_param;
			}

			set
			{
				ref_layout_param = value;
			}
		}

		/// <summary>
		/// For example, an auto margin that references a left side 50 wide returns 50, and it
		/// follows that side's visibility and BasicSize on each call.
		/// </summary>
		public int GetMarginSize()
		{
			if(AutoMargin)
			{
				if(RefLayoutParam != null)
				{
					return RefLayoutParam.GetControlDockSize();
				}
				else
				{
					// 参照先がない時はマージンなし
					return 0;
				}
			}
			else
			{
				//非Autoの時は、指定幅を使用する。
				return control_margin;
			}
		}
	}
}
