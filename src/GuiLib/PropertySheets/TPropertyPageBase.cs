/*
 * Tab page base for a sheet with shared data of type Tsheet_data; by default applying does nothing
 * and validation passes.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace WelmeRex.GuiLib.PropertySheets {
  public class TPropertyPageBase<Tsheet_data> : TabPage {
    public TPropertyPageBase() { }

    //シートが適用する前に呼ばれる
    public virtual void OnApply(Tsheet_data sheet_data) { }

    //データが正しいかチェックする
    public virtual bool OnValidFunc(Tsheet_data sheet_data, List<string> msgs) { return true; }
  }
}
