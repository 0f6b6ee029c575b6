/*
 * Abstract base for model commands with Execute and Undo, each bound to the AdtModel it edits.
 */
#region Using Directives

using System.Windows.Forms;

using WelmeRex.FW.Mvcc;

using WelmeRex.Beldavia.BeldaviaShapeCommons;
using WelmeRex.ShapeLib.VEShapes;
using WelmeRex.StdLib.ExCollections;
using WelmeRex.StdLib.BaseUtil;
using WelmeRex.DrawUtil.PageSettings;

#endregion

namespace WelmeRex.Beldavia.BeldaviaDrawTool
{
    public abstract class AdtCommandBase : IMvccCommand
    {
        protected AdtModel ref_model;

        public AdtCommandBase(AdtModel m)
        { ref_model = m; }

        public abstract void Execute();
        public abstract void Undo();

        /// <summary>
        /// Adds a clone rather than the caller's shape, keyed by the clone's Uid, and returns the
        /// clone so the command can keep its reference.
        /// </summary>
        protected static ShapeBase addShapeClone(
            TDicLinkedList<string, WelmeRex.ShapeLib.VEShapeCommons.IVEShape> shps,
            ShapeBase shp)
        {
            ShapeBase clone_shp = (ShapeBase)shp.Clone();
            shps.Add(clone_shp.Uid, clone_shp);
            return clone_shp;
        }
    }
}
