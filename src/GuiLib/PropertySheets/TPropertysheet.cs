/*
 * Dialog form that shows settings pages as tabs above OK, Cancel, Apply and Help buttons, and
 * shares one data object of type T with every page. OK and Apply both run OnApply. It validates
 * all pages and stops at the first failure with an error box; otherwise it applies each page in
 * the tab control's order and then raises the sheet's Apply event. OK closes the dialog only after
 * a successful apply. On close, every form kept in ModelessDlgs is closed and the list is emptied.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WelmeRex.GuiLib.PropertySheets {
  public class TPropertySheet<T> : Form {
#region メンバ変数
    protected T sheet_data;
#endregion

#region デリゲート
    public delegate void ApplyEventHandler(T sdat, TPropertySheet<T> ui);
#endregion

#region イベント
    protected event ApplyEventHandler apply_evt;
#endregion

    protected List<Form> modeless_dlgs;

#region 設定可能パラメータ
    //ボタンパネルの高さ
    public float ButtonsPanelHeight;
    //タブパネルの最小値
    public float MinTabPanelHeight;
#endregion

#region コントロール
    private System.ComponentModel.IContainer components = null;
    private TabControl pages;
    private Panel panel;
    private Button buttonHelp;
    private Button buttonApply;
    private Button buttonCancel;
    private Button buttonOk;
#endregion

#region コンストラクタ
    public TPropertySheet() {
      ButtonsPanelHeight = 40;
      MinTabPanelHeight = 100;
      modeless_dlgs = new List<Form>();
      InitializeComponent();
    }
    public TPropertySheet( T src ) {
      ButtonsPanelHeight = 40;
      MinTabPanelHeight = 100;
      modeless_dlgs = new List<Form>();
      InitializeComponent();
      sheet_data = src;
    }
#endregion

#region プロパティ関連
    public bool VisibleOk {
      get { return buttonOk.Visible; }
      set { buttonOk.Visible = value; }
    }
    public bool VisibleCancel {
      get { return buttonCancel.Visible; }
      set { buttonCancel.Visible = value; }
    }
    public bool VisibleApply {
      get { return buttonApply.Visible; }
      set { buttonApply.Visible = value; }
    }
    public bool VisibleHelp {
      get { return buttonHelp.Visible; }
      set { buttonHelp.Visible = value; }
    }
    public TabControl Pages {
      get { return pages; }
    }
    public T SheetData {
      get { return sheet_data; }
      set { sheet_data = value; }
    }
    public List<Form> ModelessDlgs {
      get { return modeless_dlgs; }
      set { modeless_dlgs = value; }
    }
    public event ApplyEventHandler Apply {
      add { apply_evt += value; }
      remove { apply_evt -= value; }
    }
#endregion
#region イベント
    private void buttonOk_Click(object sender, EventArgs e) {
      // A failed validation leaves DialogResult unset, so the dialog stays open with the user's
      // input.
      if(!OnApply()) {
        return;
      }
      DialogResult = DialogResult.OK;
    }

    private void buttonCancel_Click(object sender, EventArgs e) {
      DialogResult = DialogResult.Cancel;
    }

    private void buttonApply_Click(object sender, EventArgs e) {
      // The result is ignored, and the dialog stays open whether or not the pages passed.
      OnApply();
    }
    private void PropertySheet_FormClosed(object sender, FormClosedEventArgs e) {
      foreach(Form frm in ModelessDlgs) {
        frm.Close();
      }
      ModelessDlgs.Clear();
    }
#endregion

    //ページを追加する
    public void AddPage( TPropertyPageBase<T> page ) {
      // Grows the form by as much as the page exceeds the tab control's client area, so the page
      // fits; e.g. a client height of 158 and a page height of 200 make the form 42 pixels taller.
      pages.Controls.Add(page);
      System.Drawing.Size inc_sz = new System.Drawing.Size(0,0);
      if( page.Size.Height > pages.ClientSize.Height ) {
        inc_sz.Height=( page.Size.Height - pages.ClientSize.Height );
      }
      if( page.Size.Width >  pages.Size.Width ) {
        inc_sz.Width= ( page.Size.Width - pages.ClientSize.Width );
      }
      System.Drawing.Size new_sz = new System.Drawing.Size( Size.Width+inc_sz.Width, Size.Height+inc_sz.Height );
      Size = new_sz;
    }
    //OK押下
    //Apply
    public virtual bool OnApply() {
      // Every page is validated before any is applied, so a rejected page leaves all pages and the
      // sheet data unapplied; controls that are not sheet pages are skipped.
      foreach(Control simple_page in pages.Controls) {
        if(!(simple_page is TPropertyPageBase<T>)) { continue; }
        TPropertyPageBase<T> page = (TPropertyPageBase<T>)simple_page;
        List<string> msgs = new List<string>();
        if( !page.OnValidFunc( sheet_data, msgs ) ) {
          string ttl = page.Text;
          ttl += "ページでエラーが発生しました";
          // Used when the page rejects without giving a message; otherwise the messages are joined
          // one per line, under a title made from the page's tab text.
          string msg = "不明なエラー";
          if( msgs.Count > 0 ) {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            msgs.ForEach( ( str ) => { sb.AppendLine( str ); } );
            msg = sb.ToString();
          }
          MessageBox.Show( (IWin32Window)this, msg, ttl, MessageBoxButtons.OK, MessageBoxIcon.Error );
          return false;
        }
      }
      foreach(Control simple_page in pages.Controls) {
        if(!(simple_page is TPropertyPageBase<T>)) { continue; }
        TPropertyPageBase<T> page = (TPropertyPageBase<T>)simple_page;
        page.OnApply(sheet_data);
      }
      // Raised last, after every page has written its part into the shared data.
      if(apply_evt != null) {
        apply_evt(sheet_data, this);
      }
      return true;
    }

    protected override void Dispose(bool disposing) {
      if(disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      pages = new TabControl();
      panel = new Panel();
      buttonHelp = new Button();
      buttonApply = new Button();
      buttonCancel = new Button();
      buttonOk = new Button();
      panel.SuspendLayout();
      SuspendLayout();
      //pages
      pages.Dock = DockStyle.Fill;
      pages.Location = new System.Drawing.Point(0, 0);
      pages.Name = "pages";
      pages.SelectedIndex = 0;
      pages.Size = new System.Drawing.Size(375, 184);
      pages.TabIndex = 3;
      //panel
      panel.Controls.Add(buttonHelp);
      panel.Controls.Add(buttonApply);
      panel.Controls.Add(buttonCancel);
      panel.Controls.Add(buttonOk);
      panel.Dock = DockStyle.Bottom;
      panel.Location = new System.Drawing.Point(0, 184);
      panel.Name = "panel";
      panel.Size = new System.Drawing.Size(375, 42);
      panel.TabIndex = 4;
      //buttonHelp
      buttonHelp.Location = new System.Drawing.Point(272, 8);
      buttonHelp.Name = "buttonHelp";
      buttonHelp.Size = new System.Drawing.Size(80, 24);
      buttonHelp.TabIndex = 11;
      buttonHelp.Text = "ヘルプ";
      buttonHelp.UseVisualStyleBackColor = true;
      //buttonApply
      buttonApply.Location = new System.Drawing.Point(184, 8);
      buttonApply.Name = "buttonApply";
      buttonApply.Size = new System.Drawing.Size(80, 24);
      buttonApply.TabIndex = 10;
      buttonApply.Text = "適用";
      buttonApply.UseVisualStyleBackColor = true;
      buttonApply.Click += buttonApply_Click;
      //buttonCancel
      buttonCancel.DialogResult = DialogResult.Cancel;
      buttonCancel.Location = new System.Drawing.Point(96, 8);
      buttonCancel.Name = "buttonCancel";
      buttonCancel.Size = new System.Drawing.Size(80, 24);
      buttonCancel.TabIndex = 9;
      buttonCancel.Text = "キャンセル";
      buttonCancel.UseVisualStyleBackColor = true;
      buttonCancel.Click += buttonCancel_Click;
      //buttonOk
      buttonOk.Location = new System.Drawing.Point(8, 8);
      buttonOk.Name = "buttonOk";
      buttonOk.Size = new System.Drawing.Size(80, 24);
      buttonOk.TabIndex = 8;
      buttonOk.Text = "OK";
      buttonOk.UseVisualStyleBackColor = true;
      buttonOk.Click += buttonOk_Click;
      //TPropertySheet
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = buttonCancel;
      ClientSize = new System.Drawing.Size(375, 226);
      Controls.Add(pages);
      Controls.Add(panel);
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "TPropertySheet";
      ShowIcon = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
      Text = "PropertySheet";
      FormClosed += PropertySheet_FormClosed;
      panel.ResumeLayout(false);
      ResumeLayout(false);
    }
  }
}
