namespace WelmeRex.Beldavia.BeldaviaShapes {
	using WelmeRex.ShapeLib.VEShapeCommons;
	using WelmeRex.ShapeLib.VEShapeElements;
	using WelmeRex.ShapeLib.VEShapes;
	using WelmeRex.StdLib.ExIOs;

	using WelmeRex.Beldavia.BeldaviaShapeCommons;

	using System.Collections.Generic;
	using System.IO;

	/// <summary>
	/// Beldavia 用 Shape Serializer.
	/// </summary>
	public class BeldaviaShapeSerializer :
		VEIShapeSerializer {

		private int	_ver;

		/// <summary>
		/// CTOR.
		/// </summary>
		/// <param name="ver"> 保存バージョン. </param>
		public BeldaviaShapeSerializer( int ver ) {
			this._ver	= ver;

			// The static edge-read hook is set by every new serializer, so it applies to all later
			// VEEdge reads, not only this one's.
			VEEdge.CreateReadEvt	= readCreateEdgeBeldavia;

			if ( this._ver == 1 ) {
				// The static flag is global; the latest serializer that was built decides how
				// every ShapeBase.Read behaves.
				ShapeBase._read_old_ver	= true;
			} else {
				ShapeBase._read_old_ver	= false;
			}
		}

		/// <summary>
		/// Beldavia ShapeBase を Binary に出力.
		/// </summary>
		/// <param name="w"> BinaryWriter instance. </param>
		/// <param name="shp"> 対象 Shape. </param>
		public void	WriteShape( BinaryWriter w, ShapeBase shp ) {
			// 統一の為に Shape 種類を書き込み
			w.Write( shp.ShapeKind );

			shp.Write( w );
		}

		/// <summary>
		/// バイナリから Shape を読み込んで作成.
		/// </summary>
		/// <param name="r"> BinaryReader instance. </param>
		/// <returns> 作成したインスタンス. </returns>
		public override IVEShape	ReadShape( BinaryReader r ) {
			// 種類.
			int	kind	= r.ReadInt32();

			SortedList<string,string>	saveCD	= null;

			// バージョンによって、処理が違ってくるので制御.
			switch ( this._ver ) {
			case	1:
				// Custom Data.
				saveCD	= ShapeBase.ReadCustomData( r );
				goto case 2;		// 以降は ver 2 と同じ.

			case	2: {
					// version.
					r.ReadInt32();

					ShapeBase	shp	= null;

					switch ( (ShapeBase.ShapeKinds)kind ) {
					case	ShapeBase.ShapeKinds.Lines:
						shp	= new ShapeLines();
						break;
					case	ShapeBase.ShapeKinds.Curve:
						shp	= new ShapeCurve();
						break;
					case	ShapeBase.ShapeKinds.Polygon:
						shp	= new ShapePolygon();
						break;
					case	ShapeBase.ShapeKinds.ClosedCurve:
						shp	= new ShapeClosedCurve();
						break;
					case	ShapeBase.ShapeKinds.Rectangle:
						shp	= new ShapeRectangle();
						break;
					case	ShapeBase.ShapeKinds.Ellipse:
						shp	= new ShapeEllipse();
						break;
					case	ShapeBase.ShapeKinds.TextRect:
						shp	= new ShapeTextRect();
						break;
					case	ShapeBase.ShapeKinds.TextLine:
						shp	= new ShapeTextLine();
						break;
					case	ShapeBase.ShapeKinds.MetaFile:
						shp	= new ShapeMetafile();
						break;
					case	ShapeBase.ShapeKinds.Bitmap:
						shp	= new ShapeBitmap();
						break;
					case	ShapeBase.ShapeKinds.Pdf:
						shp	= new ShapePdf();
						break;
					// Unknown and Group kinds have no class here and throw, the same as unknown
					// numbers.
					default:
						throw	new VerException( typeof( ShapeBase ) );
					}

					shp.Read( r );

					// Only version 1 sets saveCD; in version 2 the CustomData from shp.Read is
					// left as it is.
					if ( saveCD != null ) {
						shp.CustomData	= saveCD;
					}

					// This runs after the custom data is put in, so vertexes and edges point at
					// the finished shape.
					shp.UpdateRefShape();

					return	shp;
				}

			default:
				throw	new VerException( typeof( BeldaviaShapeSerializer ) );
			}
		}

		/// <summary>
		/// Shape を読み込み.
		/// </summary>
		/// <param name="shp"> VEShape の派生クラス. </param>
		/// <param name="r"> BinaryReader instance. </param>
		/// <returns> 読み込んだインスタンス. </returns>
		protected VEIShape	readBeldaviaShape(
								ShapeBase		shp,
								BinaryReader	r
							) {
			// Only shape format 1 is accepted; any other value throws before any data is read.
			if ( r.ReadInt32() != 1 ) {
				throw	new VerException( typeof( VEShape ) );
			}

			string		Uid	= NullSerialize.ReadString( r );
			VEVertexes	vtx		= null;

			int		vver = r.ReadInt32();
			switch ( vver ) {
			case	0:
				vtx	= this.readVEVertexes( r );
				break;
			case	1:
				vtx	= this.readVEIVertexes( r );
				break;
			default:
				throw	new VerException( typeof( VEIVertexes ) );
			}

			// アプリ専用.
			if ( r.ReadInt32() != 0 ) {
				throw	new VerException( typeof( VEEdges ) );
			}

			VEEdges	edg	= this.readVEEdges( r );

			shp.Setup( vtx, edg );
			shp.Uid	= Uid;

			// Setup puts in lists read from the stream, so their back references must point at
			// shp.
			shp.UpdateRefShape();

			return	shp;
		}

		/// <summary>
		/// Beldavia 用 Edge 作成 Function.
		/// </summary>
		/// <param name="r"> BinaryReader instance. </param>
		/// <param name="edge_kind"> Edge 種類. </param>
		/// <returns> 作成したインスタンス. 作成できなかったら null. </returns>
		protected static VEEdge	readCreateEdgeBeldavia( BinaryReader r, int edge_kind ) {
			switch ( edge_kind ) {
			case	(int)EdgeKinds.Pdf:
				return	BeldaviaEdgePdf.ReadCreate( r );
			default:
				// Edge kinds other than Pdf return null, so the caller handles them.
				return	null;
			}
		}
	}
}
