/*
 * Builds the drawing-settings property sheet for one shape from a clone of the shape passed in.
 * CreatePropertySheet always adds a shape page, then checks which parameter interfaces the clone's
 * main edge implements, and for each match calls one of the Create...Page methods to add a page.
 * Text-related sub-pages are added only when their parameter object is non-null. Each page loads
 * its control from a parameter object reached through that edge and registers an Apply handler
 * that writes the control's values back. Most handlers look up the main edge of the ShapeBase they
 * receive each time they run. The class has no fields, so one instance can build any number of
 * sheets.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using WelmeRex.Beldavia.BeldaviaShapeCommons;

namespace WelmeRex.Beldavia.BeldaviaDrawTool
{
    /// <summary>
    /// シェイプのプロパティーシートを作成するクラス
    /// </summary>
    internal class PropertySheetBuilder
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PropertySheetBuilder()
        {
        }//PropertySheetBuilder()
        #region プロパティシートビルダー
        /// <summary>
        /// プロパティーシートを作成します。
        /// </summary>
        /// <param name="shp">シェイプ</param>
        /// <param name="shps">シェイプリスト</param>
        /// <returns>プロパティーシート</returns>
        public GuiLib.PropertySheets.TPropertySheet<ShapeBase> CreatePropertySheet(ShapeBase shp, Dictionary<string, ShapeLib.VEShapes.VEShape> shps)
        {
            //クローン作成
            ShapeBase sdat = (ShapeBase)shp.Clone();
            // The main edge is read from the clone, not from shp, so every page built below starts
            // from parameter objects of the clone. If GetMainEdge returns null, every `is` test
            // below is false and the sheet holds only the shape page.
            ShapeLib.VEShapes.VEEdge first_edge = sdat.GetMainEdge();
            //プロパティーシートを作成
            GuiLib.PropertySheets.TPropertySheet<ShapeBase> prpsht = new GuiLib.PropertySheets.TPropertySheet<ShapeBase>(sdat);
            prpsht.VisibleHelp = false;
            // The sheet title reads "drawing settings"; each page supplies its own tab text in its
            // Create method.
            prpsht.Text = "描画設定";
            //シェイプページを作成
            GuiLib.PropertySheets.TPropertyPage<ShapeBase, ShapeBase, ShapeEditControl> shp_page = CreateShapePage(sdat, shps);
            // The shape page is added first and unconditionally, so it is present even when the
            // edge implements none of the interfaces tested below.
            prpsht.AddPage(shp_page);
            //Penパラメータページを作成
            if (first_edge is DrawUtil.GdiUtils.IHavePenParam)
            {
                // The interface checks are independent ifs, not else-ifs, so one edge can
                // contribute several pages. For example, an edge implementing IHavePenParam,
                // IHaveBrushParam and IHaveTextParam gets shape, line, brush and text pages, in
                // that order.
                DrawUtil.GdiUtils.IHavePenParam have_pen = (DrawUtil.GdiUtils.IHavePenParam)first_edge;
                GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.GdiUtils.IHavePenParam, GuiLib.GdiParamUIs.PenParamControl> pen_page = CreatePenParamPage(have_pen);
                prpsht.AddPage(pen_page);
            }
            //Brushパラメータページを作成
            if (first_edge is DrawUtil.GdiUtils.IHaveBrushParam)
            {
                // This handles the GDI brush interface; the fill interface checked next is a
                // separate one, so an edge implementing both gets a brush page followed by a fill
                // page.
                DrawUtil.GdiUtils.IHaveBrushParam have_brs = (DrawUtil.GdiUtils.IHaveBrushParam)first_edge;
                GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.GdiUtils.IHaveBrushParam, GuiLib.GdiParamUIs.BrushParamControl> brs_page = CreateBrushParamPage(have_brs);
                prpsht.AddPage(brs_page);
            }
            if (first_edge is DrawUtil.DrawParameters.IHaveFillParam)
            {
                // The local name have_brs is reused here for the fill interface; this block is
                // independent of the brush block above.
                DrawUtil.DrawParameters.IHaveFillParam have_brs = (DrawUtil.DrawParameters.IHaveFillParam)first_edge;
                GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.DrawParameters.IHaveFillParam, GuiLib.DrawParamUIs.FillParamControl> brs_page = CreateFillParamPage(have_brs);
                prpsht.AddPage(brs_page);
            }
            //Textパラメータページを作成
            if (first_edge is ShapeLib.VEShapes.IHaveTextParam)
            {
                // The text page is added whenever the edge implements IHaveTextParam. The font,
                // font brush, format, margin and enclosure pages below each depend on their own
                // TextParam field being non-null. A null field leaves out only its own page.
                ShapeLib.VEShapes.IHaveTextParam have_txt = (ShapeLib.VEShapes.IHaveTextParam)first_edge;
                GuiLib.PropertySheets.TPropertyPage<ShapeBase, ShapeLib.VEShapes.VETextParameter, ShapeLib.VEShapeUIs.TextParamControl> txt_page = CreateTextParamPage(have_txt);
                prpsht.AddPage(txt_page);

                if (have_txt.TextParam.GdiFontParam != null)
                {
                    // Pages are built from the field objects of the clone's TextParam. Each
                    // handler later reaches the same field again through the main edge of the
                    // shape it receives.
                    GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.GdiUtils.FontParameter, GuiLib.GdiParamUIs.FontParamControl> fnt_page = CreateFontParamPage(have_txt.TextParam.GdiFontParam);
                    prpsht.AddPage(fnt_page);
                }

                if (have_txt.TextParam.GdiFontBrushParam != null)
                {
                    GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.GdiUtils.BrushParameter, GuiLib.GdiParamUIs.BrushParamControl> brs_page = CreateFontBrushParamPage(have_txt.TextParam.GdiFontBrushParam);
                    prpsht.AddPage(brs_page);
                }

                if (have_txt.TextParam.TextFormat != null)
                {
                    GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.GdiUtils.StringFormatParameter, GuiLib.GdiParamUIs.StringFormatParamControl> frmt_page = CreateStringFormatParamPage(have_txt.TextParam.TextFormat);
                    prpsht.AddPage(frmt_page);
                }

                // Margins is the System.Drawing.Printing class, a reference type, so a text
                // parameter without margins gets no margin page.
                if (have_txt.TextParam.Margin != null)
                {
                    GuiLib.PropertySheets.TPropertyPage<ShapeBase, Margins, GuiLib.DrawParamUIs.MarginsControl> mrgn_page = CreateStrMarginParamPage(have_txt.TextParam.Margin);
                    prpsht.AddPage(mrgn_page);
                }

                // The enclosure page is added before its own line, brush and fill pages. Those
                // three are tested only inside this block, so none of them appear when Enclose is
                // null.
                if (have_txt.TextParam.Enclose != null)
                {
                    // enc is only a shorter name for the same Enclose object; the nested null
                    // tests below still read through have_txt.TextParam.Enclose.
                    ShapeLib.VEShapes.VETpEnclose enc = have_txt.TextParam.Enclose;
                    GuiLib.PropertySheets.TPropertyPage<ShapeBase, ShapeLib.VEShapes.VETpEnclose, ShapeLib.VEShapeUIs.TpEncloseControl> enc_page = CreateStrEncloseParamPage(enc);
                    prpsht.AddPage(enc_page);

                    if (have_txt.TextParam.Enclose.GdiPenParam != null)
                    {
                        GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.GdiUtils.PenParameter, GuiLib.GdiParamUIs.PenParamControl> pen_page = CreateEncPenParamPage(enc.GdiPenParam);
                        prpsht.AddPage(pen_page);
                    }//if

                    if (have_txt.TextParam.Enclose.GdiBrushParam != null)
                    {
                        GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.GdiUtils.BrushParameter, GuiLib.GdiParamUIs.BrushParamControl> pen_page = CreateEncBrushParamPage(enc.GdiBrushParam);
                        prpsht.AddPage(pen_page);
                    }//if

                    if (have_txt.TextParam.Enclose.FillParam != null)
                    {
                        GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.DrawParameters.FillParameter, GuiLib.DrawParamUIs.FillParamControl> brs_page = CreateEncFillParamPage(enc.FillParam);
                        prpsht.AddPage(brs_page);
                    }
                }//if

            }//if

            //ImportSizeパラメータページを作成
            if (first_edge is ShapeLib.VEShapes.IHaveEdgeImportSizeParam)
            {
                // The import-size page takes the edge itself as its page data. Its Apply handler
                // writes into that page data rather than looking up the main edge again.
                ShapeLib.VEShapes.IHaveEdgeImportSizeParam have_prm = (ShapeLib.VEShapes.IHaveEdgeImportSizeParam)first_edge;
                GuiLib.PropertySheets.TPropertyPage<ShapeBase, ShapeLib.VEShapes.IHaveEdgeImportSizeParam, ShapeLib.VEShapeUIs.EdgeImportSizeControl> pen_page = CreateImportSizeParamPage(have_prm);
                prpsht.AddPage(pen_page);
            }//if
            //Gravity
            if (first_edge is DrawUtil.DrawParameters.IHaveDrawGravityParam)
            {
                // The gravity page is added last. CreateGravityParamPage builds it on a clone of
                // the edge's gravity parameter, not on the parameter itself.
                DrawUtil.DrawParameters.IHaveDrawGravityParam have_prm = (DrawUtil.DrawParameters.IHaveDrawGravityParam)first_edge;
                GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.DrawParameters.DrawGravityParameter, GuiLib.DrawParamUIs.DrawGravityParamControl> gravity_page = CreateGravityParamPage(have_prm);
                prpsht.AddPage(gravity_page);
            }//if
            // The sheet is only built and returned here; nothing in this method shows it or runs
            // the Apply handlers.
            return prpsht;
        }//CreatePropertySheet()
        #endregion
        /// <summary>
        /// シェイプページを作成します。
        /// </summary>
        /// <param name="shp">シェイプ</param>
        /// <param name="shps">シェイプリスト</param>
        /// <returns>シェイプページ</returns>
        public GuiLib.PropertySheets.TPropertyPage<ShapeBase, ShapeBase, ShapeEditControl> CreateShapePage(ShapeBase shp, Dictionary<string, ShapeLib.VEShapes.VEShape> shps)
        {
            //固定的な値設定
            GuiLib.PropertySheets.TPropertyPage<ShapeBase, ShapeBase, ShapeEditControl> shp_page
                = new GuiLib.PropertySheets.TPropertyPage<ShapeBase, ShapeBase, ShapeEditControl>(shp, new ShapeEditControl(), "シェイプ");
            // Dock Fill makes the control fill the page, and AutoScroll adds scroll bars when its
            // contents do not fit. Every page sets this pair except the size and gravity pages,
            // which only dock.
            shp_page.UserInterface.Dock = DockStyle.Fill;
            shp_page.UserInterface.AutoScroll = true;

            // The dictionary of shapes is passed to the control together with the shape being
            // edited; this builder makes no other use of it.
            shp_page.UserInterface.SetData(shp, shps);
            // Unlike the parameter pages, this handler writes into pdat, the page's own data,
            // which is the shape object this page was constructed with.
            shp_page.Apply += delegate(ShapeBase sdat, ShapeBase pdat, ShapeEditControl ui) { ui.GetData(pdat); };
            // ValidFunc returns false to reject the page's input and appends user-facing messages
            // to msgs. It reports only two error codes: an empty name (asking the user to enter
            // one) and a name that already belongs to another shape (asking for a different one).
            shp_page.ValidFunc = delegate(ShapeBase sdat, ShapeBase pdat, ShapeEditControl ui, List<string> msgs)
            {
                ShapeEditControl.ErrorCodes err = ui.CheckInputError();
                // Any code other than the two cases below, including a no-error code, falls out of
                // the switch and the input is accepted.
                switch (err)
                {
                    case ShapeEditControl.ErrorCodes.NeedInputUid:
                        msgs.Add("シェイプの名称を入力してください。");
                        return false;
                    case ShapeEditControl.ErrorCodes.ExistUid:
                        // The embedded newline splits the duplicate-name message into two lines
                        // when it is displayed.
                        msgs.Add("入力された名称のシェイプは既に存在します。\n別の名称を入力してください。");
                        return false;
                }//switch
                return true;
            };
            return shp_page;
        }//CreateShapePage()
        #region Graphic属性ページ
        /// <summary>
        /// Pen属性のページを作成します。
        /// </summary>
        /// <param name="have_prm">IHavePenParamを実装するパラメータクラス</param>
        /// <returns>Pen属性のページ</returns>
        public GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.GdiUtils.IHavePenParam, GuiLib.GdiParamUIs.PenParamControl>
            CreatePenParamPage(DrawUtil.GdiUtils.IHavePenParam have_prm)
        {
            //固定的な値設定
            GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.GdiUtils.IHavePenParam, GuiLib.GdiParamUIs.PenParamControl> pen_page
                = new GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.GdiUtils.IHavePenParam, GuiLib.GdiParamUIs.PenParamControl>(have_prm, new GuiLib.GdiParamUIs.PenParamControl(), "線");
            // Tab text for this page is "line"; the same PenParamControl type is used again for
            // the enclosure line page.
            pen_page.UserInterface.Dock = DockStyle.Fill;
            pen_page.UserInterface.AutoScroll = true;
            //ユーザーインターフェイス初期化
            pen_page.UserInterface.SetData(have_prm.GdiPenParam);
            //ダイアログ→設定
            pen_page.Apply
                += delegate(ShapeBase sdat, DrawUtil.GdiUtils.IHavePenParam pdat, GuiLib.GdiParamUIs.PenParamControl ui)
                {
                    // The handler ignores both pdat and the captured have_prm. It casts the main
                    // edge of sdat each time Apply runs, and the explicit cast throws
                    // InvalidCastException if that edge does not implement IHavePenParam.
                    DrawUtil.GdiUtils.IHavePenParam dlg_prm = (DrawUtil.GdiUtils.IHavePenParam)sdat.GetMainEdge();
                    // The control's values go into the edge's current GdiPenParam object, passed
                    // as the GetData argument; no new object is assigned to the property.
                    ui.GetData(dlg_prm.GdiPenParam);
                };
            return pen_page;
        }//CreatePenParamPage()
        /// <summary>
        /// Brush属性のページを作成します。
        /// </summary>
        /// <param name="have_prm">IHaveBrushParamを実装するパラメータクラス</param>
        /// <returns>Brush属性のページ</returns>
        public GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.GdiUtils.IHaveBrushParam, GuiLib.GdiParamUIs.BrushParamControl>
            CreateBrushParamPage(DrawUtil.GdiUtils.IHaveBrushParam have_prm)
        {
            //固定的な値設定
            GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.GdiUtils.IHaveBrushParam, GuiLib.GdiParamUIs.BrushParamControl> brs_page
                = new GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.GdiUtils.IHaveBrushParam, GuiLib.GdiParamUIs.BrushParamControl>(have_prm, new GuiLib.GdiParamUIs.BrushParamControl(), "ブラシ");
            brs_page.UserInterface.Dock = DockStyle.Fill;
            brs_page.UserInterface.AutoScroll = true;

            //ユーザーインターフェイス初期化
            brs_page.UserInterface.SetData(have_prm.GdiBrushParam);
            //ダイアログ→設定
            brs_page.Apply
                += delegate(ShapeBase sdat, DrawUtil.GdiUtils.IHaveBrushParam pdat, GuiLib.GdiParamUIs.BrushParamControl ui)
                {
                    // Same lookup pattern as the line page. The brush written is the one on sdat's
                    // main edge at apply time, which may not be the object the control was loaded
                    // from.
                    DrawUtil.GdiUtils.IHaveBrushParam dlg_prm = (DrawUtil.GdiUtils.IHaveBrushParam)sdat.GetMainEdge();
                    ui.GetData(dlg_prm.GdiBrushParam);
                };
            return brs_page;
        }//CreateBrushParamPage()
        /// <summary>
        /// 塗りつぶしのページを作成します。
        /// </summary>
        /// <param name="have_prm">IHaveFillParamを実装するパラメータクラス</param>
        /// <returns>フィル属性のページ</returns>
        public GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.DrawParameters.IHaveFillParam, GuiLib.DrawParamUIs.FillParamControl>
            CreateFillParamPage(DrawUtil.DrawParameters.IHaveFillParam have_prm)
        {
            //固定的な値設定
            GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.DrawParameters.IHaveFillParam, GuiLib.DrawParamUIs.FillParamControl> fil_page
                = new GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.DrawParameters.IHaveFillParam, GuiLib.DrawParamUIs.FillParamControl>(have_prm, new GuiLib.DrawParamUIs.FillParamControl(), "塗りつぶし");
            // This fill control is initialised with SetupData, while the pen and brush controls
            // above use SetData; the method name differs by control type.
            fil_page.UserInterface.Dock = DockStyle.Fill;
            fil_page.UserInterface.AutoScroll = true;

            //ユーザーインターフェイス初期化
            fil_page.UserInterface.SetupData(have_prm.FillParam);
            //ダイアログ→設定
            fil_page.Apply
                += delegate(ShapeBase sdat, DrawUtil.DrawParameters.IHaveFillParam pdat, GuiLib.DrawParamUIs.FillParamControl ui)
                {
                    // The cast targets DrawUtil.DrawParameters.IHaveFillParam, a separate
                    // interface from the GDI brush one, so an edge must implement this one for the
                    // fill handler to succeed.
                    DrawUtil.DrawParameters.IHaveFillParam dlg_prm = (DrawUtil.DrawParameters.IHaveFillParam)sdat.GetMainEdge();
                    ui.GetData(dlg_prm.FillParam);
                };
            return fil_page;
        }//CreateFillParamPage()
        #endregion
        #region Textプロパティページ
        /// <summary>
        /// Text属性のページを作成します。
        /// </summary>
        /// <param name="have_prm">IHaveTextParamを実装するパラメータクラス</param>
        /// <returns>Text属性のページ</returns>
        public GuiLib.PropertySheets.TPropertyPage<ShapeBase, ShapeLib.VEShapes.VETextParameter, ShapeLib.VEShapeUIs.TextParamControl>
            CreateTextParamPage(ShapeLib.VEShapes.IHaveTextParam have_prm)
        {
            //固定的な値設定
            GuiLib.PropertySheets.TPropertyPage<ShapeBase, ShapeLib.VEShapes.VETextParameter, ShapeLib.VEShapeUIs.TextParamControl> txt_page
                = new GuiLib.PropertySheets.TPropertyPage<ShapeBase, ShapeLib.VEShapes.VETextParameter, ShapeLib.VEShapeUIs.TextParamControl>(have_prm.TextParam, new ShapeLib.VEShapeUIs.TextParamControl(), "テキスト");
            // The page data is have_prm.TextParam, not the edge. That is why this page's second
            // type argument is VETextParameter while the line, brush and fill pages use the
            // interface type.
            txt_page.UserInterface.Dock = DockStyle.Fill;
            txt_page.UserInterface.AutoScroll = true;

            //ユーザーインターフェイス初期化
            txt_page.UserInterface.SetupData(have_prm.TextParam, false);
            //ダイアログ→設定
            txt_page.Apply
                += delegate(ShapeBase sdat, ShapeLib.VEShapes.VETextParameter pdat, ShapeLib.VEShapeUIs.TextParamControl ui)
                {
                    // The whole TextParam of sdat's main edge is passed to GetData; the font,
                    // format, margin and enclosure sub-objects are written by their own pages.
                    ShapeLib.VEShapes.IHaveTextParam dlg_prm = (ShapeLib.VEShapes.IHaveTextParam)sdat.GetMainEdge();
                    ui.GetData(dlg_prm.TextParam);
                };
            return txt_page;
        }//CreateTextParamPage()
        #endregion
        #region 文字列設定
        /// <summary>
        /// GdiFont属性のページを作成します。
        /// </summary>
        /// <param name="fp">フォントパラメータ</param>
        /// <returns>GdiFont属性のページ</returns>
        public GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.GdiUtils.FontParameter, GuiLib.GdiParamUIs.FontParamControl>
            CreateFontParamPage(DrawUtil.GdiUtils.FontParameter fp)
        {
            //固定的な値設定
            GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.GdiUtils.FontParameter, GuiLib.GdiParamUIs.FontParamControl> fnt_page
                = new GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.GdiUtils.FontParameter, GuiLib.GdiParamUIs.FontParamControl>(fp, new GuiLib.GdiParamUIs.FontParamControl(), "フォント");
            // The font control and the pages after it in this region take a bare parameter object
            // rather than an interface, so they can also be built from any FontParameter, not only
            // one reached through an edge.
            fnt_page.UserInterface.Dock = DockStyle.Fill;
            fnt_page.UserInterface.AutoScroll = true;

            //ユーザーインターフェイス初期化
            fnt_page.UserInterface.SetData(fp);
            //ダイアログ→設定
            fnt_page.Apply
                += delegate(ShapeBase sdat, DrawUtil.GdiUtils.FontParameter pdat, GuiLib.GdiParamUIs.FontParamControl ui)
                {
                    // The handler walks from sdat's main edge to TextParam.GdiFontParam. It
                    // depends on that edge implementing IHaveTextParam and on TextParam being
                    // present when Apply runs, since it does not test either for null.
                    ShapeLib.VEShapes.IHaveTextParam dlg_prm = (ShapeLib.VEShapes.IHaveTextParam)sdat.GetMainEdge();
                    ui.GetData(dlg_prm.TextParam.GdiFontParam);
                };
            return fnt_page;
        }//CreateFontParamPage()
        /// <summary>
        /// Font Brush属性のページを作成します。
        /// </summary>
        /// <param name="bp">フォントのブラシパラメータ</param>
        /// <returns>Brush属性のページ</returns>
        public GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.GdiUtils.BrushParameter, GuiLib.GdiParamUIs.BrushParamControl>
            CreateFontBrushParamPage(DrawUtil.GdiUtils.BrushParameter bp)
        {
            //固定的な値設定
            GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.GdiUtils.BrushParameter, GuiLib.GdiParamUIs.BrushParamControl> brs_page
                = new GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.GdiUtils.BrushParameter, GuiLib.GdiParamUIs.BrushParamControl>(bp, new GuiLib.GdiParamUIs.BrushParamControl(), "フォントブラシ");
            // Tab text is "font brush". This uses the same BrushParamControl type as the shape's
            // brush page, but is bound to the text's GdiFontBrushParam.
            brs_page.UserInterface.Dock = DockStyle.Fill;
            brs_page.UserInterface.AutoScroll = true;

            //ユーザーインターフェイス初期化
            brs_page.UserInterface.SetData(bp);
            //ダイアログ→設定
            brs_page.Apply
                += delegate(ShapeBase sdat, DrawUtil.GdiUtils.BrushParameter pdat, GuiLib.GdiParamUIs.BrushParamControl ui)
                {
                    // The text brush is written through sdat's main edge to
                    // TextParam.GdiFontBrushParam, not into the bp object the control was loaded
                    // from.
                    ShapeLib.VEShapes.IHaveTextParam dlg_prm = (ShapeLib.VEShapes.IHaveTextParam)sdat.GetMainEdge();
                    ui.GetData(dlg_prm.TextParam.GdiFontBrushParam);
                };
            return brs_page;
        }//CreateFontBrushParamPage
        /// <summary>
        /// 文字列フォーマット属性のページを作成します。
        /// </summary>
        /// <param name="sfp">文字列フォーマットパラメータ</param>
        /// <returns>文字列フォーマット属性のページ</returns>
        public GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.GdiUtils.StringFormatParameter, GuiLib.GdiParamUIs.StringFormatParamControl>
            CreateStringFormatParamPage(DrawUtil.GdiUtils.StringFormatParameter sfp)
        {
            //固定的な値設定
            GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.GdiUtils.StringFormatParameter, GuiLib.GdiParamUIs.StringFormatParamControl> frmt_page
                = new GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.GdiUtils.StringFormatParameter, GuiLib.GdiParamUIs.StringFormatParamControl>(sfp, new GuiLib.GdiParamUIs.StringFormatParamControl(), "文字列フォーマット");
            // Tab text is "string format"; the control is initialised with SetupData rather than
            // SetData.
            frmt_page.UserInterface.Dock = DockStyle.Fill;
            frmt_page.UserInterface.AutoScroll = true;

            //ユーザーインターフェイス初期化
            frmt_page.UserInterface.SetupData(sfp);
            //ダイアログ→設定
            frmt_page.Apply
                += delegate(ShapeBase sdat, DrawUtil.GdiUtils.StringFormatParameter pdat, GuiLib.GdiParamUIs.StringFormatParamControl ui)
                {
                    // The handler writes the format into TextParam.TextFormat of sdat's main edge,
                    // the same field CreatePropertySheet tested for null before adding this page.
                    ShapeLib.VEShapes.IHaveTextParam dlg_prm = (ShapeLib.VEShapes.IHaveTextParam)sdat.GetMainEdge();
                    ui.GetData(dlg_prm.TextParam.TextFormat);
                };
            return frmt_page;
        }//CreateStringFormatParamPage
        /// <summary>
        /// 文字列余白パラメータのページを作成します。
        /// </summary>
        /// <param name="m">文字列余白パラメータ</param>
        /// <returns>文字列余白パラメータのページ</returns>
        public GuiLib.PropertySheets.TPropertyPage<ShapeBase, Margins, GuiLib.DrawParamUIs.MarginsControl>
            CreateStrMarginParamPage(Margins m)
        {
            //固定的な値設定
            GuiLib.PropertySheets.TPropertyPage<ShapeBase, Margins, GuiLib.DrawParamUIs.MarginsControl> mrgn_page
                = new GuiLib.PropertySheets.TPropertyPage<ShapeBase, Margins, GuiLib.DrawParamUIs.MarginsControl>(m, new GuiLib.DrawParamUIs.MarginsControl(), "文字列余白");
            // Tab text is "string margin". The page is built on the Margins object itself, so the
            // page's data type is the printing Margins class.
            mrgn_page.UserInterface.Dock = DockStyle.Fill;
            mrgn_page.UserInterface.AutoScroll = true;

            //ユーザーインターフェイス初期化
            mrgn_page.UserInterface.SetupData(m);
            //ダイアログ→設定
            mrgn_page.Apply
                += delegate(ShapeBase sdat, Margins pdat, GuiLib.DrawParamUIs.MarginsControl ui)
                {
                    // Margins values go into TextParam.Margin of sdat's main edge; the handler
                    // passes that existing object to GetData and assigns nothing to the Margin
                    // property.
                    ShapeLib.VEShapes.IHaveTextParam dlg_prm = (ShapeLib.VEShapes.IHaveTextParam)sdat.GetMainEdge();
                    ui.GetData(dlg_prm.TextParam.Margin);
                };
            return mrgn_page;
        }//CreateStrMarginParamPage()
        /// <summary>
        /// 文字列囲みパラメータのページを作成します。
        /// </summary>
        /// <param name="enc">文字列囲みパラメータ</param>
        /// <returns>文字列囲みパラメータのページ</returns>
        public GuiLib.PropertySheets.TPropertyPage<ShapeBase, ShapeLib.VEShapes.VETpEnclose, ShapeLib.VEShapeUIs.TpEncloseControl>
            CreateStrEncloseParamPage(ShapeLib.VEShapes.VETpEnclose enc)
        {
            //固定的な値設定
            GuiLib.PropertySheets.TPropertyPage<ShapeBase, ShapeLib.VEShapes.VETpEnclose, ShapeLib.VEShapeUIs.TpEncloseControl> enc_page
                = new GuiLib.PropertySheets.TPropertyPage<ShapeBase, ShapeLib.VEShapes.VETpEnclose, ShapeLib.VEShapeUIs.TpEncloseControl>(enc, new ShapeLib.VEShapeUIs.TpEncloseControl(), "文字列囲み");
            // Tab text is "string enclosure". This page edits the VETpEnclose object as a whole;
            // its line, brush and fill have separate pages built by the methods in the region
            // below.
            enc_page.UserInterface.Dock = DockStyle.Fill;
            enc_page.UserInterface.AutoScroll = true;

            //ユーザーインターフェイス初期化
            enc_page.UserInterface.SetupData(enc);
            //ダイアログ→設定
            enc_page.Apply
                += delegate(ShapeBase sdat, ShapeLib.VEShapes.VETpEnclose pdat, ShapeLib.VEShapeUIs.TpEncloseControl ui)
                {
                    // The whole Enclose object of sdat's main edge is handed to GetData; the
                    // handler does not test Enclose for null.
                    ShapeLib.VEShapes.IHaveTextParam dlg_prm = (ShapeLib.VEShapes.IHaveTextParam)sdat.GetMainEdge();
                    ui.GetData(dlg_prm.TextParam.Enclose);
                };
            return enc_page;
        }//CreateStrEncloseParamPage()

        #region 文字列囲み内のオブジェクト
        /// <summary>
        /// 囲みのPen属性のページを作成します。
        /// </summary>
        /// <param name="pen">囲みのペンパラメータ</param>
        /// <returns>Pen属性のページ</returns>
        public GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.GdiUtils.PenParameter, GuiLib.GdiParamUIs.PenParamControl>
            CreateEncPenParamPage(DrawUtil.GdiUtils.PenParameter pen)
        {
            //固定的な値設定
            GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.GdiUtils.PenParameter, GuiLib.GdiParamUIs.PenParamControl> pen_page
                = new GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.GdiUtils.PenParameter, GuiLib.GdiParamUIs.PenParamControl>(pen, new GuiLib.GdiParamUIs.PenParamControl(), "囲み線");
            // Tab text is "enclosure line". It reuses PenParamControl but binds it to the
            // PenParameter inside the enclosure, not to an IHavePenParam edge.
            pen_page.UserInterface.Dock = DockStyle.Fill;
            pen_page.UserInterface.AutoScroll = true;
            //ユーザーインターフェイス初期化
            pen_page.UserInterface.SetData(pen);
            //ダイアログ→設定
            pen_page.Apply
                += delegate(ShapeBase sdat, DrawUtil.GdiUtils.PenParameter pdat, GuiLib.GdiParamUIs.PenParamControl ui)
                {
                    // The path goes three levels deep, main edge, then TextParam, then Enclose,
                    // then GdiPenParam, and each level must be present when Apply runs.
                    ShapeLib.VEShapes.IHaveTextParam dlg_prm = (ShapeLib.VEShapes.IHaveTextParam)sdat.GetMainEdge();
                    ui.GetData(dlg_prm.TextParam.Enclose.GdiPenParam);
                };
            return pen_page;
        }//CreateEncPenParamPage()

        /// <summary>
        /// 囲みのBrush属性のページを作成します。
        /// </summary>
        /// <param name="brs">囲みのブラシパラメータ</param>
        /// <returns>Brush属性のページ</returns>
        public GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.GdiUtils.BrushParameter, GuiLib.GdiParamUIs.BrushParamControl>
            CreateEncBrushParamPage(DrawUtil.GdiUtils.BrushParameter brs)
        {
            //固定的な値設定
            GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.GdiUtils.BrushParameter, GuiLib.GdiParamUIs.BrushParamControl> brs_page
                = new GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.GdiUtils.BrushParameter, GuiLib.GdiParamUIs.BrushParamControl>(brs, new GuiLib.GdiParamUIs.BrushParamControl(), "囲みブラシ");
            // Tab text is "enclosure brush"; it is the third page in this file that uses
            // BrushParamControl, after the shape brush and font brush pages.
            brs_page.UserInterface.Dock = DockStyle.Fill;
            brs_page.UserInterface.AutoScroll = true;
            //ユーザーインターフェイス初期化
            brs_page.UserInterface.SetData(brs);
            //ダイアログ→設定
            brs_page.Apply
                += delegate(ShapeBase sdat, DrawUtil.GdiUtils.BrushParameter pdat, GuiLib.GdiParamUIs.BrushParamControl ui)
                {
                    // The handler writes into TextParam.Enclose.GdiBrushParam of sdat's main edge,
                    // mirroring the enclosure line handler above.
                    ShapeLib.VEShapes.IHaveTextParam dlg_prm = (ShapeLib.VEShapes.IHaveTextParam)sdat.GetMainEdge();
                    ui.GetData(dlg_prm.TextParam.Enclose.GdiBrushParam);
                };
            return brs_page;
        }//CreateEncBrushParamPage()

        /// <summary>
        /// 囲みの塗りつぶしのページを作成します。
        /// </summary>
        /// <param name="fp">囲みの塗りつぶしパラメータ</param>
        /// <returns>フィル属性のページ</returns>
        public GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.DrawParameters.FillParameter, GuiLib.DrawParamUIs.FillParamControl>
            CreateEncFillParamPage(DrawUtil.DrawParameters.FillParameter fp)
        {
            //固定的な値設定
            GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.DrawParameters.FillParameter, GuiLib.DrawParamUIs.FillParamControl> fil_page
                = new GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.DrawParameters.FillParameter, GuiLib.DrawParamUIs.FillParamControl>(fp, new GuiLib.DrawParamUIs.FillParamControl(), "囲み塗りつぶし");
            // Tab text is "enclosure fill"; FillParamControl is initialised here with SetupData,
            // as on the shape's fill page.
            fil_page.UserInterface.Dock = DockStyle.Fill;
            fil_page.UserInterface.AutoScroll = true;

            //ユーザーインターフェイス初期化
            fil_page.UserInterface.SetupData(fp);
            //ダイアログ→設定
            fil_page.Apply
                += delegate(ShapeBase sdat, DrawUtil.DrawParameters.FillParameter pdat, GuiLib.DrawParamUIs.FillParamControl ui)
                {
                    // The fill target is TextParam.Enclose.FillParam on sdat's main edge, so this
                    // handler also depends on the enclosure still existing there.
                    ShapeLib.VEShapes.IHaveTextParam dlg_prm = (ShapeLib.VEShapes.IHaveTextParam)sdat.GetMainEdge();
                    ui.GetData(dlg_prm.TextParam.Enclose.FillParam);
                };
            return fil_page;
        }//CreateEncFillParamPage()
        #endregion
        #endregion
        #region EdgeImportSizeパラメータページ
        /// <summary>
        /// EdgeImportSize属性のページを作成します。
        /// </summary>
        /// <param name="have_prm">IHaveEdgeImportSizeParamを実装するパラメータクラス</param>
        /// <returns>EdgeImportSize属性のページ</returns>
        public GuiLib.PropertySheets.TPropertyPage<ShapeBase, ShapeLib.VEShapes.IHaveEdgeImportSizeParam, ShapeLib.VEShapeUIs.EdgeImportSizeControl>
            CreateImportSizeParamPage(ShapeLib.VEShapes.IHaveEdgeImportSizeParam have_prm)
        {
            //固定的な値設定
            GuiLib.PropertySheets.TPropertyPage<ShapeBase, ShapeLib.VEShapes.IHaveEdgeImportSizeParam, ShapeLib.VEShapeUIs.EdgeImportSizeControl> pen_page
                = new GuiLib.PropertySheets.TPropertyPage<ShapeBase, ShapeLib.VEShapes.IHaveEdgeImportSizeParam, ShapeLib.VEShapeUIs.EdgeImportSizeControl>(have_prm, new ShapeLib.VEShapeUIs.EdgeImportSizeControl(), "大きさ");
            // Tab text is "size". Only Dock is set here, so AutoScroll keeps the control's own
            // setting.
            pen_page.UserInterface.Dock = DockStyle.Fill;

            //ユーザーインターフェイス初期化
            pen_page.UserInterface.SetupUI(have_prm.ImportSizeParam);
            //ダイアログ→設定
            pen_page.Apply
                += delegate(ShapeBase sdat, ShapeLib.VEShapes.IHaveEdgeImportSizeParam pdat, ShapeLib.VEShapeUIs.EdgeImportSizeControl ui)
                {
                    // This is the only handler that assigns a property. The value GetData returns
                    // replaces ImportSizeParam on pdat, the page data, instead of being written
                    // into an existing object reached from sdat.
                    pdat.ImportSizeParam = ui.GetData();
                };
            return pen_page;
        }//CreateImportSizeParamPage()
        #endregion
        #region Gravityページ
        /// <summary>
        /// Gravity属性のページを作成します。
        /// </summary>
        /// <param name="have_prm">IHaveDrawGravityParamを実装するパラメータクラス</param>
        /// <returns>Gravity属性のページ</returns>
        public GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.DrawParameters.DrawGravityParameter, GuiLib.DrawParamUIs.DrawGravityParamControl>
            CreateGravityParamPage(DrawUtil.DrawParameters.IHaveDrawGravityParam have_prm)
        {
            //固定的な値設定
            GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.DrawParameters.DrawGravityParameter, GuiLib.DrawParamUIs.DrawGravityParamControl> drw_page
                = new GuiLib.PropertySheets.TPropertyPage<ShapeBase, DrawUtil.DrawParameters.DrawGravityParameter, GuiLib.DrawParamUIs.DrawGravityParamControl>((DrawUtil.DrawParameters.DrawGravityParameter)have_prm.DrawGravityParam.Clone(), new GuiLib.DrawParamUIs.DrawGravityParamControl(), "文字列上下");
            // Tab text reads "string up/down". The page data is a clone of DrawGravityParam, but
            // SetupUI below reads the edge's own DrawGravityParam, and the handler writes into the
            // DrawGravityParam of sdat's main edge. The clone serves only as the page's data
            // object.
            drw_page.UserInterface.Dock = DockStyle.Fill;
            //ユーザーインターフェイス初期化
            drw_page.UserInterface.SetupUI(have_prm.DrawGravityParam);
            //ダイアログ→設定
            drw_page.Apply
                += delegate(ShapeBase sdat, DrawUtil.DrawParameters.DrawGravityParameter pdat, GuiLib.DrawParamUIs.DrawGravityParamControl ui)
                {
                    // The cast targets DrawUtil.DrawParameters.IHaveDrawGravityParam on sdat's
                    // main edge at apply time, the same interface CreatePropertySheet tested
                    // before adding this page.
                    DrawUtil.DrawParameters.IHaveDrawGravityParam dlg_prm = (DrawUtil.DrawParameters.IHaveDrawGravityParam)sdat.GetMainEdge();
                    ui.GetData(dlg_prm.DrawGravityParam);
                };
            return drw_page;
        }//CreateGravityParamPage()
        #endregion
    }//PropertySheetBuilder

}//WelmeRex.Beldavia.BeldaviaDrawTool
