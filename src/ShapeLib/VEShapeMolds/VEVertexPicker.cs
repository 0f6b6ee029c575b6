/*
 * Collects vertices whose position on a given shape lies inside the judge rectangle. Pick applies,
 * in order, the optional ExtJudgeFunc, the overridable judge_impl and then the containment test on
 * the position from GetPos, stopping at the first that rejects. Setup sets the area and clears
 * previous results before a pass.
 */
using WelmeRex.ShapeLib.VEShapeCommons;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using WelmeRex.DrawUtil.DrawUtils;

namespace WelmeRex.ShapeLib.VEShapeMolds
{
    public class VEVertexPicker
    {
        public delegate bool JudgeFunc(IVEVertex vert, Rectangle rect);

        protected JudgeFunc judge_func;
        protected Rectangle judge_rect = Rectangle.Empty;
        protected List<IVEVertex> results = new List<IVEVertex>();

        public VEVertexPicker() { }

        public Rectangle JudgeArea
        {
            get { return judge_rect; }
            set { judge_rect = value; }
        }

        public List<IVEVertex> Results
        {
            get { return results; }
        }

        public JudgeFunc ExtJudgeFunc
        {
            get { return judge_func; }
            set { judge_func = value; }
        }

        public void Setup(Rectangle r)
        {
            this.JudgeArea = r;
            this.results.Clear();
        }

        public virtual void Pick(IVEShape shp, IVEVertex vert)
        {
            // A null ExtJudgeFunc skips the external filter entirely rather than rejecting the
            // vertex.
            if (judge_func != null)
            {
                if (false == judge_func(vert, judge_rect))
                    return;
            }

            if (false == judge_impl(vert))
                return;

            if (judge_rect.Contains(vert.GetPos(shp)))
            {
                results.Add(vert);
            }
        }

        protected virtual bool judge_impl(IVEVertex vert)
        {
            return true;
        }
    }
}
