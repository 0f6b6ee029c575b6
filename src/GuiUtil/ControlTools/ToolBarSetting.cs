/*
 * Records a ToolStrip's bounds, visibility, the dock side of the panel holding it and its tab
 * index, and saves and loads them in a versioned binary layout. SetFrom captures the values, and
 * FileWriter and FileRead persist them. SetDockTo moves a strip to the saved panel of a
 * ToolStripContainer, and SetTo reapplies its bounds and tab index. An empty Rect, the constructor
 * default, marks that nothing was saved, and both restore methods then do nothing.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

namespace WelmeRex.GuiUtil.ControlTools
{
    public class ToolBarSetting : ICloneable, WelmeRex.StdLib.BaseUtil.ICopyMember
    {
        public ToolBarSetting()
        {
            Rect = Rectangle.Empty;
            Visible = true;
            Dock = DockStyle.Top;
            TabIndex = 0;
        }

        public Rectangle Rect { get; set; }
        public bool Visible { get; set; }
        public DockStyle Dock { get; set; }
        public int TabIndex { get; set; }

        public void SetFrom(ToolStrip ts)
        {
            Rect = ts.Bounds;
            Visible = ts.Visible;
            // The dock side is read from the parent panel, not from the strip, so the strip must
            // already sit in a panel or this throws.
            Dock = ts.Parent.Dock;
            TabIndex = ts.TabIndex;
        }

        public void SetDockTo(ToolStrip ts, ToolStripContainer tsc)
        {
            if (Rect.IsEmpty)
                return;

            ts.Visible = Visible;

            // The strip is removed from the panel matching its current parent's dock side; a Fill
            // or None parent matches no case and nothing is removed.
            switch (ts.Parent.Dock)
            {
                case DockStyle.Top:
                    tsc.TopToolStripPanel.Controls.Remove(ts);
                    break;
                case DockStyle.Bottom:
                    tsc.BottomToolStripPanel.Controls.Remove(ts);
                    break;
                case DockStyle.Left:
                    tsc.LeftToolStripPanel.Controls.Remove(ts);
                    break;
                case DockStyle.Right:
                    tsc.RightToolStripPanel.Controls.Remove(ts);
                    break;
            }

            // A saved Dock of Fill or None matches no case, so the strip is not added to any
            // panel.
            switch (Dock)
            {
                case DockStyle.Top:
                    tsc.TopToolStripPanel.Controls.Add(ts);
                    break;
                case DockStyle.Bottom:
                    tsc.BottomToolStripPanel.Controls.Add(ts);
                    break;
                case DockStyle.Left:
                    tsc.LeftToolStripPanel.Controls.Add(ts);
                    break;
                case DockStyle.Right:
                    tsc.RightToolStripPanel.Controls.Add(ts);
                    break;
            }
        }

        public void SetTo(ToolStrip ts)
        {
            if (Rect.IsEmpty)
                return;

            ts.TabIndex = TabIndex;
            ts.Bounds = Rect;
        }

        public void FileWriter(BinaryWriter bw)
        {
            // The format number 2 is written first; FileRead switches on it, so the field order
            // below must match its case 2.
            int fmt = 2;
            bw.Write(fmt);

            bw.Write(Rect.X);
            bw.Write(Rect.Y);
            bw.Write(Rect.Width);
            bw.Write(Rect.Height);
            bw.Write(Visible);
            bw.Write((int)Dock);
            bw.Write(TabIndex);
        }

        public void FileRead(BinaryReader br)
        {
            int fmt = br.ReadInt32();
            switch (fmt)
            {
                case 1:
                    {
                        // Format 1 held two ints that are read only to advance the stream; Rect
                        // becomes empty, so the restore methods skip, and Dock and TabIndex keep
                        // their current values.
                        int v1 = br.ReadInt32();
                        int v2 = br.ReadInt32();
                        Rect = Rectangle.Empty;
                        Visible = true;
                    }
                    break;
                case 2:
                    {
                        int x = br.ReadInt32();
                        int y = br.ReadInt32();
                        int w = br.ReadInt32();
                        int h = br.ReadInt32();
                        Rect = new Rectangle(x, y, w, h);

                        Visible = br.ReadBoolean();

                        int n = br.ReadInt32();
                        Dock = (DockStyle)n;

                        TabIndex = br.ReadInt32();
                    }
                    break;
                default:
                    // Any other format number throws after its four bytes are already consumed.
                    throw new Exception("FormSetting フォーマットエラー");
            }
        }


        #region ICloneable, IWelmeRex.StdLib.BaseUtil.ICopyMember インバーフェースの実装

        public virtual bool CopyMember(object src)
        {
            // Anything that is not a ToolBarSetting, including null, returns false and leaves the
            // fields unchanged.
            if (!(src is ToolBarSetting))
                return false;
            ToolBarSetting s = (ToolBarSetting)src;
            Rect = s.Rect;
            Visible = s.Visible;
            Dock = s.Dock;
            TabIndex = s.TabIndex;
            return true;
        }
        public virtual object Clone()
        {
            // Creates a plain ToolBarSetting, so a subclass that does not override Clone gets a
            // base-type copy.
            ToolBarSetting n = new ToolBarSetting();
            n.CopyMember(this);
            return n;
        }

        #endregion ICloneable,IWelmeRex.StdLib.BaseUtil.ICopyMember インバーフェースの実装

    }
}
