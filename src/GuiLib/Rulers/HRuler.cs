/*
 * Draws a horizontal ruler: a line along the bottom edge, lines at both ends, and ticks every
 * SubStep units, with a numbered major tick where the position is a multiple of MainStep. The
 * label font size follows the control's height.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace WelmeRex.GuiLib.Rulers {
  public class HRuler : RulerBase {

    public HRuler() {
      Resize += ResizeFunc;
    }

    //下側枠
    protected override void DrawFrameBottom(Graphics g, RulerGdis gdis, Rectangle rect) {
      Pen pLineDiv = gdis.FrameBottomPen;
      Point pFrmL = new Point(rect.Left, rect.Bottom);
      Point pFrmR = new Point(rect.Right, rect.Bottom);
      g.DrawLine(pLineDiv, pFrmL, pFrmR);
    }

    //左右枠
    protected override void DrawFrameSide(Graphics g, RulerGdis gdis, Rectangle rect) {
      Pen pLineDiv = gdis.FrameSizePen;
      Point pFrmLT = new Point(rect.Left, rect.Top);
      Point pFrmLB = new Point(rect.Left, rect.Bottom);
      Point pFrmRT = new Point(rect.Right, rect.Top);
      Point pFrmRB = new Point(rect.Right, rect.Bottom);
      g.DrawLine(pLineDiv, pFrmLT, pFrmLB);
      g.DrawLine(pLineDiv, pFrmRT, pFrmRB);
    }

    //メモリ
    protected override void DrawDiv(Graphics g, RulerGdis gdis, Rectangle rect) {
      Pen pLineMjDiv = gdis.DivMajorPen;//主
      Pen pLineMnDiv = gdis.DivMinorPen;//副
      Font fntDiv = gdis.DivFont;
      Brush brFont = gdis.DivFontBrush;

      //縦方向位置は最初から規定
      int VUStart = rect.Top;
      int VUEnd = rect.Bottom;
      // Tick tops are fractions of this height: a height of 20 puts major ticks from 15 down and
      // minor ticks from 10 down, leaving the top for major labels.
      int VUSize = VUEnd - VUStart;
      //副目盛
      int VSubUStart = VUStart + VUSize / 4 * 3;
      //主目盛
      int VMainUStart = VUStart + VUSize / 2;


      //横方向は処理中に考える
      int HUStart = rect.Left;
      int HUEnd = rect.Right;
      //符合を考えないでステップ内に保障するため
      int HURem = HUStart % ref_rs.SubStep;
      // C# % keeps the sign of the dividend, so both branches land on a multiple of SubStep: with
      // SubStep 25, a Left of 30 gives 50, 0 gives 25, and -30 gives -50.
      if(0 <= HUStart) {
        HUStart += ( ref_rs.SubStep - HURem );
      } else {
        HUStart += ( -ref_rs.SubStep - HURem );
      }

      for(int iUPos = HUStart; iUPos < HUEnd; iUPos += ref_rs.SubStep) {
        if(iUPos % ref_rs.MainStep == 0) {
          //主目盛
          Point pLineMjDivStart = new Point(iUPos, VSubUStart);
          Point pLineMjDivEnd = new Point(iUPos, VUEnd);
          g.DrawLine(pLineMjDiv, pLineMjDivStart, pLineMjDivEnd);
          //LTRで厳密に100の整数化け倍DPなのは確認済
          int PhyPos = iUPos / 100;
          SizeF strsz = g.MeasureString(PhyPos.ToString(), fntDiv);
          Point strpt = new Point(iUPos - (int)strsz.Width / 2, VUStart);//文字は中心に置きます
          g.DrawString(PhyPos.ToString(), fntDiv, brFont, strpt);
        } else {
          //副目盛
          Point pLineMjDivStart = new Point(iUPos, VMainUStart);
          Point pLineMjDivEnd = new Point(iUPos, VUEnd);
          g.DrawLine(pLineMnDiv, pLineMjDivStart, pLineMjDivEnd);
        }
      }

    }
    protected void ResizeFunc(object sender, EventArgs e) {
      // The font size is kept in device pixels as 60 percent of the client height (25 gives 15),
      // and the base class converts it when painting. Invalidate redraws with the new size.
      Rectangle rect = this.ClientRectangle;
      //高さから決める
      //文字列は最大でも高さの6割をとる
      dp_font_size = rect.Height *0.6f;
      Invalidate();
    }
  }
}
