/*
 * Assembles a scrolling drawing view out of a horizontal ruler, a vertical ruler, a
 * DrawingGridControl and a ScrollBarDecorator that lays them out and owns the scroll bars. The
 * view creates one DGridPageParams and hands the same instance to the drawing control and both
 * rulers, so all of them read one page geometry and one logical-unit scaling. Scroll bar values
 * become the scaling's Position, and zoom changes its ScalingIndex. After a geometry or scale
 * change, layout runs before scroll ranges and rulers, because the scroll ranges are measured from
 * the drawing control's size that layout sets.
 */
using WelmeRex.DrawUtil.DrawFW;
using WelmeRex.DrawUtil.LogicalScalings;
using WelmeRex.GuiLib.Rulers;
using WelmeRex.GuiUtil.ScrollDecorators;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace WelmeRex.GuiLib.DrawingGrids
{
    /// <summary>
    /// <para>DrawingGridControl付きルーラスクロールビュー</para>
    /// </summary>
    public class DrawingGridView : UserControl
    {
        private DrawingGridControl drawingGridControl1;
        protected ScrollBarDecorator decorator;
        protected DGridPageParams page_param;
        protected TextBox text_box_dynamic;

        /// <summary>
        /// <para>画面更新通知イベント</para>
        /// </summary>
        public event ViewChangedEventHandler ViewScaleChanged;
        public event ViewChangedEventHandler ViewScrolled;

        public DrawingGridView()
        {
            //
            // drawingGridControl1
            //
            HRuler hr = new HRuler();
            VRuler vr = new VRuler();
            drawingGridControl1 = new DrawingGridControl();
            // The sizes and locations below are initial values; UpdateLayout later moves the
            // drawing control to the decorator's main rectangle.
            this.SuspendLayout();
            // 
            // hRuler1
            // 
            hr.Location = new System.Drawing.Point(48, 8);
            hr.Name = "hRuler1";
            hr.Size = new System.Drawing.Size(176, 16);
            hr.TabIndex = 2;
            // 
            // vRuler1
            // 
            vr.Location = new System.Drawing.Point(0, 16);
            vr.Name = "vRuler1";
            vr.Size = new System.Drawing.Size(16, 68);
            vr.TabIndex = 1;
            //
            // drawingGridControl1
            //
            drawingGridControl1.BackColor = System.Drawing.SystemColors.Window;
            drawingGridControl1.Location = new System.Drawing.Point(56, 48);
            drawingGridControl1.Name = "drawingGridControl1";
            drawingGridControl1.Size = new System.Drawing.Size(160, 136);
            drawingGridControl1.TabIndex = 0;
            drawingGridControl1.Text = "drawingGridControl1";
            // 
            // DrawGridView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.drawingGridControl1);
            this.Controls.Add(hr);
            this.Controls.Add(vr);
            this.Name = "DrawGridView";
            this.Size = new System.Drawing.Size(280, 232);
            this.ResumeLayout(false);

            // The decorator is given the rulers as its decorating controls and provides the scroll
            // bars used throughout.
            decorator = new ScrollBarDecorator(this);
            decorator.SetDecoratorControls(hr, vr);

            this.SizeChanged += OnSizeChanged;

            //PageParam初期化
            page_param = new DGridPageParams();
            // The page starts at the origin with size PageSizeHM_A4L and no margins.
            Rectangle rc = new Rectangle(new Point(0, 0), (LogicalUnitScalingBase.PageSizeHM_A4L));
            // Init must come before the assignments below, because it creates the scaling and the
            // ruler scales they store.
            PageParam.Init(this, rc);

            //描画コントロールにページパラメーターを教える
            drawingGridControl1.SetPageParam(PageParam);

            //ルーラ座標系にページパラメーターを教える
            hr.ref_rs = PageParam.RulerScaleH;
            hr.ref_lus = PageParam.Lus;
            vr.ref_rs = PageParam.RulerScaleV;
            vr.ref_lus = PageParam.Lus;

            //デコレーターのイベントをハンドルしてスクロール時の動作を指定する
            decorator.VScroll.Scroll += ScrollBar_Scroll;
            decorator.HScroll.Scroll += ScrollBar_Scroll;

            // Same order as the PageArea setter: ruler ranges, layout, scroll ranges, then ruler
            // steps.
            UpdateDocumentSize();
            UpdateLayout();
            UpdateScrollSize();
            UpdateRuler();
        }

        /// <summary>
        /// <para>論理単位スケーリング</para>
        /// </summary>
        public LogicalUnitScalingBase LogicalUnitScaling
        {
            get { return PageParam.Lus; }
        }

        /// <summary>
        /// <para>描画コントロール</para>
        /// </summary>
        public DrawingGridControl DrawingControl
        {
            get { return drawingGridControl1; }
        }

        /// <summary>
        /// <para>スクロールビューのデコレーター</para>
        /// </summary>
        public ScrollBarDecorator Decorator
        {
            get { return decorator; }
        }

        /// <summary>
        /// <para>プリントページ領域</para>
        /// </summary>
        public Rectangle PageArea
        {
            get { return PageParam.PageArea; }
            set
            {
                // Setting a page resets the margins to zero, so the draw area becomes the whole
                // page.
                PageParam.SetPageAndMargin(value);

                UpdateDocumentSize();
                UpdateLayout();
                UpdateScrollSize();
                UpdateRuler();
            }
        }

        /// <summary>
        /// <para>ページパラメーターﾜｰｸ</para>
        /// </summary>
        public DGridPageParams PageParam
        {
            get { return page_param; }
        }

        /// <summary>
        /// <para>インプレイスエディット用テキストボックス</para>
        /// </summary>
        public TextBox TextBoxDynamic { get { return text_box_dynamic; } }

        /// <summary>
        /// <para>dynamicなインテクストボックスを作る</para>
        /// </summary>
        public void CreateTextBoxDynamic(int tabNo = 0)
        {
            // Starts hidden and disabled at (0,0) as a child of the view, not of the drawing
            // control.
            text_box_dynamic = new TextBox();
            this.text_box_dynamic.Enabled = false;
            this.text_box_dynamic.Location = new System.Drawing.Point(0, 0);
            this.text_box_dynamic.Name = "text_box_dynamic";
            this.text_box_dynamic.Size = new System.Drawing.Size(120, 19);
            this.text_box_dynamic.TabIndex = tabNo;
            this.text_box_dynamic.Visible = false;
            this.Controls.Add(text_box_dynamic);
        }

        public void UpdateDocumentSize()
        {
            PageParam.UpdateDocumentSize();
        }

        //
        // スクロールバー更新
        //

        /// <summary>
        /// <para>スクロールバー位置を更新</para>
        /// </summary>
        public void UpdateScrollSize()
        {

            // The visible area is in logical units, so it has to be read after UpdateLayout has
            // sized the drawing control.
            Rectangle rect = drawingGridControl1.VisibleAreaLU();
            PageParam.UpdateScrollSize(rect, decorator.HScroll, decorator.VScroll);

            // The clamped scroll values from UpdateScrollSize are copied into the scaling straight
            // away.
            UpdateViewPosition();

            InvalidateAll();

        }

        //
        // 表示位置更新
        //

        /// <summary>
        /// <para>描画位置を更新</para>
        /// </summary>
        public void UpdateViewPosition()
        {
            // Scroll bar values are logical coordinates, the same units UpdateScrollSize used for
            // the ranges.
            LogicalUnitScaling.Position = new Point(decorator.HScroll.Value, decorator.VScroll.Value);
            InvalidateAll();
        }

        /// <summary>
        /// <para>スクロールバーコントロールにスクロールポジションを設定</para>
        /// </summary>
        /// <param name="pt"></param>
        public void SetViewPosition(Point pt)
        {

            // スクロールバーコントロールにスクロールポジションを設定
            if (pt.X > decorator.HScroll.Maximum - decorator.HScroll.LargeChange)
            {
                pt.X = decorator.HScroll.Maximum - decorator.HScroll.LargeChange;
            }
            // The upper clamp runs first, so when the range is shorter than one page the lower
            // clamp wins: with Minimum -5150, Maximum 34850 and LargeChange 40000, any x becomes
            // -5150.
            if (pt.X < decorator.HScroll.Minimum)
            {
                pt.X = decorator.HScroll.Minimum;
            }
            if (pt.Y > decorator.VScroll.Maximum - decorator.VScroll.LargeChange)
            {
                pt.Y = decorator.VScroll.Maximum - decorator.VScroll.LargeChange;
            }
            if (pt.Y < decorator.VScroll.Minimum)
            {
                pt.Y = decorator.VScroll.Minimum;
            }
            decorator.HScroll.Value = pt.X;
            decorator.VScroll.Value = pt.Y;

            UpdateViewPosition();
        }

        /// <summary>
        /// <para>スクロールバーコントロールにスクロールポジションを設定</para>
        /// </summary>
        /// <param name="ptDelt"></param>
        public void SetViewPositionDelt(Point ptDelt)
        {
            // Offsets are relative to the current scroll values; clamping is left to
            // SetViewPosition.
            int x = decorator.HScroll.Value + ptDelt.X;
            int y = decorator.VScroll.Value + ptDelt.Y;
            SetViewPosition(new Point(x, y));
        }

        /// <summary>
        /// <para>スクロールビューのレイアウト更新</para>
        /// </summary>
        public void UpdateLayout()
        {
            // The page size in device pixels at the current zoom decides whether scroll bars are
            // needed. f0 marks the bottom bar and f1 the right bar.
            Size sizeX = LogicalUnitScaling.PageSizeDP;
            bool f0 = false;
            bool f1 = false;
            Rectangle rc = decorator.TestCalcMainRect(this.ClientSize, f1, f0);
            if (sizeX.Width > rc.Width) f0 = true;
            if (sizeX.Height > rc.Height) f1 = true;
            // A second pass is needed because showing one bar takes space from the other
            // direction: a page that fits vertically may stop fitting once the bottom bar appears.
            // The flags only turn on, never off.
            if (f0 || f1)
            {
                rc = decorator.TestCalcMainRect(this.ClientSize, f1, f0);
                if (sizeX.Width > rc.Width) f0 = true;
                if (sizeX.Height > rc.Height) f1 = true;
            }
            Decorator.BottomParam.CtrlVisible = f0;
            Decorator.RightParam.CtrlVisible = f1;
            // Recalculated after visibility is set, so MainRect reflects the bars actually shown;
            // the drawing control then fills it.
            decorator.RecalcLayout(this.ClientRectangle);

            this.DrawingControl.Location = decorator.MainRect.Location;
            this.DrawingControl.Size = decorator.MainRect.Size;

            InvalidateAll();
        }

        public void UpdateRuler()
        {
            PageParam.UpdateRuler();
        }

        public void InvalidateAll()
        {
            // The rulers are the decorator's top and left controls and are repainted together with
            // the drawing control, so they stay in step.
            this.DrawingControl.Invalidate();
            decorator.TopControl.Invalidate();
            decorator.LeftControl.Invalidate();
            this.Invalidate();
        }

        protected void OnSizeChanged(object sender, EventArgs e)
        {
            // Layout runs before scroll sizing because the visible logical area depends on the
            // drawing control's new size.
            UpdateLayout();
            UpdateScrollSize();
        }

        //
        // スクロールバーが操作された
        //

        private void ScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            // Incremental steps, thumb tracking, First and Last are applied. EndScroll and
            // ThumbPosition return early, which avoids handling the same final value twice.
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                switch (e.Type)
                {
                    case ScrollEventType.SmallDecrement:
                    case ScrollEventType.SmallIncrement:
                    case ScrollEventType.LargeDecrement:
                    case ScrollEventType.LargeIncrement:
                    case ScrollEventType.ThumbTrack:
                    case ScrollEventType.First:
                    case ScrollEventType.Last:
                        break;
                    default: return;
                }
                // Writes the new position to the bar before UpdateViewPosition copies it into the
                // scaling.
                decorator.HScroll.Value = e.NewValue;
            }
            else
            {
                switch (e.Type)
                {
                    case ScrollEventType.SmallDecrement:
                    case ScrollEventType.SmallIncrement:
                    case ScrollEventType.LargeDecrement:
                    case ScrollEventType.LargeIncrement:
                    case ScrollEventType.ThumbTrack:
                    case ScrollEventType.First:
                    case ScrollEventType.Last:
                        break;
                    default: return;
                }
                decorator.VScroll.Value = e.NewValue;
            }
            UpdateViewPosition();
            InvalidateAll();
            // ViewScrolled fires only for the accepted event types; SetViewPosition does not raise
            // it.
            OnViewScrolled();
        }

        /// <summary>
        /// <para>ビューモードを拡大し表示スケールを変更</para>
        /// </summary>
        public void ZoomIn()
        {
            // Changing the scaling's index changes the page's device size, so layout, scroll
            // ranges and ruler steps are recomputed in that order. The logical ranges set by
            // UpdateDocumentSize do not depend on zoom and are not rerun.
            PageParam.Lus.ScalingIndex++;
            UpdateLayout();
            UpdateScrollSize();
            UpdateRuler();
            OnViewScaleChanged();
        }

        /// <summary>
        /// <para>ビューモードを縮小し表示スケールを変更</para>
        /// </summary>
        public void ZoomOut()
        {
            // Mirror of ZoomIn with the index decremented; no bound on the index is checked here.
            PageParam.Lus.ScalingIndex--;
            UpdateLayout();
            UpdateScrollSize();
            UpdateRuler();
            OnViewScaleChanged();
        }

        public virtual void OnViewScaleChanged()
        {
            // Handlers receive the scaling rather than the view, so they can read the new scale
            // and position directly.
            if (this.ViewScaleChanged != null)
            {
                ViewScaleChanged(this.PageParam.Lus);
            }
        }

        public virtual void OnViewScrolled()
        {
            if (this.ViewScrolled != null)
            {
                ViewScrolled(this.PageParam.Lus);
            }
        }

        public delegate void ViewChangedEventHandler(LogicalUnitScalingBase lus);
    }
}
