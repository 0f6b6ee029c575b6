namespace WelmeRex.Beldavia.BeldaviaShapeCommons
{
	/// <summary>
	/// Beldavia で追加した Edge の種類. 値は Edge の EdgeFeat と同じ.
	/// </summary>
	public enum EdgeKinds : int
	{
		Pdf = BeldaviaEdgePdf.ExtEdgeTypes.PdfRC,
	}

	/// <summary>
	/// 頂点の操作種別 (IVEVertex.Controllable). 0 以下は操作できない頂点.
	/// </summary>
	public enum VertexControllables : int
	{
		None = 0,
		Handle = 1,
	}
}
