using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using WelmeRex.DrawUtil.PageSettings;

namespace WelmeRex.GuiLib
{
    /// <summary>
    /// ページ設定(用紙サイズ・向き・余白)の編集. PageSizeSetting の値は 0.01mm 単位、画面は mm 単位.
    /// </summary>
    public partial class PageSizeControl : UserControl
    {
        /// <summary>
        /// Paper sizes offered, portrait, in hundredths of a millimetre, in the order of the
        /// combo items.
        /// </summary>
        private static readonly Size[] PaperSizes = {
            new Size(29700, 42000),     // A3
            new Size(21000, 29700),     // A4
            new Size(14800, 21000),     // A5
            new Size(25700, 36400),     // B4 (JIS)
            new Size(18200, 25700),     // B5 (JIS)
        };

        /// <summary>
        /// Portrait size of a page that matches none of PaperSizes; it is offered as the item
        /// after them.
        /// </summary>
        private Size other_size;

        public PageSizeControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 設定を表示
        /// </summary>
        public void SetupUI(PageSizeSetting pss)
        {
            // The page rectangle is already turned for landscape, so the shorter side is the
            // portrait width.
            Size sz = new Size(Math.Min(pss.PageRect.Width, pss.PageRect.Height),
                               Math.Max(pss.PageRect.Width, pss.PageRect.Height));
            int idx = Array.IndexOf(PaperSizes, sz);
            if (idx < 0)
            {
                other_size = sz;
                idx = PaperSizes.Length;
                comboBoxPaper.Items.Add(string.Format("その他 ({0} x {1} mm)", sz.Width / 100m, sz.Height / 100m));
            }
            comboBoxPaper.SelectedIndex = idx;

            radioButtonPortrait.Checked = !pss.Landscape;
            radioButtonLandscape.Checked = pss.Landscape;

            numericUpDownLeft.Value = pss.Margin.Left / 100m;
            numericUpDownTop.Value = pss.Margin.Top / 100m;
            numericUpDownRight.Value = pss.Margin.Right / 100m;
            numericUpDownBottom.Value = pss.Margin.Bottom / 100m;
        }

        /// <summary>
        /// 入力内容から新しい設定を作成する
        /// </summary>
        public PageSizeSetting GetData()
        {
            int idx = comboBoxPaper.SelectedIndex;
            Size sz = (idx < PaperSizes.Length) ? PaperSizes[idx] : other_size;
            bool landscape = radioButtonLandscape.Checked;
            if (landscape)
            {
                sz = new Size(sz.Height, sz.Width);
            }

            PageSizeSetting pss = new PageSizeSetting();
            pss.PageRect = new Rectangle(0, 0, sz.Width, sz.Height);
            pss.Landscape = landscape;
            pss.Margin = new Margins(ToHundredthMM(numericUpDownLeft), ToHundredthMM(numericUpDownRight),
                                     ToHundredthMM(numericUpDownTop), ToHundredthMM(numericUpDownBottom));
            return pss;
        }

        private static int ToHundredthMM(NumericUpDown nud)
        {
            return (int)Math.Round(nud.Value * 100m);
        }
    }
}
