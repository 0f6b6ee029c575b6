/*
 * Builds text-rectangle shapes from a single prototype that is loaded from an embedded resource.
 * SetupShape reads the resource's header and checks it, then reads and discards three header
 * fields. It then reads a VEShape and copies it into the static shape_data, and loads the icon.
 * CreateShape makes sure that load has run and returns a clone of the prototype. The accessors
 * find vertices and the main edge by fixed string keys in the base class's verts and edges
 * dictionaries. Write and Read add one int version after the base data.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.Reflection;

using WelmeRex.ShapeLib;
using WelmeRex.ShapeLib.VEShapes;
using WelmeRex.ShapeLib.VEShapeElements;
using WelmeRex.Beldavia.BeldaviaCommons;
using WelmeRex.Beldavia.BeldaviaShapeCommons;
using WelmeRex.StdLib.ExIOs;

namespace WelmeRex.Beldavia.BeldaviaShapes
{
	public class ShapeTextRect : ShapeBase
	{
		/// <summary>
		/// These three keys index the base class's verts and edges dictionaries. The accessors
		/// below depend on the loaded resource shape holding vertices named by vn_sp and vn_ep and
		/// an edge named by main_text.
		/// </summary>
		public const string vn_sp = "sp";

		public const string vn_ep = "ep";

		public const string main_text = "text";
	
		public ShapeTextRect()
		{}

		/// <summary>
		/// Returns a new ShapeTextRect that Clone builds from the prototype, never shape_data
		/// itself, so callers can change the result without touching the prototype object.
		/// </summary>
		static public ShapeTextRect CreateShape()
		{
			SetupShape();
			return (ShapeTextRect)shape_data.Clone();
		}

		public static void SetupShape()
		{
			// The load runs only once. After shape_data is set, later calls return at once and
			// IconObj is not reloaded.
			if(shape_data != null)
				return;

			Assembly asm = Assembly.GetExecutingAssembly();
			BinaryReader br = new BinaryReader(asm.GetManifestResourceStream(
				"WelmeRex.Beldavia.BeldaviaShapes.textrect.shp"));

			ShapeEditorFileHeader seh = new ShapeEditorFileHeader();
			if(! seh.ReadHeader(br))
			{
				throw new Exception("コモンシェイプがリソースから読み込めません");
			}

			// A header that reads correctly but reports a nonzero result is also rejected, with
			// the same exception.
			if((int)seh.GetResult() != 0)
			{
				throw new Exception("コモンシェイプがリソースから読み込めません");
			}

			NullSerialize.ReadString(br);			// UUID 番号、未使用
			br.ReadInt32();							// format番号
			DrawingSerialize.ReadRectangle(br);		// エリア

			// The shape body follows the three header values just read, so reading them first
			// keeps the stream in position.
			VEShape vs = VEIShape.ReadCreate(br);

			shape_data = new ShapeTextRect();

			shape_data.CopyResource(vs);

			// The icon is loaded only after the shape data loads without throwing, so a failed
			// load leaves IconObj null.
			IconObj = new Icon(asm.GetManifestResourceStream("WelmeRex.Beldavia.BeldaviaShapes.textrect.ico"));
		}

		public override int ShapeKind { get { return 7;	} }

		public override string BaseName { get { return "textrect"; } }

		public override string ShapeDispName { get { return "矩形テキスト"; } }

		//メインエッジの頂点を取得する
		//集合論的取得（ Dic を使う）

		public override List<VEVertex> GetMainLineVertex()
		{
			// Builds the list in the order of the edge's VertexIDs, resolving each ID through
			// verts.Dic.
			VEEdge edge = (VEEdge)edges.Dic[main_text];
			List<VEVertex> vts = new List<VEVertex>(edge.VertexIDs.Count);

			foreach(string str in edge.VertexIDs)
			{
				VEVertex vert = (VEVertex)verts.Dic[str];
				vts.Add(vert);
			}

			return vts;
		}

		/// <summary>
		/// 始点（最初にクリックした頂点）取得
		/// </summary>
		public override VEVertex GetVertexSP()
		{
			return (VEVertex)verts.Dic[vn_sp];
		}

		/// <summary>
		/// 終点（最後にクリックした頂点）取得
		/// </summary>
		public override VEVertex GetVertexEP()
		{
			return (VEVertex)verts.Dic[vn_ep];
		}

		public VEEdgeTextRect GetEdgeMain()
		{
			return (VEEdgeTextRect)edges.Dic[main_text];
		}

		public override VEEdge GetMainEdge()
		{
			return GetEdgeMain();
		}

		/// <summary>
		/// The layout is base data followed by an Int32 version of 1. Read must consume the data in
		/// the same order.
		/// </summary>
		public override void Write(BinaryWriter w)
		{
			base.Write(w);

			int version = 1;
			w.Write(version);
		}
 
		public override void Read(BinaryReader r)
		{
			base.Read(r);
			// The version value is read to advance the stream and is not checked.
			r.ReadInt32();
		}

		static public ShapeTextRect ReadCreate(BinaryReader r)
		{
			ShapeTextRect obj = new ShapeTextRect();
			obj.Read(r);

			return obj;
		}

		/// <summary>
		/// Returns false and copies nothing when src is not a ShapeTextRect. Otherwise only base
		/// members are copied, since this class declares no instance fields.
		/// </summary>
		public override bool CopyMember(object src)
		{
			bool b1 = src is ShapeTextRect;
			if(! b1)
				return false;

			ShapeTextRect b = (ShapeTextRect)src;

			base.CopyMember(src);

			return true;
		}

		public override object Clone()
		{
			ShapeTextRect dest = new ShapeTextRect();

			dest.CopyMember(this);

			return dest;
		}


		/// <summary>
		/// Requires the exact same runtime type, so a subclass instance never equals a
		/// ShapeTextRect. Member comparison is left to equals_impl.
		/// </summary>
		public override bool Equals(object obj) 
		{
			 if ((obj == null) || ! this.GetType().Equals(obj.GetType())) 
			 { 
				 return false; 
			 } 
			 else 
			 { 
				return this.equals_impl(obj);
			 } 
		}

		public override int GetHashCode() 
		{ 
			int iRet = base.GetHashCode();
			return iRet;
		}

		/// <summary>
		/// The shared prototype that every CreateShape call clones from. It stays null until
		/// SetupShape succeeds.
		/// </summary>
		protected static ShapeTextRect shape_data = null;

		public static Icon IconObj = null;

		public static string ShapeTypeName = "テキストボックス";
	}
}
