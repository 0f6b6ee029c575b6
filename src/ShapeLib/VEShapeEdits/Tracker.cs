/*
 * Base for mouse-drag interactions on a Windows Forms control. StartTracking records the start
 * point, captures the mouse and hooks the control's MouseMove, MouseUp and Paint. Each of those is
 * relayed to the tracker's own MouseMove, MouseUp and Paint events, which subclasses fill in
 * SetupHandler. A MouseUp that passes the UpJudgeButtons filter fires the release handlers, then
 * unhooks the control and releases capture, ending the session. StartPos, NowPos and BeforePos are
 * device points taken from the event arguments.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Windows.Forms;

using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.ShapeLib.VEShapeElements;
using WelmeRex.ShapeLib.VEShapeMolds;
using WelmeRex.DrawUtil.GdiUtils;
using WelmeRex.DrawUtil.DrawUtils;
using WelmeRex.DrawUtil.DrawFW;

namespace WelmeRex.ShapeLib.VEShapeEdits
{
    public class Tracker
    {
        protected Control ref_ctrl;   //トラッキング対象のコントロール
        protected Point start_pos;
        protected Point now_pos;
        /// <summary>
        /// Point of the previous MouseMove; while MouseMove handlers run, it trails NowPos by one
        /// event.
        /// </summary>
        protected Point before_pos;

        /// <summary>
        /// Null lets any button end tracking; otherwise only listed buttons do, and other releases
        /// are ignored while capture is kept.
        /// </summary>
        protected List<MouseButtons> up_judge_buttons = null;   // OnMouseUpが走る判断するボタン類を記録

        //イベントの登録
        protected event TrackingMouseEventHandler move_evt;
        protected event TrackingMouseEventHandler up_evt;
        protected event TrackingPaintEventHandler paint_evt;

        public Tracker()
        {
        }

        #region プロパティ
        public Control RefCtrl
        {
            get { return this.ref_ctrl; }
            set { this.ref_ctrl = value; }
        }
        public Point StartPos
        {
            get { return this.start_pos; }
            set { this.start_pos = value; }
        }
        public Point NowPos
        {
            get { return this.now_pos; }
            set { this.now_pos = value; }
        }
        public Point BeforePos
        {
            get { return this.before_pos; }
            set { this.before_pos = value; }
        }
        /// <summary>
        /// OnMouseUpが働く際に,値の中に該当のボタンがあったら処理を通す
        /// </summary>
        public List<MouseButtons> UpJudgeButtons
        {
            get { return this.up_judge_buttons; }
            set { this.up_judge_buttons = value; }
        }
        /// <summary>
        /// True when the pointer ends where it started, i.e. a click without a drag; it makes the
        /// same test as IsNotMoved.
        /// </summary>
        public bool IsClicked
        {
            get
            {
                if (this.NowPos.X == this.StartPos.X)
                {
                    if (this.NowPos.Y == this.StartPos.Y)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        #endregion
        #region イベント定義

        /// <summary>
        /// Trackerイベント判断　デリゲート種別
        /// </summary>
        /// <param name="tracker"></param>
        public delegate void TrackingEventHandler(Tracker tracker);

        /// <summary>
        /// トラッキング中のマウスイベント
        /// </summary>
        /// <param name="tracker"></param>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void TrackingMouseEventHandler(Tracker tracker, Object sender, MouseEventArgs e);
        /// <summary>
        /// トラッキング中の描画イベント
        /// </summary>
        /// <param name="tracker"></param>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void TrackingPaintEventHandler(Tracker tracker, Object sender, PaintEventArgs e);

        // MouseMoveイベント
        public event TrackingMouseEventHandler MouseMove
        {
            add
            {
                this.move_evt += value;
            }
            remove
            {
                this.move_evt -= value;
            }
        }
        // MouseUpイベント
        public event TrackingMouseEventHandler MouseUp
        {
            add
            {
                this.up_evt += value;
            }
            remove
            {
                this.up_evt -= value;
            }
        }
        //Paintイベント
        public event TrackingPaintEventHandler Paint
        {
            add
            {
                this.paint_evt += value;
            }
            remove
            {
                this.paint_evt -= value;
            }
        }

        #endregion
        /// <summary>
        /// イベントハンドラを登録する
        /// </summary>
        public virtual void SetupHandler()
        {
        }

        /// <summary>
        /// トラッキング開始時の作業
        /// </summary>
        /// <param name="c">対象のコントロール</param>
        /// <param name="pt">開始位置</param>
        public virtual void StartTracking(Control c, Point pt)
        {
            // Each call adds the control handlers again, so a session must end through OnMouseUp
            // before the next starts, or every event is handled twice.
            this.ref_ctrl = c;
            this.start_pos = pt;
            this.now_pos = pt;
            this.before_pos = pt;
            // Capture keeps MouseMove and MouseUp coming to this control even when the pointer
            // leaves it.
            this.ref_ctrl.Capture = true;
            this.ref_ctrl.MouseMove += new MouseEventHandler(this.OnMouseMove);
            this.ref_ctrl.MouseUp += new MouseEventHandler(this.OnMouseUp);
            this.ref_ctrl.Paint += new PaintEventHandler(this.OnPaint);
        }
        /// <summary>
        /// 移動していないか判断
        /// </summary>
        /// <returns></returns>
        public bool IsNotMoved()
        {
            if (this.now_pos.X == this.start_pos.X && this.now_pos.Y == this.start_pos.Y)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// MouseMoveハンドラ
        /// </summary>
        /// <param name="sender">センダー インスタンス</param>
        /// <param name="e">イベント引数</param>
        public virtual void OnMouseMove(Object sender, MouseEventArgs e)
        {
            // NowPos is set before the handlers so they see the new point; BeforePos is set after
            // them, so during the handlers it still holds the previous point.
            this.now_pos = e.Location;
            if (this.move_evt != null)
            {
                this.move_evt(this, sender, e);
            }
            this.before_pos = this.now_pos;
        }
        /// <summary>
        /// Paintのハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void OnPaint(Object sender, PaintEventArgs e)
        {
            // Only reached while tracking, since this handler is hooked only between StartTracking
            // and OnMouseUp.
            if (this.paint_evt != null)
            {
                this.paint_evt(this, sender, e);
            }
        }
        /// <summary>
        /// MouseUpイベントのハンドラ
        /// </summary>
        /// <param name="sender">センダーインスタンス</param>
        /// <param name="e">イベント引数</param>
        public virtual void OnMouseUp(Object sender, MouseEventArgs e)
        {
            //決められたボタンを押した場合のみ 最後の処理を通す
            if (this.UpJudgeButtons != null)
            {
                // Example: with UpJudgeButtons holding only Left, a right-button release returns
                // here and tracking goes on.
                if (!this.UpJudgeButtons.Contains(e.Button))
                {
                    return;
                }
            }
            // BeforePos is not updated on release, so release handlers compare against the last
            // MouseMove point.
            this.now_pos = e.Location;

            if (this.up_evt != null)
            {
                this.up_evt(this, sender, e);
            }

            #region イベントハンドラ 除去

            //キャプチャを解除する
            this.ref_ctrl.MouseMove -= new MouseEventHandler(OnMouseMove);
            // These removals match the delegates added in StartTracking, because delegates with
            // the same target and method compare equal.
            this.ref_ctrl.MouseUp -= new MouseEventHandler(OnMouseUp);
            this.ref_ctrl.Paint -= new PaintEventHandler(OnPaint);
            // Capture is released only after the release handlers have run.
            this.ref_ctrl.Capture = false;
            #endregion
        }
    }
}
