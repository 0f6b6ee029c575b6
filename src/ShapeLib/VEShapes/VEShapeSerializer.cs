/*
 * Creates empty shapes and reads and writes them through a fixed binary layout, checking a tag or
 * version number before each part. ReadShape reads the type tag, then readVEShape reads the
 * version, id, vertex collection and edge collection, attaches them and relinks them to the shape.
 * readVEEdge maps each stored edge-kind number to the matching edge class's ReadCreate.
 */
using System;
using System.IO;
using System.Collections.Generic;

using WelmeRex.StdLib.UniqueIDs;
using WelmeRex.StdLib.ExIOs;

using WelmeRex.ShapeLib.VEShapeCommons;


namespace WelmeRex.ShapeLib.VEShapes {
	public class VEShapeSerializer {
		public VEShapeSerializer() { }

		public virtual IVEShape CreateShape(int stype, String id) {
			VEVertexes v = new VEVertexes();
			v.UidCreator = UidStringTool.MakeUniqueID;
			VEEdges p = new VEEdges();
			p.UidCreator = UidStringTool.MakeUniqueID;
			return (new VEShape(v, p) { Uid = id });
		}

		public virtual void WriteShape(IVEShape shp, BinaryWriter w) {
			// Only VEShape instances are written; any other IVEShape leaves the stream untouched.
			if (shp is VEShape) { ((VEShape)shp).Write(w); }
		}
		public virtual IVEShape ReadShape(BinaryReader r) {
			if (r.ReadInt32() != 0) {
				throw new VerException(typeof(VEShape));
			}

			VEShape shp = new VEShape();

			readVEShape(shp, r);
			return (shp);
		}

		protected void readVEShape(VEShape shp, BinaryReader r) {
			if (r.ReadInt32() != 1) {
				throw new VerException(typeof(VEShape));
			}

			string uid = NullSerialize.ReadString(r);

			// Each collection is preceded by a 0 tag that must match before its version is read.
			if (r.ReadInt32() != 0) {
				throw new VerException(typeof(VEVertexes));
			}
			VEVertexes verts = readVEVertexes(r);

			if (r.ReadInt32() != 0) {
				throw new VerException(typeof(VEEdges));
			}
			VEEdges edges = readVEEdges(r);

			// Setup attaches the collections first, and UpdateRefShape then points every vertex
			// and edge at shp.
			shp.Setup(verts, edges);
			shp.Uid = uid;
			shp.UpdateRefShape();
		}

		protected VEVertexes readVEVertexes(BinaryReader r) {
			if (r.ReadInt32() != 1) {
				throw new VerException(typeof(VEVertexes));
			}

			// A negative count makes the List constructor throw ArgumentOutOfRangeException; zero
			// yields an empty collection.
			int n = r.ReadInt32();
			List<IVEVertex> verts = new List<IVEVertex>(n);
			for (int i = 0; i < n; ++i) {
				if (r.ReadInt32() != 0) {
					throw new VerException(typeof(VEVertex));
				}
				VEVertex v = readVEVertex(r);
				verts.Add(v);
			}

			return (new VEVertexes(verts));
		}
		protected VEVertex readVEVertex(BinaryReader r) {
			VEVertex vert = new VEVertex();
			vert.Read(r);
			return (vert);
		}
		protected VEEdges readVEEdges(BinaryReader r) {
			if (r.ReadInt32() != 1) {
				throw new VerException(typeof(VEEdges));
			}

			int n = r.ReadInt32();
			List<IVEEdge> edges = new List<IVEEdge>(n);
			for (int i = 0; i < n; ++i) {
				int stype = r.ReadInt32();
				// Each edge record starts with a 0 tag and an edge-kind number. A non-zero tag, or
				// a kind that readVEEdge answers with null, ends reading with VerException.
				if (stype == 0) {
					int etype = r.ReadInt32();
					VEEdge edge = readVEEdge(r, etype);
					if (edge == null) {
						throw new VerException(typeof(VEEdges));
					}
					edges.Add(edge);
				} else {
					throw new VerException(typeof(VEEdges));
				}
			}

			return (new VEEdges(edges));
		}

		protected VEEdge readVEEdge(BinaryReader r, int edge_kind) {
			// Kinds 1 to 9 and 101, 102, 104 and 105 are recognised; any other number returns
			// null, which readVEEdges turns into VerException.
			switch (edge_kind) {
			case 1:
				return VEEdgeLine.ReadCreate(r);
			case 2:
				return VEEdgeLines.ReadCreate(r);
			case 3:
				return (VEEdgePolygon.ReadCreate(r));
			case 4:
				return VEEdgeCurve.ReadCreate(r);
			case 5:
				return (VEEdgeClosedCurve.ReadCreate(r));
			case 6:
				return (VEEdgeRectangleRC.ReadCreate(r));
			case 7:
				return (VEEdgeEllipseRC.ReadCreate(r));
			case 8:
				return VEEdgeTextRect.ReadCreate(r);
			case 9:
				return VEEdgeTextP2.ReadCreate(r);
			case 101:
				return VEEdgeMetafile.ReadCreate(r);
			case 102:
				return (VEEdgeBitmap.ReadCreate(r));
			case 104:
				return (VEEdgeBitmapCP.ReadCreate(r));
			case 105:
				return (VEEdgeRectExtra.ReadCreate(r));
			default:
				return (null);
			}
		}
	}
}
