/*
 * Controller that turns each editing request on the AdtModel into a command object, runs it, and
 * marks the model modified. Every public edit method follows the same steps. A static
 * CreateCommand factory builds the command from the model and arguments. A null result aborts with
 * false or null and leaves the modified flag untouched; otherwise the inherited ExecuteCommand
 * runs the command and SetModify follows. Undo and redo share one handler that updates every view
 * of the model.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using WelmeRex.FW.Mvcc;

using WelmeRex.Beldavia.BeldaviaShapeCommons;
using WelmeRex.DrawUtil.PageSettings;
using WelmeRex.ShapeLib.VEShapes;
using WelmeRex.StdLib.ExCollections;
using WelmeRex.StdLib.BaseUtil;

#endregion

namespace WelmeRex.Beldavia.BeldaviaDrawTool
{
    public class AdtController : TMvccController<AdtModel>
    {
        public AdtController(AdtModel d)
            : base(d)
        {
            // Registered in the constructor so the handlers are in place before any command runs;
            // undo and redo are wired to the same method.
            OnExecuteCommand += new MvccControllerEventHandler(ExecuteCommandEvt);
            OnUndo           += new MvccControllerEventHandler(UndoRedoEvt);
            OnRedo           += new MvccControllerEventHandler(UndoRedoEvt);
        }

        public void ExecuteCommandEvt(AdtModel doc, IMvccCommand com)
        { 
        }

        public void UndoRedoEvt(AdtModel doc, IMvccCommand com)
        {
            // Sends one HintUndoRedo with a null argument to every view, whatever command was
            // undone or redone.
            doc.UpdateAllViews(new HintUndoRedo(null));
        }

        //==================================[ for Page ]
        public bool PageUpdate(PageSizeSetting pss)
        {
            CmdPageUpdate cmd = CmdPageUpdate.CreateCommand(this.RefModel, pss);
            // A null command means the factory produced nothing for this input; returning before
            // ExecuteCommand and SetModify keeps the model's modified state as it was.
            if( cmd==null ) return false;

            this.ExecuteCommand(cmd);
            this.RefModel.SetModify();
            return true;
        }
        //==============================[ for Shapes ]
        public string ShapeAdd(ShapeBase shp)
        {
            CmdShapeAdd cmd = CmdShapeAdd.CreateCommand(this.RefModel, shp);
            if( cmd==null ) return null;

            this.ExecuteCommand(cmd);
            this.RefModel.SetModify();
            // Returns the ID the command reports, or null when no command could be built, so
            // callers can tell both cases apart.
            return cmd.ShapeID;
        }

        public List<string> ShapeAdd(List<ShapeBase> shps)
        {
            CmdShapesAdd cmd = CmdShapesAdd.CreateCommand(this.RefModel, shps);
            if( cmd==null ) return null;

            this.ExecuteCommand(cmd);
            this.RefModel.SetModify();

            // IDs are read from the command's add_shapes after execution, not from the input list,
            // and keep that list's order.
            List<string> ids = new List<string>(cmd.add_shapes.Count);
            foreach(ShapeBase shp in cmd.add_shapes)
                ids.Add(shp.Uid);
            return ids;
        }

        public bool ShapeUpdate(ShapeBase shp)
        {
            CmdShapeUpdate cmd = CmdShapeUpdate.CreateCommand(this.RefModel, shp);
            if( cmd==null ) return false;

            this.ExecuteCommand(cmd);
            this.RefModel.SetModify();
            return true;
        }

        /// <summary>
        /// Overload that also hands oldUid to the command factory together with the updated shape.
        /// </summary>
        public bool ShapeUpdate(ShapeBase shp, string oldUid)
        {
            CmdShapeUpdate cmd = CmdShapeUpdate.CreateCommand(
                this.RefModel, shp, oldUid);
            if( cmd==null ) return false;

            this.ExecuteCommand(cmd);
            this.RefModel.SetModify();
            return true;
        }

        public bool ShapeMove(List<VEShape> shps, Point ptDelt)
        {
            CmdShapeMove cmd = CmdShapeMove.CreateCommand(this.RefModel, shps, ptDelt);
            if( cmd==null ) return false;

            this.ExecuteCommand(cmd);
            this.RefModel.SetModify();
            return true;
        }

        public bool ShapeDelete(List<VEShape> shps)
        {
            CmdShapesDelete cmd = CmdShapesDelete.CreateCommand(this.RefModel, shps);
            if( cmd==null ) return false;

            this.ExecuteCommand(cmd);
            this.RefModel.SetModify();
            return true;
        }

        public bool ShapeZMoveTop(List<VEShape> shps)
        {
            // Top and back use one command type; only the factory method chooses the direction.
            CmdShapeZMove cmd = CmdShapeZMove.CreateCommandTop(this.RefModel, shps);
            if(cmd==null) return false;

            this.ExecuteCommand(cmd);
            this.RefModel.SetModify();
            return true;
        }

        public bool ShapeZMoveBack(List<VEShape> shps)
        {
            CmdShapeZMove cmd = CmdShapeZMove.CreateCommandBack(this.RefModel, shps);
            if( cmd==null ) return false;

            this.ExecuteCommand(cmd);
            this.RefModel.SetModify();
            return true;
        }

        public bool ShapeUpdateText(string sid, string txt)
        {
            CmdShapeTextUpdate cmd = CmdShapeTextUpdate.CreateCommand(
                this.RefModel, sid, txt);
            if( cmd==null ) return false;

            this.ExecuteCommand(cmd);
            this.RefModel.SetModify();
            return true;
        }

        /// <summary>
        /// All pairs in dats go into a single command, so one call yields one command for the whole
        /// list.
        /// </summary>
        public bool ShapesUpdateText(List<Pack2<string,string>> dats)
        {
            CmdShapesTextUpdate cmd = CmdShapesTextUpdate.CreateCommand(
                this.RefModel, dats);
            if( cmd==null ) return false;

            this.ExecuteCommand(cmd);
            this.RefModel.SetModify();
            return true;
        }

        public bool CustomDataUpdate(ShapeBase shp, SortedList<string,string> cd)
        {
            CmdCustomDataUpdate cmd = CmdCustomDataUpdate.CreateCommand(
                this.RefModel, shp, cd);
            if( cmd==null ) return false;

            this.ExecuteCommand(cmd);
            this.RefModel.SetModify();
            return true;
        }

        /// <summary>
        /// Same single-command pattern as ShapesUpdateText, with a SortedList per entry.
        /// </summary>
        public bool CustomDatasUpdate(List<Pack2<string,SortedList<string,string>>> dats)
        {
            CmdCustomDatasUpdate cmd = CmdCustomDatasUpdate.CreateCommand(
                this.RefModel, dats);
            if( cmd==null ) return false;

            this.ExecuteCommand(cmd);
            this.RefModel.SetModify();
            return true;
        }
    }
}
