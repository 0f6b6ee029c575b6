/*
 * Tab page base whose apply hook does nothing and whose validation always passes.
 */
using System.Windows.Forms;

namespace WelmeRex.GuiLib.PropertySheets {
  public class PropertyPageBase : TabPage {
    public PropertyPageBase() { }

    //シートが適用する前に呼ばれる
    public virtual void OnApply() {
    }

    //有効かチェックする
    public virtual bool OnValidate() { return true; }
  }
}
