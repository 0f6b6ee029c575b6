/*
 * Describes a vertex position as up to three optional parts: a base position, an index offset, and
 * a rotation applied to that offset. GetIndexedPos builds a point from these parts, and
 * SetByIndexedPos reverses it by splitting a target point back into a base and an offset. Write
 * emits a type tag, version 1, and then a presence flag and body for each part. ReadCreate
 * consumes the tag and Read consumes the rest. CopyMember deep-clones each part, and equality
 * compares the parts pairwise on the exact runtime type.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;

using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.StdLib.BaseUtil;
using WelmeRex.StdLib.ExIOs;
using WelmeRex.DrawUtil.DrawUtils;

namespace WelmeRex.ShapeLib.VEShapeElements
{
    public class VEVertElems : ICloneable, ICopyMember
    {
        /// <summary>
        /// Leaves all three parts null, so IsEmpty stays true until a factory or a caller sets one.
        /// </summary>
        public VEVertElems()
        {
            ElmPos = null;
            ElmIdx = null;
            ElmRot = null;
        }

        /// <summary>
        /// Each factory picks a combination of parts. This one has a base and an index offset but
        /// no rotation, so GetIndexedPos adds the offset unrotated.
        /// </summary>
        public static VEVertElems CreateVertP1Idx()
        {
            return new VEVertElems() {
                ElmPos = new VEElemPosP1(),
                ElmIdx = new VEElemIndexPos(),
            };
        }
        public static VEVertElems CreateVertP2Center()
        {
            return new VEVertElems() {
                ElmPos = new VEElemPosP2Center(),
            };
        }
        public static VEVertElems CreateVertP2CenterIdx()
        {
            return new VEVertElems() {
                ElmPos = new VEElemPosP2Center(),
                ElmIdx = new VEElemIndexPos(),
            };
        }

        public static VEVertElems CreateVertP2Ratio()
        {
            return new VEVertElems() {
                ElmPos = new VEElemPosP2Ratio(),
            };
        }
        /// <summary>
        /// This is the only factory that sets all three parts, so its index offset is rotated
        /// through the shape before it is added.
        /// </summary>
        public static VEVertElems CreateVertP2SceIdxRot()
        {
            return new VEVertElems() {
                ElmPos = new VEElemPosP2Sce(),
                ElmIdx = new VEElemIndexPos(),
                ElmRot = new VEElemRotP2(),
            };
        }

        /// <summary>
        /// Type tag that Write emits first and ReadCreate checks. This class returns 0, and
        /// ReadCreate rejects any other value.
        /// </summary>
        public virtual int VertIndexType
        { get { return 0; } }

        public VEElemPosition ElmPos { get; set; }
        public VEElemIndex ElmIdx { get; set; }
        public VEElemRotation ElmRot { get; set; }

        public bool IsEmpty
        {
            get {
                if (ElmPos == null && ElmIdx == null && ElmRot == null)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Example: a base of (10,20) and an offset of (3,0) that the rotation turns into (0,3)
        /// give (10,23). Without ElmPos the vertex RawPos is the base. Without ElmIdx the offset is
        /// (0,0), which the rotation still receives.
        /// </summary>
        public virtual Point GetIndexedPos(IVEShape shp, IVEVertex v)
        {
            Point ptVert = v.RawPos;
            Point ptIndex = new Point(0, 0);

            if (ElmPos != null)
            {
                ptVert = ElmPos.GetBasePos(shp, v);
            }
            if (ElmIdx != null)
            {
                ptIndex = ElmIdx.GetIndexPos(v);
            }

            if (ElmRot != null)
            {
                ptIndex = ElmRot.RotatePos(ptIndex, shp);
            }

            // Point is a struct, so Offset changes only this local copy and not v.RawPos.
            ptVert.Offset(ptIndex);

            return ptVert;
        }
        /// <summary>
        /// With no base part the point is stored raw, and the index and rotation parts are ignored.
        /// Otherwise the base part stores its share of pt and returns the base it settled on. The
        /// remainder is unrotated and handed to the index part. bEdit is not used here.
        /// </summary>
        public virtual void SetByIndexedPos(IVEShape shp, Point pt, IVEVertex v, bool bEdit)
        {
            if (ElmPos == null)
            {
                v.RawPos = pt;
                return;
            }

            Point ptPos = ElmPos.SetBasePos(shp, v, pt);
            // Continuing the earlier example, pt (10,23) minus a base of (10,20) gives (0,3),
            // which the reverse rotation maps back toward (3,0).
            Point ptIndex = PointUtil.Minus(pt, ptPos);
            if (ElmRot != null)
            {
                ptIndex = ElmRot.ReverseRotatePos(ptIndex, shp);
            }

            if (ElmIdx != null)
            {
                ElmIdx.SetByIndexedPos(ptIndex, v);
            }
        }

        /// <summary>
        /// The base class reports no vertex references, and UpdateRefVertex does nothing; derived
        /// types can override both.
        /// </summary>
        public virtual bool IsReferenceVertex(string vid) { return false; }
        /// <summary>
        /// Forwards the ID change to every part that is present, so the vertex IDs stored in the
        /// parts stay in step.
        /// </summary>
        public virtual void UpdateShapeVertID(string uid_old, string uid_new)
        {
            if (ElmPos != null)
                ElmPos.UpdateShapeVertID(uid_old, uid_new);
            if (ElmIdx != null)
                ElmIdx.UpdateShapeVertID(uid_old, uid_new);
            if (ElmRot != null)
                ElmRot.UpdateShapeVertID(uid_old, uid_new);
        }
        public virtual void UpdateRefVertex(List<string> vids) { }

        /// <summary>
        /// Layout: an int tag, an int version of 1, then for Pos, Idx and Rot in that fixed order a
        /// bool flag, followed by the part's body when the flag is true. Read expects exactly this
        /// order.
        /// </summary>
        public virtual void Write(BinaryWriter w)
        {
            w.Write(VertIndexType);
            {
                int ver = 1;
                w.Write(ver);
            }

            // ElmPos
            if (ElmPos == null)
            {
                w.Write(false);
            }
            else
            {
                w.Write(true);
                ElmPos.Write(w);
            }

            // ElmIdx
            if (ElmIdx == null)
            {
                w.Write(false);
            }
            else
            {
                w.Write(true);
                ElmIdx.Write(w);
            }

            // ElmRot
            if (ElmRot == null)
            {
                w.Write(false);
            }
            else
            {
                w.Write(true);
                ElmRot.Write(w);
            }
        }
        /// <summary>
        /// Reads everything after the type tag, so the caller must consume the tag first, as
        /// ReadCreate does. A version other than 1 throws VerException. A false flag sets the part
        /// to null, overwriting any earlier value.
        /// </summary>
        public virtual void Read(BinaryReader r)
        {
            {
                int ver = r.ReadInt32();
                if (ver != 1)
                {
                    throw new VerException(typeof(VEVertElems));
                }
            }

            // ElmPos
            {
                bool bHasFlag = r.ReadBoolean();
                if (bHasFlag)
                {
                    VEElemPosition obj = VEElemPosition.ReadCreate(r);
                    ElmPos = obj;
                }
                else
                {
                    ElmPos = null;
                }
            }

            // ElmIdx
            {
                bool bHasFlag = r.ReadBoolean();
                if (bHasFlag)
                {
                    VEElemIndex obj = VEElemIndex.ReadCreate(r);
                    ElmIdx = obj;
                }
                else
                {
                    ElmIdx = null;
                }
            }

            // ElmRot
            {
                bool bHasFlag = r.ReadBoolean();
                if (bHasFlag)
                {
                    VEElemRotation obj = VEElemRotation.ReadCreate(r);
                    ElmRot = obj;
                }
                else
                {
                    ElmRot = null;
                }
            }
        }

        /// <summary>
        /// Consumes the tag itself and throws VerException on any nonzero value, so this always
        /// builds the base type.
        /// </summary>
        public static VEVertElems ReadCreate(BinaryReader r)
        {
            {
                int vidx = r.ReadInt32();
                if (vidx != 0)
                    throw new VerException(typeof(VEVertElems));
            }

            VEVertElems obj = new VEVertElems();
            obj.Read(r);

            return obj;
        }

        /// <summary>
        /// Returns false and changes nothing when src is not a VEVertElems. Parts are cloned, so
        /// the copy shares no part objects with src, and parts that are null in src become null
        /// here.
        /// </summary>
        public virtual bool CopyMember(object src)
        {
            if (!(src is VEVertElems)) return false;
            VEVertElems obj = (VEVertElems)src;

            if (obj.ElmPos != null)
                ElmPos = (VEElemPosition)obj.ElmPos.Clone();
            else
                ElmPos = null;
            if (obj.ElmIdx != null)
                ElmIdx = (VEElemIndex)obj.ElmIdx.Clone();
            else
                ElmIdx = null;
            if (obj.ElmRot != null)
                ElmRot = (VEElemRotation)obj.ElmRot.Clone();
            else
                ElmRot = null;

            return true;
        }
        /// <summary>
        /// Creates a plain VEVertElems even when called on a derived instance, unless a derived
        /// class overrides it.
        /// </summary>
        public virtual object Clone()
        {
            VEVertElems obj = new VEVertElems();
            obj.CopyMember(this);
            return obj;
        }

        /// <summary>
        /// The hash depends only on the type tag, so all instances of one type collide. It still
        /// agrees with Equals, which requires the same runtime type.
        /// </summary>
        public override int GetHashCode()
        {
            return VertIndexType.GetHashCode();
        }
        public override bool Equals(object obj)
        {
            // The exact runtime type check keeps a base instance from equalling a derived one, in
            // either direction.
            if (obj == null || GetType() != obj.GetType())  // for derived 
            {
                return false;
            }
            return this.equals_impl(obj);
        }

        protected virtual bool equals_impl(object obj)
        {
            if (!(obj is VEVertElems)) return false;
            VEVertElems ve = (VEVertElems)obj;

            // Object.Equals treats two nulls as equal and null versus non-null as unequal;
            // otherwise it defers to the part's own Equals.
            if (!Object.Equals(ElmPos, ve.ElmPos))
                return false;
            if (!Object.Equals(ElmIdx, ve.ElmIdx))
                return false;
            if (!Object.Equals(ElmRot, ve.ElmRot))
                return false;

            return true;
        }
    }
}
