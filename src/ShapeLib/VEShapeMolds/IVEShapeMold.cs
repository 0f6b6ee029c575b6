using System;
using System.Collections.Generic;
using System.Drawing;

namespace WelmeRex.ShapeLib.VEShapeMolds
{
    /// <summary>
    /// The outline of a shape, used for hit tests.
    /// </summary>
    public interface IVEShapeMold : IDisposable
    {
        Rectangle RectArea { get; }
        bool RectCheck(Rectangle rect);
        bool RegionCheck(Rectangle rect);
        void UnionRegion(Region arg_rgn);
        void DestroyMold();
    }

    /// <summary>
    /// A shape that caches its mold.
    /// </summary>
    public interface IHaveVEShapeMold
    {
        IVEShapeMold Mold { get; set; }
    }

    /// <summary>
    /// A shape that caches several molds, one a key.
    /// </summary>
    public interface IHaveVEShapeMolds<Tkey>
    {
        Dictionary<Tkey, IVEShapeMold> Molds { get; }
    }
}
