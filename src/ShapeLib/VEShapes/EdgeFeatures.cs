using WelmeRex.ShapeLib.VEShapeCommons;

namespace WelmeRex.ShapeLib.VEShapes
{
	/// <summary>
	/// EdgeFeat values of the rectangle and polygon edges, taken from VEConst.EdgeTypes.
	/// </summary>
	public enum EdgeFeatures : int
	{
		Polygon = VEConst.EdgeTypes.Polygon,
		RectRC = VEConst.EdgeTypes.RectangleRC,
		RectExtra = VEConst.EdgeTypes.ExtraRectRC,
	}

	/// <summary>
	/// Kinds of edge collections.
	/// </summary>
	public enum BasicEdgesType : int
	{
		Normal = 0,
	}
}
