/*
 * Undoable commands that replace the custom key-value data of several shapes or of one shape.
 * CreateCommand compares the requested data with each shape's current data, stores cloned old and
 * new maps, and returns null when nothing differs, so the caller can skip the command. Execute and
 * Undo apply the same per-shape sequence: a shape hint, a mold-destroy hint, assignment of a fresh
 * clone, then another shape hint so views rebuild from the new data.
 */
using System;
using System.Collections.Generic;


using WelmeRex.Beldavia.BeldaviaShapeCommons;
using WelmeRex.ShapeLib.VEShapes;
using WelmeRex.StdLib.BaseUtil;


namespace WelmeRex.Beldavia.BeldaviaDrawTool
{
	public class CmdCustomDatasUpdate : AdtCommandBase
	{
		/// <summary>
		/// Each entry pairs a shape uid with its full custom-data map, and entries in the two lists
		/// line up by index.
		/// </summary>
		protected List<Pack2<string, SortedList<string, string>>> _new_custom_data;
		protected List<Pack2<string, SortedList<string, string>>> _old_custom_data;

		public CmdCustomDatasUpdate(AdtModel m, List<Pack2<string, SortedList<string,string>>> ncd, List<Pack2<string,SortedList<string,string>>> ocd) : base(m)
		{
			_new_custom_data = ncd;
			_old_custom_data = ocd;
		}


		public static CmdCustomDatasUpdate CreateCommand(AdtModel model, List<Pack2<string, SortedList<string,string>>> dats)
		{
			List<Pack2<string, SortedList<string,string>>> org_dats = new List<Pack2<string,SortedList<string,string>>>();
			List<Pack2<string, SortedList<string,string>>> new_dats = new List<Pack2<string,SortedList<string,string>>>();
			foreach( Pack2<string, SortedList<string, string>> pk in dats )
			{
				string shp_ky = pk.Member1;
				SortedList<string, string> cd_dat = pk.Member2;
				// Shapes that are not ShapeBase come back null from the cast and are skipped.
				ShapeBase shp = model.DocShapes.Dic[shp_ky] as ShapeBase;
				if( shp != null )
				{
					// Only shapes whose data actually changes are recorded. Given three entries
					// with one unchanged, both lists end up with two entries.
					if( !ShapeBase.IsEqualsCustomData(shp.CustomData, cd_dat) )
					{
						SortedList<string, string> old_dat = ShapeBase.CloneCustomData(shp.CustomData);
						Pack2<string, SortedList<string,string>> pk_org = new Pack2<string,SortedList<string,string>>(shp.Uid, old_dat);

						SortedList<string, string> new_data = ShapeBase.CloneCustomData(cd_dat);
						Pack2<string, SortedList<string, string>> pk_new = new Pack2<string, SortedList<string, string>>(shp_ky, new_data);

						org_dats.Add(pk_org);
						new_dats.Add(pk_new);
					}
				}
			}

			// Returns null when no shape would change, so no empty command enters the undo
			// history.
			if (new_dats.Count == 0) return(null);

			return(new CmdCustomDatasUpdate(model, new_dats, org_dats));
		}




		public override void Execute()
		{
			foreach( Pack2<string, SortedList<string,string>> pk in _new_custom_data )
			{
				string shape_uid = pk.Member1;
				// A fresh clone is made on every run, so repeated Execute and Undo never let the
				// shape share the command's stored map.
				SortedList<string, string> upd_data = ShapeBase.CloneCustomData(pk.Member2);

				// Views are told about the shape and drop its mold before the data changes, then
				// get the uid again afterward to rebuild it.
				ref_model.UpdateAllViews(HintShapeID.Create(shape_uid));
				ref_model.UpdateAllViews(HintMoldDestroy.Create(shape_uid));

				((ShapeBase)(ref_model.DocShapes.Dic[shape_uid])).CustomData = upd_data;

				ref_model.UpdateAllViews(HintShapeID.Create(shape_uid));
			}

			ref_model.SetModify();
		}



		public override void Undo()
		{
			foreach( Pack2<string, SortedList<string, string>> pk in _old_custom_data )
			{
				string shape_uid = pk.Member1;
				SortedList<string, string> upd_data = ShapeBase.CloneCustomData(pk.Member2);

				ref_model.UpdateAllViews(HintShapeID.Create(shape_uid));
				ref_model.UpdateAllViews(HintMoldDestroy.Create(shape_uid));

				((ShapeBase)(ref_model.DocShapes.Dic[shape_uid])).CustomData = upd_data;

				ref_model.UpdateAllViews(HintShapeID.Create(shape_uid));
			}
			ref_model.SetModify();
		}
	}


	public class CmdCustomDataUpdate : AdtCommandBase
	{
		protected string shape_uid;
		protected SortedList<string, string> new_custom_data;
		protected SortedList<string, string> old_custom_data;

		public CmdCustomDataUpdate(AdtModel m, string sid, SortedList<string, string> ncd, SortedList<string, string> ocd) : base(m) { shape_uid = sid; new_custom_data = ncd; old_custom_data = ocd; }

		public static CmdCustomDataUpdate CreateCommand(AdtModel model, ShapeBase shp, SortedList<string, string>dat)
		{
			// Returns null for a shape not in the document or for data equal to what the shape
			// already has.
			if( !model.DocShapes.Dic.ContainsKey(shp.Uid) ) return(null);
			if( ShapeBase.IsEqualsCustomData(shp.CustomData, dat) ) return(null);

			SortedList<string, string> o_dat = ShapeBase.CloneCustomData(shp.CustomData);
			SortedList<string, string> n_dat = ShapeBase.CloneCustomData(dat);

			return(new CmdCustomDataUpdate(model, String.Copy(shp.Uid), n_dat, o_dat));
		}

		public override void Execute()
		{
			SortedList<string,string> upd_dat = ShapeBase.CloneCustomData(new_custom_data);
			ref_model.UpdateAllViews( HintShapeID.Create(shape_uid) );
			ref_model.UpdateAllViews( HintMoldDestroy.Create(shape_uid) );

			((ShapeBase)(ref_model.DocShapes.Dic[shape_uid])).CustomData = upd_dat;

			ref_model.UpdateAllViews(HintShapeID.Create(shape_uid));
			ref_model.SetModify();
		}

		public override void Undo()
		{
			SortedList<string,string> upd_dat = ShapeBase.CloneCustomData(old_custom_data);
			ref_model.UpdateAllViews( HintShapeID.Create(shape_uid) );
			ref_model.UpdateAllViews( HintMoldDestroy.Create(shape_uid) );

			((ShapeBase)(ref_model.DocShapes.Dic[shape_uid])).CustomData = upd_dat;

			ref_model.UpdateAllViews(HintShapeID.Create(shape_uid));
		}
	}//fed-of-class



}//fed-of-namespace
