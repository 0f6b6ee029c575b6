/*
 * Base control for rulers: it paints by calling the subclass's frame and tick drawing methods with
 * one shared set of drawing resources. It switches to the logical coordinate system of ref_lus
 * when one is set, and draws ticks only when a scale ref_rs is set.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using WelmeRex.DrawUtil.DrawFW;


namespace WelmeRex.GuiLib.Rulers {
  public abstract class RulerBase : UserControl {
#region メンバ変数
    protected RulerGdiResources gdi_res;
    protected bool visible_bottom;
    protected bool visible_side;
    protected bool visible_top;

    //配置に関する情報
    protected float dp_font_size;
#endregion
#region パブリック変数
    //ルーラ上の目盛のスケールクラス
    public RulerScale ref_rs;
    //論理単位
    public LogicalUnitBase ref_lus;
#endregion

#region 抽象メソッド
    //下側枠
    protected abstract void DrawFrameBottom(Graphics g, RulerGdis gdis, Rectangle rect);
    //左右枠
    protected abstract void DrawFrameSide(Graphics g, RulerGdis gdis, Rectangle rect);
    //メモリ
    protected abstract void DrawDiv(Graphics g, RulerGdis gdis, Rectangle rect);
#endregion
#region コンストラクタ
    public RulerBase() {
      gdi_res = new RulerGdiResources();
      visible_bottom = true;
      visible_side = true;
      visible_top = true;
      dp_font_size=10;
      ref_rs = null;
      ref_lus = null;
      DoubleBuffered = true;
    }
#endregion

    protected override void OnPaint(PaintEventArgs e) {
      Rectangle rect = ClientRectangle;
      // Shrinking by one keeps lines drawn at Right and Bottom inside the visible area, since
      // those edges lie one pixel past the last column and row.
      rect.Height--;
      rect.Width--;

      Matrix old = null;
      //論理座標が用意されているなら利用する
      if(ref_lus!=null) {
        old = e.Graphics.Transform;//戻すため
        Matrix mxr = ref_lus.MakePaintMatrix(e.Graphics);
        e.Graphics.Transform = mxr;
        rect= ref_lus.DP2LP(rect);
        // The font size is stored in device units and converted on each paint, so labels keep
        // their pixel height under the transform.
        gdi_res.DivFontParam.Size= ref_lus.DP2LPVec(dp_font_size);
      }
      using(RulerGdis gdis = new RulerGdis(gdi_res)) {
        if(visible_bottom) {
          DrawFrameBottom(e.Graphics, gdis, rect);
        }
        if(visible_side) {
          DrawFrameSide(e.Graphics, gdis, rect);
        }
        if(ref_rs!=null) { 
          DrawDiv(e.Graphics, gdis, rect);
        }
      }
      //論理座標を使って他の比較座標を書いている場合は
      //継続して他の座標を比較する
      if(old!=null) {
        e.Graphics.Transform = old;//丁寧に座標系を戻す
      }
    }
  }
}
