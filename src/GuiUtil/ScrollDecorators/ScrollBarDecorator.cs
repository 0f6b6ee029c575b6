/*
 * Adds scroll bars to a control through its ControlDecorator base. SetDecoratorControls can create
 * bars that take no focus, and VScroll and HScroll cast the DockingControl of the right and bottom
 * layout slots back to scroll bars. ScrollIndexPos moves both bars by a delta kept within each
 * bar's range.
 */
using System.Windows.Forms;
using System.Drawing;

using WelmeRex.StdLib.BaseUtil;
using WelmeRex.GuiUtil.ControlDecorators;

namespace WelmeRex.GuiUtil.ScrollDecorators
{
    public class ScrollBarDecorator : ControlDecorator
    {
        public ScrollBarDecorator()
           : base()
        { }

        public ScrollBarDecorator(Control c)
            : base(c)
        {
        }

        public HScrollBar HScroll
        {
            get
            {
                if (BottomParam == null) return null;

                return (HScrollBar)BottomParam.DockingControl;
            }
        }
        
        public VScrollBar VScroll
        {
            get
            { 
                if (RightParam == null) return null;

                return (VScrollBar)RightParam.DockingControl;
            }
        }

        public LayoutParam HScrollParam
        {
            get { return bottom_param; }
        }

        public LayoutParam VScrollParam
        {
            get { return right_param; }
        }

        public bool SetDecoratorControls(Control t_ctrl, Control l_ctrl)
        {
            return SetDecoratorControls(t_ctrl, l_ctrl, true, true);
        }

        public bool SetDecoratorControls(Control t_ctrl, Control l_ctrl, bool bv, bool bh)
        {
            VScrollBar   lsb = null;
            HScrollBar   bsb = null;

            // A false flag passes null for that bar on to SetDecoratorControls.
            if (bv)
            {
                lsb = new UnfocusVScrollBar();
                lsb.TabStop = false;
            }

            if (bh)
            {
                bsb = new UnfocusHScrollBar();
                bsb.TabStop = false;
            }

            return SetDecoratorControls(t_ctrl, l_ctrl, lsb, bsb);
        }

        /// <summary>
        /// Point is a struct, so changes to pt_delt stay local. Each axis adds the delta to the
        /// current value, then clamps it to Minimum..Maximum - LargeChange, checking the upper
        /// bound first so that Minimum wins if the two cross. With Maximum 100, LargeChange 10 and
        /// value 85, a delta of 20 gives 90. Both bars must be present.
        /// </summary>
        public void ScrollIndexPos(Point pt_delt)
        {
            pt_delt.X += HScroll.Value;
            pt_delt.Y += VScroll.Value;

            if (HScroll.Maximum - HScroll.LargeChange < pt_delt.X)
            {
                pt_delt.X = HScroll.Maximum - HScroll.LargeChange;
            }

            if (HScroll.Minimum > pt_delt.X)
            {
                pt_delt.X = HScroll.Minimum;
            }

            if (VScroll.Maximum - VScroll.LargeChange < pt_delt.Y)
            {
                pt_delt.Y = VScroll.Maximum - VScroll.LargeChange;
            }

            if (VScroll.Minimum > pt_delt.Y)
            {
                pt_delt.Y = VScroll.Minimum;
            }

            HScroll.Value = pt_delt.X;
            VScroll.Value = pt_delt.Y;
        }
    }
}
