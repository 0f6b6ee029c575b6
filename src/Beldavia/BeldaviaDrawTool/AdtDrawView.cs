/*
 * Interactive editing view over a shape document shown in a DrawingGridView. It turns mouse,
 * drag-drop, clipboard and text-box events into shape creation, selection, moving and vertex
 * editing, and it sends every document change through RefController. The view shares three pieces
 * of state between its methods: the list of selected shape IDs, the cache of molds keyed by shape
 * ID, and curr_tracker. MouseDown sets curr_tracker; MouseMove and Paint forward to it while it is
 * set; MouseUp completes the gesture and clears it. Changes made through the controller come back
 * as hints to OnUpdateModel, which repaints regions or destroys and rebuilds molds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WelmeRex.FW.Mvcc;
using WelmeRex.Beldavia.BeldaviaShapeCommons;
using WelmeRex.DrawUtil;
using WelmeRex.DrawUtil.GdiUtils;
using WelmeRex.DrawUtil.DrawFW;
using WelmeRex.GuiLib.PropertySheets;
using WelmeRex.Beldavia.BeldaviaShapes;
using WelmeRex.DrawUtil.DrawUtils;
using WelmeRex.ShapeLib.VEShapes;
using WelmeRex.ShapeLib.VEShapeMolds;
using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.GuiLib.DrawingGrids;
using WelmeRex.DrawUtil.LogicalScalings;

namespace WelmeRex.Beldavia.BeldaviaDrawTool
{
    /// <summary>
    /// 
    /// </summary>
    public class AdtDrawView : AdtView
    {
        /// <summary>
        /// 
        /// </summary>
        public enum DrawOperations : int
        {
            /// <summary>
            /// Operation selects the MouseDown and MouseUp branch. Select picks, moves or edits
            /// existing shapes. Polygon and ClosedCurve are placed whole by dragging with the move
            /// tracker. The other drawing values drag the shape's end vertex with the vertex
            /// tracker.
            /// </summary>
            Select = 0,
            Lines = 1,
            Curve = 2,
            Polygon = 3,
            ClosedCurve = 4,
            Rectangle = 5,
            Ellipse = 6,
            TextRect = 7,
            TextLine = 8,
        }

        /// <summary>
        /// 
        /// </summary>
        protected DrawingGridView ref_ctrl;

        //
        //
        /// <summary>
        /// 
        /// </summary>
        protected BeldaviaShapeMoldCreator smold_creator;

        /// <summary>
        /// 
        /// </summary>
        protected BeldaviaShapePicker shape_picker;

        /// <summary>
        /// 
        /// </summary>
        protected BeldaviaVertexPicker vert_picker;

        /// <summary>
        /// 
        /// </summary>
        protected BeldaviaTracker curr_tracker;

        /// <summary>
        /// 
        /// </summary>
        protected BeldaviaSelectShapeTracker select_tracker;

        /// <summary>
        /// 
        /// </summary>
        protected BeldaviaShapeMoveTracker move_tracker;

        /// <summary>
        /// 
        /// </summary>
        protected BeldaviaVertexTracker vertex_tracker;

        /// <summary>
        /// 
        /// </summary>
        protected bool is_tracking;

        /// <summary>
        /// 
        /// </summary>
        protected Point mmove_pt;

        /// <summary>
        /// 
        /// </summary>
        protected Dictionary<string, VEShapeCompositeMold> shape_molds = new Dictionary<string, VEShapeCompositeMold>();

        /// <summary>
        /// 
        /// </summary>
        protected List<string> sel_shape_ids = new List<string>();

        /// <summary>
        /// 
        /// </summary>
        protected List<VEShape> sel_shapes = new List<VEShape>();

        //
        //
        /// <summary>
        /// 
        /// </summary>
        public AdtDrawView(DrawingGridView grid)
        {
            // The view starts in Select mode, so the first left click picks shapes rather than
            // creating one.
            Operation = DrawOperations.Select;
            // ref_ctrl must be assigned before any use of DrawCtrl, DrawView or LogicalUnit below,
            // because all three read through it.
            ref_ctrl = grid;
            DefaultEdgeSize = 5;
            SelectEdgeWidthDP = 1;
            //
            //
            smold_creator = new BeldaviaShapeMoldCreator();
            // The edge mold creator gets the drawing control as its reference. The select, move
            // and vertex trackers below are all given this same creator, so they build their molds
            // the same way the view does.
            smold_creator.EdgeMoldCreator.RefControl = DrawCtrl;
            //
            shape_picker = new BeldaviaShapePicker(new BeldaviaShapePicker.GetMoldDelegator(GetMold));
            vert_picker = new BeldaviaVertexPicker();
            //
            select_tracker = new BeldaviaSelectShapeTracker(shape_picker);
            // All three trackers are bound to the same drawing control. Only the select and move
            // trackers are asked to create GDI objects here.
            select_tracker.Init(ref_ctrl.DrawingControl, smold_creator);
            select_tracker.CreateGDIs();
            //
            move_tracker = new BeldaviaShapeMoveTracker();
            move_tracker.Init(ref_ctrl.DrawingControl, smold_creator);
            move_tracker.CreateGDIs();
            //
            vertex_tracker = new BeldaviaVertexTracker();
            vertex_tracker.Init(ref_ctrl.DrawingControl, smold_creator);
            //
            DrawView.TextBoxDynamic.Leave += new EventHandler(TextBox_Leave);
            DrawCtrl.Resize += new EventHandler(TextBox_Leave);
            DrawView.ViewScaleChanged += new DrawingGridView.ViewChangedEventHandler(TextBox_Leave);
            DrawView.ViewScrolled += new DrawingGridView.ViewChangedEventHandler(TextBox_Leave);
        }

        /// <summary>
        /// 
        /// </summary>
        public DrawOperations Operation { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public DrawingGridView DrawView { get { return ref_ctrl; } }

        /// <summary>
        /// 
        /// </summary>
        public DrawingGridControl DrawCtrl { get { return ref_ctrl.DrawingControl; } }

        /// <summary>
        /// 
        /// </summary>
        public LogicalUnitScalingBase LogicalUnit { get { return ref_ctrl.LogicalUnitScaling; } }

        /// <summary>
        /// 
        /// </summary>
        public Dictionary<string, VEShapeCompositeMold> ShapeMolds { get { return shape_molds; } }

        /// <summary>
        /// 
        /// </summary>
        public List<string> SelectShapeIDs { get { return sel_shape_ids; } }

        /// <summary>
        /// 
        /// </summary>
        public List<VEShape> SelectedShape
        {
            get
            {
                // The same sel_shapes list is cleared and refilled on every read. A list returned
                // earlier changes the next time SelectedShape is read, so callers should not hold
                // it across calls that read the property again.
                sel_shapes.Clear();

                if (SelectShapeIDs == null)
                {
                    return sel_shapes;
                }

                if (SelectShapeIDs.Count == 0)
                {
                    return sel_shapes;
                }

                // IDs with no matching shape in the document are skipped silently. A stale ID
                // therefore drops out of the result without being removed from SelectShapeIDs.
                foreach (var sid in sel_shape_ids)
                {
                    if (ref_doc.DocShapes.Dic.ContainsKey(sid))
                    {
                        sel_shapes.Add(ref_doc.DocShapes.Dic[sid]);
                    }
                }

                return sel_shapes;
            }
        }

        //
        //
        /// <summary>
        /// 
        /// </summary>
        public bool IsSelectingShape
        {
            get
            {
                // Each call rebuilds the selection list, so the count covers only IDs that still
                // resolve to shapes in the document.
                return SelectedShape.Count > 0;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool IsSelectingSingleShape
        {
            get
            {
                return SelectedShape.Count == 1;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public EnvironmentData RefEnvironment { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int VertexSizeLP
        {
            get
            {
                // The vertex handle size is configured in device pixels. It is converted to
                // logical units because the single-selection drawer works under the logical paint
                // matrix.
                return LogicalUnit.DP2LPVec(VertexSize);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public int SelectMargin
        {
            get
            {
                // When no environment is attached, a 3-pixel margin is used. The same fallback
                // applies to VertexSize below.
                if (RefEnvironment == null) { return 3; }
                return RefEnvironment.SelectMargin;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public int VertexSize
        {
            get
            {
                if (RefEnvironment == null) { return 3; }
                return RefEnvironment.VertexSize;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public int DefaultEdgeSize { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int SelectEdgeWidthDP { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int InflateSize
        {
            get
            {
                // Invalidated rectangles are padded by the widest thing that can be drawn outside
                // a shape's geometry. With the constructor defaults (edge 5, select width 1) and
                // the fallback vertex size 3, this gives max(3, max(1, 5)) = 5.
                return Math.Max(VertexSize, Math.Max(SelectEdgeWidthDP, DefaultEdgeSize));
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public ToolStripStatusLabel RefStatusMsg { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public void UpdatePageArea()
        {
            // Does nothing until a model is attached, because the page rectangle and margin come
            // from Model.PageSize.
            if (Model != null)
            {
                // Grid and ruler offsets follow the draw range, while scrolling covers both the
                // document and the page range.
                ref_ctrl.PageParam.GridOffset = DGridPageParams.CoordinateModes.DrawRange;
                ref_ctrl.PageParam.RulerOffset = DGridPageParams.CoordinateModes.DrawRange;
                ref_ctrl.PageParam.ScrollOffset = DGridPageParams.CoordinateModes.DocumentAndPageRange;
                //
                ref_ctrl.PageParam.DocAreaInflateSize = new Size(1000, 1000);
                // The page and margin are set before the three update calls, so document size,
                // scroll size and layout are recomputed from the new page.
                ref_ctrl.PageParam.SetPageAndMarginBaseDraw(Model.PageSize.PageRect, Model.PageSize.Margin);
                //
                ref_ctrl.UpdateDocumentSize();
                ref_ctrl.UpdateScrollSize();
                ref_ctrl.UpdateLayout();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public void Copy()
        {
            // Writes a header, then the shape count, then each shape in selection order.
            // PasteDrawToolData reads the data back in exactly this order.
            var slist_shape = SelectedShape;
            if (slist_shape.Count == 0)
            {
                return;
            }

            try
            {
                // メモリストリームを作成
                using (var ms = new System.IO.MemoryStream())
                {
                    // ストリームライターを作成
                    using (var bw = new System.IO.BinaryWriter(ms))
                    {
                        // ファイルヘッダを出力
                        var head = new AdtFileHeader();
                        // The header carries VerID, and the serializer below is created with that
                        // version. This lets the reader pick the matching format from the header.
                        head.WriteHeader(bw);
                        //
                        // 図形個数
                        bw.Write(slist_shape.Count);
                        //
                        //
                        var shp_ser = new BeldaviaShapeSerializer(head.VerID);
                        slist_shape.ForEach(shp =>
                        {
                            shp_ser.WriteShape(bw, (ShapeBase)shp);
                        });

                        //
                        Clipboard.SetData("welmerex.com.aiesdrawtool", ms.GetBuffer());
                    }
                }
            }
            catch (Exception xx)
            {
                // Any failure during serialization or clipboard access is shown to the user and
                // swallowed; the clipboard is left as it was before the failed SetData.
                MessageBox.Show(xx.Message, "コピーでエラーが発生しました", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool CanPaste()
        {
            var iData = Clipboard.GetDataObject();
            // Mono returns null for an empty clipboard, where Windows returns an empty data object.
            if (iData == null) { return false; }
            var fmtstr = iData.GetFormats();
            var fmtstr_s = iData.GetFormats(true);
            //
            if (iData.GetDataPresent(MainForm.ClipBoardFormatName))
            {
                return true;
            }

            if (iData.GetDataPresent(DataFormats.EnhancedMetafile))
            {
                return true;
            }

            if (iData.GetDataPresent(DataFormats.Bitmap))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 
        /// </summary>
        public void Paste(IntPtr hwnd)
        {
            // Only the first format found is pasted: drawing-tool data first, then an enhanced
            // metafile, then a bitmap. The window handle is passed only to the metafile path.
            var clip = Clipboard.GetDataObject();
            //
            if (clip.GetDataPresent(MainForm.ClipBoardFormatName))
            {
                PasteDrawToolData();
                return;
            }

            if (clip.GetDataPresent(DataFormats.EnhancedMetafile))
            {
                PasteEnhMetafile(hwnd);
                return;
            }

            if (clip.GetDataPresent(DataFormats.Bitmap))
            {
                PasteBitmap();
                return;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public void PasteDrawToolData()
        {
            // The format is checked again here, so this method can be called directly without
            // going through Paste.
            var clip = Clipboard.GetDataObject();
            if (!clip.GetDataPresent(MainForm.ClipBoardFormatName))
            {
                return;
            }

            try
            {
                byte[] buff = (byte[])clip.GetData(MainForm.ClipBoardFormatName);
                List<ShapeBase> slist_shape = null;
                // ストリームを作成
                using (var ms = new System.IO.MemoryStream(buff))
                {
                    // ストリームリーダを作成
                    using (var br = new System.IO.BinaryReader(ms))
                    {
                        // ファイルヘッダを読み込み、バージョンをチェック
                        var head = new AdtFileHeader();

                        // A header that cannot be read, or whose read result is anything but
                        // Success, shows the same warning and pastes nothing.
                        if (!head.ReadHeader(br))
                        {
                            MessageBox.Show("貼り付けでエラーが発生しました", "ドローツール", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        if (head.GetResult() != WelmeRex.StdLib.ExIOs.CustomFileHeader.ReadHeaderResult.Success)
                        {
                            MessageBox.Show("貼り付けでエラーが発生しました", "ドローツール", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // 図形個数
                        var nShape = br.ReadInt32();
                        slist_shape = new List<ShapeBase>(nShape);
                        //
                        //
                        BeldaviaShapeSerializer shp_ser = new BeldaviaShapeSerializer(head.ReadedVerID);
                        //
                        for (int i = 0; i < nShape; i++)
                        {
                            var shp = (ShapeBase)shp_ser.ReadShape(br);
                            slist_shape.Add(shp);
                        }

                        // 移動オフセットを計算
                        var ptVW = LogicalUnit.Position;
                        var szVW = LogicalUnit.DP2LPVec(DrawCtrl.ClientSize);
                        var ptCentral = new Point(ptVW.X + (int)(szVW.Width / 2), ptVW.Y + (int)(szVW.Height / 2));
                        //
                        var rectUnion = VEShape.GetShapeRange(slist_shape);
                        var ptUnionCnt = new Point(rectUnion.X + (int)(rectUnion.Width / 2), rectUnion.Y + (int)(rectUnion.Height / 2));
                        //
                        Point ptMov = new Point(ptCentral.X - ptUnionCnt.X, ptCentral.Y - ptUnionCnt.Y);
                        // The offset is snapped to a multiple of 200 by adding 100, truncating
                        // division and multiplying back. For example, 1234 gives (1234 + 100) /
                        // 200 = 6, then 1200. Because integer division truncates toward zero, -350
                        // gives -250 / 200 = -1, then -200.
                        ptMov.X += 100;
                        ptMov.Y += 100;
                        //
                        ptMov.X /= 200;
                        ptMov.Y /= 200;
                        ptMov.X *= 200;
                        ptMov.Y *= 200;
                        //
                        foreach (var shp in slist_shape)
                        {
                            // Every pasted shape gets the same offset, so their relative layout is
                            // kept. Each shape is also unlocked, so pasted copies can be moved
                            // even if the originals were locked.
                            shp.MoveIndexed(ptMov);
                            shp.IsLocked = false;
                        }

                        //
                        var add_shps = RefController.ShapeAdd(slist_shape);
                        if (add_shps == null)
                        {
                            return;
                        }

                        //
                        ShapeInvalid(SelectedShape, true);
                        SelectShapeIDs.Clear();
                        foreach (var sid in add_shps)
                        {
                            SelectShapeIDs.Add(sid);
                        }
                    }
                }
            }
            catch (Exception xx)
            {
                MessageBox.Show(xx.Message, "貼り付けでエラーが発生しました", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public void PasteEnhMetafile(IntPtr hwnd)
        {
            try
            {
                // Both the metafile read and the shape set-up run inside the try, so a failure
                // here pastes nothing and only shows a warning.
                var emf = WelmeRex.DrawUtil.MetafileTools.MetafileTool.GetEMFFromClipboard(hwnd);
                //
                var shp = ShapeMetafile.CreateShape();
                var emf_data = shp.GetEdgeMain();
                emf_data.MetafileImage = emf;
                //
                //
                int w_lp = LogicalUnit.DP2LPVec(emf.Width);
                int h_lp = LogicalUnit.DP2LPVec(emf.Height);
                // The size used is the metafile's PhysicalDimension, rounded to integers; for
                // metafiles, GDI+ reports this in hundredths of a millimetre.
                w_lp = (int)(Math.Round(emf.PhysicalDimension.Width));
                h_lp = (int)(Math.Round(emf.PhysicalDimension.Height));
                //
                var hw_lp = (int)(w_lp / 2);
                var hh_lp = (int)(h_lp / 2);
                shp.GetVertexSP().SetPos(shp, new Point(-hw_lp, -hh_lp));
                shp.GetVertexEP().SetPos(shp, new Point(+hw_lp, +hh_lp));

                //
                var ptVW = LogicalUnit.Position;
                var szVW = LogicalUnit.DP2LPVec(DrawCtrl.ClientSize);
                // The shape is centred in the visible area. This path moves it without passing the
                // point through TrimPosition.
                var ptMov = new Point(ptVW.X + (int)(szVW.Width / 2), ptVW.Y + (int)(szVW.Height / 2));
                //
                shp.MoveIndexed(ptMov);

                //
                var shp_id = RefController.ShapeAdd(shp);
                if (shp_id == null)
                {
                    return;
                }

                //
                ShapeInvalid(SelectedShape, true);
                SelectShapeIDs.Clear();
                //
                SelectShapeIDs.Add(shp_id);
            }
            catch (Exception xx)
            {
                MessageBox.Show(xx.Message, "貼り付けでエラーが発生しました", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public void PasteBitmap()
        {
            try
            {
                // Each early return below leaves the document and the selection unchanged when the
                // clipboard holds no usable image.
                var iData = Clipboard.GetDataObject();
                if (iData == null)
                {
                    return;
                }

                var o = iData.GetData(DataFormats.Bitmap);
                if (o == null)
                {
                    return;
                }

                if (!(o is Image))
                {
                    return;
                }

                // The image is cloned, so the shape owns its own bitmap, separate from the object
                // returned by the clipboard.
                var img = (Bitmap)((Image)o).Clone();
                //
                var shp = ShapeBitmap.CreateShape();
                var bmp_data = shp.GetEdgeMain();
                bmp_data.BitmapImage = img;
                //
                var l_n = (double)(img.Width) / (double)(img.HorizontalResolution);
                var s_n = (double)(img.Height) / (double)(img.VerticalResolution);
                // INCH => HIMETRIC
                var w_lp = (int)(l_n * 2540);
                var h_lp = (int)(s_n * 2540);
                //
                var hw_lp = (int)(w_lp / 2.0);
                var hh_lp = (int)(h_lp / 2.0);
                //
                shp.GetVertexSP().SetPos(shp, new Point(-hw_lp, -hh_lp));
                shp.GetVertexEP().SetPos(shp, new Point(+hw_lp, +hh_lp));

                //
                var ptVW = LogicalUnit.Position;
                var szVW = LogicalUnit.DP2LPVec(DrawCtrl.ClientSize);
                //
                var ptMov = new Point(ptVW.X + (int)(szVW.Width / 2), ptVW.Y + (int)(szVW.Height / 2));
                // The view centre is passed through TrimPosition before the shape is moved there.
                ptMov = DrawCtrl.TrimPosition(ptMov);
                //
                shp.MoveIndexed(ptMov);

                //
                var shp_id = RefController.ShapeAdd(shp);
                if (shp_id == null)
                {
                    return;
                }

                //
                ShapeInvalid(SelectedShape, true);
                SelectShapeIDs.Clear();
                //
                SelectShapeIDs.Add(shp_id);
            }
            catch (Exception xx)
            {
                MessageBox.Show(xx.Message, "貼り付けでエラーが発生しました", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public void PasteBitmap_rect_sp_ep()
        {
            try
            {
                var iData = Clipboard.GetDataObject();
                if (iData == null)
                {
                    return;
                }

                var o = iData.GetData(DataFormats.Bitmap);
                if (o == null)
                {
                    return;
                }

                if (!(o is Image))
                {
                    return;
                }

                // Builds the shape exactly like PasteBitmap, except that the view centre is not
                // passed through TrimPosition before the move.
                var img = (Bitmap)((Image)o).Clone();
                //
                var shp = ShapeBitmap.CreateShape();
                var bmp_data = shp.GetEdgeMain();
                bmp_data.BitmapImage = img;
                //
                var l_n = (double)(img.Width) / (double)(img.HorizontalResolution);
                var s_n = (double)(img.Height) / (double)(img.VerticalResolution);
                // INCH => HIMETRIC
                var w_lp = (int)(l_n * 2540);
                var h_lp = (int)(s_n * 2540);
                //
                var hw_lp = (int)(w_lp / 2.0);
                var hh_lp = (int)(h_lp / 2.0);
                //
                shp.GetVertexSP().SetPos(shp, new Point(-hw_lp, -hh_lp));
                shp.GetVertexEP().SetPos(shp, new Point(+hw_lp, +hh_lp));
                //
                var ptVW = LogicalUnit.Position;
                var szVW = LogicalUnit.DP2LPVec(DrawCtrl.ClientSize);
                //
                var ptMov = new Point(ptVW.X + (int)(szVW.Width / 2), ptVW.Y + (int)(szVW.Height / 2));
                //
                shp.MoveIndexed(ptMov);

                //
                var shp_id = RefController.ShapeAdd(shp);
                if (shp_id == null)
                {
                    return;
                }

                //
                ShapeInvalid(SelectedShape, true);
                SelectShapeIDs.Clear();
                //
                SelectShapeIDs.Add(shp_id);
            }
            catch (Exception xx)
            {
                MessageBox.Show(xx.Message, "貼り付けでエラーが発生しました", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public void ImportPDF(byte[] dat, double w, double h, int pageno)
        {
            try
            {
                //
                var shp = ShapePdf.CreateShape();
                var epdf = shp.GetEdgeMain();
                // The PDF document is created from the raw bytes, the given width and height, and
                // the page number.
                epdf.CreatePdfDoc(dat, w, h, pageno);

                //
                //
                {
                    //
                    int w_lp = (int)(w * 100);
                    int h_lp = (int)(h * 100);
                    //
                    var hw_lp = (int)(w_lp / 2);
                    var hh_lp = (int)(h_lp / 2);
                    shp.GetVertexSP().SetPos(shp, new Point(-hw_lp, -hh_lp));
                    shp.GetVertexEP().SetPos(shp, new Point(+hw_lp, +hh_lp));
                }

                //
                {
                    //
                    var ptVW = LogicalUnit.Position;
                    var szVW = LogicalUnit.DP2LPVec(DrawCtrl.ClientSize);
                    var ptMov = new Point(ptVW.X + (int)(szVW.Width / 2), ptVW.Y + (int)(szVW.Height / 2));
                    //
                    ptMov = DrawCtrl.TrimPosition(ptMov);
                    shp.MoveIndexed(ptMov);
                }

                //
                var shp_id = RefController.ShapeAdd(shp);
                if (shp_id == null)
                {
                    return;
                }

                //
                ShapeInvalid(SelectedShape, true);
                SelectShapeIDs.Clear();
                //
                SelectShapeIDs.Add(shp_id);
            }
            catch (Exception xx)
            {
                MessageBox.Show(xx.Message, "PDF挿入でエラーが発生しました", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public IVEShapeMold GetMold(string sid)
        {
            // Cached molds are reused. A missing ID is built on demand, which is how the shape
            // picker gets molds through its delegate.
            if (ShapeMolds.ContainsKey(sid))
            {
                return ShapeMolds[sid];
            }
            return CreateMold(sid);
        }

        /// <summary>
        /// 
        /// </summary>
        public IVEShapeMold GetMold(VEShape shp)
        {
            return GetMold(shp.Uid);
        }

        /// <summary>
        /// 
        /// </summary>
        public IVEShapeMold CreateMold(string sid)
        {
            // The ID must exist in the document, because the dictionary indexer throws for an
            // unknown key.
            var shp = ref_doc.DocShapes.Dic[sid];
            using (var pool = new PathPool())
            {
                // The path pool is lent to the creator only for this one build. It is reset to
                // null before the using block disposes the pool, so the creator does not keep a
                // reference to a disposed pool.
                smold_creator.RefPool = pool;
                var mld = smold_creator.CreateMold(shp);
                smold_creator.RefPool = null;
                // An existing entry for the same ID is replaced without calling DestroyMold on it.
                ShapeMolds[sid] = (VEShapeCompositeMold)mld;
                //
                if (DrawView.PageParam.AddDocRect(mld.RectArea))
                {
                    //前からページエリアよりも広かった場合はスクロールサイズを再設定後、レイアウトを再計算して終える
                    DrawView.UpdateScrollSize();
                    DrawView.UpdateLayout();
                }

                //
                return mld;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public void DestroyMold(string sid)
        {
            // An unknown ID is ignored. Otherwise the entry is removed from the cache before its
            // resources are released, so the cache never holds a destroyed mold.
            if (!ShapeMolds.ContainsKey(sid))
            {
                return;
            }

            var mld = ShapeMolds[sid];
            ShapeMolds.Remove(sid);

            //
            mld.DestroyMold();
        }

        /// <summary>
        /// 
        /// </summary>
        public void CreateMoldAll()
        {
            // Every previous mold is released first, so the cache ends up holding exactly one mold
            // per shape in Model.DocShapes.
            DestroyMoldAll();
            //
            Rectangle? all_rect_doc = null;

            using (var pool = new PathPool())
            {
                smold_creator.RefPool = pool;

                // One pool serves every mold built in this loop, and the bounding rectangle of all
                // molds is collected as they are built.
                foreach (var shp in Model.DocShapes.Seq)
                {
                    var mld = smold_creator.CreateMold(shp);
                    ShapeMolds[shp.Uid] = (VEShapeCompositeMold)mld;
                    //
                    if (!all_rect_doc.HasValue)
                    {
                        var r = mld.RectArea;
                        all_rect_doc = r;
                    }
                    else
                    {
                        all_rect_doc = Rectangle.Union(all_rect_doc.Value, mld.RectArea);
                    }
                }

                smold_creator.RefPool = null;
            }

            //
            DrawView.PageParam.ClearDocRect();
            if (all_rect_doc.HasValue)
            {
                if (DrawView.PageParam.AddDocRect(all_rect_doc.Value))
                {
                    //前からページエリアよりも広かった場合はスクロールサイズを再設定後、レイアウトを再計算して終える
                    DrawView.UpdateScrollSize();
                    DrawView.UpdateLayout();
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public void DestroyMoldAll()
        {
            foreach (var mld in ShapeMolds.Values)
            {
                mld.DestroyMold();
            }

            ShapeMolds.Clear();
        }

        /// <summary>
        /// 
        /// </summary>
        public Rectangle GetShpaeAreaDP(IEnumerable<VEShape> shps)
        {
            // Rectangle.Empty marks "nothing yet". The first mold rectangle replaces it, and each
            // later rectangle is joined by union in logical units.
            Rectangle all_rectDP = Rectangle.Empty;

            foreach (var shp in shps)
            {
                Rectangle rectDP = GetMold(shp).RectArea;
                if (all_rectDP.IsEmpty)
                {
                    all_rectDP = rectDP;
                }
                else
                {
                    all_rectDP = Rectangle.Union(all_rectDP, rectDP);
                }
            }

            if (!all_rectDP.IsEmpty)
            {
                // The union is converted to device pixels and then grown by InflateSize + 1 on
                // each side. With InflateSize 5, a 100-pixel-wide area becomes 112 pixels wide.
                Rectangle rectVeiw = LogicalUnit.LP2DP(all_rectDP);
                rectVeiw.Inflate(InflateSize + 1, InflateSize + 1);
                return rectVeiw;
            }

            return Rectangle.Empty;
        }

        /// <summary>
        /// 
        /// </summary>
        public Rectangle GetShapeCtrlHandleAreaDP(VEShape shp)
        {
            // Only vertices whose Controllable value is above zero count. These are the handles
            // drawn for a single selected shape.
            Point ptMin = new Point(0, 0);
            Point ptMax = new Point(0, 0);
            var isEmpty = true;
            shp.Vertexes.ForEach(v =>
            {
                if (v.Controllable > 0)
                {
                    if (isEmpty)
                    {
                        //初回
                        ptMin = v.GetPos(shp);
                        // The first vertex's maximum is pushed out by one, so a single
                        // controllable vertex at (10, 20) gives a 1 × 1 rectangle instead of an
                        // empty one.
                        ptMax = v.GetPos(shp);
                        ptMax.X++; ptMax.Y++;
                        isEmpty = false;
                    }
                    else
                    {
                        //２回目以降
                        var p = v.GetPos(shp);
                        ptMin.X = Math.Min(ptMin.X, p.X);
                        ptMin.Y = Math.Min(ptMin.Y, p.Y);

                        ptMax.X = Math.Max(ptMax.X, p.X);
                        ptMax.Y = Math.Max(ptMax.Y, p.Y);
                    }
                }
            });

            // A shape with no controllable vertex has no handle area, and Empty is returned.
            if (isEmpty)
            {
                return Rectangle.Empty;
            }
            else
            {
                var rectLP = Rectangle.FromLTRB(ptMin.X, ptMin.Y, ptMax.X, ptMax.Y);

                //
                Rectangle rectDP = LogicalUnit.LP2DP(rectLP);
                // Padded the same way as GetShpaeAreaDP, so the handle drawing lies inside the
                // invalidated region.
                rectDP.Inflate(InflateSize + 1, InflateSize + 1);
                return rectDP;
            }

        }

        /// <summary>
        /// 
        /// </summary>
        public void ShapeInvalid(List<VEShape> shps, bool isSelect)
        {
            //図形全体を再描画エリアにする
            Rectangle rectDP = GetShpaeAreaDP(shps);

            // The shapes' own area is invalidated first. For an empty list it is Empty and is
            // skipped.
            if (!rectDP.IsEmpty)
            {
                DrawCtrl.Invalidate(rectDP);
            }

            //選択図形の場合は制御矩形も再描画エリアとして追加
            if (isSelect)
            {
                // Handles are drawn only for a single selection, so the handle area is added only
                // when exactly one shape is passed.
                if (shps.Count == 1)
                {
                    Rectangle rectCTRL = GetShapeCtrlHandleAreaDP(shps[0]);
                    DrawCtrl.Invalidate(rectCTRL);
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public void ShapeInvalid(List<string> shp_ids)
        {
            //図形を取得
            var shps = new List<VEShape>(shp_ids.Count);
            // If any ID no longer exists, for example after a deletion, the position it was drawn
            // at is not known. The whole control is repainted instead of a partial region.
            foreach (var sid in shp_ids)
            {
                if (ref_doc.DocShapes.Dic.ContainsKey(sid))
                {
                    shps.Add(ref_doc.DocShapes.Dic[sid]);
                }
                else
                {
                    DrawCtrl.Invalidate();
                    return;
                }
            }

            //図形全体を再描画エリアにする
            Rectangle rectDP = GetShpaeAreaDP(shps);

            if (!rectDP.IsEmpty)
            {
                DrawCtrl.Invalidate(rectDP);
            }

            //選択図形の場合は制御矩形も再描画エリアとして追加
            if (shp_ids.Count == 1)
            {
                Rectangle rectCTRL = GetShapeCtrlHandleAreaDP(shps[0]);
                DrawCtrl.Invalidate(rectCTRL);
            }
        }

        /// <summary>
        /// 
        /// 
        /// </summary>
        public Exception Draw(Graphics g)
        {
            //無条件で図面に描画
            if (!IsConnectedModel)
            {
                return null;
            }

            g.SmoothingMode = RefEnvironment.DrawMode;
            g.TextRenderingHint = RefEnvironment.DrawTextMode;

            try
            {
                using (var pgdi = new PoolGdis())
                {
                    // All drawing below is done in logical units through the paint matrix for the
                    // current scale and scroll position.
                    using (var mx = LogicalUnit.MakePaintMatrix(g))
                    {
                        var ru = new WelmeRex.DrawUtil.DrawUtils.MatrixReleaser(g, mx);
                        using (ru)
                        {
                            //
                            float selsrc_dp = LogicalUnit.DP2LPVec(SelectEdgeWidthDP);
                            //
                            using (var usd = BeldaviaShapeDrawer.CreateDefault(g, pgdi, this.DefaultEdgeSize))
                            {
                                // The whole document is drawn first, and the selection overlay is
                                // drawn over it.
                                this.Model.DocShapes.ForEach(usd.Draw);
                            }

                            //
                            {
                                // Several selected shapes get the multi-selection style only. A
                                // single selected shape also gets vertex handles, sized by
                                // VertexSizeLP.
                                var selshps = this.SelectedShape;
                                if (selshps.Count > 1)
                                {
                                    using (var usd = BeldaviaShapeDrawer.CreateSelectMulti(g, pgdi, this.DefaultEdgeSize, selsrc_dp))
                                    {
                                        selshps.ForEach(usd.Draw);
                                    }
                                    return null;
                                }
                                else if (selshps.Count == 1)
                                {
                                    var sshp = selshps[0];
                                    using (var usd = BeldaviaShapeDrawer.CreateSelectSingle(g, pgdi, this.DefaultEdgeSize, this.VertexSizeLP, selsrc_dp))
                                    {
                                        usd.Draw(sshp);
                                    }
                                    return null;
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception xx)
            {
                return xx;
            }

            return null;
        }

        /// <summary>
        /// 
        /// </summary>
        public Exception Paint(object sender, PaintEventArgs e)
        {
            //
            var localEx = Draw(e.Graphics);
            // When drawing the document fails, the tracker overlay is not painted and the first
            // exception is returned.
            if (localEx != null)
            {
                return localEx;
            }

            //
            try
            {
                // A running gesture paints its preview, such as a rubber band, a dragged outline
                // or a new shape, on top of the finished drawing.
                if (curr_tracker != null)
                {
                    //処理中ならトラッカーを介して描画
                    curr_tracker.OnPaint(sender, e);
                }
            }
            catch (Exception xx)
            {
                return xx;
            }

            return null;
        }

        /// <summary>
        /// 
        /// </summary>
        public void Print(Graphics g)
        {
            //無条件で図面に描画
            using (var pgdi = new PoolGdis())
            {
                // Draws every shape with the print style, on the Graphics as given, with no paint
                // matrix and no selection overlay.
                using (var usd = BeldaviaShapeDrawer.CreatePrint(g, pgdi, this.DefaultEdgeSize))
                {
                    this.Model.DocShapes.ForEach(usd.Draw);
                }
            }
        }

        /// <summary>
        /// 図面全体をメタファイル化する
        /// </summary>
        public void MetafileAllCopy(Graphics g)
        {
            using (var pgdi = new PoolGdis())
            {
                using (var mx = new Matrix())
                {
                    //
                    var so = LogicalUnitScalingBase.MakeLogicalUnitScaleFromDpi(g.DpiX, g.DpiY, LogicalUnitScalingBase.LogicalUnit.Himetric);
                    //
                    mx.Scale(so.Width, so.Height);

                    // PDF図形の左上の座標を探して移動量に設定する
                    int min_x = int.MaxValue;
                    int min_y = int.MaxValue;
                    this.Model.DocShapes.ForEach(s =>
                    {
                        if (s is ShapePdf)
                        {
                            s.Vertexes.ForEach(v =>
                            {
                                Point p = v.GetPos(s);
                                min_x = min_x > p.X ? p.X : min_x;
                                min_y = min_y > p.Y ? p.Y : min_y;
                            });
                        }
                    });

                    // PDF図形が無かった場合 元に戻す
                    min_x = min_x == int.MaxValue ? 0 : min_x;
                    min_y = min_y == int.MaxValue ? 0 : min_y;

                    // Matrix.Translate prepends by default, so the shift is applied in logical
                    // units before scaling. A PDF corner at (500, 300) is moved to (0, 0).
                    mx.Translate(-min_x, -min_y);

                    //
                    var ru = new WelmeRex.DrawUtil.DrawUtils.MatrixReleaser(g, mx);
                    using (ru)
                    {
                        // The page unit is set to pixels, so the matrix alone defines the scale
                        // from logical units.
                        g.PageUnit = GraphicsUnit.Pixel;
                        g.Transform = mx;

                        using (var usd = BeldaviaShapeDrawer.CreateMetafile(g, pgdi, this.DefaultEdgeSize))
                        {
                            this.Model.DocShapes.ForEach(usd.Draw);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 図形のうち、選択されているもののみをメタファイル化する
        /// </summary>
        public void MetafileSelectCopy(Graphics g)
        {
            // With nothing selected, nothing is drawn.
            var slist_shape = SelectedShape;
            if (slist_shape.Count == 0)
            {
                return;
            }

            using (var pgdi = new PoolGdis())
            {
                using (var mx = new Matrix())
                {
                    //
                    var so = LogicalUnitScalingBase.MakeLogicalUnitScaleFromDpi(g.DpiX, g.DpiY, LogicalUnitScalingBase.LogicalUnit.Himetric);
                    //
                    mx.Scale(so.Width, so.Height);

                    // PDF図形の左上の座標を探して移動量に設定する
                    int min_x = int.MaxValue;
                    int min_y = int.MaxValue;
                    // Only PDF shapes among the selected shapes decide the shift, so the output
                    // origin follows the selection rather than the whole document.
                    slist_shape.ForEach(s =>
                    {
                        if (s is ShapePdf)
                        {
                            s.Vertexes.ForEach(v =>
                            {
                                Point p = v.GetPos(s);
                                min_x = min_x > p.X ? p.X : min_x;
                                min_y = min_y > p.Y ? p.Y : min_y;
                            });
                        }
                    });

                    // PDF図形が無かった場合 元に戻す
                    min_x = min_x == int.MaxValue ? 0 : min_x;
                    min_y = min_y == int.MaxValue ? 0 : min_y;

                    mx.Translate(-min_x, -min_y);

                    //
                    var ru = new WelmeRex.DrawUtil.DrawUtils.MatrixReleaser(g, mx);
                    using (ru)
                    {
                        g.PageUnit = GraphicsUnit.Pixel;
                        g.Transform = mx;

                        using (var usd = BeldaviaShapeDrawer.CreateMetafile(g, pgdi, this.DefaultEdgeSize))
                        {
                            slist_shape.ForEach(usd.Draw);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public void OnDragDrop(object sender, DragEventArgs e)
        {
            // Only ShapeData drops are accepted. The drop point is given in screen coordinates, is
            // converted to client coordinates, then to logical units, and is trimmed before the
            // shapes are built there.
            if (e.Data.GetDataPresent(typeof(ShapeData)))
            {
                var sData = (ShapeData)e.Data.GetData(typeof(ShapeData));

                var ptClient = DrawCtrl.PointToClient(new Point(e.X, e.Y));
                var ptLP = LogicalUnit.DP2LP(ptClient);
                ptLP = DrawCtrl.TrimPosition(ptLP);

                var slist_shp = sData.GetShapes(ptLP);
                // The added shapes replace the selection. A null result from the controller leaves
                // everything unchanged.
                var sids = RefController.ShapeAdd(slist_shp);
                if (sids == null)
                {
                    return;
                }

                //
                ShapeInvalid(SelectedShape, true);
                SelectShapeIDs.Clear();
                foreach (var sid in sids)
                {
                    SelectShapeIDs.Add(sid);
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public void OnDragEnter(object sender, DragEventArgs e)
        {
            // Other data leaves Effect at its incoming value, so the drop is not offered as a
            // copy.
            if (e.Data.GetDataPresent(typeof(ShapeData)))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool MouseDown(object sender, MouseEventArgs e)
        {
            //
            mdown_pt = e.Location;

            //
            if (e.Button == MouseButtons.Left)
            {
                // Every branch ends with curr_tracker set to the tracker that MouseUp will finish,
                // except that the Select path does not set it when it returns from a locked single
                // shape.
                switch (Operation)
                {
                    //
                    case DrawOperations.Select:
                        //カーソル下に選択図形有無を確認し
                        //選択図形が有れば、移動･選択を振り分ける
                        //選択図形が無ければ、選択をする
                        ShapeSelectOrMove(e.Location);
                        break;

                    //
                    case DrawOperations.Lines:
                        {
                            var shp = ShapeLines.CreateShape();
                            //
                            addShapeTracking(shp, e.Location);
                        }
                        break;

                    case DrawOperations.Curve:
                        {
                            var shp = ShapeCurve.CreateShape();
                            //
                            addShapeTracking(shp, e.Location);
                        }
                        break;

                    //
                    case DrawOperations.Polygon:
                        {
                            // Polygon and closed-curve shapes are created at the click point and
                            // dragged whole by the move tracker, instead of being stretched by a
                            // vertex.
                            ShapeBase shp = (ShapeBase)ShapePolygon.CreateShape();

                            //
                            Point ptLP = LogicalUnit.DP2LP(e.Location);
                            shp.MoveIndexed(ptLP);
                            move_tracker.StartTracking(e.Location, shp);

                            //
                            Rectangle rDP = move_tracker.CalcShapeAreaDP();
                            DrawCtrl.Invalidate(rDP);

                            this.curr_tracker = move_tracker;
                        }
                        break;

                    //
                    case DrawOperations.ClosedCurve:
                        {
                            ShapeBase shp = (ShapeBase)ShapeClosedCurve.CreateShape();

                            //
                            Point ptLP = LogicalUnit.DP2LP(e.Location);
                            shp.MoveIndexed(ptLP);
                            move_tracker.StartTracking(e.Location, shp);

                            //
                            Rectangle rDP = move_tracker.CalcShapeAreaDP();
                            DrawCtrl.Invalidate(rDP);

                            this.curr_tracker = move_tracker;
                        }
                        break;

                    //
                    case DrawOperations.Rectangle:
                        {
                            var shp = ShapeRectangle.CreateShape();
                            //
                            addShapeTracking(shp, e.Location);
                        }
                        break;

                    //
                    case DrawOperations.Ellipse:
                        {
                            var shp = ShapeEllipse.CreateShape();
                            //
                            addShapeTracking(shp, e.Location);
                        }
                        break;

                    case DrawOperations.TextRect:
                        {
                            var shp = ShapeTextRect.CreateShape();
                            //
                            addShapeTracking(shp, e.Location);
                        }
                        break;

                    case DrawOperations.TextLine:
                        {
                            var shp = ShapeTextLine.CreateShape();
                            //
                            addShapeTracking(shp, e.Location);
                        }
                        break;
                }

                // True tells the caller the left press was handled, whatever the operation.
                return true;
            }

            return false;
        }
        protected Point mdown_pt;

        /// <summary>
        /// 
        /// </summary>
        protected void addShapeTracking(ShapeBase shp, Point ptDP)
        {
            //描画処理を開始
            ShapeInvalid(SelectedShape, true);
            SelectShapeIDs.Clear();

            //
            var vexSP = shp.GetVertexSP();
            var vexEP = shp.GetVertexEP();

            //
            vertex_tracker.StartTracking(ptDP, shp, vexEP);
            //
            vexSP.SetPos(shp, vertex_tracker.StartPosLP);
            //
            vexEP.SetPos(shp, vertex_tracker.NowPosLP);

            //
            this.curr_tracker = vertex_tracker;
        }

        /// <summary>
        /// 
        /// </summary>
        protected void ShapeSelectOrMove(Point ptDP)
        {
            // The selection is edited only when something is selected and the multi-select key is
            // not held. With the key held, the press always starts a new selection gesture.
            if (IsSelectingShape && !IsMoreSelect())
            {
                // A square of SelectMargin device pixels around the press point, converted to
                // logical units, serves as the hit area for vertices and shapes.
                Rectangle rectDP = RectUtil.Point2Rect(ptDP, SelectMargin);
                Rectangle rectLP = LogicalUnit.DP2LP(rectDP);

                var selshps = this.SelectedShape;
                if (selshps.Count == 1)
                {
                    //
                    if (ShapeBase.IsLockedShape(selshps[0]))
                    {
                        // A locked single shape cannot have its vertices edited or be moved, so
                        // the press is treated as a normal selection.
                        this.ShapeSelect(ptDP);
                        return;
                    }

                    //選択されている図形が単体の場合は制御点の移動・追加・削除関係を確認
                    if (System.Windows.Forms.Form.ModifierKeys == Keys.Control)
                    {
                        if (VertexAdd(selshps[0], rectLP, ptDP))
                        {
                            return;
                        }
                    }
                    else if (VertexMove(selshps[0], rectLP, ptDP))
                    {
                        return;
                    }
                }

                //図形移動
                //続けてShapeMoveがあるか記録しておき、
                //OnMouseUpでShapeMoveを動かすかを決める
                this.shape_picker.Setup(rectLP);
                // The hit test covers only the selected shapes. Pressing on any of them moves the
                // whole selection.
                selshps.ForEach(shape_picker.Pick);

                if (shape_picker.Results.Count > 0)
                {
                    if (this.ShapeMove(ptDP))
                    {
                        return;
                    }
                }
            }

            //通常時の図形選択
            ShapeSelect(ptDP);
        }

        /// <summary>
        /// 
        /// </summary>
        protected bool IsMoreSelect()
        {
            // Keys.None turns the multi-select modifier off. Otherwise the held modifiers must
            // equal the configured key exactly.
            if (RefEnvironment.MoreSelectShapeModKey == Keys.None)
            {
                return false;
            }

            return System.Windows.Forms.Form.ModifierKeys == this.RefEnvironment.MoreSelectShapeModKey;
        }

        /// <summary>
        /// 
        /// </summary>
        protected void ShapeSelect(Point ptDP)
        {
            //トラック開始
            ShapeInvalid(SelectedShape, true);

            //
            select_tracker.Margin = RefEnvironment.SelectMargin;
            // The select tracker receives every shape in the document to hit-test against.
            select_tracker.StartTracking(ptDP, Model.DocShapes.Seq);
            this.curr_tracker = select_tracker;
        }

        /// <summary>
        /// 
        /// </summary>
        protected bool ShapeMove(Point ptDP)
        {
            //move_tracker
            if (SelectedShape.Count == 0)
            {
                return false;
            }

            //
            var slist_shp = new List<VEShape>(SelectedShape.Count);
            // Locked shapes are left out of the move. If every selected shape is locked, false is
            // returned and the caller falls back to selection.
            foreach (var shp in SelectedShape)
            {
                //
                if (ShapeBase.IsLockedShape(shp))
                {
                    continue;
                }

                slist_shp.Add(shp);
            }

            if (slist_shp.Count == 0)
            {
                return false;
            }

            //描画処理を開始
            move_tracker.StartTracking(ptDP, slist_shp);
            this.curr_tracker = move_tracker;
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        protected bool VertexMove(VEShape shp, Rectangle rectLP, Point ptDP)
        {
            // The picker is told whether Alt alone is held.
            var selvex = vert_picker.PickupVertex(shp, rectLP, (Form.ModifierKeys == Keys.Alt));
            if (selvex == null)
            {
                return false;
            }

            //描画処理を開始
            var tshp = (VEShape)(shp.Clone());
            // The picked vertex is looked up again by its ID in the clone, so the tracker moves
            // the clone's copy and not the original's vertex.
            var tsvex = (VEVertex)(tshp.Vertexes.GetByID(selvex.Uid));

            //
            vertex_tracker.StartTracking(ptDP, tshp, tsvex);
            this.curr_tracker = vertex_tracker;
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        protected bool VertexAdd(VEShape shp, Rectangle rectLP, Point ptDP)
        {
            //
            var selvex = vert_picker.PickupVertex(shp, rectLP, false);
            if (selvex == null)
            {
                return false;
            }

            // A vertex can be added only to an extendable shape, and only next to a vertex that
            // the shape reports as extendable.
            if (!(shp is ShapeBaseExtendable))
            {
                return false;
            }

            if (!((ShapeBaseExtendable)shp).IsExtendableVertex(selvex))
            {
                return false;
            }

            var tshp = (ShapeBaseExtendable)(shp.Clone());
            // ExtendVertex inserts the new vertex into the clone and returns it. The tracker then
            // drags that new vertex, and MouseUp saves it through VertexMoved.
            var tsvex = tshp.ExtendVertex(selvex.Uid);

            //描画処理を開始
            vertex_tracker.StartTracking(ptDP, tshp, tsvex);
            this.curr_tracker = vertex_tracker;
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        public bool MouseMove(object sender, MouseEventArgs e)
        {
            //
            if (this.curr_tracker != null)
            {
                // While a gesture runs, every move goes to its tracker and true is returned.
                // Otherwise only the cursor and the status text are updated, and false is
                // returned.
                this.curr_tracker.OnMouseMove(sender, e);
                return true;
            }

            //--------------

            //選択図形なら移動か編集かを判断する
            //カーソル下に図形がなければ終了
            var slist_shape = SelectedShape;
            // With several shapes selected, hovering over any of them shows the move cursor.
            // Vertices are not checked because handles are drawn only for a single shape.
            if (slist_shape.Count > 1)
            {
                //複数図形
                var rect = RectUtil.Point2Rect(e.Location, 0);
                rect.Inflate(RefEnvironment.SelectMargin, RefEnvironment.SelectMargin);
                var rect_lp = LogicalUnit.DP2LP(rect);

                //
                shape_picker.Setup(rect_lp);
                slist_shape.ForEach(shp =>
                {
                    shape_picker.Pick(shp);
                });

                //
                if (shape_picker.Results.Count > 0)
                {
                    this.RefStatusMsg.Text = "マウスドラッグで移動";
                    DrawCtrl.Cursor = MainForm.AppCursors.SizeAllWhite;
                    return false;
                }
            }
            else if (slist_shape.Count == 1)
            {
                //単一図形
                VEShape shp = slist_shape[0];
                //制御頂点を確認
                var rect = RectUtil.Point2Rect(e.Location, 0);
                rect.Inflate(RefEnvironment.SelectMargin, RefEnvironment.SelectMargin);
                var rect_lp = LogicalUnit.DP2LP(rect);
                //--
                this.vert_picker.Setup(rect_lp);
                // For a single selection, vertex handles are checked before the body. Only the
                // first vertex hit decides the cursor and the help message.
                shp.Vertexes.ForEach(vex => vert_picker.Pick(shp, vex));
                //--
                if (vert_picker.Results.Count > 0)
                {
                    var m = (VEVertex)vert_picker.Results[0];
                    //--
                    switch (m.CursorType)
                    {
                        case VEConst.CursorTypes.Dir4:
                            DrawCtrl.Cursor = MainForm.AppCursors.SizeAllBlack;
                            break;
                        case VEConst.CursorTypes.DirLR:
                            DrawCtrl.Cursor = System.Windows.Forms.Cursors.SizeWE;
                            break;
                        case VEConst.CursorTypes.DirUD:
                            DrawCtrl.Cursor = System.Windows.Forms.Cursors.SizeNS;
                            break;
                        case VEConst.CursorTypes.Select:
                            DrawCtrl.Cursor = MainForm.AppCursors.AllowBlack;
                            break;
                        // Select and any unlisted cursor type both show the black arrow cursor.
                        default:
                            DrawCtrl.Cursor = MainForm.AppCursors.AllowBlack;
                            break;
                    }
                    //--
                    this.RefStatusMsg.Text = m.HelpMsg;
                    return false;
                }
                //--
                this.shape_picker.Setup(rect_lp);
                shape_picker.Pick(shp);
                if (this.shape_picker.Results.Count > 0)
                {
                    DrawCtrl.Cursor = MainForm.AppCursors.SizeAllWhite;
                    this.RefStatusMsg.Text = "マウスドラッグで移動";
                    return false;
                }
            }

            //保存されている図形なら選択ハイライト･選択用カーソルを表示する
            {
                var rect = RectUtil.Point2Rect(e.Location, 0);
                rect.Inflate(RefEnvironment.SelectMargin, RefEnvironment.SelectMargin);
                var rect_lp = LogicalUnit.DP2LP(rect);
                shape_picker.Setup(rect_lp);
                this.Model.DocShapes.ForEach(shape_picker.Pick);
                if (shape_picker.Results.Count > 0)
                {
                    this.RefStatusMsg.Text = "クリックで選択。マウスドラッグで範囲選択";
                    DrawCtrl.Cursor = MainForm.AppCursors.AllowBlack;
                    return false;
                }
            }

            //
            this.RefStatusMsg.Text = "マウスドラッグで範囲選択";
            DrawCtrl.Cursor = MainForm.AppCursors.AllowWhite;
            return false;
        }

        /// <summary>
        /// 
        /// </summary>
        public bool MouseUp(object sender, MouseEventArgs e)
        {
            //
            if (this.curr_tracker != null)
            {
                // The tracker finishes its gesture first, so its IsClicked, IsCancel, position and
                // shape values are final before they are read below.
                curr_tracker.OnMouseUp(sender, e);

                //
                switch (Operation)
                {
                    case DrawOperations.Select:
                        //選択処理の最終処理を行なう
                        if (this.curr_tracker == this.select_tracker)
                        {
                            ShapeSelected();
                        }
                        else if (this.curr_tracker == this.vertex_tracker)
                        {
                            VertexMoved();
                        }
                        else if (this.curr_tracker == this.move_tracker)
                        {
                            ShapesMoved();
                        }
                        break;

                    //
                    //
                    case DrawOperations.Lines:
                        {
                            // A real drag, that is neither a click nor a cancel, drops the tracked
                            // shape. A plain click drops a newly created default shape moved to
                            // the click point instead. A cancel creates nothing.
                            if (!vertex_tracker.IsClickedLP && !vertex_tracker.IsCancel)
                            {
                                //スタート点と終了点を取った
                                DropShape((ShapeBase)vertex_tracker.Shape);
                            }
                            else
                            {
                                if (!vertex_tracker.IsCancel)
                                {
                                    //スタート点はまだ取れていない
                                    var newshp = ShapeLines.CreateShape();
                                    newshp.MoveIndexed(vertex_tracker.NowPosLP);
                                    DropShape(newshp);
                                }
                                //描くことに失敗・止めた場合は何も作らない
                            }
                        }
                        break;

                    //
                    case DrawOperations.Curve:
                        {
                            if (!vertex_tracker.IsClickedLP && !vertex_tracker.IsCancel)
                            {
                                //スタート点と終了点を取った
                                DropShape((ShapeBase)vertex_tracker.Shape);
                            }
                            else
                            {
                                if (!vertex_tracker.IsCancel)
                                {
                                    //スタート点はまだ取れていない
                                    var newshp = ShapeCurve.CreateShape();
                                    newshp.MoveIndexed(vertex_tracker.NowPosLP);
                                    DropShape(newshp);
                                }
                                //描くことに失敗・止めた場合は何も作らない
                            }
                        }
                        break;

                    //
                    case DrawOperations.Polygon:
                        {
                            // The shape dropped is a new polygon moved to the final position. The
                            // one dragged for the preview is not the shape that gets added.
                            if (!move_tracker.IsCancel)
                            {
                                var newshp = ShapePolygon.CreateShape();
                                newshp.MoveIndexed(move_tracker.NowPosLP);
                                DropShape(newshp);
                            }
                        }
                        break;

                    //
                    case DrawOperations.ClosedCurve:
                        {
                            if (!move_tracker.IsCancel)
                            {
                                var newshp = ShapeClosedCurve.CreateShape();
                                newshp.MoveIndexed(move_tracker.NowPosLP);
                                DropShape(newshp);
                            }
                        }
                        break;

                    //
                    case DrawOperations.Rectangle:
                        {
                            if (!vertex_tracker.IsClickedLP && !vertex_tracker.IsCancel)
                            {
                                //スタート点と終了点を取った
                                DropShape((ShapeBase)vertex_tracker.Shape);
                            }
                            else
                            {
                                if (!vertex_tracker.IsCancel)
                                {
                                    //スタート点はまだ取れていない
                                    var newshp = ShapeRectangle.CreateShape();
                                    newshp.MoveIndexed(vertex_tracker.NowPosLP);
                                    DropShape(newshp);
                                }
                                //描くことに失敗・止めた場合は何も作らない
                            }
                        }
                        break;

                    //
                    case DrawOperations.Ellipse:
                        {
                            if (!vertex_tracker.IsClickedLP && !vertex_tracker.IsCancel)
                            {
                                //スタート点と終了点を取った
                                DropShape((ShapeBase)vertex_tracker.Shape);
                            }
                            else
                            {
                                if (!vertex_tracker.IsCancel)
                                {
                                    //スタート点はまだ取れていない
                                    var newshp = ShapeEllipse.CreateShape();
                                    newshp.MoveIndexed(vertex_tracker.NowPosLP);
                                    DropShape(newshp);
                                }
                                //描くことに失敗・止めた場合は何も作らない
                            }
                        }
                        break;

                    //
                    case DrawOperations.TextRect:
                        {
                            if (!vertex_tracker.IsClickedLP && !vertex_tracker.IsCancel)
                            {
                                //スタート点と終了点を取った
                                DropShape((ShapeBase)vertex_tracker.Shape);
                            }
                            else
                            {
                                if (!vertex_tracker.IsCancel)
                                {
                                    //スタート点はまだ取れていない
                                    var newshp = ShapeTextRect.CreateShape();
                                    newshp.MoveIndexed(vertex_tracker.NowPosLP);
                                    DropShape(newshp);
                                }
                                //描くことに失敗・止めた場合は何も作らない
                            }
                        }
                        break;

                    //
                    case DrawOperations.TextLine:
                        {
                            if (!vertex_tracker.IsClickedLP && !vertex_tracker.IsCancel)
                            {
                                //スタート点と終了点を取った
                                DropShape((ShapeBase)vertex_tracker.Shape);
                            }
                            else
                            {
                                if (!vertex_tracker.IsCancel)
                                {
                                    //スタート点はまだ取れていない
                                    var newshp = ShapeTextLine.CreateShape();
                                    newshp.MoveIndexed(vertex_tracker.NowPosLP);
                                    DropShape(newshp);
                                }
                                //描くことに失敗・止めた場合は何も作らない
                            }
                        }
                        break;
                }


                //
                //
                this.curr_tracker = null;
            }


            //
            return false;
        }

        /// <summary>
        /// 
        /// </summary>
        protected void DropShape(ShapeBase shp)
        {
            //保存
            string sid = RefController.ShapeAdd(shp);
            // A null ID means nothing was added, so the selection is left untouched. Otherwise the
            // new shape becomes the only selected shape.
            if (sid == null)
            {
                return;
            }

            //
            if (SelectShapeIDs.Count > 0)
            {
                //Invalidate
                ShapeInvalid(SelectedShape, true);
                //
                SelectShapeIDs.Clear();
            }
            //
            SelectShapeIDs.Add(sid);
        }

        /// <summary>
        /// 
        /// </summary>
        protected void ShapeSelected()
        {
            // A cancelled selection gesture leaves the selection as it was.
            if (select_tracker.IsCancel)
            {
                return;
            }

            // A click without a drag picks at a point and can cycle through overlapping shapes. A
            // drag selects every shape in the rubber band.
            if (select_tracker.IsClicked)
            {
                //ポイント選択
                ShapeSelectSingle(select_tracker.Selecting);
            }
            else
            {
                //範囲選択
                // Invalidate
                ShapeInvalid(SelectedShape, true);
                //
                if (!IsMoreSelect())
                {
                    SelectShapeIDs.Clear();
                }
                foreach (var shp in select_tracker.Selecting)
                {
                    addSelectShapeID(shp.Uid);
                }

                //Invalidate
                ShapeInvalid(SelectedShape, true);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        protected bool addSelectShapeID(string uid)
        {
            // Keeps the ID list free of duplicates. The return value tells whether the ID was new.
            if (sel_shape_ids.Contains(uid))
            {
                return false;
            }
            else
            {
                sel_shape_ids.Add(uid);
                return true;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        protected bool removeSelectShapeID(string uid)
        {
            // Returns false when the ID was not selected. Remove drops only the first match, and
            // addSelectShapeID never stores more than one.
            if (!sel_shape_ids.Contains(uid))
            {
                return false;
            }
            else
            {
                sel_shape_ids.Remove(uid);
                return true;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        protected void ShapeSelectSingle(List<VEShape> shps)
        {
            // A click on empty space clears the whole selection, even while the multi-select key
            // is held.
            if (shps.Count == 0)
            {
                //Invalidate
                ShapeInvalid(SelectedShape, true);
                //
                SelectShapeIDs.Clear();
            }
            else if (shps.Count == 1)
            {
                // Invalidate
                ShapeInvalid(SelectedShape, true);
                //
                if (!IsMoreSelect())
                {
                    SelectShapeIDs.Clear();
                }
                //
                var u = shps[0].Uid;
                // Adding fails only if the ID is still present, which can happen only when the
                // multi-select key kept the list. The click then deselects that shape, so a
                // modifier-click toggles it.
                if (!addSelectShapeID(u))
                {
                    removeSelectShapeID(u);
                }

                //Invalidate
                ShapeInvalid(SelectedShape, true);
            }
            else
            {
                //ポイント周辺に図形がある
                //リストの先頭から見て
                //  選択図形が見つからなかった場合は選択リストの最後の図形
                //  選択図形が見つかったら１つ前のIndexを選択する
                //    １つ前のIndexがあればそれを取る
                //    １つ前のIndexがなければ、最後の図形にする
                var idx = -1;
                // Cycles through the shapes under the point. It finds the first one already
                // selected and picks the one before it, wrapping to the last. With [A, B, C],
                // nothing selected picks C, then B, then A, then C again.
                for (int i = 0; i < shps.Count; i++)
                {
                    if (sel_shape_ids.Contains(shps[i].Uid))
                    {
                        idx = i;
                        break;
                    }
                }

                //
                if (idx < 0)
                {
                    //見つからなければ、最後の図形
                    idx = shps.Count - 1;
                }
                else
                {
                    //見つかった場合は１つ前を選択する
                    idx--;
                    if (idx < 0)
                    {
                        //１つ前がなければ最後
                        idx = shps.Count - 1;
                    }
                }

                //Invalidate
                ShapeInvalid(SelectedShape, true);
                //
                if (!IsMoreSelect())
                {
                    SelectShapeIDs.Clear();
                }
                // Only the cycled-to shape is added. Without the multi-select key it becomes the
                // whole selection.
                addSelectShapeID(shps[idx].Uid);

                //Invalidate
                ShapeInvalid(SelectedShape, true);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        protected void VertexMoved()
        {
            // Only a real drag is saved. A click or a cancel leaves the document shape as it was,
            // because the tracker only changed a clone.
            if (!vertex_tracker.IsClicked && !vertex_tracker.IsCancel)
            {
                //
                var shp = (ShapeBase)(vertex_tracker.Shape);
                // The shape recomputes itself from the moved vertex before being stored, so the
                // derived geometry matches the new vertex position.
                shp.UpdateByVertex(vertex_tracker.Vertex.Uid);

                //変更結果を保存
                RefController.ShapeUpdate(shp);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        protected void ShapesMoved()
        {
            //クリックは処理が実質異なるため分ける
            if (move_tracker.IsClicked)
            {
                //Invalidate
                Rectangle rectDP = RectUtil.Point2Rect(move_tracker.NowPos, SelectMargin);
                Rectangle rectLP = LogicalUnit.DP2LP(rectDP);

                //ポイント選択
                shape_picker.Setup(rectLP);
                foreach (var shp in this.Model.DocShapes.Seq)
                {
                    shape_picker.Pick(shp);
                }

                //
                //Invalidate
                ShapeInvalid(SelectedShape, true);

                //
                ShapeSelectSingle(shape_picker.Results);
            }
            //
            if (!move_tracker.IsClicked && !move_tracker.IsCancel)
            {
                //変更結果を保存
                RefController.ShapeMove(move_tracker.Shapes, move_tracker.GetDeltaLP());
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public void ShapeDelete()
        {
            // Delete, bring to front and send to back all act on the resolved selection. They do
            // nothing when it is empty.
            var slist_shape = SelectedShape;
            if (slist_shape.Count == 0)
            {
                return;
            }

            //削除
            RefController.ShapeDelete(slist_shape);
        }

        /// <summary>
        /// 
        /// </summary>
        public void ShapeZMoveTop()
        {
            //
            var slist_shape = SelectedShape;
            if (slist_shape.Count == 0)
            {
                return;
            }

            //
            RefController.ShapeZMoveTop(slist_shape);
        }

        /// <summary>
        /// 
        /// </summary>
        public void ShapeZMoveBack()
        {
            //
            var slist_shape = SelectedShape;
            if (slist_shape.Count == 0)
            {
                return;
            }

            //
            RefController.ShapeZMoveBack(slist_shape);
        }

        /// <summary>
        /// 
        /// </summary>
        public void ShapeProperty()
        {
            //
            var slist_shape = SelectedShape;
            // The property sheet edits exactly one shape. With zero or several selected shapes it
            // does not open.
            if (slist_shape.Count != 1)
            {
                return;
            }

            //
            var propBuilder = new PropertySheetBuilder();

            //プロパティシートは更新がかかる。特に「ID」が変わる。
            //(IDが同一の場合は更新が早すぎて保存されていない状態が見える
            //元のシェイプを特定できないため、
            var shp = (ShapeBase)slist_shape[0];
            // The ID is copied into a string that the closure owns, so each Apply can name the
            // shape as it was stored by the previous Apply.
            string suid = String.Copy(shp.Uid);

            //
            using (var dlg = propBuilder.CreatePropertySheet(shp, Model.DocShapes.Dic))
            {
                // Apply can fire several times while the dialog stays open. After each update the
                // closure moves on to the shape's new ID.
                dlg.Apply += delegate (ShapeBase sdat, TPropertySheet<ShapeBase> ui)
                {
                    //
                    RefController.ShapeUpdate(sdat, suid);

                    //次回用
                    suid = sdat.Uid;
                };

                // The dialog's window settings are applied from the environment when it loads and
                // stored back when it closes.
                dlg.Load += delegate (object sender, EventArgs e)
                {
                    RefEnvironment.PropShapeSetting.SetTo((Form)sender);
                };

                dlg.FormClosing += delegate (object sender, FormClosingEventArgs e)
                {
                    RefEnvironment.PropShapeSetting.SetFrom((Form)sender);
                };

                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public void EditText()
        {
            //
            if (EditTextEnd(false))
            {
                return;
            }

            //
            var slist_shp = SelectedShape;
            if (slist_shp.Count != 1)
            {
                return;
            }

            //
            if (slist_shp[0] is ShapeTextRect)
            {
                var shp = (ShapeTextRect)(slist_shp[0]);
                var edge = shp.GetEdgeMain();

                //表示サイズと内部サイズを変えるためフォントを作り直す
                var fp = (FontParameter)(edge.TextParam.GdiFontParam.Clone());
                var fs = this.LogicalUnit.LP2DPVec(new Point((int)(fp.Size), (int)(fp.Size)));
                fp.Size = fs.X;
                //
                var font = fp.CreateGdiObject();
                //
                DrawView.TextBoxDynamic.BringToFront();
                DrawView.TextBoxDynamic.Multiline = true;
                DrawView.TextBoxDynamic.Font = font;
                //
                Point ptSP = shp.GetVertexSP().GetPos(shp);
                Point ptEP = shp.GetVertexEP().GetPos(shp);
                //
                var rectLP = RectUtil.Point2Rect(ptSP, ptEP);
                var rectDP = this.LogicalUnit.LP2DP(rectLP);
                // The text box belongs to DrawView, not to the drawing control, so the shape
                // rectangle is shifted by the control's location inside DrawView.
                rectDP.X = rectDP.X + DrawCtrl.Location.X;
                rectDP.Y = rectDP.Y + DrawCtrl.Location.Y;
                DrawView.TextBoxDynamic.Location = rectDP.Location;
                DrawView.TextBoxDynamic.Size = rectDP.Size;
                DrawView.TextBoxDynamic.Text = edge.TextParam.DispText;
                DrawView.TextBoxDynamic.Enabled = true;
                DrawView.TextBoxDynamic.Visible = true;
                //
                DrawView.ActiveControl = DrawView.TextBoxDynamic;
            }
            else
            {
                // A text line gets a single-line box. Other shape types are ignored.
                if (slist_shp[0] is ShapeTextLine)
                {
                    var shp = (ShapeTextLine)(slist_shp[0]);
                    var edge = shp.GetEdgeMain();

                    //表示サイズと内部サイズを変えるためフォントを作り直す
                    var fp = (FontParameter)(edge.TextParam.GdiFontParam.Clone());
                    var fs = this.LogicalUnit.LP2DPVec(new Point((int)(fp.Size), (int)(fp.Size)));
                    fp.Size = fs.X;

                    //
                    var font = fp.CreateGdiObject();
                    DrawView.TextBoxDynamic.BringToFront();
                    DrawView.TextBoxDynamic.Multiline = false;
                    DrawView.TextBoxDynamic.Font = font;

                    //
                    Point ptSP = shp.GetVertexSP().GetPos(shp);
                    Point ptEP = shp.GetVertexEP().GetPos(shp);
                    //
                    var rectLP = RectUtil.Point2Rect(ptSP, ptEP);
                    var rectDP = this.LogicalUnit.LP2DP(rectLP);
                    rectDP.X = rectDP.X + DrawCtrl.Location.X;
                    rectDP.Y = rectDP.Y + DrawCtrl.Location.Y;

                    DrawView.TextBoxDynamic.Location = rectDP.Location;
                    DrawView.TextBoxDynamic.Size = rectDP.Size;
                    DrawView.TextBoxDynamic.Text = edge.TextParam.DispText;
                    DrawView.TextBoxDynamic.Enabled = true;
                    DrawView.TextBoxDynamic.Visible = true;
                    //
                    DrawView.ActiveControl = DrawView.TextBoxDynamic;
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool EditTextEnd(bool bForce = false)
        {
            // Without force, nothing happens unless the overlay text box is the active control.
            // The return value tells whether an edit was ended.
            if (!bForce)
            {
                if (DrawView.ActiveControl != DrawView.TextBoxDynamic)
                {
                    return false;
                }
            }

            //
            DrawView.ActiveControl = DrawCtrl;
            DrawView.TextBoxDynamic.Visible = false;
            DrawView.TextBoxDynamic.Enabled = false;
            //
            var slist_shp = SelectedShape;
            // If the selection is no longer exactly one shape, the box is closed and its text is
            // not saved.
            if (slist_shp.Count != 1)
            {
                return true;
            }

            //シェイプ更新
            var suid = slist_shp[0].Uid;
            string text = DrawView.TextBoxDynamic.Text;
            // The text is saved by shape ID through the controller, not written into the shape
            // directly.
            RefController.ShapeUpdateText(suid, text);

            //
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        public void TextBox_Leave(object sender, EventArgs e)
        {
            // Enabled is true only between EditText and EditTextEnd, so it serves as the "editing"
            // flag. The forced end saves the text even though focus has already moved.
            if (DrawView.TextBoxDynamic.Enabled)
            {
                EditTextEnd(true);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public void TextBox_Leave(LogicalUnitScalingBase lus)
        {
            // This overload matches the view-changed event signature, so scale and scroll changes
            // end an edit the same way.
            if (DrawView.TextBoxDynamic.Enabled)
            {
                EditTextEnd(true);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public void ShapeCustomData()
        {
            //
            var slist_shp = SelectedShape;
            // Custom data is edited for exactly one selected shape. Only an OK result sends the
            // data from the dialog to the controller.
            if (slist_shp.Count != 1)
            {
                return;
            }

            //
            var shp = (ShapeBase)(slist_shp[0]);

            //
            //
            using (var dlg = new Beldavia.BeldaviaDataUIs.CustomDataForm())
            {
                dlg.Load += delegate (object sender, EventArgs e)
                {
                    RefEnvironment.CustomDataFormSetting.SetTo((Form)sender);
                };

                dlg.FormClosing += delegate (object sender, FormClosingEventArgs e)
                {
                    RefEnvironment.CustomDataFormSetting.SetFrom((Form)sender);
                };

                //
                dlg.Setup(shp.CustomData, shp.Uid);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    var res = dlg.GetData();
                    //
                    RefController.CustomDataUpdate(shp, res);
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public override void OnUpdateModel(IMvccHint hint)
        {
            // A null hint means the change is unknown, so the whole control is repainted.
            if (hint == null)
            {
                DrawCtrl.Invalidate();
            }
            else if (hint is HintShapeID)
            {
                // Shape-ID hints repaint only those shapes' areas. ShapeInvalid falls back to a
                // full repaint if any of the IDs is gone.
                HintShapeID ev_e = (HintShapeID)hint;
                ShapeInvalid(ev_e.ShapeIDs);
            }
            else if (hint is HintMoldDestroy)
            {
                HintMoldDestroy ev_e = (HintMoldDestroy)hint;
                DestroyMold(ev_e.ShapeID);
            }
            else if (hint is HintUndoRedo)
            {
                // After undo or redo the selected IDs may no longer match the document, so the
                // selection is dropped and everything is repainted.
                SelectShapeIDs.Clear();
                DrawCtrl.Invalidate();
            }
            else if (hint is HintPageSet)
            {
                // A page change recomputes page, scroll and layout before the repaint.
                UpdatePageArea();
                DrawCtrl.Invalidate();
            }
            else if (hint is HintMoldDestroyAll)
            {
                // Destroying or rebuilding all molds does not invalidate the control here.
                DestroyMoldAll();
            }
            else if (hint is HintMoldCreateAll)
            {
                CreateMoldAll();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public override void Destroy()
        {
            // Removing with a new delegate instance works because delegates compare by target and
            // method. The handlers added in the constructor are detached, so the view stops
            // reacting to the grid view.
            DrawView.TextBoxDynamic.Leave -= new EventHandler(TextBox_Leave);
            DrawCtrl.Resize -= new EventHandler(TextBox_Leave);
            DrawView.ViewScaleChanged -= new DrawingGridView.ViewChangedEventHandler(TextBox_Leave);
            DrawView.ViewScrolled -= new DrawingGridView.ViewChangedEventHandler(TextBox_Leave);
        }
    }
}
