namespace WelmeRex.ShapeLib.VEShapes
{
	/// <summary>
	/// An edge that carries a text parameter.
	/// </summary>
	public interface IHaveTextParam
	{
		VETextParameter TextParam { get; set; }
	}

	/// <summary>
	/// An edge that carries a size parameter.
	/// </summary>
	public interface IHaveEdgeSizeParam
	{
		VEEdgeSizeParameter SizeParam { get; set; }
	}

	/// <summary>
	/// An edge that carries a rotation parameter.
	/// </summary>
	public interface IHaveEdgeRotationParam
	{
		VEEdgeRotationParameter RotationParam { get; set; }
	}

	/// <summary>
	/// An edge that carries the size parameter of an imported picture.
	/// </summary>
	public interface IHaveEdgeImportSizeParam
	{
		VEEdgeImportSizeParameter ImportSizeParam { get; set; }
	}

	/// <summary>
	/// An edge whose number of vertexes can grow and shrink within limits.
	/// </summary>
	public interface IVEExtendableVertex
	{
		bool IsFixed { get; set; }
		int MinVertexNum { get; set; }
		int MaxVertexNum { get; set; }
	}
}
