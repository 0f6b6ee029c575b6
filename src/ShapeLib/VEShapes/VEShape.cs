/*
 * Holds one shape as a unique id plus a vertex collection and an edge collection, and links both
 * collections back to the shape that owns them. Write emits a shape-type number, version 1, the id
 * and then the two collections. Read expects the type number to be consumed already, while
 * ReadCreate reads it itself and rebuilds the back links. CopyMember and Clone give the copy
 * cloned collections relinked to it, and GetShapeRange computes the bounding box over every vertex
 * of a list of shapes.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;

using WelmeRex.StdLib.BaseUtil;
using WelmeRex.StdLib.UniqueIDs;
using WelmeRex.StdLib.ExIOs;

using WelmeRex.ShapeLib.VEShapeCommons;


namespace WelmeRex.ShapeLib.VEShapes {
	public class VEShape : IVEShape, IUid<string>, ICloneable, ICopyMember {
		protected String uid = null;
		protected VEVertexes verts = null;
		protected VEEdges edges = null;

		public VEShape() { }
		public VEShape(VEVertexes v, VEEdges p) {
			this.verts = v;
			this.edges = p;
		}

		public virtual int ShapeType { get { return (0); } }
		public String Uid {
			get { return (uid); }
			set {
				if (value == null) { uid = null; return; }
				// Stores a copy of the string; null clears the id.
				uid = String.Copy(value);
			}
		}

		public IVEVertexes Vertexes { get { return (verts); } }
		public IVEEdges Edges { get { return (edges); } }

		public void Setup(VEVertexes vs, VEEdges es) {
			verts = vs;
			edges = es;
		}

		public Point[] GetVertexPointByEdge(IVEEdge edge) {
			// The edge must implement IVEEdgeRefVertexIDs or the cast throws. Its vertex ids are
			// resolved to points through this shape's vertex collection.
			var idx = ((IVEEdgeRefVertexIDs)edge).VertexIDs.ToArray();
			return (verts.PointArray(this, idx));
		}
		/// <summary>
		/// Needed whenever the collections are replaced, so each vertex and edge refers to this
		/// shape; Setup does not do this on its own.
		/// </summary>
		public void UpdateRefShape() {
			verts.UpdateAllRefShape(this);
			edges.UpdateAllRefShape(this);
		}

		public virtual void Write(BinaryWriter w) {
			// ShapeType goes first so a reader can pick the class to create before Read runs; the
			// base class writes 0.
			w.Write(ShapeType);

			int ver = 1;
			w.Write(ver);
			NullSerialize.Write(w, uid);

			verts.Write(w);
			edges.Write(w);
		}
		public virtual void Read(BinaryReader r) {
			// read以前に、shape typeを判定して、Create-Instanceに飛ばされているはず
			if (r.ReadInt32() != 1) {
				throw new VerException(typeof(VEShape));
			}

			Uid = NullSerialize.ReadString(r);

			verts = VEVertexes.ReadCreate(r);
			edges = VEEdges.ReadCreate(r);
		}
		public static VEShape ReadCreate(BinaryReader r) {
			// Only type 0 is accepted, so a record written by a subclass with another ShapeType
			// fails with VerException.
			if (r.ReadInt32() != 0) {
				throw new VerException(typeof(VEShape));
			}
			if (r.ReadInt32() != 1) {
				throw new VerException(typeof(VEShape));
			}

			string uid = NullSerialize.ReadString(r);

			VEVertexes verts = VEVertexes.ReadCreate(r);
			VEEdges edges = VEEdges.ReadCreate(r);

			VEShape obj = new VEShape(verts, edges);
			obj.Uid = uid;
			obj.UpdateRefShape();
			return (obj);
		}

		public virtual bool CopyMember(Object src) {
			if (!(src is VEShape)) { return (false); }
			VEShape shpSrc = (VEShape)src;

			VEVertexes v0 = (VEVertexes)(shpSrc.Vertexes);
			VEEdges e0 = (VEEdges)(shpSrc.Edges);
			verts = (VEVertexes)v0.Clone();
			edges = (VEEdges)e0.Clone();

			Uid = shpSrc.Uid;

			// The cloned collections are relinked to this shape, while the UidCreator delegates
			// are shared with the source shape.
			Vertexes.UpdateAllRefShape(this);
			Edges.UpdateAllRefShape(this);

			verts.UidCreator = shpSrc.verts.UidCreator;
			edges.UidCreator = shpSrc.edges.UidCreator;

			return (true);
		}
		public virtual Object Clone() {
			VEShape obj = new VEShape();
			obj.CopyMember(this);
			return (obj);
		}

		public override int GetHashCode() {
			// A null id hashes to 0. Since Equals also requires equal ids, equal shapes always
			// hash alike.
			if (Uid == null) { return (0); }
			return (Uid.GetHashCode());
		}
		public override bool Equals(Object obj) {
			if (obj == null || GetType() != obj.GetType()) { return (false); }
			return (equals_impl(obj));
		}
		protected virtual bool equals_impl(Object obj) {
			if (!(obj is VEShape)) { return (false); }
			VEShape rhs = (VEShape)obj;
			if (Uid != rhs.Uid) { return (false); }
			if (!Object.Equals(verts, rhs.verts)) { return (false); }
			if (!Object.Equals(edges, rhs.edges)) { return (false); }
			return (true);
		}

		public static Rectangle GetShapeRange<TShp>(List<TShp> shps) where TShp : IVEShape {
			Point ptMin, ptMax;
			bool bfirst = true;
			ptMin = new Point();
			ptMax = new Point();
			foreach (TShp shp in shps) {
				shp.Vertexes.ForEach((IVEVertex vert) => {
					Point pos;
					// The first vertex seen across all shapes seeds both corners; the flag is
					// captured by the lambda, so it trips only once.
					if (bfirst) {
						pos = vert.GetPos(shp);
						ptMin = pos;
						ptMax = pos;
						bfirst = false;
						return;
					}
					Point ptMove = vert.GetPos(shp);
					if (ptMin.X > ptMove.X) { ptMin.X = ptMove.X; }
					if (ptMin.Y > ptMove.Y) { ptMin.Y = ptMove.Y; }
					if (ptMax.X < ptMove.X) { ptMax.X = ptMove.X; }
					if (ptMax.Y < ptMove.Y) { ptMax.Y = ptMove.Y; }
				} );
			}
			Size sz = new Size(ptMax.X - ptMin.X, ptMax.Y - ptMin.Y);
			// The range includes both extreme pixels, hence the +1: vertices at (2,3) and (10,7)
			// give a rectangle at (2,3) of size 9 by 5. With no shapes or no vertices, the result
			// is (0,0) with size 1 by 1.
			++(sz.Width);
			++(sz.Height);
			return (new Rectangle(ptMin, sz));
		}
	}
}
