/*
 * Declares hint types derived from AdtHint, and every constructor passes its payload object and
 * Invalid_Option.trust_receiver to the base. The shape hints also carry identifiers, copied with
 * string.Copy so they are new string instances. HintShapeID's static Create overloads start from
 * the payload-only constructor and then fill ShapeIDs.
 */
using System.Collections.Generic;
using WelmeRex.Beldavia.BeldaviaShapeCommons;
using WelmeRex.ShapeLib.VEShapes;

namespace WelmeRex.Beldavia.BeldaviaDrawTool {
  internal class HintMoldCreateAll: AdtHint {
    /// <summary>
    /// Carries no payload, because null is passed to the base.
    /// </summary>
    public HintMoldCreateAll() : base(null, Invalid_Option.trust_receiver) { }
  }
  internal class HintMoldDestroy: AdtHint {
    public HintMoldDestroy(object v): base(v, Invalid_Option.trust_receiver) { }
    /// <summary>
    /// string.Copy throws ArgumentNullException when shp_id is null, so the id is required here.
    /// </summary>
    public HintMoldDestroy(string shp_id, object v): base(v, Invalid_Option.trust_receiver)
    {
      ShapeID = string.Copy(shp_id);
    }
    public static HintMoldDestroy Create(string shp_id)
    {
      return new HintMoldDestroy(shp_id, null);
    }
    public string ShapeID { get; set; }
  }
  internal class HintMoldDestroyAll: AdtHint {
    public HintMoldDestroyAll() : base(null, Invalid_Option.trust_receiver) { }
  }
  internal class HintPageSet: AdtHint {
    public HintPageSet(object v): base(v, Invalid_Option.trust_receiver) { }
  }
  internal class HintShapeID: AdtHint {
    /// <summary>
    /// ShapeIDs stays null here; the Create overloads assign it afterwards.
    /// </summary>
    public HintShapeID(object v) : base(v, Invalid_Option.trust_receiver) {
      IsSelected = true;
    }
    public HintShapeID(string shp_id, object v): base (v, Invalid_Option.trust_receiver) {
      ShapeIDs = new List<string>(1);
      ShapeIDs.Add(string.Copy(shp_id)); 
      IsSelected = true;
    }
    public static HintShapeID Create(string shp_id)
    {
      return new HintShapeID(shp_id, null);
    }
    /// <summary>
    /// Capacity is preset to the input count, and order is kept: ["a","b","c"] yields three copied
    /// strings in the same order. A null list throws at Count.
    /// </summary>
    public static HintShapeID Create(List<string> shp_ids)
    {
      HintShapeID shpIDs = new HintShapeID(null);
      shpIDs.ShapeIDs = new List<string>(shp_ids.Count);
      foreach (string shpID in shp_ids) {
        shpIDs.ShapeIDs.Add(string.Copy(shpID));
      }
      return shpIDs;
    }
    /// <summary>
    /// Reads each shape's Uid, so a null element or null Uid throws during copying.
    /// </summary>
    public static HintShapeID Create(List<ShapeBase> shps)
    {
      HintShapeID shpIDs = new HintShapeID(null);
      shpIDs.ShapeIDs = new List<string>(shps.Count);
      foreach (ShapeBase shp in shps) {
        shpIDs.ShapeIDs.Add(string.Copy(shp.Uid));
      }
      return shpIDs;
    }
    public static HintShapeID Create(List<VEShape> shps)
    {
      HintShapeID shpIDs = new HintShapeID(null);
      shpIDs.ShapeIDs = new List<string>(shps.Count);
      foreach (VEShape shp in shps) {
        shpIDs.ShapeIDs.Add(string.Copy(shp.Uid));
      }
      return shpIDs;
    }
    #region Properties
    public List<string> ShapeIDs { get; set; }
    /// <summary>
    /// Every constructor sets this to true; nothing in this class sets it to false.
    /// </summary>
    public bool IsSelected { get; set; }
    #endregion Properties
  }
  internal class HintUndoRedo: AdtHint {
    public HintUndoRedo(object v): base(v, Invalid_Option.trust_receiver) { }
  }
}
