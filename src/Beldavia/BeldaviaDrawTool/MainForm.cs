/*
 * Main window of a drawing tool. It owns one model, view and controller triple, built by FileNew,
 * and sends menu, toolbar, shortcut, mouse, wheel, drag-and-drop and print events to the view or
 * the controller. Actions that replace or close the document first go through FileModifiedSave,
 * and stop when it returns Cancel or Failuer. Order matters: InitializeComponent creates the
 * controls, then settings load, then FileNew builds the model that later handlers read. The
 * settings in env_data are loaded in the constructor, applied in MainForm_Load and written back in
 * MainForm_FormClosing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using WelmeRex.DrawUtil.PageSettings;
using WelmeRex.FW.Mvcc;
using WelmeRex.GuiLib;
using WelmeRex.GuiLib.DrawingGrids;
using WelmeRex.GuiLib.ExceptionDialogs;
using WelmeRex.GuiLib.PdfPageSelect;
using WelmeRex.GuiLib.PropertySheets;
using WelmeRex.GuiLib.ToolStripDockViews;
using WelmeRex.StdLib.BaseUtil;
using WelmeRex.StdLib.ExIOs;
using WelmeRex.DrawUtil.LogicalScalings;

namespace WelmeRex.Beldavia.BeldaviaDrawTool
{
    /// <summary>
    /// The form holds the shared editing state (model, view, controller, env_data). Almost every
    /// handler reads it, so those fields must be set before any event arrives.
    /// </summary>
    public class MainForm : Form
    {
        public static MainForm Instance;                //!<  唯一のインスタンス

        /// <summary>
        /// Each MainForm constructor assigns a new cursor set here, so the field holds the cursors
        /// of the form constructed last.
        /// </summary>
        internal static AdtCursors AppCursors = null;   //!<  アプリケーションのカーソル

        /// <summary>
        /// Custom clipboard format name. The paste-as dialog registers this exact string instance
        /// and later compares the dialog's result to it by reference.
        /// </summary>
        public static readonly string ClipBoardFormatName = "welmerex.com.aiesdrawtool";   //!<  クリップボード形式名

        #region MVC
        /// <summary>
        /// Replaced as a whole by FileNew, which destroys the previous model first; other code must
        /// not keep an old reference.
        /// </summary>
        protected AdtModel model;
        /// <summary>
        /// Rebuilt by FileNew around the same drawingGridView1. Most edit handlers call it without
        /// a null check, so they depend on the constructor having run FileNew.
        /// </summary>
        protected AdtDrawView view;
        /// <summary>
        /// Replaced by FileNew and again by a successful FileOpen; the view's RefController must be
        /// updated each time so both use the same instance.
        /// </summary>
        protected AdtController controller;
        #endregion

        /// <summary>
        /// First exception returned by view.Paint. Once it is non-null, viewCtrl_Paint stops
        /// calling the view, and ShowExpDialog reports this value.
        /// </summary>
        protected Exception _draw_exp;                  //!<  例外
        /// <summary>
        /// Settings object: it holds the key bindings, wheel behaviour and saved window and toolbar
        /// layouts. The view also reads it through RefEnvironment.
        /// </summary>
        protected EnvironmentData env_data = new EnvironmentData();

        /// <summary>
        /// Set back to false by the click and double-click handlers on the drawing control.
        /// </summary>
        protected bool is_mouse_drawing;

        /// <summary>
        /// Dock host for the template tool strip. Its bounds are restored in MainForm_Load and
        /// stored into env_data.ToolShapeViewRect on closing.
        /// </summary>
        protected ToolStripDockViewControl docview_toolstrip;
        protected TemplateViewControl template_ctrl;

        #region Gdi32

        /// <summary>
        /// With a null file-name argument, CopyEnhMetaFile makes an in-memory copy and returns a
        /// new handle. That copy goes to the clipboard, so the original handle can be deleted
        /// afterwards.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern IntPtr CopyEnhMetaFile(
            IntPtr hemfSrc,
            IntPtr hNULL);


        /// <summary>
        /// OpenClipboard, EmptyClipboard, SetClipboardData and CloseClipboard must be called in
        /// that order. SetClipboardData needs the clipboard to be open and owned by this window.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool OpenClipboard(
            IntPtr hWndNewOwner);

        [DllImport("user32.dll")]
        private static extern bool EmptyClipboard();

        /// <summary>
        /// When SetClipboardData succeeds, the system owns the handle it was given, so this code
        /// never deletes the copied metafile itself.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr SetClipboardData(
            uint uFormat,
            IntPtr hMem);

        [DllImport("user32.dll")]
        private static extern bool CloseClipboard();

        /// <summary>
        /// Frees the metafile handle taken from the managed Metafile. Only the copy given to the
        /// clipboard should stay alive.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern bool DeleteEnhMetaFile(IntPtr hemf);
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainForm()
        {
            // Must run first: it creates drawingGridView1, the menus and the tool strips that the
            // rest of the constructor uses.
            InitializeComponent();

            //!< リソース初期化
            AppCursors = new AdtCursors();
            // Builds the shared cursor set from embedded resources before any view that might use
            // AppCursors exists.
            AppCursors.CreateFromResource();

            //! 環境設定読み込
            env_data.LoadSetting();


            // Creates the in-place text editor. TextBoxDynamic is only valid after this call,
            // which is why its style and key handler are set just below.
            this.drawingGridView1.CreateTextBoxDynamic(0);

            //!< 初期値設定
            FileNew();
            
            // Done after FileNew, but it touches only the grid's text box, which exists from the
            // earlier CreateTextBoxDynamic call.
            drawingGridView1.TextBoxDynamic.BorderStyle = BorderStyle.None;
            // Enter inside the in-place editor ends text editing (see textboxDyna_KeyDown).
            drawingGridView1.TextBoxDynamic.KeyDown += new KeyEventHandler(this.textboxDyna_KeyDown);

            //!< イベント設定
            drawingGridView1.DrawingControl.Paint += new PaintEventHandler(viewCtrl_Paint);
            // Mouse and key events of the drawing surface are subscribed once, here. They call
            // into whatever view is current at the time, so a view rebuilt by FileNew needs no new
            // wiring.
            drawingGridView1.DrawingControl.MouseClick += new MouseEventHandler(this.viewCtrl_MouseClick);
            drawingGridView1.DrawingControl.MouseDoubleClick += new MouseEventHandler(this.viewCtrl_MouseDblClick);
            drawingGridView1.DrawingControl.MouseDown += new MouseEventHandler(this.viewCtrl_MouseDown);
            drawingGridView1.DrawingControl.MouseMove += new MouseEventHandler(this.viewCtrl_MouseMove);
            drawingGridView1.DrawingControl.MouseUp += new MouseEventHandler(viewCtrl_MouseUp);
            drawingGridView1.DrawingControl.MouseWheel += new MouseEventHandler(this.DrawGrid_MouseWheel);
            drawingGridView1.DrawingControl.KeyDown += new KeyEventHandler(viewCtrl_KeyDown);

            //! ショートカットに反映
            UpdateShortcut();

            //! 環境設定の適応
            model.RefMainForm = this;

            //!< タイトルバー
            UpdateTitle();

            // The template control must exist before Setup, which pairs it with the template tool
            // strip.
            template_ctrl = new TemplateViewControl();
            template_ctrl.TabStop = false;

            docview_toolstrip = new ToolStripDockViewControl();
            // Links toolStripTmpl with template_ctrl so the strip can show the template control.
            docview_toolstrip.Setup(toolStripTmpl, template_ctrl);
        }

        /// <summary>
        /// キーバインド
        /// </summary>
        protected ShortcutCommand KeyBind
        {
            // Reads and writes env_data.KeyCom directly. A new binding set through the setter is
            // therefore saved with the other settings when the form closes.
            get { return env_data.KeyCom; }
            set { env_data.KeyCom = value; }
        }

        /// <summary>
        /// メタファイルコピー
        /// </summary>
        /// <param name="draw_act"></param>
        public void MetafileClipboardCopy( Action<Graphics> draw_act )
        {
            // The form's Graphics supplies a reference device context. The Metafile takes its
            // resolution from it, and the HDC is released once the Metafile exists.
            using (var grfx_wk = this.CreateGraphics() )
            {
                IntPtr hdc = grfx_wk.GetHdc();
                // EmfOnly produces a plain enhanced metafile, the format the clipboard receives as
                // CF_ENHMETAFILE below.
                using ( var decf = new Metafile( hdc, EmfType.EmfOnly ) )
                {
                    // The HDC must be released before other drawing on grfx_wk. It is only needed
                    // while the Metafile is being constructed.
                    grfx_wk.ReleaseHdc( hdc );
                    // All drawing for the clipboard happens through this metafile Graphics.
                    // draw_act decides what is drawn, either the selection or the whole document.
                    using (var grfx_meta = Graphics.FromImage(decf))
                    {
                        draw_act( grfx_meta );
                        // The Graphics is flushed and disposed before GetHenhmetafile, so the
                        // recorded drawing is complete when the handle is taken.
                        grfx_meta.Flush();
                    }

                    IntPtr hEmf;
                    // After GetHenhmetafile the Metafile object can no longer be used for drawing.
                    // From here on, the native handle is what counts.
                    hEmf = decf.GetHenhmetafile();
                    // A zero handle means nothing can be copied; the method then puts nothing on
                    // the clipboard.
                    if( !hEmf.Equals( new IntPtr( 0 ) ) )
                    {
                        // Copy to memory so the clipboard gets its own handle; if the copy fails,
                        // the clipboard is left as it was.
                        IntPtr hEmfCopy = CopyEnhMetaFile( hEmf, new IntPtr( 0 ) );
                        if (!hEmfCopy.Equals(new IntPtr(0)))
                        {
                            // The clipboard is opened with this form as owner; EmptyClipboard then
                            // removes all other formats before the single metafile is set.
                            if (OpenClipboard(this.Handle))
                            {
                                if (EmptyClipboard())
                                {
                                    //!< 取りあえず一つだけ
                                    SetClipboardData(14, hEmfCopy);      //!< 14 = CF_ENHMETAFILE

                                    CloseClipboard();
                                }
                            }
                        }
                        // Runs whether or not the clipboard step worked, so the original handle
                        // from GetHenhmetafile is freed in each path where it was non-zero.
                        DeleteEnhMetaFile(hEmf);
                    }
                }
            }
        }

        /// <summary>
        /// タイトル更新
        /// </summary>
        public void UpdateTitle()
        {
            // Both branches append the modified mark. For example, an unsaved new document with
            // edits gets the untitled title followed by the modified suffix, while a saved file
            // shows its full path from model.FileName.
            if( string.IsNullOrEmpty( model.FileName ) )
            {
                this.Text = "アイエスドローツール 無題";
                if (model.IsModified)
                    this.Text += " (更新)";
            }
            else
            {
                this.Text = "アイエスドローツール " + model.FileName;
                if (model.IsModified)
                    this.Text += " (更新)";
            }
        }

        /// <summary>
        /// ショートカットのアップデート
        /// </summary>
        public void UpdateShortcut()
        {
            string str;
            // Only the text shown next to each menu item is set here. The key presses themselves
            // are handled in ProcessCmdKey, so this must be called again whenever KeyBind changes.
            str = KeyBind.ShortcutKeyStr( ShortcutCommand.Coms.FileNew );
            menuFileNew.ShortcutKeyDisplayString = str;
            str = KeyBind.ShortcutKeyStr(ShortcutCommand.Coms.FileOpen);
            menuFileOpen.ShortcutKeyDisplayString = str;
            str = KeyBind.ShortcutKeyStr(ShortcutCommand.Coms.FileSave);
            menuFileSave.ShortcutKeyDisplayString = str;
            str = KeyBind.ShortcutKeyStr(ShortcutCommand.Coms.FileSaveAs);
            menuFileSaveAs.ShortcutKeyDisplayString = str;
            str = KeyBind.ShortcutKeyStr(ShortcutCommand.Coms.EditCopy);
            menuEditCopy.ShortcutKeyDisplayString = str;
            str = KeyBind.ShortcutKeyStr(ShortcutCommand.Coms.EditCut);
            menuEditCut.ShortcutKeyDisplayString = str;
            str = KeyBind.ShortcutKeyStr(ShortcutCommand.Coms.EditPaste);
            menuEditPaste.ShortcutKeyDisplayString = str;
            str = KeyBind.ShortcutKeyStr(ShortcutCommand.Coms.EditUndo);
            menuEditUndo.ShortcutKeyDisplayString = str;
            str = KeyBind.ShortcutKeyStr(ShortcutCommand.Coms.EditRedo);
            menuEditRedo.ShortcutKeyDisplayString = str;
            str = KeyBind.ShortcutKeyStr(ShortcutCommand.Coms.EditDelete);
            menuEditDelete.ShortcutKeyDisplayString = str;
            str = KeyBind.ShortcutKeyStr(ShortcutCommand.Coms.EditProp);
            menuEditShapeProp.ShortcutKeyDisplayString = str;
            str = KeyBind.ShortcutKeyStr(ShortcutCommand.Coms.EditMoveFront);
            menuEditShapeToFront.ShortcutKeyDisplayString = str;
            str = KeyBind.ShortcutKeyStr(ShortcutCommand.Coms.EditMoveBack);
            menuEditShapeToBack.ShortcutKeyDisplayString = str;
            str = KeyBind.ShortcutKeyStr(ShortcutCommand.Coms.EditCustomData);
            menuEditCustomData.ShortcutKeyDisplayString = str;
            str = KeyBind.ShortcutKeyStr(ShortcutCommand.Coms.ViewZoomIn);
            menuViewZoomIn.ShortcutKeyDisplayString = str;
            str = KeyBind.ShortcutKeyStr(ShortcutCommand.Coms.ViewZoomOut);
            menuViewZoomOut.ShortcutKeyDisplayString = str;
        }

        /// <summary>
        /// 新規作成
        /// </summary>
        private void menuFileNew_Click(object sender, EventArgs e)
        {
            // NotNeed, which also covers the user answering No, and Success both let a new
            // document be created; Cancel and Failuer leave the current one untouched.
            MvccConst.SaveResults save_results = FileModifiedSave();

            if (save_results == MvccConst.SaveResults.Failuer ||
                save_results == MvccConst.SaveResults.Cancel)
                return;

            FileNew();
        }

        /// <summary>
        /// 開く
        /// </summary>
        private void menuFileOpen_Click(object sender, EventArgs e)
        {
            // The save prompt comes before the file dialog, so cancelling the prompt never shows
            // the dialog.
            MvccConst.SaveResults save_results = FileModifiedSave();

            if (save_results == MvccConst.SaveResults.Failuer ||
                save_results == MvccConst.SaveResults.Cancel)
                return;

            using (var dlg = new OpenFileDialog())
            {
                // Filter entries come in pairs of label and pattern; the first pair limits the
                // list to .isd files, the second shows all files.
                dlg.Filter = "アイエスドローファイル(*.isd)|*.isd|すべてのファイル(*.*)|*.*";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Only reached when the dialog returns OK; FileOpen reports its own errors.
                    FileOpen( dlg.FileName );
                }
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void menuFileSave_Click(object sender, EventArgs e)
        {
            FileSave();
        }

        /// <summary>
        /// 別名で保存
        /// </summary>
        private void menuFileSaveAs_Click(object sender, EventArgs e)
        {
            FileSaveAs();
        }

        #region Form Handler
        private void MainForm_Load(object sender, EventArgs e)
        {
            //!< 画面位置を環境設定に反映
            env_data.MainFormSetting.SetTo(this);
            // Restores saved window placement and tool strip docking. The strips must be docked
            // into toolStripContainer1 before their own settings are applied.
            env_data.ToolStdSetting.SetDockTo(toolStripStd, toolStripContainer1);
            env_data.ToolShapeSetting.SetDockTo(toolStripTmpl, toolStripContainer1);
            env_data.ToolStdSetting.SetTo(toolStripStd);
            // An empty stored rectangle means no layout was saved yet, so the dock view gets a
            // fixed default width of 128 instead.
            if (!env_data.ToolShapeViewRect.IsEmpty)
            {
                docview_toolstrip.Bounds = env_data.ToolShapeViewRect;
            }
            else
            {
                docview_toolstrip.Width = 128;
            }
            // Applied last, after the dock view's size has been set.
            env_data.ToolShapeSetting.SetTo(toolStripTmpl);
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Same guard as File New and Open; setting e.Cancel keeps the window open and skips
            // saving the settings.
            MvccConst.SaveResults save_results = FileModifiedSave();

            if (save_results == MvccConst.SaveResults.Failuer ||
                save_results == MvccConst.SaveResults.Cancel)
            {
                e.Cancel = true;
                return;
            }

            //!< メインフォーム座標を環境設定に反映
            env_data.MainFormSetting.SetFrom(this);
            // The current tool strip and dock view layout is written back into env_data, which
            // SaveSetting then persists.
            env_data.ToolStdSetting.SetFrom(toolStripStd);
            env_data.ToolShapeSetting.SetFrom(toolStripTmpl);
            env_data.ToolShapeViewRect = docview_toolstrip.Bounds;

            //!< 環境設定保存
            env_data.SaveSetting();
        }
        #endregion

        /// <summary>
        /// 新規ファイル
        //  MVCのセットアップ
        /// </summary>
        public void FileNew()
        {
            //!< 画面解除
            if ( null != model )
            {
                // The old model is destroyed before the replacement is built; on the first call
                // from the constructor model is still null.
                model.Destroy();
            }

            //!< 新しいモデルの作成
            model = new AdtModel();
            // Initialises the new model's contents before any view is attached to it.
            model.FileNew();

            //!< コントローラ生成
            controller = new AdtController( model );

            //!< ビューを生成し、コントローラにセットし
            //!< モデルに加える
            view = new AdtDrawView( drawingGridView1 );
            // The view needs settings, controller and status label before it is added to the
            // model, which may start notifying it.
            view.RefEnvironment = env_data;
            view.RefController = controller;
            view.RefStatusMsg = toolStripStatusLabelMsg;

            // Registers the view with the model; the model then drives its updates.
            model.AddView( view );

            // Also set by the constructor after FileNew, but set here as well so each new model
            // knows the form.
            model.RefMainForm = this;
        }

        /// <summary>
        /// ファイルを開く
        /// </summary>
        /// <param name="fname">ファイル名</param>
        public void FileOpen( string fname )
        {
            // FileOpen on the model returns null on success. Otherwise the pair holds a header
            // result and an exception, and each case below shows a different warning.
            Pack2<CustomFileHeader.ReadHeaderResult, Exception> ret;

            ret = model.FileOpen( fname );
            if ( null != ret )
            {
                // Header errors are checked before the exception, so a file with a bad header
                // reports the header message even if an exception is also present.
                if (ret.Member1 != CustomFileHeader.ReadHeaderResult.Success )
                {
                    MessageBox.Show( CustomFileHeader.GetErrorString( ret.Member1 ),
                        "ドローツール", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // A header marked Success with an exception attached shows that exception's
                // message.
                if (null != ret.Member2)
                {
                    MessageBox.Show(ret.Member2.Message,
                        "ドローツール", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // A result with a Success header and no exception still counts as failure and
                // shows a generic read-error message.
                MessageBox.Show( "ファイル読み込みでエラーが発生しました",
                    "ドローツール", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //!< 開いた図面は空の履歴で始める
            controller = new AdtController( model );
            // Only reached on success; the view must point at the new controller or edits would go
            // to the previous one.
            view.RefController = controller;
        }

        /// <summary>
        /// ファイル保存
        /// </summary>
        private MvccConst.SaveResults FileSave()
        {
            // A document that has never been saved has no file name, so the save turns into Save
            // As with its file dialog.
            if (string.IsNullOrEmpty(model.FileName))
            {
                return FileSaveAs();
            }

            return FileSaveNoCheck();
        }

        /// <summary>
        /// ファイル名を付けて保存
        /// </summary>
        public MvccConst.SaveResults FileSaveAs()
        {
            using (var dlg = new SaveFileDialog() )
            {
                dlg.Filter = "アイエスドローファイル(*.isd)|*.isd|すべてのファイル(*.*)|*.*";
                // DefaultExt adds .isd when the user types a name without an extension.
                dlg.DefaultExt = "isd";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The model's file name is set before writing. If the write then fails, the
                    // model keeps the new name.
                    model.FileName = dlg.FileName;
                    return FileSaveNoCheck();
                }
            }

            // Cancelling the dialog reports Cancel, which tells FileModifiedSave callers to abort
            // their action.
            return MvccConst.SaveResults.Cancel;
        }

        /// <summary>
        /// ファイル保存(ファイル名チェック無し)
        /// </summary>
        private MvccConst.SaveResults FileSaveNoCheck()
        {
            Exception ret;

            // model.FileSave returns null on success, and otherwise the exception whose message is
            // shown.
            ret = model.FileSave();
            if (ret == null)
            {
                return MvccConst.SaveResults.Success;
            }

            MessageBox.Show("ファイルが保存できませんでした\n" + ret.Message,
                "ドローツール", MessageBoxButtons.OK, MessageBoxIcon.Error);

            return MvccConst.SaveResults.Failuer;
        }

        /// <summary>
        /// 現ファイルがあるときの保存ダイアログ
        /// </summary>
        public MvccConst.SaveResults FileModifiedSave()
        {
            // An unmodified document returns NotNeed at once, without any prompt.
            if (model.IsModified)
            {
                DialogResult ret;

                // Yes, No and Cancel map to three outcomes. For example, Yes on an untitled
                // document goes to FileSave, then to FileSaveAs; cancelling that file dialog
                // returns Cancel, so the caller still aborts.
                ret = MessageBox.Show( this, "編集されています。閉じる前に保存しますか", "ドローツール", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
                if (ret == DialogResult.Cancel)
                {
                    return MvccConst.SaveResults.Cancel;
                }
                if (ret == DialogResult.Yes)
                {
                    // The result of the real save is passed through, so a failed write returns
                    // Failuer and stops the caller.
                    return FileSave();
                }
                //!< 保存しない
            }

            // Also reached when the user answers No, so the edits are dropped by the caller's next
            // step.
            return MvccConst.SaveResults.NotNeed;
        }

        /// <summary>
        /// ページサイズの設定
        /// </summary>
        private void menuFileDocSize_Click( object sender, EventArgs e )
        {
            // The sheet and page both start from the model's current page size.
            var sheet_dat = model.PageSize;
            var sheet = new TPropertySheet<PageSizeSetting>( sheet_dat );
            {
                sheet.VisibleHelp = false;
                sheet.Text = "ドキュメント設定";
            }
            var page = new TPropertyPage<PageSizeSetting, PageSizeSetting, PageSizeControl>(sheet_dat, new PageSizeControl(), "ページ設定");
            {
                page.UserInterface.Dock = DockStyle.Fill;
                page.UserInterface.SetupUI( sheet_dat );

                // Apply does not write into the model directly: it reads the control's data and
                // sends it through controller.PageUpdate.
                page.Apply += new TPropertyPage<PageSizeSetting, PageSizeSetting, PageSizeControl>.ApplyEventHandler((sdat, pdat, ui) =>
                {
                    var ui_sdat = ui.GetData();
                    controller.PageUpdate( ui_sdat );
                });
            }
            sheet.AddPage( page );

            // Shown as a modal dialog; pressing Apply is what commits changes.
            sheet.ShowDialog();
        }

        /// <summary>
        /// 印刷プレビューの表示
        /// </summary>
        private void menuFilePrintPreview_Click(object sender, EventArgs e)
        {
            PrintPreview();
        }

        /// <summary>
        /// 印刷の実行
        /// </summary>
        private void menuFilePrint_Click(object sender, EventArgs e)
        {
            PrintDraw();
        }

        /// <summary>
        /// シェイプ「選択」
        /// </summary>
        private void menuShapeSelect_Click(object sender, EventArgs e)
        {
            // Drawing-mode handlers set the mode that the view uses for later mouse input.
            // menuShape is created disabled and hidden, so these items cannot be reached from the
            // menu bar.
            if (null != view)
                view.Operation = AdtDrawView.DrawOperations.Select;
        }

        /// <summary>
        /// シェイプ「直線」
        /// </summary>
        private void menuShapeLines_Click(object sender, EventArgs e)
        {
            view.Operation = AdtDrawView.DrawOperations.Lines;
        }

        /// <summary>
        /// シェイプ「曲線」
        /// </summary>
        private void menuShapeCurve_Click(object sender, EventArgs e)
        {
            view.Operation = AdtDrawView.DrawOperations.Curve;
        }

        /// <summary>
        /// シェイプ「多角形」
        /// </summary>
        private void menuShapePolygon_Click(object sender, EventArgs e)
        {
            view.Operation = AdtDrawView.DrawOperations.Polygon;
        }

        /// <summary>
        /// シェイプ「閉曲線」
        /// </summary>
        private void menuShapeClosedCurve_Click(object sender, EventArgs e)
        {
            view.Operation = AdtDrawView.DrawOperations.ClosedCurve;
        }

        /// <summary>
        /// シェイプ「矩形」
        /// </summary>
        private void menuShapeRect_Click(object sender, EventArgs e)
        {
            view.Operation = AdtDrawView.DrawOperations.Rectangle;
        }

        /// <summary>
        /// シェイプ「楕円」
        /// </summary>
        private void menuShapeEllipse_Click(object sender, EventArgs e)
        {
            view.Operation = AdtDrawView.DrawOperations.Ellipse;
        }

        /// <summary>
        /// シェイプ「文字矩形」
        /// </summary>
        private void menuShapeTextRect_Click(object sender, EventArgs e)
        {
            view.Operation = AdtDrawView.DrawOperations.TextRect;
        }

        /// <summary>
        /// シェイプ「文字線」
        /// </summary>
        private void menuShapeTextLine_Click(object sender, EventArgs e)
        {
            view.Operation = AdtDrawView.DrawOperations.TextLine;
        }

        /// <summary>
        /// 一つ戻る
        /// </summary>
        private void menuEditUndo_Click(object sender, EventArgs e)
        {
            // The menu item's enabled state comes from controller.IsUndoable in
            // menuEdit_DropDownOpening; this handler itself does not check it.
            controller.Undo();
        }

        /// <summary>
        /// 一つ進む
        /// </summary>
        private void menuEditRedo_Click(object sender, EventArgs e)
        {
            controller.Redo();
        }

        /// <summary>
        /// 切り取り
        /// </summary>
        private void menuEditCut_Click(object sender, EventArgs e)
        {
            // Copy runs before delete so the clipboard gets the shapes before they are removed.
            view.Copy();
            view.ShapeDelete();
        }

        /// <summary>
        /// コピー
        /// </summary>
        private void menuEditCopy_Click(object sender, EventArgs e)
        {
            view.Copy();
        }

        /// <summary>
        /// 貼り付け
        /// </summary>
        private void menuEditPaste_Click(object sender, EventArgs e)
        {
            // Paste runs only when the view reports usable clipboard data; the form handle is
            // passed for clipboard access.
            if( view.CanPaste() )
                view.Paste( this.Handle );
        }

        /// <summary>
        /// 削除
        /// </summary>
        private void menuEditDelete_Click(object sender, EventArgs e)
        {
            view.ShapeDelete();
        }

        /// <summary>
        /// メタファイルコピー
        /// </summary>
        private void menuEditCopyMetafile_Click(object sender, EventArgs e)
        {
            // With a selection only the selected shapes are drawn into the metafile; otherwise the
            // whole document is.
            if( 0 < view.SelectShapeIDs.Count )
            {
                MetafileClipboardCopy( view.MetafileSelectCopy );
            }
            else
            {
                MetafileClipboardCopy( view.MetafileAllCopy );
            }
        }

        /// <summary>
        /// 形式を選択して貼り付け
        /// </summary>
        private void menuEditPasteAs_Click(object sender, EventArgs e)
        {
            using (var dlg = new PasteAsForm())
            {
                IDataObject pasteObj;
                pasteObj = Clipboard.GetDataObject();
                // Each clipboard format that is present adds one choice to the dialog, in this
                // order: drawing data, enhanced metafile, bitmap.
                if (pasteObj.GetDataPresent(MainForm.ClipBoardFormatName))
                {
                    dlg.AddPastable( "ドローツールデータ", MainForm.ClipBoardFormatName );
                }
                if (pasteObj.GetDataPresent(DataFormats.EnhancedMetafile))
                {
                    dlg.AddPastable("拡張メタファイル", DataFormats.EnhancedMetafile);
                }
                if (pasteObj.GetDataPresent(DataFormats.Bitmap))
                {
                    dlg.AddPastable("ビットマップ", DataFormats.Bitmap);
                }
                dlg.Setup();

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    object result = dlg.GetResult();
                    // A null result means the user confirmed without choosing a format, so nothing
                    // is pasted.
                    if (null == result)
                    {
                        return;
                    }
                    // The casts force a reference comparison: it matches only when the dialog
                    // returns the same string instance that was registered with AddPastable.
                    if (result == (object)MainForm.ClipBoardFormatName)
                    {
                        view.PasteDrawToolData();
                    }
                    else if (result == (object)DataFormats.EnhancedMetafile)
                    {
                        view.PasteEnhMetafile(this.Handle);
                    }
                    else if (result == (object)DataFormats.Bitmap)
                    {
                        view.PasteBitmap();
                    }
                }
            }
        }

        /// <summary>
        /// 一番手前に移動
        /// </summary>
        private void menuEditShapeToFront_Click(object sender, EventArgs e)
        {
            view.ShapeZMoveTop();
        }

        /// <summary>
        /// 一番後に移動
        /// </summary>
        private void menuEditShapeToBack_Click(object sender, EventArgs e)
        {
            view.ShapeZMoveBack();
        }

        /// <summary>
        /// シェイプの属性
        /// </summary>
        private void menuEditShapeProp_Click(object sender, EventArgs e)
        {
            view.ShapeProperty();
        }

        /// <summary>
        /// カスタムデータ設定
        /// </summary>
        private void menuEditCustomData_Click(object sender, EventArgs e)
        {
            view.ShapeCustomData();
        }

        /// <summary>
        /// 描画のイベントハンドラ
        /// </summary>
        private void viewCtrl_Paint(object sender, PaintEventArgs e)
        {
            // Paint is forwarded only while no earlier paint exception is recorded. After the
            // first failure the surface stops drawing, which prevents repeated error dialogs.
            if (view != null)
            {
                if (null == _draw_exp)
                {
                    _draw_exp = view.Paint(sender, e);
                    if (null != _draw_exp)
                    {
                        Action act = new Action(ShowExpDialog);
                        // Called on the UI thread, so Invoke runs ShowExpDialog at once, inside
                        // this Paint handler.
                        this.Invoke(act);
                    }
                }
            }
        }

        /// <summary>
        /// 例外ダイアログの表示
        /// </summary>
        public void ShowExpDialog()
        {
            using (ExceptionDialog dlg = new ExceptionDialog())
            {
                // Shows the recorded paint exception in detail before the final notice.
                dlg.ExMessage(_draw_exp);
                dlg.ShowDialog();
            }

            MessageBox.Show(this, "問題が発生したため、プログラムを終了します",
                "BeldaviaDrawTool", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Ends the process with exit code 0. Environment.Exit does not raise FormClosing, so
            // neither the save prompt nor the settings save runs.
            System.Environment.Exit(0);
        }

        #region Custom Handler

        private void viewCtrl_MouseDown(object sender, MouseEventArgs e)
        {
            // The right button never reaches the view. It opens one of two context menus depending
            // on the selection, and every other button is forwarded to view.MouseDown.
            switch (e.Button)
            {
                // 選択状態時にだけ右メニューを表示
                case MouseButtons.Right:
                    // With a selection, the selection menu is shown; drawing properties are
                    // enabled only for a single selected shape.
                    if (view.IsSelectingShape)
                    {
                        if (view.IsSelectingSingleShape)
                        {
                            this.cmenuSelDrawProp.Enabled = true;
                        }
                        else
                        {
                            this.cmenuSelDrawProp.Enabled = false;
                        }

                        // Paste is enabled from the same CanPaste check used by the Edit menu.
                        if (view.CanPaste())
                        {
                            this.cmenuSelPaste.Enabled = true;
                        }
                        else
                        {
                            this.cmenuSelPaste.Enabled = false;
                        }

                        this.contextMenuStripSel.Show(drawingGridView1.DrawingControl, e.Location);
                    }
                    else
                    {
                        // Without a selection only the paste menu is offered, enabled the same
                        // way.
                        if (view.CanPaste())
                        {
                            this.cmenuNoSelPaste.Enabled = true;
                        }
                        else
                        {
                            this.cmenuNoSelPaste.Enabled = false;
                        }
                        this.contextMenuStripNoSel.Show(drawingGridView1.DrawingControl, e.Location);
                    }
                    break;

                default:
                    view.MouseDown(sender, e);
                    break;
            }
        }

        private void viewCtrl_MouseMove(object sender, MouseEventArgs e)
        {
            // Forwarded for every button.
            view.MouseMove(sender, e);
        }

        private void viewCtrl_MouseUp(object sender, MouseEventArgs e)
        {
            // Forwarded for every button, including the right button, whose MouseDown went to a
            // context menu instead.
            view.MouseUp(sender, e);
        }

        private void viewCtrl_MouseClick(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                default:
                    // Any click, whatever the button, releases mouse capture on the drawing
                    // control and clears the drawing flag.
                    drawingGridView1.DrawingControl.Capture = false;
                    this.is_mouse_drawing = false;
                    break;
            }
        }

        private void viewCtrl_MouseDblClick(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                default:
                    // Double-clicks do the same as single clicks: capture released, flag cleared.
                    drawingGridView1.DrawingControl.Capture = false;
                    this.is_mouse_drawing = false;
                    break;
            }
        }

        /// <summary>
        /// マウスホイール
        /// </summary>
        public void DrawGrid_MouseWheel(object sender, MouseEventArgs e)
        {
            // ModifierKeys is compared for equality, so only Shift alone matches. Shift+Ctrl
            // together matches neither branch and uses the plain wheel settings.
            if (Control.ModifierKeys == Keys.Shift)
            {
                MouseWheelX(env_data.WheelOpShift, env_data.WheelOpShiftReverse, sender, e);
                return;
            }
            // Ctrl alone selects the Ctrl wheel settings.
            if (Control.ModifierKeys == Keys.Control)
            {
                MouseWheelX(env_data.WheelOpCtrl, env_data.WheelOpCtrlReverse, sender, e);
                return;
            }

            MouseWheelX(env_data.WheelOp, env_data.WheelOpReverse, sender, e);
        }

        /// <summary>
        /// マウスホイールの実行(汎用)
        /// </summary>
        protected void MouseWheelX(EnvironmentData.MouseWheelOperations mwop, bool isReverse, object sender, MouseEventArgs e)
        {
            // Each wheel setting maps to vertical scroll, horizontal scroll or zoom; any other
            // value ignores the wheel.
            switch (mwop)
            {
                case EnvironmentData.MouseWheelOperations.VScroll:
                    MouseWheelVert(isReverse, sender, e);
                    break;
                case EnvironmentData.MouseWheelOperations.HScroll:
                    MouseWheelHoriz(isReverse, sender, e);
                    break;
                case EnvironmentData.MouseWheelOperations.Zoom:
                    MouseWheelZoom(isReverse, sender, e);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// マウスホイールの実行 垂直スクロール
        /// </summary>
        protected void MouseWheelVert(bool isReverse, object sender, MouseEventArgs e)
        {
            // Wheel deltas smaller than one 120 notch are ignored rather than built up.
            if (Math.Abs(e.Delta) < 120)
                return;

            // One notch scrolls by the scroll bar's SmallChange.
            int step = drawingGridView1.Decorator.VScroll.SmallChange;
            int del;
            if (isReverse)
            {
                // Integer division counts whole notches. Example: Delta 240 with SmallChange 10
                // gives 2 notches, so -20 normally or +20 when reversed; Delta 180 counts as 1
                // notch.
                del = e.Delta / 120 * step;
            }
            else
            {
                del = -(e.Delta / 120) * step;
            }

            // Only Y moves; the shift is relative to the current view position.
            drawingGridView1.SetViewPositionDelt(new Point(0, del));
        }

        /// <summary>
        /// マウスホイールの実行 横スクロール
        /// </summary>
        protected void MouseWheelHoriz(bool isReverse, object sender, MouseEventArgs e)
        {
            // Same notch rule as the vertical case.
            if (Math.Abs(e.Delta) < 120)
                return;

            int step = drawingGridView1.Decorator.HScroll.SmallChange;
            int del;
            if (isReverse)
            {
                // Example: Delta -120 with SmallChange 16 gives -16 when reversed and +16
                // normally.
                del = e.Delta / 120 * step;
            }
            else
            {
                del = -(e.Delta / 120) * step;
            }

            // Only X moves.
            drawingGridView1.SetViewPositionDelt(new Point(del, 0));
        }

        /// <summary>
        /// マウスホイールの実行 ズーム
        /// </summary>
        protected void MouseWheelZoom(bool isReverse, object sender, MouseEventArgs e)
        {
            // Only the sign matters: any non-zero delta performs one zoom step, whatever its size.
            int del = e.Delta;
            if (isReverse) del = -del;

            if (del > 0)
            {
                Point base_pos = e.Location;
                // The logical point under the cursor is recorded before zooming, so the view can
                // be moved back to keep that point under the cursor.
                Point backup = drawingGridView1.LogicalUnitScaling.DP2LP(base_pos);
                drawingGridView1.ZoomIn();
                Point rewind = drawingGridView1.LogicalUnitScaling.DP2LP(base_pos);
                // Example: the cursor maps to logical (1000,500) before zoom-in and (900,450)
                // after, so the view shifts by (100,50) and (1000,500) is under the cursor again.
                Point pos_delt = new Point(backup.X - rewind.X, backup.Y - rewind.Y);
                drawingGridView1.SetViewPositionDelt(pos_delt);
            }
            else if (del < 0)
            {
                Point base_pos = e.Location;
                Point backup = drawingGridView1.LogicalUnitScaling.DP2LP(base_pos);
                // Zoom-out uses the same anchoring as zoom-in.
                drawingGridView1.ZoomOut();
                Point rewind = drawingGridView1.LogicalUnitScaling.DP2LP(base_pos);
                Point pos_delt = new Point(backup.X - rewind.X, backup.Y - rewind.Y);
                drawingGridView1.SetViewPositionDelt(pos_delt);
            }
        }

        private void viewCtrl_KeyDown(object sender, KeyEventArgs e)
        {
            Keys keyDat = e.KeyCode;
            switch (keyDat)
            {
                // Enter on the drawing surface starts in-place text editing in the view.
                case Keys.Return:
                    if (null != view)
                        view.EditText();
                    break;
                default:
                    break;
            }
        }

        private void textboxDyna_KeyDown(object sender, KeyEventArgs e)
        {
            Keys keyDat = e.KeyCode;
            switch (keyDat)
            {
                // Enter in the in-place editor ends editing, passing false to EditTextEnd.
                case Keys.Return:
                    if (null != view)
                        view.EditTextEnd( false );
                    break;
                default:
                    break;
            }
        }

        #endregion

        /// <summary>
        /// 環境設定
        /// </summary>
        private void menuToolEnvironment_Click(object sender, EventArgs e)
        {
            using (EnvironmentForm dlg = new EnvironmentForm())
            {
                // The dialog edits a copy of the values and writes them back into env_data only on
                // OK; the surface is then redrawn with the new settings.
                dlg.Setup(env_data);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    dlg.GetData(env_data);
                    view.DrawCtrl.Invalidate();
                }
            }
        }

        /// <summary>
        /// 拡大
        /// </summary>
        private void menuViewZoomIn_Click(object sender, EventArgs e)
        {
            // Zooms through the view's grid without cursor anchoring, unlike the wheel zoom.
            view.DrawView.ZoomIn();
        }

        /// <summary>
        /// 縮小
        /// </summary>
        private void menuViewZoomOut_Click(object sender, EventArgs e)
        {
            view.DrawView.ZoomOut();
        }

        /// <summary>
        /// ショートカット処理
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // While the in-place text editor is enabled, custom bindings are skipped so keys such
            // as copy or delete act on the text instead of the shapes.
            if (this.drawingGridView1.TextBoxDynamic.Enabled)
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }

            // A bound shortcut returns true so the key is consumed and does not also reach the
            // focused control.
            if (KeyBind.IsExistShortcut(keyData))
            {
                // A binding whose command has no case below falls through to the base handling.
                ShortcutCommand.Coms com;
                com = KeyBind.GetShortcutCommand(keyData);
                switch (com)
                {
                    case ShortcutCommand.Coms.FileNew:
                        menuFileNew_Click( null, null );
                        return true;
                    case ShortcutCommand.Coms.FileOpen:
                        menuFileOpen_Click( null, null );
                        return true;
                    case ShortcutCommand.Coms.FileSave:
                        // The save result is ignored here; FileSave shows its own error messages.
                        FileSave();
                        return true;
                    case ShortcutCommand.Coms.FileSaveAs:
                        FileSaveAs();
                        return true;
                    case ShortcutCommand.Coms.EditCopy:
                        view.Copy();
                        return true;
                    case ShortcutCommand.Coms.EditPaste:
                        // Paste, undo and redo check their availability first but still return
                        // true, so the key is consumed even when nothing happens.
                        if (view.CanPaste())
                            view.Paste(this.Handle);
                        return true;
                    case ShortcutCommand.Coms.EditCut:
                        // Cut is copy then delete, the same order as the menu handler.
                        view.Copy();
                        view.ShapeDelete();
                        return true;
                    case ShortcutCommand.Coms.EditUndo:
                        if (controller.IsUndoable)
                            controller.Undo();
                        return true;
                    case ShortcutCommand.Coms.EditRedo:
                        if (controller.IsRedoable)
                            controller.Redo();
                        return true;
                    case ShortcutCommand.Coms.EditDelete:
                        view.ShapeDelete();
                        return true;
                    case ShortcutCommand.Coms.EditProp:
                        view.ShapeProperty();
                        return true;
                    case ShortcutCommand.Coms.EditMoveFront:
                        view.ShapeZMoveTop();
                        return true;
                    case ShortcutCommand.Coms.EditMoveBack:
                        view.ShapeZMoveBack();
                        return true;
                    case ShortcutCommand.Coms.EditCustomData:
                        view.ShapeCustomData();
                        return true;
                    case ShortcutCommand.Coms.ViewZoomIn:
                        view.DrawView.ZoomIn();
                        return true;
                    case ShortcutCommand.Coms.ViewZoomOut:
                        view.DrawView.ZoomOut();
                        return true;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// 印刷ドキュメントのページ状態
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            // The original transform is saved and restored at the end, so changes to the page
            // transform do not leak out.
            Matrix old_mat = e.Graphics.Transform;
            using (Matrix work_mat = new Matrix())
            {
                #region 各ページの印刷可能領域の左上を0,0にする


                SizeF zscale;
                // Builds the scale from device DPI to the Himetric logical unit, so later values
                // can be given in that unit.
                zscale = LogicalUnitScalingBase.MakeLogicalUnitScaleFromDpi(e.Graphics.DpiX, e.Graphics.DpiY, LogicalUnitScalingBase.LogicalUnit.Himetric);
                work_mat.Scale(zscale.Width, zscale.Height);                                    //! MM単位
                // HardMarginX and HardMarginY are in hundredths of an inch; multiplying by 25.4
                // gives hundredths of a millimetre. Example: 25 (a quarter inch) becomes 635.
                float _hmx = e.PageSettings.HardMarginX;
                float _hmy = e.PageSettings.HardMarginY;
                _hmx *= 25.4f;
                _hmy *= 25.4f;

                // The hard-margin shift is applied only for real printing. In preview the Graphics
                // origin is already the page corner, so shifting would move the drawing.
                if (sender is PrintDocument &&
                    !((PrintDocument)sender).PrintController.IsPreview)
                {
                    work_mat.Translate(-_hmx, -_hmy);                                       //! ハードマージン補正
                }


                // PageBounds is also in hundredths of an inch. Example: an A4 portrait width of
                // 827 becomes about 21005.8.
                float paper_w = e.PageBounds.Size.Width;
                float paper_h = e.PageBounds.Size.Height;
                paper_w *= 25.4f;
                paper_h *= 25.4f;

                // Matrix calls prepend by default, so a point goes through these steps in reverse:
                // the page-to-paper scale first, then the document margin offset, then the
                // hard-margin offset, then the unit scale.
                work_mat.Translate(model.PageSize.Margin.Left, model.PageSize.Margin.Top);             //! マージン補正
                float rect_w = model.PageSize.PageRect.Width;
                float rect_h = model.PageSize.PageRect.Height;
                // The document's page rectangle is stretched to the paper. Example: a paper width
                // of 21005.8 over a PageRect width of 21000 gives an X scale of about 1.0003.
                work_mat.Scale(paper_w / rect_w, paper_h / rect_h);                 //! 張り付け位置に合わせ拡大
                // With Pixel as the page unit, the transform alone decides how logical units map
                // onto the device.
                e.Graphics.PageUnit = GraphicsUnit.Pixel;               //!< 作業単位をピクセルにする
                e.Graphics.Transform = work_mat;

                //!<   印刷
                view.Print(e.Graphics);
                #endregion

                // Restored so anything drawing after the view uses the Graphics as the print
                // system set it up.
                e.Graphics.Transform = old_mat;
            }
        }

        /// <summary>
        /// 印刷の実行
        /// </summary>
        public void PrintDraw()
        {
            // Orientation and margins are copied from the document's page setting into the print
            // defaults before each print.
            var set = printDocument1.DefaultPageSettings;
            set.Landscape = model.PageSize.Landscape;
            set.Margins = model.PageSize.Margin;
            // Printing calls printDocument1_PrintPage, whose controller reports IsPreview false.
            printDocument1.Print();
        }

        /// <summary>
        /// 印刷プレビューの表示
        /// </summary>
        public void PrintPreview()
        {
            // Same setup as PrintDraw. The preview dialog's Document is printDocument1, so the
            // same PrintPage handler renders the preview with IsPreview true.
            var set = printDocument1.DefaultPageSettings;
            set.Landscape = model.PageSize.Landscape;
            set.Margins = model.PageSize.Margin;
            printPreviewDialog1.ShowDialog();
        }

        private void menuViewToolbarStd_Click(object sender, EventArgs e)
        {
            // Toggles visibility; the View menu's check marks are refreshed when that submenu
            // opens.
            toolStripStd.Visible = !toolStripStd.Visible;
        }

        private void menuViewToolbarShape_Click(object sender, EventArgs e)
        {
            toolStripTmpl.Visible = !toolStripTmpl.Visible;
        }

        private void menuEdit_DropDownOpening(object sender, EventArgs e)
        {
            // Any in-place text edit is ended before the enable states below are read.
            view.EditTextEnd( false );

            // Undo and redo follow the controller's history.
            menuEditUndo.Enabled = controller.IsUndoable;
            menuEditRedo.Enabled = controller.IsRedoable;
            bool is_select;
            is_select = view.IsSelectingShape;
            menuEditCut.Enabled = is_select;
            menuEditCopy.Enabled = is_select;
            menuEditPaste.Enabled = view.CanPaste();                                //!< ドローツールデータ、ビットマップ、Enhメタ
            menuEditPasteAs.Enabled = view.CanPaste();                              //!< ドローツールデータ、ビットマップ、Enhメタ
            // Metafile copy needs only a non-empty document, because with no selection it copies
            // all shapes.
            menuEditCopyMetafile.Enabled = ( 0 < this.model.DocShapes.Seq.Count );
            menuEditDelete.Enabled = is_select;
            menuEditShapeToFront.Enabled = is_select;
            menuEditShapeToBack.Enabled = is_select;
            // Properties and custom data apply to one shape, so they need a single selected shape.
            menuEditShapeProp.Enabled = view.IsSelectingSingleShape;                //!< 現在は選択設定の時のみ
            menuEditCustomData.Enabled = view.IsSelectingSingleShape;               //!< 現在は選択設定の時のみ
        }

        private void menuViewToolbar_DropDownOpening(object sender, EventArgs e)
        {
            // The check marks mirror the current visibility of each strip.
            menuViewToolbarStd.Checked = toolStripStd.Visible;
            menuViewToolbarShape.Checked = toolStripTmpl.Visible;
        }

        private void menuFileExit_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which shows the save prompt and may cancel the exit.
            this.Close();
        }

        #region ドラッグ＆ドロップ

        private void MainForm_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted on the form; other data keeps the default no-drop
            // effect.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void MainForm_DragDrop(object sender, DragEventArgs e)
        {
            // The file list is read before the save prompt; only the first dropped file is opened,
            // the rest are ignored.
            string[] str = (string[])e.Data.GetData(DataFormats.FileDrop);
            MvccConst.SaveResults save_results = FileModifiedSave();

            if (save_results == MvccConst.SaveResults.Failuer ||
                save_results == MvccConst.SaveResults.Cancel)
                return;

            // The rest of the list is ignored, so one drop opens one document.
            FileOpen(str[0]);
        }

        private void drawingGridView1_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // File drops on the drawing area are handled by the form; all other data goes to
                // the view.
                e.Effect = DragDropEffects.Copy;
                return;
            }

            // The view decides the drop effect for data that is not a file list.
            view.OnDragEnter(sender, e);
        }

        private void drawingGridView1_DragDrop(object sender, DragEventArgs e)
        {
            // ファイルのドロップはファイルを開く
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Same path as a drop on the form: save prompt, then open only the first file.
                string[] str = (string[])e.Data.GetData(DataFormats.FileDrop);
                MvccConst.SaveResults save_results = FileModifiedSave();

                if (save_results == MvccConst.SaveResults.Failuer ||
                    save_results == MvccConst.SaveResults.Cancel)
                    return;

                FileOpen(str[0]);
                return;
            }

            // ビュー内へのデータドロップ
            view.OnDragDrop(sender, e);

            // After a drop into the view, focus goes to the drawing control so its key handling
            // receives input.
            drawingGridView1.DrawingControl.Focus();
        }

        #endregion

        /// <summary>
        /// カスタムデータの一覧
        /// </summary>
        private void menuViewCustomList_Click(object sender, EventArgs e)
        {
            using (var dlg = new Beldavia.BeldaviaDataUIs.CustomDataListForm())
            {
                // Setup returns false when no shape has editable custom data, and a message box is
                // shown instead of the dialog.
                if (dlg.Setup(model.DocShapes))   //!< 編集出来るのがあるかどうか
                {
                    // Restores the dialog's saved placement on load and saves it again on closing,
                    // through the same env_data entry.
                    dlg.Load += (s, e2) =>
                    {
                        env_data.CustomDataListFormSetting.SetTo(dlg);
                    };

                    dlg.FormClosing += (s, e2) =>
                    {
                        env_data.CustomDataListFormSetting.SetFrom(dlg);
                    };

                    // Changes reach the model only on OK, as one controller update.
                    if (DialogResult.OK == dlg.ShowDialog())
                    {
                        var data_list = dlg.GetData();
                        controller.CustomDatasUpdate(data_list);
                    }
                }
                else
                {
                    MessageBox.Show("カスタムデータはありません", "アイエスドローツール");
                }
            }
        }

        /// <summary>
        /// 文字列シェイプの一覧
        /// </summary>
        private void menuViewShapeTextList_Click(object sender, EventArgs e)
        {
            using (var dlg = new Beldavia.BeldaviaDataUIs.ShapeTextListForm())
            {
                // Setup returns false when no shape has text to list.
                if (dlg.Setup(model.DocShapes.Dic)) //!< 表示出来るのがあるかどうか
                {
                    dlg.Load += (s, e2) =>
                    {
                        env_data.ShapeTextListFormSetting.SetTo(dlg);
                    };

                    dlg.FormClosing += (s, e2) =>
                    {
                        env_data.ShapeTextListFormSetting.SetFrom(dlg);
                    };

                    // Apply can fire several times while the dialog is open; each time the current
                    // list goes to the controller, and the dialog's own result is ignored.
                    dlg.Apply += delegate(){
                        var data_list = dlg.GetData();
                        controller.ShapesUpdateText(data_list);
                    };

                    dlg.ShowDialog();
                }
                else
                {
                    MessageBox.Show("文字列シェイプはありません", "アイエスドローツール");
                }
            }
        }

        /// <summary>
        /// バージョン情報
        /// </summary>
        private void menuHelpVer_Click(object sender, EventArgs e)
        {
            // Modal dialog, disposed when it closes.
            using (var dlg = new VerForm())
            {
                dlg.ShowDialog();
            }
        }

        #region キーの設定

        /// <summary>
        /// キーの設定
        /// </summary>
        private void menuToolKeySetting_Click(object sender, EventArgs e)
        {
            using (var dlg = new KeyCustomizeForm())
            {
                // The dialog starts from the current bindings. On OK they are replaced as a whole
                // and the menu display strings are rebuilt.
                dlg.SetUI(KeyBind);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    KeyBind = dlg.GetData();
                    UpdateShortcut();
                }
            }
        }
        #endregion

        /// <summary>
        /// 編集用テキストボックスの終端指定
        /// </summary>
        private void menuXXX_DropDownOpening_TextBoxEnable(object sender, EventArgs e)
        {
            // Wired to the File, View, Tool and Help menus, so opening any of them ends in-place
            // text editing first.
            view.EditTextEnd( false );
        }


        /// <summary>
        /// PDFデータ取り込み
        /// </summary>
        private void menuToolImportPdf_Click(object sender, EventArgs e)
        {
            using (var pdf = new PdfPageSelectDlg())
            {
                // A result of 0 from OpenPdf aborts the import before the page dialog is shown.
                if (0 == pdf.OpenPdf( this, "error" ) )
                    return;
                pdf.Init();
                pdf.StartPosition = FormStartPosition.CenterParent;
                if (pdf.ShowDialog(this) == DialogResult.OK)
                {
                    // The chosen page image goes to the view with its size in millimetres and its
                    // page number.
                    view.ImportPDF( pdf.PdfImage, pdf.PdfWidthMM, pdf.PdfHeightMM, pdf.PdfPageNo );
                }
            }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, which holds the two context menus; base
            // Dispose handles the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. Points to note: the toolbar buttons and context menu items
        /// reuse the main menu's Click handlers; menuShape is created disabled and hidden;
        /// AllowDrop is set on both the form and the drawing grid; the grid's PageArea starts at
        /// 29700 by 21000.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelMsg = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileDocSize = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFilePrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFilePrint = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuEditCut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditCopyMetafile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditPasteAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuEditShapeToFront = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditShapeToBack = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditShapeProp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditCustomData = new System.Windows.Forms.ToolStripMenuItem();
            this.menuView = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewZoomIn = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewZoomOut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.menuViewToolbar = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewToolbarStd = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewToolbarShape = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.menuViewCustomList = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewShapeTextList = new System.Windows.Forms.ToolStripMenuItem();
            this.menuShape = new System.Windows.Forms.ToolStripMenuItem();
            this.menuShapeSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuShapeLines = new System.Windows.Forms.ToolStripMenuItem();
            this.menuShapeCurve = new System.Windows.Forms.ToolStripMenuItem();
            this.menuShapePolygon = new System.Windows.Forms.ToolStripMenuItem();
            this.menuShapeClosedCurve = new System.Windows.Forms.ToolStripMenuItem();
            this.menuShapeRect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuShapeEllipse = new System.Windows.Forms.ToolStripMenuItem();
            this.menuShapeTextRect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuShapeTextLine = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTool = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToolImportPdf = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.menuToolEnvironment = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToolKeySetting = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpVer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.drawingGridView1 = new WelmeRex.GuiLib.DrawingGrids.DrawingGridView();
            this.toolStripTmpl = new System.Windows.Forms.ToolStrip();
            this.toolStripStd = new System.Windows.Forms.ToolStrip();
            this.toolFileOpen = new System.Windows.Forms.ToolStripButton();
            this.toolFileSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolEditCut = new System.Windows.Forms.ToolStripButton();
            this.toolEditCopy = new System.Windows.Forms.ToolStripButton();
            this.toolEditPaste = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolViewZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolViewZoomOut = new System.Windows.Forms.ToolStripButton();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.contextMenuStripSel = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmenuSelCut = new System.Windows.Forms.ToolStripMenuItem();
            this.cmenuSelCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.cmenuSelPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.cmenuSelMoveFront = new System.Windows.Forms.ToolStripMenuItem();
            this.cmenuSelMoveBack = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.cmenuSelDrawProp = new System.Windows.Forms.ToolStripMenuItem();
            this.cmenuSelCustomData = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripNoSel = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmenuNoSelPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.LeftToolStripPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.toolStripStd.SuspendLayout();
            this.contextMenuStripSel.SuspendLayout();
            this.contextMenuStripNoSel.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelMsg});
            this.statusStrip1.Location = new System.Drawing.Point(0, 251);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(405, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabelMsg
            // 
            this.toolStripStatusLabelMsg.Name = "toolStripStatusLabelMsg";
            this.toolStripStatusLabelMsg.Size = new System.Drawing.Size(0, 17);
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuEdit,
            this.menuView,
            this.menuShape,
            this.menuTool,
            this.menuHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(405, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFileNew,
            this.menuFileDocSize,
            this.menuFileOpen,
            this.menuFileSave,
            this.menuFileSaveAs,
            this.toolStripMenuItem3,
            this.menuFilePrintPreview,
            this.menuFilePrint,
            this.toolStripMenuItem4,
            this.menuFileExit});
            this.menuFile.Name = "menuFile";
            this.menuFile.Size = new System.Drawing.Size(67, 20);
            this.menuFile.Text = "ファイル(&F)";
            this.menuFile.DropDownOpening += new System.EventHandler(this.menuXXX_DropDownOpening_TextBoxEnable);
            // 
            // menuFileNew
            // 
            this.menuFileNew.Name = "menuFileNew";
            this.menuFileNew.Size = new System.Drawing.Size(183, 22);
            this.menuFileNew.Text = "新規作成(&N)";
            this.menuFileNew.Click += new System.EventHandler(this.menuFileNew_Click);
            // 
            // menuFileDocSize
            // 
            this.menuFileDocSize.Name = "menuFileDocSize";
            this.menuFileDocSize.Size = new System.Drawing.Size(183, 22);
            this.menuFileDocSize.Text = "ページサイズ設定(&D)...";
            this.menuFileDocSize.Click += new System.EventHandler(this.menuFileDocSize_Click);
            // 
            // menuFileOpen
            // 
            this.menuFileOpen.Name = "menuFileOpen";
            this.menuFileOpen.Size = new System.Drawing.Size(183, 22);
            this.menuFileOpen.Text = "開く(&O)...";
            this.menuFileOpen.Click += new System.EventHandler(this.menuFileOpen_Click);
            // 
            // menuFileSave
            // 
            this.menuFileSave.Name = "menuFileSave";
            this.menuFileSave.Size = new System.Drawing.Size(183, 22);
            this.menuFileSave.Text = "上書き保存(&S)";
            this.menuFileSave.Click += new System.EventHandler(this.menuFileSave_Click);
            // 
            // menuFileSaveAs
            // 
            this.menuFileSaveAs.Name = "menuFileSaveAs";
            this.menuFileSaveAs.Size = new System.Drawing.Size(183, 22);
            this.menuFileSaveAs.Text = "名前をつけて保存(&A)...";
            this.menuFileSaveAs.Click += new System.EventHandler(this.menuFileSaveAs_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(180, 6);
            // 
            // menuFilePrintPreview
            // 
            this.menuFilePrintPreview.Name = "menuFilePrintPreview";
            this.menuFilePrintPreview.Size = new System.Drawing.Size(183, 22);
            this.menuFilePrintPreview.Text = "印刷プレビュー(&V)...";
            this.menuFilePrintPreview.Click += new System.EventHandler(this.menuFilePrintPreview_Click);
            // 
            // menuFilePrint
            // 
            this.menuFilePrint.Name = "menuFilePrint";
            this.menuFilePrint.Size = new System.Drawing.Size(183, 22);
            this.menuFilePrint.Text = "印刷(&P)";
            this.menuFilePrint.Click += new System.EventHandler(this.menuFilePrint_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(180, 6);
            // 
            // menuFileExit
            // 
            this.menuFileExit.Name = "menuFileExit";
            this.menuFileExit.Size = new System.Drawing.Size(183, 22);
            this.menuFileExit.Text = "終了(&X)";
            this.menuFileExit.Click += new System.EventHandler(this.menuFileExit_Click);
            // 
            // menuEdit
            // 
            this.menuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuEditUndo,
            this.menuEditRedo,
            this.toolStripMenuItem1,
            this.menuEditCut,
            this.menuEditCopy,
            this.menuEditPaste,
            this.menuEditDelete,
            this.menuEditCopyMetafile,
            this.menuEditPasteAs,
            this.toolStripMenuItem2,
            this.menuEditShapeToFront,
            this.menuEditShapeToBack,
            this.menuEditShapeProp,
            this.menuEditCustomData});
            this.menuEdit.Name = "menuEdit";
            this.menuEdit.Size = new System.Drawing.Size(57, 20);
            this.menuEdit.Text = "編集(&E)";
            this.menuEdit.DropDownOpening += new System.EventHandler(this.menuEdit_DropDownOpening);
            // 
            // menuEditUndo
            // 
            this.menuEditUndo.Name = "menuEditUndo";
            this.menuEditUndo.Size = new System.Drawing.Size(214, 22);
            this.menuEditUndo.Text = "元に戻す(&U)";
            this.menuEditUndo.Click += new System.EventHandler(this.menuEditUndo_Click);
            // 
            // menuEditRedo
            // 
            this.menuEditRedo.Name = "menuEditRedo";
            this.menuEditRedo.Size = new System.Drawing.Size(214, 22);
            this.menuEditRedo.Text = "やり直し(&R)";
            this.menuEditRedo.Click += new System.EventHandler(this.menuEditRedo_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(211, 6);
            // 
            // menuEditCut
            // 
            this.menuEditCut.Name = "menuEditCut";
            this.menuEditCut.Size = new System.Drawing.Size(214, 22);
            this.menuEditCut.Text = "切り取り(&T)";
            this.menuEditCut.Click += new System.EventHandler(this.menuEditCut_Click);
            // 
            // menuEditCopy
            // 
            this.menuEditCopy.Name = "menuEditCopy";
            this.menuEditCopy.Size = new System.Drawing.Size(214, 22);
            this.menuEditCopy.Text = "コピー(&C)";
            this.menuEditCopy.Click += new System.EventHandler(this.menuEditCopy_Click);
            // 
            // menuEditPaste
            // 
            this.menuEditPaste.Name = "menuEditPaste";
            this.menuEditPaste.Size = new System.Drawing.Size(214, 22);
            this.menuEditPaste.Text = "貼り付け(&P)";
            this.menuEditPaste.Click += new System.EventHandler(this.menuEditPaste_Click);
            // 
            // menuEditDelete
            // 
            this.menuEditDelete.Name = "menuEditDelete";
            this.menuEditDelete.Size = new System.Drawing.Size(214, 22);
            this.menuEditDelete.Text = "削除(&D)";
            this.menuEditDelete.Click += new System.EventHandler(this.menuEditDelete_Click);
            // 
            // menuEditCopyMetafile
            // 
            this.menuEditCopyMetafile.Name = "menuEditCopyMetafile";
            this.menuEditCopyMetafile.Size = new System.Drawing.Size(214, 22);
            this.menuEditCopyMetafile.Text = "メタファイルコピー(&M)";
            this.menuEditCopyMetafile.Click += new System.EventHandler(this.menuEditCopyMetafile_Click);
            // 
            // menuEditPasteAs
            // 
            this.menuEditPasteAs.Name = "menuEditPasteAs";
            this.menuEditPasteAs.Size = new System.Drawing.Size(214, 22);
            this.menuEditPasteAs.Text = "形式を選択して貼り付け(&A)...";
            this.menuEditPasteAs.Click += new System.EventHandler(this.menuEditPasteAs_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(211, 6);
            // 
            // menuEditShapeToFront
            // 
            this.menuEditShapeToFront.Name = "menuEditShapeToFront";
            this.menuEditShapeToFront.Size = new System.Drawing.Size(214, 22);
            this.menuEditShapeToFront.Text = "最前面へ移動(&F)";
            this.menuEditShapeToFront.Click += new System.EventHandler(this.menuEditShapeToFront_Click);
            // 
            // menuEditShapeToBack
            // 
            this.menuEditShapeToBack.Name = "menuEditShapeToBack";
            this.menuEditShapeToBack.Size = new System.Drawing.Size(214, 22);
            this.menuEditShapeToBack.Text = "最背面へ移動(&B)";
            this.menuEditShapeToBack.Click += new System.EventHandler(this.menuEditShapeToBack_Click);
            // 
            // menuEditShapeProp
            // 
            this.menuEditShapeProp.Name = "menuEditShapeProp";
            this.menuEditShapeProp.Size = new System.Drawing.Size(214, 22);
            this.menuEditShapeProp.Text = "描画設定(&S)...";
            this.menuEditShapeProp.Click += new System.EventHandler(this.menuEditShapeProp_Click);
            // 
            // menuEditCustomData
            // 
            this.menuEditCustomData.Name = "menuEditCustomData";
            this.menuEditCustomData.Size = new System.Drawing.Size(214, 22);
            this.menuEditCustomData.Text = "カスタムデータ設定(&G)...";
            this.menuEditCustomData.Click += new System.EventHandler(this.menuEditCustomData_Click);
            // 
            // menuView
            // 
            this.menuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuViewZoomIn,
            this.menuViewZoomOut,
            this.toolStripMenuItem5,
            this.menuViewToolbar,
            this.toolStripMenuItem8,
            this.menuViewCustomList,
            this.menuViewShapeTextList});
            this.menuView.Name = "menuView";
            this.menuView.Size = new System.Drawing.Size(58, 20);
            this.menuView.Text = "表示(&V)";
            this.menuView.DropDownOpening += new System.EventHandler(this.menuXXX_DropDownOpening_TextBoxEnable);
            // 
            // menuViewZoomIn
            // 
            this.menuViewZoomIn.Name = "menuViewZoomIn";
            this.menuViewZoomIn.Size = new System.Drawing.Size(191, 22);
            this.menuViewZoomIn.Text = "拡大(&I)";
            this.menuViewZoomIn.Click += new System.EventHandler(this.menuViewZoomIn_Click);
            // 
            // menuViewZoomOut
            // 
            this.menuViewZoomOut.Name = "menuViewZoomOut";
            this.menuViewZoomOut.Size = new System.Drawing.Size(191, 22);
            this.menuViewZoomOut.Text = "縮小(&O)";
            this.menuViewZoomOut.Click += new System.EventHandler(this.menuViewZoomOut_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(188, 6);
            // 
            // menuViewToolbar
            // 
            this.menuViewToolbar.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuViewToolbarStd,
            this.menuViewToolbarShape});
            this.menuViewToolbar.Name = "menuViewToolbar";
            this.menuViewToolbar.Size = new System.Drawing.Size(191, 22);
            this.menuViewToolbar.Text = "ツールバー(&T)";
            this.menuViewToolbar.DropDownOpening += new System.EventHandler(this.menuViewToolbar_DropDownOpening);
            // 
            // menuViewToolbarStd
            // 
            this.menuViewToolbarStd.Name = "menuViewToolbarStd";
            this.menuViewToolbarStd.Size = new System.Drawing.Size(114, 22);
            this.menuViewToolbarStd.Text = "標準(&S)";
            this.menuViewToolbarStd.Click += new System.EventHandler(this.menuViewToolbarStd_Click);
            // 
            // menuViewToolbarShape
            // 
            this.menuViewToolbarShape.Name = "menuViewToolbarShape";
            this.menuViewToolbarShape.Size = new System.Drawing.Size(114, 22);
            this.menuViewToolbarShape.Text = "図形(&D)";
            this.menuViewToolbarShape.Click += new System.EventHandler(this.menuViewToolbarShape_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(188, 6);
            // 
            // menuViewCustomList
            // 
            this.menuViewCustomList.Name = "menuViewCustomList";
            this.menuViewCustomList.Size = new System.Drawing.Size(191, 22);
            this.menuViewCustomList.Text = "カスタムデータ一覧(&L)...";
            this.menuViewCustomList.Click += new System.EventHandler(this.menuViewCustomList_Click);
            // 
            // menuViewShapeTextList
            // 
            this.menuViewShapeTextList.Name = "menuViewShapeTextList";
            this.menuViewShapeTextList.Size = new System.Drawing.Size(191, 22);
            this.menuViewShapeTextList.Text = "シェイプテキスト一覧(&T)...";
            this.menuViewShapeTextList.Click += new System.EventHandler(this.menuViewShapeTextList_Click);
            // 
            // menuShape
            // 
            this.menuShape.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuShapeSelect,
            this.menuShapeLines,
            this.menuShapeCurve,
            this.menuShapePolygon,
            this.menuShapeClosedCurve,
            this.menuShapeRect,
            this.menuShapeEllipse,
            this.menuShapeTextRect,
            this.menuShapeTextLine});
            this.menuShape.Enabled = false;
            this.menuShape.Name = "menuShape";
            this.menuShape.Size = new System.Drawing.Size(57, 20);
            this.menuShape.Text = "図形(&S)";
            this.menuShape.Visible = false;
            // 
            // menuShapeSelect
            // 
            this.menuShapeSelect.Name = "menuShapeSelect";
            this.menuShapeSelect.Size = new System.Drawing.Size(154, 22);
            this.menuShapeSelect.Text = "選択(&S)";
            this.menuShapeSelect.Click += new System.EventHandler(this.menuShapeSelect_Click);
            // 
            // menuShapeLines
            // 
            this.menuShapeLines.Name = "menuShapeLines";
            this.menuShapeLines.Size = new System.Drawing.Size(154, 22);
            this.menuShapeLines.Text = "直線・連続線(&L)";
            this.menuShapeLines.Click += new System.EventHandler(this.menuShapeLines_Click);
            // 
            // menuShapeCurve
            // 
            this.menuShapeCurve.Name = "menuShapeCurve";
            this.menuShapeCurve.Size = new System.Drawing.Size(154, 22);
            this.menuShapeCurve.Text = "曲線(&C)";
            this.menuShapeCurve.Click += new System.EventHandler(this.menuShapeCurve_Click);
            // 
            // menuShapePolygon
            // 
            this.menuShapePolygon.Name = "menuShapePolygon";
            this.menuShapePolygon.Size = new System.Drawing.Size(154, 22);
            this.menuShapePolygon.Text = "多角形(&P)";
            this.menuShapePolygon.Click += new System.EventHandler(this.menuShapePolygon_Click);
            // 
            // menuShapeClosedCurve
            // 
            this.menuShapeClosedCurve.Name = "menuShapeClosedCurve";
            this.menuShapeClosedCurve.Size = new System.Drawing.Size(154, 22);
            this.menuShapeClosedCurve.Text = "閉曲線(&C)";
            this.menuShapeClosedCurve.Click += new System.EventHandler(this.menuShapeClosedCurve_Click);
            // 
            // menuShapeRect
            // 
            this.menuShapeRect.Name = "menuShapeRect";
            this.menuShapeRect.Size = new System.Drawing.Size(154, 22);
            this.menuShapeRect.Text = "矩形(&R)";
            this.menuShapeRect.Click += new System.EventHandler(this.menuShapeRect_Click);
            // 
            // menuShapeEllipse
            // 
            this.menuShapeEllipse.Name = "menuShapeEllipse";
            this.menuShapeEllipse.Size = new System.Drawing.Size(154, 22);
            this.menuShapeEllipse.Text = "楕円(&E)";
            this.menuShapeEllipse.Click += new System.EventHandler(this.menuShapeEllipse_Click);
            // 
            // menuShapeTextRect
            // 
            this.menuShapeTextRect.Name = "menuShapeTextRect";
            this.menuShapeTextRect.Size = new System.Drawing.Size(154, 22);
            this.menuShapeTextRect.Text = "テキスト(&T)";
            this.menuShapeTextRect.Click += new System.EventHandler(this.menuShapeTextRect_Click);
            // 
            // menuShapeTextLine
            // 
            this.menuShapeTextLine.Name = "menuShapeTextLine";
            this.menuShapeTextLine.Size = new System.Drawing.Size(154, 22);
            this.menuShapeTextLine.Text = "回転テキスト(&T)";
            this.menuShapeTextLine.Click += new System.EventHandler(this.menuShapeTextLine_Click);
            // 
            // menuTool
            // 
            this.menuTool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuToolImportPdf,
            this.toolStripMenuItem9,
            this.menuToolEnvironment,
            this.menuToolKeySetting});
            this.menuTool.Name = "menuTool";
            this.menuTool.Size = new System.Drawing.Size(60, 20);
            this.menuTool.Text = "ツール(&T)";
            this.menuTool.DropDownOpening += new System.EventHandler(this.menuXXX_DropDownOpening_TextBoxEnable);
            // 
            // menuToolImportPdf
            // 
            this.menuToolImportPdf.Name = "menuToolImportPdf";
            this.menuToolImportPdf.Size = new System.Drawing.Size(145, 22);
            this.menuToolImportPdf.Text = "PDF挿入(&P)...";
            this.menuToolImportPdf.Click += new System.EventHandler(this.menuToolImportPdf_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(142, 6);
            // 
            // menuToolEnvironment
            // 
            this.menuToolEnvironment.Name = "menuToolEnvironment";
            this.menuToolEnvironment.Size = new System.Drawing.Size(145, 22);
            this.menuToolEnvironment.Text = "環境設定(&E)...";
            this.menuToolEnvironment.Click += new System.EventHandler(this.menuToolEnvironment_Click);
            // 
            // menuToolKeySetting
            // 
            this.menuToolKeySetting.Name = "menuToolKeySetting";
            this.menuToolKeySetting.Size = new System.Drawing.Size(145, 22);
            this.menuToolKeySetting.Text = "キー設定(&K)...";
            this.menuToolKeySetting.Click += new System.EventHandler(this.menuToolKeySetting_Click);
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHelpVer});
            this.menuHelp.Name = "menuHelp";
            this.menuHelp.Size = new System.Drawing.Size(65, 20);
            this.menuHelp.Text = "ヘルプ(&H)";
            this.menuHelp.DropDownOpening += new System.EventHandler(this.menuXXX_DropDownOpening_TextBoxEnable);
            // 
            // menuHelpVer
            // 
            this.menuHelpVer.Name = "menuHelpVer";
            this.menuHelpVer.Size = new System.Drawing.Size(166, 22);
            this.menuHelpVer.Text = "バージョン情報(&V)...";
            this.menuHelpVer.Click += new System.EventHandler(this.menuHelpVer_Click);
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.drawingGridView1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(379, 202);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // toolStripContainer1.LeftToolStripPanel
            // 
            this.toolStripContainer1.LeftToolStripPanel.Controls.Add(this.toolStripTmpl);
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 24);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(405, 227);
            this.toolStripContainer1.TabIndex = 2;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStripStd);
            // 
            // drawingGridView1
            // 
            this.drawingGridView1.AllowDrop = true;
            this.drawingGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.drawingGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drawingGridView1.Location = new System.Drawing.Point(0, 0);
            this.drawingGridView1.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.drawingGridView1.Name = "drawingGridView1";
            this.drawingGridView1.PageArea = new System.Drawing.Rectangle(0, 0, 29700, 21000);
            this.drawingGridView1.Size = new System.Drawing.Size(379, 202);
            this.drawingGridView1.TabIndex = 0;
            this.drawingGridView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.drawingGridView1_DragDrop);
            this.drawingGridView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.drawingGridView1_DragEnter);
            // 
            // toolStripTmpl
            // 
            this.toolStripTmpl.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripTmpl.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStripTmpl.Location = new System.Drawing.Point(0, 3);
            this.toolStripTmpl.Name = "toolStripTmpl";
            this.toolStripTmpl.Size = new System.Drawing.Size(26, 111);
            this.toolStripTmpl.TabIndex = 0;
            // 
            // toolStripStd
            // 
            this.toolStripStd.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripStd.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolFileOpen,
            this.toolFileSave,
            this.toolStripSeparator1,
            this.toolEditCut,
            this.toolEditCopy,
            this.toolEditPaste,
            this.toolStripSeparator2,
            this.toolViewZoomIn,
            this.toolViewZoomOut});
            this.toolStripStd.Location = new System.Drawing.Point(3, 0);
            this.toolStripStd.Name = "toolStripStd";
            this.toolStripStd.Size = new System.Drawing.Size(216, 25);
            this.toolStripStd.TabIndex = 0;
            // 
            // toolFileOpen
            // 
            this.toolFileOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolFileOpen.Image = global::WelmeRex.Beldavia.BeldaviaDrawTool.Properties.Resources.file_open;
            this.toolFileOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolFileOpen.Name = "toolFileOpen";
            this.toolFileOpen.Size = new System.Drawing.Size(23, 22);
            this.toolFileOpen.Text = "開く";
            this.toolFileOpen.Click += new System.EventHandler(this.menuFileOpen_Click);
            // 
            // toolFileSave
            // 
            this.toolFileSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolFileSave.Image = global::WelmeRex.Beldavia.BeldaviaDrawTool.Properties.Resources.file_save;
            this.toolFileSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolFileSave.Name = "toolFileSave";
            this.toolFileSave.Size = new System.Drawing.Size(23, 22);
            this.toolFileSave.Text = "保存";
            this.toolFileSave.Click += new System.EventHandler(this.menuFileSave_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolEditCut
            // 
            this.toolEditCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolEditCut.Image = global::WelmeRex.Beldavia.BeldaviaDrawTool.Properties.Resources.edit_cut;
            this.toolEditCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolEditCut.Name = "toolEditCut";
            this.toolEditCut.Size = new System.Drawing.Size(23, 22);
            this.toolEditCut.Text = "切り取り";
            this.toolEditCut.Click += new System.EventHandler(this.menuEditCut_Click);
            // 
            // toolEditCopy
            // 
            this.toolEditCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolEditCopy.Image = global::WelmeRex.Beldavia.BeldaviaDrawTool.Properties.Resources.edit_copy;
            this.toolEditCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolEditCopy.Name = "toolEditCopy";
            this.toolEditCopy.Size = new System.Drawing.Size(23, 22);
            this.toolEditCopy.Text = "コピー";
            this.toolEditCopy.Click += new System.EventHandler(this.menuEditCopy_Click);
            // 
            // toolEditPaste
            // 
            this.toolEditPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolEditPaste.Image = global::WelmeRex.Beldavia.BeldaviaDrawTool.Properties.Resources.edit_paste;
            this.toolEditPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolEditPaste.Name = "toolEditPaste";
            this.toolEditPaste.Size = new System.Drawing.Size(23, 22);
            this.toolEditPaste.Text = "貼り付け";
            this.toolEditPaste.Click += new System.EventHandler(this.menuEditPaste_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolViewZoomIn
            // 
            this.toolViewZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolViewZoomIn.Image = global::WelmeRex.Beldavia.BeldaviaDrawTool.Properties.Resources.zoom_in;
            this.toolViewZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolViewZoomIn.Name = "toolViewZoomIn";
            this.toolViewZoomIn.Size = new System.Drawing.Size(23, 22);
            this.toolViewZoomIn.Text = "拡大";
            this.toolViewZoomIn.Click += new System.EventHandler(this.menuViewZoomIn_Click);
            // 
            // toolViewZoomOut
            // 
            this.toolViewZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolViewZoomOut.Image = global::WelmeRex.Beldavia.BeldaviaDrawTool.Properties.Resources.zoom_out;
            this.toolViewZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolViewZoomOut.Name = "toolViewZoomOut";
            this.toolViewZoomOut.Size = new System.Drawing.Size(23, 22);
            this.toolViewZoomOut.Text = "縮小";
            this.toolViewZoomOut.Click += new System.EventHandler(this.menuViewZoomOut_Click);
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // contextMenuStripSel
            // 
            this.contextMenuStripSel.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.contextMenuStripSel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmenuSelCut,
            this.cmenuSelCopy,
            this.cmenuSelPaste,
            this.toolStripMenuItem7,
            this.cmenuSelMoveFront,
            this.cmenuSelMoveBack,
            this.toolStripMenuItem6,
            this.cmenuSelDrawProp,
            this.cmenuSelCustomData});
            this.contextMenuStripSel.Name = "contextMenuStripSel";
            this.contextMenuStripSel.Size = new System.Drawing.Size(186, 170);
            // 
            // cmenuSelCut
            // 
            this.cmenuSelCut.Name = "cmenuSelCut";
            this.cmenuSelCut.Size = new System.Drawing.Size(185, 22);
            this.cmenuSelCut.Text = "切り取り(&T)";
            this.cmenuSelCut.Click += new System.EventHandler(this.menuEditCut_Click);
            // 
            // cmenuSelCopy
            // 
            this.cmenuSelCopy.Name = "cmenuSelCopy";
            this.cmenuSelCopy.Size = new System.Drawing.Size(185, 22);
            this.cmenuSelCopy.Text = "コピー(&C)";
            this.cmenuSelCopy.Click += new System.EventHandler(this.menuEditCopy_Click);
            // 
            // cmenuSelPaste
            // 
            this.cmenuSelPaste.Name = "cmenuSelPaste";
            this.cmenuSelPaste.Size = new System.Drawing.Size(185, 22);
            this.cmenuSelPaste.Text = "貼り付け(&P)";
            this.cmenuSelPaste.Click += new System.EventHandler(this.menuEditPaste_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(182, 6);
            // 
            // cmenuSelMoveFront
            // 
            this.cmenuSelMoveFront.Name = "cmenuSelMoveFront";
            this.cmenuSelMoveFront.Size = new System.Drawing.Size(185, 22);
            this.cmenuSelMoveFront.Text = "最前面へ移動(&F)";
            this.cmenuSelMoveFront.Click += new System.EventHandler(this.menuEditShapeToFront_Click);
            // 
            // cmenuSelMoveBack
            // 
            this.cmenuSelMoveBack.Name = "cmenuSelMoveBack";
            this.cmenuSelMoveBack.Size = new System.Drawing.Size(185, 22);
            this.cmenuSelMoveBack.Text = "最背面へ移動(&B)";
            this.cmenuSelMoveBack.Click += new System.EventHandler(this.menuEditShapeToBack_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(182, 6);
            // 
            // cmenuSelDrawProp
            // 
            this.cmenuSelDrawProp.Name = "cmenuSelDrawProp";
            this.cmenuSelDrawProp.Size = new System.Drawing.Size(185, 22);
            this.cmenuSelDrawProp.Text = "描画設定(&S)...";
            this.cmenuSelDrawProp.Click += new System.EventHandler(this.menuEditShapeProp_Click);
            // 
            // cmenuSelCustomData
            // 
            this.cmenuSelCustomData.Name = "cmenuSelCustomData";
            this.cmenuSelCustomData.Size = new System.Drawing.Size(185, 22);
            this.cmenuSelCustomData.Text = "カスタムデータ設定(&G)...";
            this.cmenuSelCustomData.Click += new System.EventHandler(this.menuEditCustomData_Click);
            // 
            // contextMenuStripNoSel
            // 
            this.contextMenuStripNoSel.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.contextMenuStripNoSel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmenuNoSelPaste});
            this.contextMenuStripNoSel.Name = "contextMenuStripNoSel";
            this.contextMenuStripNoSel.Size = new System.Drawing.Size(131, 26);
            // 
            // cmenuNoSelPaste
            // 
            this.cmenuNoSelPaste.Name = "cmenuNoSelPaste";
            this.cmenuNoSelPaste.Size = new System.Drawing.Size(130, 22);
            this.cmenuNoSelPaste.Text = "貼り付け(&P)";
            this.cmenuNoSelPaste.Click += new System.EventHandler(this.menuEditPaste_Click);
            // 
            // MainForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(405, 273);
            this.Controls.Add(this.toolStripContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
            this.Text = "アイエスドローツール";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainForm_DragEnter);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.LeftToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.LeftToolStripPanel.PerformLayout();
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.toolStripStd.ResumeLayout(false);
            this.toolStripStd.PerformLayout();
            this.contextMenuStripSel.ResumeLayout(false);
            this.contextMenuStripNoSel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Controls created by InitializeComponent; handlers in this form reach them by these
        /// names.
        /// </summary>
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip toolStripStd;
        /// <summary>
        /// Drawing surface shared by every view that FileNew creates; its DrawingControl carries
        /// the mouse and key handlers.
        /// </summary>
        private WelmeRex.GuiLib.DrawingGrids.DrawingGridView drawingGridView1;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.ToolStripMenuItem menuFileNew;
        private System.Windows.Forms.ToolStripMenuItem menuFileOpen;
        private System.Windows.Forms.ToolStripMenuItem menuFileSave;
        private System.Windows.Forms.ToolStripMenuItem menuFileSaveAs;
        private System.Windows.Forms.ToolStripMenuItem menuEdit;
        private System.Windows.Forms.ToolStripMenuItem menuEditUndo;
        private System.Windows.Forms.ToolStripMenuItem menuEditRedo;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem menuEditCut;
        private System.Windows.Forms.ToolStripMenuItem menuEditCopy;
        private System.Windows.Forms.ToolStripMenuItem menuEditPaste;
        private System.Windows.Forms.ToolStripMenuItem menuEditDelete;
        private System.Windows.Forms.ToolStripMenuItem menuShape;
        private System.Windows.Forms.ToolStripMenuItem menuShapeSelect;
        private System.Windows.Forms.ToolStripMenuItem menuShapeLines;
        private System.Windows.Forms.ToolStripMenuItem menuShapeCurve;
        private System.Windows.Forms.ToolStripMenuItem menuShapePolygon;
        private System.Windows.Forms.ToolStripMenuItem menuShapeClosedCurve;
        private System.Windows.Forms.ToolStripMenuItem menuShapeRect;
        private System.Windows.Forms.ToolStripMenuItem menuShapeEllipse;
        private System.Windows.Forms.ToolStripMenuItem menuShapeTextRect;
        private System.Windows.Forms.ToolStripMenuItem menuShapeTextLine;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem menuEditShapeToFront;
        private System.Windows.Forms.ToolStripMenuItem menuEditShapeToBack;
        private System.Windows.Forms.ToolStripMenuItem menuEditShapeProp;
        private System.Windows.Forms.ToolStripMenuItem menuEditCopyMetafile;
        private System.Windows.Forms.ToolStripMenuItem menuEditPasteAs;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem menuFilePrintPreview;
        private System.Windows.Forms.ToolStripMenuItem menuFilePrint;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem menuFileExit;
        private System.Windows.Forms.ToolStripMenuItem menuView;
        private System.Windows.Forms.ToolStripMenuItem menuViewZoomIn;
        private System.Windows.Forms.ToolStripMenuItem menuViewZoomOut;
        private System.Windows.Forms.ToolStripMenuItem menuTool;
        private System.Windows.Forms.ToolStripMenuItem menuHelp;
        private System.Windows.Forms.ToolStripMenuItem menuToolEnvironment;
        private System.Windows.Forms.ToolStripMenuItem menuFileDocSize;
        /// <summary>
        /// Its PrintPage event renders pages both for printing and for printPreviewDialog1.
        /// </summary>
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Windows.Forms.ToolStrip toolStripTmpl;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem menuViewToolbar;
        private System.Windows.Forms.ToolStripMenuItem menuViewToolbarStd;
        private System.Windows.Forms.ToolStripMenuItem menuViewToolbarShape;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelMsg;
        /// <summary>
        /// Shown by viewCtrl_MouseDown when a shape is selected; contextMenuStripNoSel is shown
        /// otherwise.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStripSel;
        private System.Windows.Forms.ToolStripMenuItem cmenuSelDrawProp;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem cmenuSelCut;
        private System.Windows.Forms.ToolStripMenuItem cmenuSelCopy;
        private System.Windows.Forms.ToolStripMenuItem cmenuSelPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem cmenuSelMoveFront;
        private System.Windows.Forms.ToolStripMenuItem cmenuSelMoveBack;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripNoSel;
        private System.Windows.Forms.ToolStripMenuItem cmenuNoSelPaste;
        private System.Windows.Forms.ToolStripButton toolFileOpen;
        private System.Windows.Forms.ToolStripButton toolFileSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolEditCut;
        private System.Windows.Forms.ToolStripButton toolEditCopy;
        private System.Windows.Forms.ToolStripButton toolEditPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolViewZoomIn;
        private System.Windows.Forms.ToolStripButton toolViewZoomOut;
        private System.Windows.Forms.ToolStripMenuItem menuEditCustomData;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem menuViewCustomList;
        private System.Windows.Forms.ToolStripMenuItem menuHelpVer;
        private System.Windows.Forms.ToolStripMenuItem cmenuSelCustomData;
        private System.Windows.Forms.ToolStripMenuItem menuToolKeySetting;
        private System.Windows.Forms.ToolStripMenuItem menuToolImportPdf;
        private System.Windows.Forms.ToolStripMenuItem menuViewShapeTextList;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;

        #endregion
    }
}
