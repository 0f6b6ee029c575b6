/*
 * Shows the drawable shape kinds as a column of 24-pixel icons and starts a copy drag-and-drop of
 * a newly made shape when an item is dragged. The constructor sets up each kind and registers it
 * through AddTemplate, which keeps the image list, the list items and the creators list aligned by
 * index. The drag handler relies on that shared index to pick the creator for the dragged item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using WelmeRex.Beldavia.BeldaviaShapeCommons;
using WelmeRex.Beldavia.BeldaviaShapes;

namespace WelmeRex.Beldavia.BeldaviaDrawTool
{
    /// <summary>
    /// テンプレートアイコンを持つ図形の一覧。項目を描画領域へドラッグすると図形が追加されます。
    /// </summary>
    public class TemplateViewControl : UserControl
    {
        protected ListView list_view;
        /// <summary>
        /// One creator per list item, at the item's index; each call makes a new shape, so every
        /// drag carries its own instance.
        /// </summary>
        protected List<Func<ShapeBase>> creators = new List<Func<ShapeBase>>();

        public TemplateViewControl()
        {
            list_view = new ListView();
            list_view.Dock = DockStyle.Fill;
            list_view.MultiSelect = false;
            // The shape toolbar is one icon wide, so the kinds stand in a column of icons and
            // their names show as tool tips.
            list_view.View = View.List;
            list_view.ShowItemToolTips = true;
            list_view.SmallImageList = new ImageList();
            list_view.SmallImageList.ColorDepth = ColorDepth.Depth32Bit;
            list_view.SmallImageList.ImageSize = new Size(24, 24);
            list_view.ItemDrag += new ItemDragEventHandler(list_view_ItemDrag);
            this.Controls.Add(list_view);

            ShapeLines.SetupShape();
            AddTemplate(ShapeLines.ShapeTypeName, ShapeLines.IconObj, ShapeLines.CreateShape);
            ShapeCurve.SetupShape();
            AddTemplate(ShapeCurve.ShapeTypeName, ShapeCurve.IconObj, ShapeCurve.CreateShape);
            ShapePolygon.SetupShape();
            AddTemplate(ShapePolygon.ShapeTypeName, ShapePolygon.IconObj, ShapePolygon.CreateShape);
            ShapeClosedCurve.SetupShape();
            AddTemplate(ShapeClosedCurve.ShapeTypeName, ShapeClosedCurve.IconObj, ShapeClosedCurve.CreateShape);
            ShapeRectangle.SetupShape();
            AddTemplate(ShapeRectangle.ShapeTypeName, ShapeRectangle.IconObj, ShapeRectangle.CreateShape);
            ShapeEllipse.SetupShape();
            AddTemplate(ShapeEllipse.ShapeTypeName, ShapeEllipse.IconObj, ShapeEllipse.CreateShape);
            ShapeTextRect.SetupShape();
            AddTemplate(ShapeTextRect.ShapeTypeName, ShapeTextRect.IconObj, ShapeTextRect.CreateShape);
            ShapeTextLine.SetupShape();
            AddTemplate(ShapeTextLine.ShapeTypeName, ShapeTextLine.IconObj, ShapeTextLine.CreateShape);
        }

        /// <summary>
        /// The image index is creators.Count before the add. For example, the first template gets
        /// image 0 and creator 0, and the third gets image 2 and creator 2. Images, items and
        /// creators must only be added together, or item.Index would pick the wrong creator.
        /// </summary>
        protected void AddTemplate(string name, Icon icon, Func<ShapeBase> creator)
        {
            list_view.SmallImageList.Images.Add(icon);
            list_view.Items.Add(name, creators.Count).ToolTipText = name;
            creators.Add(creator);
        }

        private void list_view_ItemDrag(object sender, ItemDragEventArgs e)
        {
            var item = (ListViewItem)e.Item;
            var sdata = new ShapeData();
            // A fresh shape is created for this drag. If CreateFromShape returns false, no drag
            // starts and nothing is dropped.
            if (sdata.CreateFromShape(creators[item.Index]()))
            {
                list_view.DoDragDrop(sdata, DragDropEffects.Copy);
            }
        }
    }
}
