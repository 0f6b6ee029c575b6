/*
 * Caches black pens keyed by width, creating each pen on its first request and disposing them all
 * on release or Dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace WelmeRex.DrawUtil.DrawFW
{
    public class PathPenPool: IDisposable
    {
        private Dictionary<float, Pen> pool_pens = new Dictionary<float, Pen>();

        public PathPenPool()
        {
        }
        
        public Pen GetPen(float w)
        {
            // Widths match exactly as floats, so 1.5f and 1.50001f get separate pens.
            if (pool_pens.ContainsKey(w)) return (pool_pens[w]);
            // The pen is shared by every caller asking for this width, so changing its settings
            // changes it for all of them.
            Pen p = new Pen(Color.Black, w);
            pool_pens.Add(w, p);
            return (p);
        }

        // 全ての GDI 描画オブジェクトを破棄
        public void ReleaseGdiObjects()
        {
            foreach (Pen p in pool_pens.Values)
                p.Dispose();
            pool_pens.Clear();
        }

        #region IDisposable Members
        public void Dispose()
        {
            ReleaseGdiObjects();
        }
        #endregion
    }
}
