using System.IO;
using WelmeRex.ShapeLib.VEShapes;
using WelmeRex.StdLib.ExIOs;

namespace WelmeRex.ShapeLib.VEShapeElements
{
	public class VEIShape : VEShape
	{
		public VEIShape()
			: base()
		{ }

		public VEIShape(VEVertexes v, VEEdges p)
			: base(v, p)          {            
		}

		public override int ShapeType
		{
			// Type tag 1 is what Write emits first and what ReadCreate and ReadCreateEdit switch
			// on to build a VEIShape; tag 0 selects a plain VEShape.
			get { return 1; }
		}

		public override void Write(BinaryWriter w)
		{
			w.Write(ShapeType);
			w.Write(1);	// version
			NullSerialize.Write(w, uid);
			verts.Write(w);
			edges.Write(w);
		}

		public override void Read(BinaryReader r)
		{
			// The type tag has already been consumed by ReadCreate or ReadCreateEdit, so the first
			// int read here is the version, and only version 1 is accepted.
			if (r.ReadInt32() != 1)
				throw new VerException(typeof(VEIShape));
			Uid = NullSerialize.ReadString(r);
			verts = VEIVertexes.ReadCreate(r);
			edges = VEEdges.ReadCreate(r);
		}

		/// <summary>
		/// Differs from Read only in loading the vertexes through VEIVertexes.ReadCreateEdit.
		/// </summary>
		public virtual void ReadEdit(BinaryReader r)
		{
			if (r.ReadInt32() != 1)
				throw new VerException(typeof(VEIShape));
			Uid = NullSerialize.ReadString(r);
			verts = VEIVertexes.ReadCreateEdit(r);
			edges = VEEdges.ReadCreate(r);
		}

		public new static VEShape ReadCreate(BinaryReader r)
		{
			// Each case reads the whole record and then calls UpdateRefShape before returning.
			switch (r.ReadInt32())
			{
				case 0:
					VEShape sh = new VEShape();
					sh.Read(r);
					sh.UpdateRefShape();
					return sh;
				case 1:
					VEIShape ish = new VEIShape();
					ish.Read(r);
					ish.UpdateRefShape();
					return ish;
				default:
					throw new VerException(typeof(VEIShape));
			}
		}

		// VEShape may be VEIShape	
		public static VEIShape ReadCreateEdit(BinaryReader r)
		{
			int tp = r.ReadInt32();
			switch (tp)
			{
				// A plain VEShape record is read as written; its vertexes are then rebuilt with
				// CreateFromVertexes and its edges reused, so this method always returns a
				// VEIShape.
				case 0:
					VEShape sh = new VEShape();
					sh.Read(r);
					VEIShape ish = new VEIShape(
						(VEVertexes)VEIVertexes.CreateFromVertexes((VEVertexes)sh.Vertexes),
						(VEEdges)sh.Edges);
					ish.UpdateRefShape();
					return ish;
				case 1:
					VEIShape sh2 = new VEIShape();
					sh2.ReadEdit(r);
					sh2.UpdateRefShape();
					return sh2;
				default:
					throw new VerException(typeof(VEIShape));
			}
		}

		// rebuild VEShape from this VEIShape; never edit this while doing this
		// if the verticies cannot be converted return NULL.
		public VEShape ConvertVEShape(bool forceConvert)
		{
			VEVertexes rverts = verts;
			// Only VEIVertexes are converted, and any other vertex collection is passed through
			// unchanged; a null conversion result makes the whole call return null.
			if (verts is VEIVertexes)
			{
				rverts = ((VEIVertexes)verts).ConvertVEVertexes(forceConvert);
				if (rverts == null) return null;
			}
			return new VEShape(rverts, edges);
		}

		public override bool CopyMember(object src)
		{
			// Returns false without copying anything when src is not a VEIShape.
			if(!(src is VEIShape))
				return false;

			base.CopyMember(src);
			return true;
		}

		public override object Clone()
		{
			VEIShape rt = new VEIShape();
			rt.CopyMember(this);
			return rt;
		}

		public override int GetHashCode()
		{
			// The hash uses only Uid, so every shape with a null Uid hashes to 0.
			if (Uid == null) return 0;
			return Uid.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			// Requires the exact runtime type, so a subclass instance never equals a VEIShape.
			if (this.GetType() != obj.GetType())
				return false;
			return this.equals_impl(obj);
		}

		protected override bool equals_impl(object obj)
		{
			if(!(obj is VEIShape))
				return false;

			if(!base.equals_impl(obj))
				return false;

			return true;
		}
	}
}
