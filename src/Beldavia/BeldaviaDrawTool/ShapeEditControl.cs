using System.Collections.Generic;
using System.Windows.Forms;
using WelmeRex.Beldavia.BeldaviaShapeCommons;
using WelmeRex.ShapeLib.VEShapes;

namespace WelmeRex.Beldavia.BeldaviaDrawTool
{
    /// <summary>
    /// シェイプ自身の設定(名称・ロック)の編集. 種類は表示のみ.
    /// </summary>
    public partial class ShapeEditControl : UserControl
    {
        /// <summary>
        /// 入力チェックの結果
        /// </summary>
        public enum ErrorCodes
        {
            /// <summary>
            /// エラーなし
            /// </summary>
            None,
            /// <summary>
            /// 名称が未入力
            /// </summary>
            NeedInputUid,
            /// <summary>
            /// 他のシェイプが既に使っている名称
            /// </summary>
            ExistUid,
        }

        /// <summary>
        /// The name the shape has in the shape list; entering it again is not a clash.
        /// </summary>
        private string org_uid;

        /// <summary>
        /// The document's shape list, keyed by name.
        /// </summary>
        private Dictionary<string, VEShape> shapes;

        public ShapeEditControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// シェイプを表示
        /// </summary>
        /// <param name="shp">シェイプ</param>
        /// <param name="shps">シェイプリスト(名称の重複チェックに使う)</param>
        public void SetData(ShapeBase shp, Dictionary<string, VEShape> shps)
        {
            this.textBoxKind.Text = shp.ShapeDispName;
            this.textBoxUid.Text = shp.Uid;
            this.checkBoxLocked.Checked = shp.IsLocked;
            this.org_uid = shp.Uid;
            this.shapes = shps;
        }

        /// <summary>
        /// 入力内容をシェイプに書き込む
        /// </summary>
        public void GetData(ShapeBase shp)
        {
            shp.Uid = this.textBoxUid.Text;
            shp.IsLocked = this.checkBoxLocked.Checked;
            // After an Apply the shape is listed under the name just written, so that name is no
            // longer a clash when the sheet is applied again.
            this.org_uid = shp.Uid;
        }

        /// <summary>
        /// 入力内容をチェックする
        /// </summary>
        public ErrorCodes CheckInputError()
        {
            string uid = this.textBoxUid.Text;
            if (string.IsNullOrEmpty(uid))
            {
                return ErrorCodes.NeedInputUid;
            }
            if (uid != this.org_uid && this.shapes.ContainsKey(uid))
            {
                return ErrorCodes.ExistUid;
            }
            return ErrorCodes.None;
        }
    }
}
