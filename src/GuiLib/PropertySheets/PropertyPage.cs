/*
 * Hosts one page of settings as a tab: it pairs a data object with a control placed on the tab.
 * When the sheet asks the page to apply, it passes both to every handler of its Apply event.
 * Either may stay null until it is set through Data or UserInterface. Constructors without a
 * control add nothing to the tab.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace WelmeRex.GuiLib.PropertySheets {
  public class PropertyPage<Tpage_data, Tui> : PropertyPageBase
    where Tpage_data : class
    where Tui : Control {
#region メンバ変数
    protected Tpage_data data;
    protected Tui ui;
#endregion
#region デリゲート
    public delegate void ApplyEventHandler(Tpage_data d, Tui u);
#endregion
#region イベント
    protected event ApplyEventHandler apply_evt;
#endregion

#region コンストラクタ
    public PropertyPage() {
      data = null;
      ui = null;
    }
    public PropertyPage(Tui u) {
      data = null;
      ui = u;
      Controls.Add(ui);
    }
    public PropertyPage(Tpage_data d, Tui u) {
      data = d;
      ui = u;
      Controls.Add(ui);
    }
    public PropertyPage(Tui u, string title) {
      data = null;
      ui = u;
      Controls.Add(ui);
      Text = title;
    }
    public PropertyPage(Tpage_data d, Tui u, string title) {
      data = d;
      ui = u;
      Controls.Add(ui);
      Text = title;
    }
#endregion

#region プロパティ
    public Tpage_data Data {
      get { return data; }
      set { data = value; }
    }
    public Tui UserInterface {
      get { return ui; }
      set {
        // The old control is taken off the tab first, so swapping controls leaves only the new one
        // hosted.
        if(ui!=null) {
          Controls.Remove(ui);
        }
        ui = value;
        Controls.Add(ui);
      }
    }
    public event ApplyEventHandler Apply {
      add { apply_evt += value; }
      remove { apply_evt -= value; }
    }
#endregion

    //シートが適用する前に呼ばれる
    public override void OnApply() {
      if (apply_evt != null) {
        apply_evt(data, ui);
      }
    }
  }
}
