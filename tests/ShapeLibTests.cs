/*
 * Tests the shape library's binary writing and reading and the choice of edge class, mold and
 * drawer by EdgeFeat. The first test round-trips one VEIShape built from the rectangle template's
 * vertexes and edges through a memory stream. The second takes each template, round-trips its edge
 * collection, asks the Beldavia mold creator for a mold and draws the shape into a bitmap,
 * gathering every failure before asserting so one run names all failing kinds. VertexList and
 * EdgeList turn shapes into string lists so Assert.Equal compares them item by item and prints the
 * differences.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using WelmeRex.Beldavia.BeldaviaShapeCommons;
using WelmeRex.Beldavia.BeldaviaShapes;
using WelmeRex.DrawUtil.DrawFW;
using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.ShapeLib.VEShapeElements;
using WelmeRex.ShapeLib.VEShapes;

namespace WelmeRex.Tests
{
    /// <summary>Shape library: serialising and edge dispatch.</summary>
    public class ShapeLibTests
    {
        static List<string> VertexList(IVEShape s)
        {
            var l = new List<string>();
            // The Controllable flag is included, so it must survive the round trip too.
            s.Vertexes.ForEach(v => l.Add(v.Uid + " " + v.GetPos(s) + " " + v.Controllable));
            return l;
        }

        static List<string> EdgeList(IVEShape s)
        {
            // The class name is part of each entry, so an edge read back as another subclass with
            // the same Uid and vertexes still fails.
            return s.Edges.Members.Cast<VEEdge>()
                .Select(e => e.Uid + " " + e.GetType().Name + " " + e.EdgeFeat + " " + string.Join(",", e.VertexIDs))
                .ToList();
        }

        [Fact]
        public void WrittenShapeReadsBackWithItsVertexesAndEdges()
        {
            var src = ShapeRectangle.CreateShape();
            var shp = new VEIShape((VEVertexes)src.Vertexes, (VEEdges)src.Edges) { Uid = "r1" };
            // The read-back shape is later expected to be the RefShape of its single edge; this
            // call sets up the same link on the source shape.
            shp.UpdateRefShape();
            // A non-default position for vertex "ep" makes sure a written coordinate, not a
            // template default, is what comes back.
            shp.Vertexes.GetByID("ep").SetPos(shp, new Point(1234, 567));

            var ms = new MemoryStream();
            shp.Write(new BinaryWriter(ms));
            // The stream must be rewound, or ReadCreate would start at the end of what was
            // written.
            ms.Position = 0;
            var back = VEIShape.ReadCreate(new BinaryReader(ms));

            Assert.IsType<VEIShape>(back);
            // Position equal to Length means the reader used exactly the written bytes, neither
            // stopping early nor reading past them.
            Assert.Equal(ms.Length, ms.Position);
            Assert.Equal("r1", back.Uid);
            Assert.Equal(VertexList(shp), VertexList(back));
            Assert.Equal(EdgeList(shp), EdgeList(back));
            Assert.Same(back, ((VEEdge)back.Edges.Members.Single()).RefShape);
            Assert.Equal(shp, back);
        }

        /// <summary>
        /// The main edge of each shape template is read back as its own class from its EdgeFeat,
        /// gets a mold from the program's mold creator and is painted by the program's drawer.
        /// </summary>
        [Fact]
        public void EveryEdgeKindIsReadMoldedAndDrawnByItsEdgeFeat()
        {
            var shapes = new List<IVEShape>
            {
                ShapeLines.CreateShape(), ShapeCurve.CreateShape(), ShapePolygon.CreateShape(),
                ShapeClosedCurve.CreateShape(), ShapeRectangle.CreateShape(), ShapeEllipse.CreateShape(),
                ShapeTextRect.CreateShape(), ShapeTextLine.CreateShape(), ShapeBitmap.CreateShape(),
                ShapeBitmapCP.CreateShape(), ShapeMetafile.CreateShape(), ShapePdf.CreateShape(),
            };
            // The CP bitmap template draws neither frame nor fill; give it its picture.
            var pic = new Bitmap(8, 8);
            using (var g = Graphics.FromImage(pic)) g.Clear(Color.Red);
            ((ShapeBitmapCP)shapes[9]).GetEdgeMain().BitmapImage = pic;
            // This must happen before the ReadCreate calls in the loop.
            new BeldaviaShapeSerializer(2);   // installs the reader of the Beldavia edge kinds, as file open does
            var failures = new List<string>();
            // The control and pool are handed to the mold creator, so they are disposed only after
            // every CreateMold call.
            using (var ctl = new Control())
            using (var pool = new PathPool())
            {
                var mc = new BeldaviaShapeMoldCreator().EdgeMoldCreator;
                mc.RefControl = ctl;
                mc.RefPool = pool;
                foreach (var s in shapes)
                {
                    // Single throws if a template has other than one edge, failing the whole test
                    // instead of adding to the list.
                    var edge = s.Edges.Members.Single();
                    string name = edge.GetType().Name + " (EdgeFeat " + edge.EdgeFeat + ")";

                    var ms = new MemoryStream();
                    ((VEEdges)s.Edges).Write(new BinaryWriter(ms));
                    ms.Position = 0;
                    var back = VEEdges.ReadCreate(new BinaryReader(ms)).Members.Single();
                    if (back.GetType() != edge.GetType()) failures.Add(name + " reads back as " + back.GetType().Name);

                    if (mc.CreateMold(s, edge) == null) failures.Add(name + " gets no mold");

                    if (!Paints(s)) failures.Add(name + " is not drawn");
                }
            }
            // On failure the assertion prints the whole list, one entry per failing kind.
            Assert.Empty(failures);
        }

        /// <summary>
        /// Draws the shape into a 400×300 bitmap and reports whether any pixel changed. The
        /// translation is applied before the scale, so a shape point (x, y) lands on pixel ((x +
        /// 1500) × 0.1, (y + 1500) × 0.1); (0, 0) goes to (150, 150), and the bitmap shows shape x
        /// from -1500 to 2500 and y from -1500 to 1500.
        /// </summary>
        static bool Paints(IVEShape s)
        {
            // Any pixel other than the clear colour counts as painted; a shape drawn exactly in
            // (1, 2, 3) would not be seen.
            var blank = Color.FromArgb(1, 2, 3).ToArgb();
            using (var bmp = new Bitmap(400, 300))
            {
                using (var g = Graphics.FromImage(bmp))
                using (var pool = new PoolGdis())
                using (var drw = BeldaviaShapeDrawer.CreateDefault(g, pool, 5))
                {
                    g.Clear(Color.FromArgb(1, 2, 3));
                    g.ScaleTransform(0.1f, 0.1f);
                    g.TranslateTransform(1500, 1500);
                    drw.Draw(s);
                }
                // Stops at the first changed pixel; a blank result scans all 120,000 pixels.
                for (int x = 0; x < bmp.Width; x++)
                    for (int y = 0; y < bmp.Height; y++)
                        if (bmp.GetPixel(x, y).ToArgb() != blank) return true;
                return false;
            }
        }
    }
}
