/*
 * Checks on the controller and model alone, with no window, that a new command after an undo
 * clears the redo history.
 */
using Xunit;
using WelmeRex.Beldavia.BeldaviaDrawTool;
using WelmeRex.Beldavia.BeldaviaShapes;

namespace WelmeRex.Tests
{
    public class ControllerTests
    {
        [Fact]
        public void ANewCommandAfterAnUndoDropsWhatCouldBeRedone()
        {
            var model = new AdtModel();
            model.FileNew();
            var ctrl = new AdtController(model);
            ctrl.ShapeAdd(ShapeRectangle.CreateShape());
            ctrl.Undo();
            Assert.True(ctrl.IsRedoable);

            // Adding the ellipse drops the undone rectangle for good, so the document holds only
            // the ellipse's id.
            string sid = ctrl.ShapeAdd(ShapeEllipse.CreateShape());
            Assert.False(ctrl.IsRedoable);
            Assert.Equal(new[] { sid }, model.DocShapes.SequenceKey());
        }
    }
}
