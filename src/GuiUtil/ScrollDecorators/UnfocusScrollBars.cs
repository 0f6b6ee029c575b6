/*
 * Scroll bars with ControlStyles.Selectable turned off, so clicking or dragging them does not take
 * keyboard focus.
 */
using System.Windows.Forms;

namespace WelmeRex.GuiUtil.ScrollDecorators
{
    public class UnfocusHScrollBar : HScrollBar
    {
        public UnfocusHScrollBar()
            : base()
        {
            SetStyle(ControlStyles.Selectable, false);
        }
    }

    public class UnfocusVScrollBar : VScrollBar
    {
        public UnfocusVScrollBar()
            : base()
        {
            SetStyle(ControlStyles.Selectable, false);
        }
    }
}
