using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using Xunit;
using WelmeRex.FW.Mvcc;
using WelmeRex.DrawUtil.PageSettings;
using WelmeRex.Beldavia.BeldaviaDrawTool;
using WelmeRex.Beldavia.BeldaviaShapes;

namespace WelmeRex.Tests
{
    public class ControllerTests
    {
        class RecordView : AdtView
        {
            public List<IMvccHint> Hints = new List<IMvccHint>();
            public override void OnUpdateModel(IMvccHint hint) { Hints.Add(hint); }
        }

        static AdtController NewController(out AdtModel model, out RecordView view)
        {
            model = new AdtModel();
            model.FileNew();
            view = new RecordView();
            model.AddView(view);
            return new AdtController(model);
        }

        [Fact]
        public void ShapeAddUndoesAndRedoes()
        {
            var ctrl = NewController(out var model, out var view);
            string sid = ctrl.ShapeAdd(ShapeRectangle.CreateShape());
            Assert.True(model.DocShapes.Dic.ContainsKey(sid));
            Assert.True(ctrl.IsUndoable);
            Assert.False(ctrl.IsRedoable);

            view.Hints.Clear();
            ctrl.Undo();
            Assert.False(model.DocShapes.Dic.ContainsKey(sid));
            Assert.True(ctrl.IsRedoable);
            Assert.Contains(view.Hints, h => h is HintUndoRedo);

            ctrl.Redo();
            Assert.True(model.DocShapes.Dic.ContainsKey(sid));
            Assert.False(ctrl.IsRedoable);

            // A new command after an undo drops what could be redone.
            ctrl.Undo();
            ctrl.ShapeAdd(ShapeEllipse.CreateShape());
            Assert.False(ctrl.IsRedoable);
        }

        [Fact]
        public void PageSizeRoundTripsAndPageUpdateUndoes()
        {
            var pss = new PageSizeSetting();
            pss.PageRect = new Rectangle(0, 0, 29700, 21000);
            pss.Landscape = true;
            pss.SetMargin(new Margins(500, 600, 700, 800));
            var ms = new MemoryStream();
            pss.Write(new BinaryWriter(ms));
            ms.Position = 0;
            var back = PageSizeSetting.ReadCreate(new BinaryReader(ms));
            Assert.Equal(pss.PageRect, back.PageRect);
            Assert.True(back.Landscape);
            Assert.Equal(pss.Margin, back.Margin);

            var ctrl = NewController(out var model, out var view);
            var old_rect = model.PageSize.PageRect;
            Assert.True(ctrl.PageUpdate(pss));
            Assert.Equal(pss.PageRect, model.PageSize.PageRect);
            ctrl.Undo();
            Assert.Equal(old_rect, model.PageSize.PageRect);
            Assert.Equal(new Margins(1000, 1000, 1000, 1000), model.PageSize.Margin);
        }
    }
}
