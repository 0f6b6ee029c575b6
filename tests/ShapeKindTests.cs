/*
 * Saves a drawing holding one shape of each kind to a temp .adt file, clears the model, opens the
 * file again and compares the result. ShapeViewRig supplies a model, controller and view joined
 * together, so the open also has to rebuild the view's molds. The reopened shapes must match the
 * saved ones in order, type, Uid, vertex positions and equality, and the PDF shape must keep its
 * page number.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Xunit;
using WelmeRex.Beldavia.BeldaviaShapeCommons;
using WelmeRex.Beldavia.BeldaviaShapes;
using WelmeRex.ShapeLib.VEShapes;

namespace WelmeRex.Tests
{
    /// <summary>A drawing of every shape kind through the file.</summary>
    public class ShapeKindTests
    {
        /// <summary>
        /// ShapeBitmapCP is left out: its ShapeKind is 0, which BeldaviaShapeSerializer cannot read.
        /// The metafile shape carries no picture: writing one needs gdi32 calls Mono lacks.
        /// </summary>
        [Fact]
        public void OneShapeOfEveryKindSurvivesFileSaveAndOpen()
        {
            string path = Path.Combine(Path.GetTempPath(), "bdt-kinds-" + Guid.NewGuid().ToString("N") + ".adt");
            try
            {
                using (var rig = new ShapeViewRig())
                {
                    var pdf = ShapePdf.CreateShape();   // from the template; shows page 2 of its file
                    // The PDF edge gets its document before the shape is added, so the saved file
                    // holds it; the page number 2 is checked after reopening.
                    pdf.GetEdgeMain().CreatePdfDoc(null, 210, 297, 2);
                    var kinds = new ShapeBase[]
                    {
                        ShapeLines.CreateShape(), ShapeCurve.CreateShape(), ShapePolygon.CreateShape(),
                        ShapeClosedCurve.CreateShape(), ShapeRectangle.CreateShape(), ShapeEllipse.CreateShape(),
                        ShapeTextRect.CreateShape(), ShapeTextLine.CreateShape(), ShapeBitmap.CreateShape(),
                        ShapeMetafile.CreateShape(), pdf,
                    };
                    for (int i = 0; i < kinds.Length; i++)
                    {
                        // Each shape is moved by its own amount, e.g. the fourth (i = 3) with
                        // Point(900, 1600), so a vertex read back into the wrong shape shows up as
                        // a wrong position.
                        kinds[i].MoveIndexed(new Point(300 * i, 200 * i + 1000));
                        rig.Controller.ShapeAdd(kinds[i]);
                    }
                    // The snapshot holds the original shape objects, so they stay comparable after
                    // FileNew clears the model's collection.
                    var saved = rig.Model.DocShapes.Seq.Cast<ShapeBase>().ToList();

                    rig.Model.FileName = path;
                    // The test treats a null return as success; any other value is printed by the
                    // failing assertion.
                    Assert.Null(rig.Model.FileSave());
                    rig.Model.FileNew();
                    // FileNew must empty the drawing, or the "opened" shapes could simply be the
                    // old objects still in the list.
                    Assert.Empty(rig.Model.DocShapes.Seq);
                    Assert.Null(rig.Model.FileOpen(path));

                    var opened = rig.Model.DocShapes.Seq.Cast<ShapeBase>().ToList();
                    // Comparing the type sequences also checks that the shapes come back in their
                    // saved order.
                    Assert.Equal(saved.Select(s => s.GetType()), opened.Select(s => s.GetType()));
                    Assert.Equal(saved.Select(s => s.Uid), opened.Select(s => s.Uid));
                    for (int i = 0; i < saved.Count; i++)
                    {
                        Assert.Equal(Positions(saved[i]), Positions(opened[i]));
                        // Beyond the positions, the shapes' own equality must hold between the
                        // saved object and the one built from the file.
                        Assert.Equal(saved[i], opened[i]);
                    }
                    Assert.Equal(saved.Count, rig.View.ShapeMolds.Count);   // the view rebuilt a mold for each
                    Assert.Equal(2, opened.OfType<ShapePdf>().Single().GetEdgeMain().PdfPageNo);
                }
            }
            finally
            {
                // File.Delete does not throw when the file is missing, so this also runs if the
                // save never happened.
                File.Delete(path);
            }
        }

        /// <summary>
        /// Lists each vertex as its Uid and its position as given by GetPos for this shape, in the
        /// shape's vertex order.
        /// </summary>
        static List<string> Positions(ShapeBase s)
        {
            var l = new List<string>();
            s.Vertexes.ForEach(v => l.Add(v.Uid + " " + v.GetPos(s)));
            return l;
        }
    }
}
