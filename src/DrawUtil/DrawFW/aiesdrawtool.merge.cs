/*
 * Declares the shared contracts for a shape-drawing library and carries no logic of its own.
 * Drawing code gets its Graphics through IDrawContext and converts coordinates through
 * ILogicalUnit. It gets pens, brushes, fonts and string formats through IPoolGdis or
 * IGdiObjectCreator, each keyed by a parameter object. Edits pass through IMvccCommand objects run
 * by an IMvccController, and IMvccModel and IMvccView are generic over each other. Shapes built
 * from vertexes and edges (IVEShape, IVEVertexes, IVEEdges) label each edge with an int feature
 * drawn from VEConst.EdgeTypes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Security.Permissions;
using System.Windows.Forms;
namespace WelmeRex.DrawUtil.DrawFW {
    public interface IDrawContext {
        System.Drawing.Graphics Graphics {
            get;
        }
    }
    public interface IHaveLogicalUnit {
        ILogicalUnit LogicalUnit {
            get;
            set;
        }
    }
    /// <summary>
    /// Every DP2LP conversion has a Vec counterpart for Point, PointF, Size, int and float.
    /// Rectangle has DP2LP and LP2DP but no Vec form. Only Point has both LP2DP and LP2DPVec. Paint
    /// and print each get their own matrix, built from the Graphics passed in.
    /// </summary>
    public interface ILogicalUnit {
        System.Drawing.Drawing2D.Matrix MakePaintMatrix(System.Drawing.Graphics g);
        System.Drawing.Drawing2D.Matrix MakePrintMatrix(System.Drawing.Graphics g);
        System.Drawing.Point DP2LP(System.Drawing.Point pt);
        System.Drawing.PointF DP2LP(System.Drawing.PointF pt);
        System.Drawing.Size DP2LP(System.Drawing.Size s);
        int DP2LP(int n);
        float DP2LP(float n);
        System.Drawing.Rectangle DP2LP(System.Drawing.Rectangle r);
        System.Drawing.Point LP2DP(System.Drawing.Point pt);
        System.Drawing.Rectangle LP2DP(System.Drawing.Rectangle r);
        System.Drawing.Point DP2LPVec(System.Drawing.Point pt);
        System.Drawing.PointF DP2LPVec(System.Drawing.PointF pt);
        System.Drawing.Size DP2LPVec(System.Drawing.Size s);
        int DP2LPVec(int n);
        float DP2LPVec(float n);
        System.Drawing.Point LP2DPVec(System.Drawing.Point pt);
    }
    /// <summary>
    /// Each getter takes the matching parameter type from WelmeRex.DrawUtil.GdiUtils and returns
    /// the GDI object for it, so callers describe a pen, brush, font or format instead of
    /// constructing one.
    /// </summary>
    public interface IPoolGdis {
        System.Drawing.Pen GetPoolPen(WelmeRex.DrawUtil.GdiUtils.PenParameter pa);
        System.Drawing.Brush GetPoolBrush(WelmeRex.DrawUtil.GdiUtils.BrushParameter ba);
        System.Drawing.Font GetPoolFont(WelmeRex.DrawUtil.GdiUtils.FontParameter fa);
        System.Drawing.StringFormat GetPoolStrFmt(WelmeRex.DrawUtil.GdiUtils.StringFormatParameter sfp);
    }
    /// <summary>
    /// Maps a source point to a replacement point, for example before a dragged position is
    /// applied.
    /// </summary>
    public interface ITrimPos {
        System.Drawing.Point TrimPosition(System.Drawing.Point src);
    }
}
namespace WelmeRex.DrawUtil.DrawParameters {
    public interface IHaveDrawEncloseParam {
        DrawEncloseParameter DrawEncloseParam {
            get;
            set;
        }
    }
    public interface IHaveDrawGravityParam {
        DrawGravityParameter DrawGravityParam {
            get;
            set;
        }
    }
    public interface IHaveDrawTextParam {
        DrawTextParameter DrawTextParam {
            get;
            set;
        }
    }
    public interface IHaveFillParam {
        FillParameter FillParam {
            get;
            set;
        }
    }
}
namespace WelmeRex.DrawUtil.GdiUtils {
    /// <summary>
    /// Generic over the GDI type it builds, so one parameter class can yield a Pen, Brush, Font or
    /// StringFormat from the same method name.
    /// </summary>
    public interface IGdiObjectCreator<Tgdiobj> {
        Tgdiobj CreateGdiObject();
    }
    public interface IHaveBrushParam {
        BrushParameter GdiBrushParam {
            get;
            set;
        }
    }
    public interface IHaveFontBrushParam {
        BrushParameter GdiFontBrushParam {
            get;
            set;
        }
    }
    public interface IHaveFontParam {
        FontParameter GdiFontParam {
            get;
            set;
        }
    }
    public interface IHavePenParam {
        PenParameter GdiPenParam {
            get;
            set;
        }
    }
    public interface IHaveStringFormatParam {
        StringFormatParameter StringFormatParam {
            get;
            set;
        }
    }
}
namespace WelmeRex.FW.Mvcc {
    /// <summary>
    /// A command carries both directions of an edit, so a controller can call Undo after Execute,
    /// and Execute again, to redo it.
    /// </summary>
    public interface IMvccCommand {
        void Execute();
        void Undo();
    }
    /// <summary>
    /// The controller takes a command through ExecuteCommand and exposes IsUndoable and IsRedoable
    /// next to Undo and Redo, so callers can test before stepping either way.
    /// </summary>
    public interface IMvccController {
        void ExecuteCommand(IMvccCommand com);
        bool IsUndoable {
            get;
        }
        void Undo();
        bool IsRedoable {
            get;
        }
        void Redo();
    }
    /// <summary>
    /// The hint is handed to every view's OnUpdateModel, and SourceView is settable so the view
    /// that caused a change can be identified.
    /// </summary>
    public interface IMvccHint {
        object SourceView {
            get;
            set;
        }
    }
    /// <summary>
    /// Tview is the model's view type, and IMvccView's Tmodel points back at the model type, so a
    /// concrete pair names each other. AddView returns an int and RemoveView a bool.
    /// </summary>
    public interface IMvccModel<Tview> {
        bool UpdateAllViews(IMvccHint hint);
        System.Collections.Generic.List<Tview> Views {
            get;
        }
        int AddView(Tview view);
        bool RemoveView(Tview view);
    }
    public interface IMvccView<Tmodel> {
        void OnUpdateModel(IMvccHint hint);
        bool IsConnectedModel {
            get;
        }
        Tmodel Model {
            get;
            set;
        }
        void Destroy();
    }
    public static class MvccConst {
        /// <summary>
        /// Explicit values 0 to 3 let the result be stored or compared as an int, and NotNeed (0)
        /// is the default value of the enum.
        /// </summary>
        public enum SaveResults : int {
            NotNeed = 0,
            Success = 1,
            Failuer = 2,
            Cancel = 3,
        }
    }
}
namespace WelmeRex.ShapeLib.VEShapeCommons {
    /// <summary>
    /// EdgeFeat holds one of the IVEShape.Features ints, and RefShape links the edge back to the
    /// shape that owns its vertexes.
    /// </summary>
    public interface IVEEdge {
        int EdgeFeat {
            get;
        }
        IVEShape RefShape {
            get;
            set;
        }
        System.Drawing.Point[] GetPointArray();
    }
    public interface IVEEdgeRefVertexIDs {
        System.Collections.Generic.List<string> VertexIDs {
            get;
            set;
        }
    }
    public interface IVEEdgeRefVertexIdxs {
        System.Collections.Generic.ICollection<int> VertexIdxs {
            get;
            set;
        }
    }
    public interface IVEEdges {
        int Count {
            get;
        }
        System.Collections.Generic.IEnumerable<WelmeRex.ShapeLib.VEShapeCommons.IVEEdge> Members {
            get;
        }
        void ForEach(System.Action<WelmeRex.ShapeLib.VEShapeCommons.IVEEdge> act);
        void Add(WelmeRex.ShapeLib.VEShapeCommons.IVEEdge e);
        /// <summary>
        /// Takes the shape so that every member edge can have its RefShape set to it, for example
        /// after the collection moves to another shape.
        /// </summary>
        void UpdateAllRefShape(WelmeRex.ShapeLib.VEShapeCommons.IVEShape shp);
    }
    public interface IVEShape {
        WelmeRex.ShapeLib.VEShapeCommons.IVEVertexes Vertexes {
            get;
        }
        WelmeRex.ShapeLib.VEShapeCommons.IVEEdges Edges {
            get;
        }
        /// <summary>
        /// Resolves an edge's vertex references into concrete points within this shape.
        /// </summary>
        System.Drawing.Point[] GetVertexPointByEdge(WelmeRex.ShapeLib.VEShapeCommons.IVEEdge edge);
        /// <summary>
        /// The EdgeFeat values that the mold creator tells apart, taken from VEConst.EdgeTypes.
        /// </summary>
        public static class Features {
            /// <summary>
            /// Each constant is an EdgeTypes value cast to int, so it compares directly with
            /// IVEEdge.EdgeFeat. For example, Unknown is 0 and RectangleCP is 200, taken from
            /// RectangleElemCP.
            /// </summary>
            public const int Unknown = (int)VEConst.EdgeTypes.Undefined;
            public const int Lines = (int)VEConst.EdgeTypes.Lines;
            public const int Polygon = (int)VEConst.EdgeTypes.Polygon;
            public const int Curve = (int)VEConst.EdgeTypes.Curve;
            public const int CurveClosed = (int)VEConst.EdgeTypes.ClosedCurve;
            public const int RectangleRC = (int)VEConst.EdgeTypes.RectangleRC;
            public const int EllipseRC = (int)VEConst.EdgeTypes.EllipseRC;
            public const int TextRC = (int)VEConst.EdgeTypes.TextRect;
            public const int TextP2 = (int)VEConst.EdgeTypes.TextP2;
            public const int MetafileRC = (int)VEConst.EdgeTypes.MetafileRC;
            public const int BitmapRC = (int)VEConst.EdgeTypes.BitmapRC;
            public const int BitmapCP = (int)VEConst.EdgeTypes.BitmapCP;
            public const int RectangleCP = (int)VEConst.EdgeTypes.RectangleElemCP;
        }
    }
    public interface IVEVertex {
        string Uid {
            get;
        }
        System.Drawing.Point RawPos {
            get;
            set;
        }
        /// <summary>
        /// Controllable is an int rather than a bool.
        /// </summary>
        int Controllable {
            get;
            set;
        }
        /// <summary>
        /// Position reads and writes take the owning shape as well as the vertex, while RawPos is
        /// the value stored on the vertex itself.
        /// </summary>
        System.Drawing.Point GetPos(WelmeRex.ShapeLib.VEShapeCommons.IVEShape shp);
        void SetPos(WelmeRex.ShapeLib.VEShapeCommons.IVEShape shp, System.Drawing.Point pt);
    }
    /// <summary>
    /// Vertexes can be found by string ID or by int index, and each lookup has its own existence
    /// check to call before the matching get.
    /// </summary>
    public interface IVEVertexes {
        int Count {
            get;
        }
        void ForEach(System.Action<WelmeRex.ShapeLib.VEShapeCommons.IVEVertex> act);
        void Add(WelmeRex.ShapeLib.VEShapeCommons.IVEVertex nsp);
        bool IsExistByID(string id);
        WelmeRex.ShapeLib.VEShapeCommons.IVEVertex GetByID(string id);
        bool IsExistByIdx(int idx);
        WelmeRex.ShapeLib.VEShapeCommons.IVEVertex GetByIdx(int idx);
        void SetByID(string id, WelmeRex.ShapeLib.VEShapeCommons.IVEVertex v);
        void RemoveByID(string id);
        void UpdateAllRefShape(WelmeRex.ShapeLib.VEShapeCommons.IVEShape shp);
    }
    public static class VEConst {
        public enum CursorTypes : int {
            Default = 0,
            Select = 1,
            Dir4 = 2,
            DirLR = 3,
            DirUD = 4,
            Dir2 = 5,
            Rot360 = 6,
        }
        /// <summary>
        /// Values fall into bands: 0–9 for basic figures, 100–105 from Group through ExtraRectRC,
        /// 200–204 for the ElemCP and ElemP2 kinds, and EdgeTypesTerm at 1000 above all of them.
        /// </summary>
        public enum EdgeTypes : int {
            Undefined = 0,
            Line = 1,
            Lines = 2,
            Polygon = 3,
            Curve = 4,
            ClosedCurve = 5,
            RectangleRC = 6,
            EllipseRC = 7,
            TextRect = 8,
            TextP2 = 9,
            Group = 100,
            MetafileRC = 101,
            BitmapRC = 102,
            MetafileCP = 103,
            BitmapCP = 104,
            ExtraRectRC = 105,
            RectangleElemCP = 200,
            EllipseElemCP = 201,
            TextBoxElemCP = 202,
            TextElemCP = 203,
            TextElemP2 = 204,
            EdgeTypesTerm = 1000,
        }
    }
}
namespace WelmeRex.ShapeLib.VEShapeElements {
    public interface IHaveEdgeElems {
        VEEdgeElems EdgeElems {
            get;
            set;
        }
    }
    public interface IHaveVertElems {
        VEVertElems VertElems {
            get;
            set;
        }
        /// <summary>
        /// Takes a vertex ID string, the same key IVEVertexes uses in IsExistByID and GetByID.
        /// </summary>
        bool IsReferenceVertex(string vid);
    }
}
