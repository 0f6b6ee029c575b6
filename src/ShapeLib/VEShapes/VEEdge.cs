/*
 * Models one edge of a shape as a string Uid, an ordered list of vertex ids and a reference to the
 * owning IVEShape, which maps the ids to points. Write emits the edge type, EdgeFeat, a version,
 * the uid and the ids. Read starts at the version, so the two leading ints are consumed before
 * ReadCreate is called with the kind; ReadCreate asks the CreateReadEvt hook first, then picks a
 * subclass by kind. Equality needs the same runtime type, Uid and ids in order, and hashing uses
 * the Uid alone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;

using WelmeRex.StdLib.BaseUtil;
using WelmeRex.StdLib.ExIOs;
using WelmeRex.StdLib.UniqueIDs;

using WelmeRex.ShapeLib.VEShapeCommons;

namespace WelmeRex.ShapeLib.VEShapes
{
	public class VEEdge : IVEEdge, IVEEdgeRefVertexIDs, IUid<string>, ICopyMember, ICloneable
	{
        public delegate VEEdge ReadDelegate(BinaryReader r, int edge_kind);
        /// <summary>
        /// Optional factory that ReadCreate consults before its own switch, letting unknown kinds
        /// be handled; assigning it replaces any earlier hook.
        /// </summary>
        public static ReadDelegate CreateReadEvt;

		public VEEdge(IEnumerable<string> idx, string n, IVEShape s)
		{
			Uid = n;
            ref_shape = s;
            SetVertexIDs(idx);
		}

		public VEEdge(string  n)
		{
			Uid = n;
		}

        public VEEdge()
		{
		}

        public virtual int EdgeType
        {
            get { return 0; }
        }

		public string Uid
		{
            get { return uid; }
            set
            {
                if (value == null) uid = null;
                else               uid = string.Copy(value);
            }
		}

		public List<string> VertexIDs
		{
            get { return vert_ids; }
            // Keeps the given list itself, not a copy, so later changes by the caller show in this
            // edge.
            set { vert_ids = value; }
		}

		public virtual int EdgeFeat
		{
			get { return (int)VEConst.EdgeTypes.Undefined; }
		}

		/// <summary>
		/// The EdgeFeat values that the drawer tells apart, taken from VEConst.EdgeTypes.
		/// </summary>
		public static class Features
		{
			public const int Line = (int)VEConst.EdgeTypes.Line;
			public const int Lines = (int)VEConst.EdgeTypes.Lines;
			public const int Polygon = (int)VEConst.EdgeTypes.Polygon;
			public const int Curve = (int)VEConst.EdgeTypes.Curve;
			public const int ClosedCurve = (int)VEConst.EdgeTypes.ClosedCurve;
			public const int RectangleRC = (int)VEConst.EdgeTypes.RectangleRC;
			public const int EllipseRC = (int)VEConst.EdgeTypes.EllipseRC;
			public const int TextRC = (int)VEConst.EdgeTypes.TextRect;
			public const int TextP2 = (int)VEConst.EdgeTypes.TextP2;
			public const int Metafile = (int)VEConst.EdgeTypes.MetafileRC;
			public const int Bitmap = (int)VEConst.EdgeTypes.BitmapRC;
			public const int BitmapCP = (int)VEConst.EdgeTypes.BitmapCP;
			public const int RectangleRC_SoftEdge = (int)VEConst.EdgeTypes.ExtraRectRC;
			public const int CommandList = (int)VEConst.EdgeTypes.Group;
		}

        public IVEShape RefShape
        {
            get { return ref_shape; }
            set { ref_shape = value; }
        }

        /// <summary>
        /// Replaces any existing list with exactly these two ids.
        /// </summary>
        public virtual void CreateVertex2(string vid1, string vid2)
        {
            vert_ids = new List<string>(2);
            vert_ids.Add(string.Copy(vid1));
            vert_ids.Add(string.Copy(vid2));
        }

        /// <summary>
        /// A list must exist first: the parameterless and string constructors leave vert_ids null
        /// until SetVertexIDs, CreateVertex2 or Read sets one.
        /// </summary>
        public virtual void AddVertex(string vid)
        {
            vert_ids.Add(string.Copy(vid));
        }
        
        /// <summary>
        /// Null clears the current list, or leaves it null if there is none. Otherwise a new list
        /// is built, presized when vids is a collection, so the caller's sequence is not shared.
        /// </summary>
        public virtual void SetVertexIDs(IEnumerable<string> vids)
        {
            if (vids == null)
            {
                if (vert_ids == null) return;
                vert_ids.Clear();
                return;
            }

            if (vids is ICollection<string>) {
                ICollection<string> cvd = (ICollection<string>)vids;
                vert_ids = new List<string>(cvd.Count);
            }
            else {
                vert_ids = new List<string>();
            }

            foreach (string vd in vids)
            {
                vert_ids.Add(string.Copy(vd));
            }
        }

        /// <summary>
        /// RefShape must be set; the owning shape turns this edge's ids into points.
        /// </summary>
        public virtual System.Drawing.Point[] GetPointArray()
        {
            return ref_shape.GetVertexPointByEdge(this);
        }

		public virtual void SetDefault()
		{
		}

		public virtual void Write(BinaryWriter w)
		{
            w.Write(EdgeType);
            w.Write(EdgeFeat);

            int mvers = 1;
            w.Write(mvers);
            
            NullSerialize.Write(w, uid);

            // A null list is written as count 0, so it reads back as an empty list rather than
            // null.
            if (vert_ids == null)
            {
                w.Write(0);
                return;
            }

            w.Write(vert_ids.Count);
            foreach (string vtx in vert_ids)
            {
                w.Write(vtx);
            }
		}

        public virtual void Read(BinaryReader r)
		{
            int mvers = r.ReadInt32();
            if (mvers != 1) {
                throw new WelmeRex.StdLib.ExIOs.VerException(typeof(VEEdge));
            }

            uid = NullSerialize.ReadString(r);

            int vlnum = r.ReadInt32();
            if (vlnum < 0) {
                throw new InvalidDataException("Invalid vertex count.");
            }

            // When the stream can seek, the reserved capacity is capped at the bytes left, since
            // each string needs at least its length byte: a count of 1,000,000 with 40 bytes left
            // reserves 40.
            int vlcap = 0;
            Stream bs = r.BaseStream;
            if (bs.CanSeek) {
                vlcap = (int)Math.Min((long)vlnum, Math.Max(0L, bs.Length - bs.Position));
            }

            // An existing list is cleared and reused, so earlier ids never mix with the ones read.
            if (vert_ids == null) {
                vert_ids = new List<string>(vlcap);
            }
            else {
                vert_ids.Clear();
                if (vert_ids.Capacity < vlcap) vert_ids.Capacity = vlcap;
            }

            for (int n = 0; n < vlnum; n++)
            {
                string vtx = r.ReadString();
                vert_ids.Add(vtx);
            }
        }

        public static VEEdge ReadCreate(BinaryReader r, int edge_kind)
        {
            // A null result from the hook falls back to the switch below.
            if (CreateReadEvt != null) {

                VEEdge vep = CreateReadEvt(r, edge_kind);
                if (vep != null) return vep;
            }

            // Kinds 1 to 9 and 101, 102, 104 and 105 map to subclasses; any other kind gives null,
            // so callers must check the result.
            switch (edge_kind)
            {
                case 1:
                {
                    return VEEdgeLine.ReadCreate(r);
                }
                case 2:
                {
                    return VEEdgeLines.ReadCreate(r);
                }
                case 3:
                {
                    return VEEdgePolygon.ReadCreate(r);
                }
                case 4:
                {
                    return VEEdgeCurve.ReadCreate(r);
                }
                case 5:
                {
                    return VEEdgeClosedCurve.ReadCreate(r);
                }
                case 6:
                {
                    return VEEdgeRectangleRC.ReadCreate(r);
                }
                case 7:
                {
                    return VEEdgeEllipseRC.ReadCreate(r);
                }
                case 8:
                {
                    return VEEdgeTextRect.ReadCreate(r);
                }
                case 9:
                {
                    return VEEdgeTextP2.ReadCreate(r);
                }
                case 101:
                {
                    return VEEdgeMetafile.ReadCreate(r);
                }
                case 102:
                {
                    return VEEdgeBitmap.ReadCreate(r);
                }
                case 104:
                {
                    return VEEdgeBitmapCP.ReadCreate(r);
                }
                case 105:
                {
                    return VEEdgeRectExtra.ReadCreate(r);
                }
            }

            return null;
        }

		/// <summary>
		/// For a non-VEEdge this returns false and copies nothing. The vertex ids go into a new
		/// list, while RefShape is shared, so both edges point at the same shape.
		/// </summary>
		public virtual bool CopyMember(object src)
		{
			if (!(src is VEEdge)) return false;

			VEEdge se = (VEEdge)src;

            Uid = se.Uid;
            SetVertexIDs(se.VertexIDs);
            RefShape = se.RefShape;

            return true;
		}

		public virtual object Clone()
		{
			// Always builds a plain VEEdge, so a subclass needs its own override to keep its type,
			// as VEEdgeBitmap has.
			VEEdge ntb = new VEEdge();
			ntb.CopyMember(this);

			return ntb;
		}

        /// <summary>
        /// Uses only Uid, which equal edges share, so the hash agrees with Equals; a null Uid
        /// hashes to 0.
        /// </summary>
        public override int GetHashCode()
        {
            if (Uid == null) return 0;
            return Uid.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            // Requiring the exact type keeps equality symmetric between a base edge and a
            // subclass.
            if (GetType() != obj.GetType()) return false; // classes are not same

            return equals_impl(obj);
        }

        protected virtual bool equals_impl(object obj)
        {
            if (!(obj is VEEdge)) return false;

            VEEdge ved = (VEEdge)obj;

            // object.Equals counts two null Uids as equal, and RefShape is not compared.
            if (!object.Equals(Uid, ved.Uid)) return false;

            // vertex ids
            if (VertexIDs.Count != ved.VertexIDs.Count) return false;
            for (int nj = 0; nj < VertexIDs.Count; nj++)
            {
                string vtd1 = VertexIDs[nj];
                string vtd = ved.VertexIDs[nj];

                if (vtd1 != vtd) return false;
            }

            return true;
        }

        protected string uid;
        protected List<string> vert_ids;
        protected IVEShape ref_shape;
	}
}
