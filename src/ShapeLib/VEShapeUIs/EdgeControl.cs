/*
 * Fills an edge-property panel from an IVEEdge and writes edited values back. SetupUI is called
 * first and loads the type, UID, vertex IDs and vertex-count limits. GetData then copies back only
 * the UID and the vertex-count settings, each behind the same interface check, so any part an edge
 * doesn't implement is left alone.
 */
using System.Windows.Forms;
using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.StdLib.UniqueIDs;
using WelmeRex.ShapeLib.VEShapes;

namespace WelmeRex.ShapeLib.VEShapeUIs
{
    public partial class EdgeControl : UserControl
    {
        public EdgeControl()
        {
            InitializeComponent();
        }


        public void SetupUI(IVEEdge edge)
        {
            // 種別表示
            VEConst.EdgeTypes type = (VEConst.EdgeTypes)edge.EdgeFeat;
            this.textBoxType.Text = type.ToString();

            // UID表示
            if (edge is IUid<string>)
            {
                IUid<string> uid = (IUid<string>)edge;
                this.textBoxUid.Text = uid.Uid;
            }

            // ＩＤリスト
            this.listBoxVert.Items.Clear();
            // Because the list was cleared above, calling SetupUI again doesn't leave the previous
            // edge's IDs behind.
            if (edge is IVEEdgeRefVertexIDs)
            {
                foreach (string id in ((IVEEdgeRefVertexIDs)edge).VertexIDs)
                {
                    this.listBoxVert.Items.Add(id);
                }
            }

            // 頂点数可変
            if (edge is IVEExtendableVertex) 
            {
                IVEExtendableVertex extVert = (IVEExtendableVertex)edge;
                this.checkBoxExtendableVertex.Enabled = true;
                this.checkBoxExtendableVertex.Checked = extVert.IsFixed;
                // Limits are loaded and editable only when IsFixed is true; otherwise the numeric
                // boxes keep earlier values. The Value setter throws ArgumentOutOfRangeException
                // for a number outside the box's Minimum to Maximum range, 0 to 100 by default.
                if (extVert.IsFixed)
                {
                    this.numericUpDownExtVertMin.Enabled = true;
                    this.numericUpDownExtVertMax.Enabled = true;
                    this.numericUpDownExtVertMin.Value = extVert.MinVertexNum;
                    this.numericUpDownExtVertMax.Value = extVert.MaxVertexNum;
                }
                else
                {
                    this.numericUpDownExtVertMin.Enabled = false;
                    this.numericUpDownExtVertMax.Enabled = false;
                }
            }
            else
            {
                this.checkBoxExtendableVertex.Enabled = false;
                this.numericUpDownExtVertMin.Enabled = false;
                this.numericUpDownExtVertMax.Enabled = false;
            }
        }

        public void GetData(IVEEdge edge)
        {
            // UID
            if (edge is IUid<string>)
            {
                IUid<string> uid = (IUid<string>)edge;
                uid.Uid = this.textBoxUid.Text;
            }

            // 頂点数可変
            if (edge is IVEExtendableVertex) 
            {
                IVEExtendableVertex extVert = (IVEExtendableVertex)edge;
                extVert.IsFixed = this.checkBoxExtendableVertex.Checked;
                // All three settings are written whether or not IsFixed is set, and the
                // decimal-to-int cast drops any fraction.
                extVert.MinVertexNum = (int)this.numericUpDownExtVertMin.Value;
                extVert.MaxVertexNum = (int)this.numericUpDownExtVertMax.Value;
            }

        }



    }
}
