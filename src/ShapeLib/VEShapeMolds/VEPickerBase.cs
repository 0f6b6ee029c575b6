/*
 * Holds the judge rectangle and result list shared by the shape and edge pickers. Setup sets the
 * area and clears earlier results, so results from a previous pass do not carry into the next one.
 */
using System.Collections.Generic;
using System.Drawing;

namespace WelmeRex.ShapeLib.VEShapeMolds
{
    public class VEPickerBase<T>
    {
        protected Rectangle judge_rect = Rectangle.Empty;
        protected List<T> results = new List<T>();

        public VEPickerBase() { }

        public Rectangle JudgeArea
        {
            get { return judge_rect; }
            set { judge_rect = value; }
        }

        public List<T> Results
        {
            get { return results; }
        }

        public void Setup(Rectangle r)
        {
            this.JudgeArea = r;
            this.results.Clear();
        }
    }
}
