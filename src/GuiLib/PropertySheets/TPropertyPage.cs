/*
 * Same page model as the page without sheet data, except that each call also receives the sheet's
 * shared data object. The sheet first calls OnValidFunc on every page, then OnApply. The page
 * forwards these calls to its ValidFunc delegate and its Apply event, together with its own data
 * and control. Messages a check adds to the list explain a failure to the sheet.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace WelmeRex.GuiLib.PropertySheets {
  public class TPropertyPage<Tsheet_data, Tpage_data, Tui> : TPropertyPageBase<Tsheet_data>
    where Tsheet_data : class
      where Tpage_data : class
      where Tui : Control {

#region メンバ変数
    protected Tpage_data data;
    protected Tui ui;
#endregion

#region デリゲート
    public delegate void ApplyEventHandler(Tsheet_data sdat, Tpage_data pdat, Tui u);
    /// <summary>
    /// A handler returns false to reject the page and may add lines to msgs, which the sheet shows
    /// one per line.
    /// </summary>
    public delegate bool ValidateEventHandler(Tsheet_data sdat, Tpage_data pdat, Tui u, List<string> msgs);//msgs: エラーメッセージ
    /// <summary>
    /// Held as a single delegate rather than an event, so only one check function is active at a
    /// time.
    /// </summary>
    protected ValidateEventHandler valid_func;
#endregion

#region イベント
    protected event ApplyEventHandler apply_evt;
#endregion

#region コンストラクタ
    public TPropertyPage() {
      data = null;
      ui = null;
    }
    public TPropertyPage(Tui u) {
      data = null;
      ui = u;
      Controls.Add(ui);
    }
    public TPropertyPage(Tpage_data d, Tui u) {
      data = d;
      ui = u;
      Controls.Add(ui);
    }
    public TPropertyPage(Tui u, string title) {
      data = null;
      ui = u;
      Controls.Add(ui);
      Text = title;
    }
    public TPropertyPage(Tpage_data d, Tui u, string title) {
      data = d;
      ui = u;
      Controls.Add(ui);
      Text = title;
    }
#endregion

#region プロパティ
    public Tpage_data Data {
      get { return data; }
      set { data=value; }
    }
    public Tui UserInterface {
      get { return ui; }
      set {
        if(ui!=null) {
          Controls.Remove(ui);
        }
        ui=value;
        Controls.Add(ui);
      }
    }
    public event ApplyEventHandler Apply {
      add { apply_evt += value; }
      remove { apply_evt -= value; }
    }
    public ValidateEventHandler ValidFunc {
      get { return valid_func; }
      set { valid_func = value; }
    }
#endregion

    public override void OnApply(Tsheet_data sheet_data) {
      if(apply_evt != null) {
        apply_evt(sheet_data, data, ui );
      }
    }
    public override bool OnValidFunc(Tsheet_data sheet_data, List<string> msgs) {
      // Without a check function the page counts as valid.
      if(valid_func == null) { return true; }
      return valid_func(sheet_data, data, ui, msgs);
    }
  }
}
