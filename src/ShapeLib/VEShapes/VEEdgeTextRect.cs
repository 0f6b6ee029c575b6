/*
 * Defines an edge that carries a text parameter on top of the rectangle edge it derives from.
 * SetDefault seeds the text settings, Write and Read store them after the base rectangle record
 * behind version 1, and CopyMember, Clone and equals_impl extend the base behaviour with the text
 * parameter.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections.Generic;

using WelmeRex.StdLib.ExIOs;

using WelmeRex.DrawUtil;
using WelmeRex.DrawUtil.GdiUtils;

using WelmeRex.ShapeLib.VEShapeCommons;


namespace WelmeRex.ShapeLib.VEShapes {
	public class VEEdgeTextRect : VEEdgeRectangleRC, IHaveTextParam {
		public VEEdgeTextRect(IEnumerable<string> idx, string id, IVEShape s) : base(idx, id, s) { }
		public VEEdgeTextRect(string id) : base(id) { }
		public VEEdgeTextRect() : base() { }

		public override int EdgeFeat { get { return (int)VEConst.EdgeTypes.TextRect; } }

		public VETextParameter TextParam { get; set; }

		public override void SetDefault() {
			base.SetDefault();

			TextParam = new VETextParameter();

			TextParam.DispText = "TEXT";
			var fp = FontParameter.CreateDefaultMSM();
			fp.Size = 500.0f;
			fp.Unit = GraphicsUnit.Pixel;
			TextParam.GdiFontParam = fp;

			TextParam.GdiFontBrushParam = new BrushParameter();
			TextParam.TextFormat = new StringFormatParameter();
			// Only the vertical-alignment swap flag is set here. Unlike VEEdgeTextP2, no-wrap and
			// no-clip stay at their defaults, and no enclosure or gravity parameter is created.
			TextParam.TextFormat.IsSwapVerticalAlignment = true;

			TextParam.Margin = new Margins(0, 0, 0, 0);
		}

		public override void Write(BinaryWriter w) {
			base.Write(w);
			int ver = 1;
			w.Write(ver);
			TextParam.Write(w);
		}
		public override void Read(BinaryReader r) {
			base.Read(r);
			// Any version but 1 raises VerException after the base rectangle fields have already
			// been read.
			if (r.ReadInt32() != 1) {
				throw new VerException(typeof(VEEdgeTextRect));
			}
			TextParam = VETextParameter.ReadCreate(r);
		}
		public static VEEdgeTextRect ReadCreate(BinaryReader r) {
			VEEdgeTextRect obj = new VEEdgeTextRect();
			obj.Read(r);
			return (obj);
		}
		public override bool CopyMember(Object src) {
			// Returns false for any other type, including a plain VEEdgeRectangleRC, before
			// touching this edge's state.
			if (!(src is VEEdgeTextRect)) { return (false); }
			VEEdgeTextRect editSrc = (VEEdgeTextRect)src;
			
			base.CopyMember(src);
			TextParam = (VETextParameter)editSrc.TextParam.Clone();
			return (true);
		}
		public override Object Clone() {
			VEEdgeTextRect obj = new VEEdgeTextRect(null);
			obj.CopyMember(this);
			
			return (obj);
		}
		public override int GetHashCode() {
			return (base.GetHashCode());
		}
		public override bool Equals(Object obj) {
			// The exact runtime type must match, so this edge never equals a plain
			// VEEdgeRectangleRC with the same base fields.
			if (obj == null || GetType() != obj.GetType()) { return (false); }
			return (equals_impl(obj));
		}
		protected override bool equals_impl(Object obj) {
			if (!(obj is VEEdgeTextRect)) { return (false); }
			if (!base.equals_impl(obj)) { return (false); }

			VEEdgeTextRect rhs = (VEEdgeTextRect)obj;
			if (!Object.Equals(TextParam, rhs.TextParam)) { return (false); }

			return (true);
		}
	}
}
