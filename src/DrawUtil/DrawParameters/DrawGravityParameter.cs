/*
 * Folds angles by half a turn when UseGravity is on, so a result stays within a half-open range
 * around zero. The range is (-90, 90] degrees for the horizontal case and [-90, 90) for the
 * vertical case. The radian and degree methods use the same logic with different units. The flag
 * is serialized after a format ID of 1, and ReadCreate sends format 1 to ReadCreate1.
 */
using System;
using System.IO;

using WelmeRex.StdLib.ExIOs;

namespace WelmeRex.DrawUtil.DrawParameters {
/// <summary>
/// クラフトボード上の図形グラビティ動作の制御
/// </summary>
public class DrawGravityParameter : ICloneable {
	// PI
	private	const	double	half_pi_rad = Math.PI / 2d;
	private	const	double	quarter_pi_rad = Math.PI / 4d;

	/// <summary>
	/// Defaults to true, so the parameterless constructor makes an instance that folds angles.
	/// </summary>
	private	bool	use_gravity = true;


	public DrawGravityParameter() {}

	public DrawGravityParameter( bool b) {
		use_gravity = b;
	}

	public bool UseGravity {
		get { return use_gravity; }
		set { use_gravity = value; }
	}


	/// <summary>
	/// Each bound is checked once, so an input lands in range only when it is within about three
	/// quarters of a turn of zero. The vertical branch puts the boundary the other way: exactly
	/// +π/2 becomes -π/2, while the horizontal branch keeps it.
	/// </summary>
	public double ReviseRadian( double src_rad, bool is_vertical = false) {
		if( UseGravity) {
			if( is_vertical) {
				if( half_pi_rad <= src_rad) {
					src_rad -= Math.PI;
				}
				if( src_rad < (-half_pi_rad)) {
					src_rad += Math.PI;
				}
			}
			else {
				if( half_pi_rad < src_rad) {
					src_rad -= Math.PI;
				}
				if( src_rad <= (-half_pi_rad)) {
					src_rad += Math.PI;
				}
			}
		}

		return src_rad;
	}

	/// <summary>
	/// Horizontal example: 135 becomes -45, and -90 becomes 90. Vertical example: 90 becomes -90,
	/// and -90 stays as it is. When UseGravity is false, the input is returned unchanged.
	/// </summary>
	public double ReviseDegree( double src_deg, bool is_vertical = false) {
		if( UseGravity) {
			if( is_vertical) {
				if( 90d <= src_deg) {
					src_deg -= 180d;
				}
				if( src_deg < -90d) {
					src_deg += 180d;
				}
			}
			else {
				if( 90d < src_deg) {
					src_deg -= 180d;
				}
				if( src_deg <= -90d) {
					src_deg += 180d;
				}
			}
		}

		return src_deg;
	}

	public void Write( BinaryWriter w) {
		// Format ID
		int fmt_id = 1;

		w.Write( fmt_id);
		w.Write( UseGravity);
	}

	/// <summary>
	/// Any format ID other than 1 throws VerException.
	/// </summary>
	public static DrawGravityParameter ReadCreate( BinaryReader r) {
		int fmt_id = r.ReadInt32();

		if( 1 == fmt_id) {
			return ReadCreate1( r);
		}

		throw new VerException( typeof(DrawGravityParameter));
	}

	protected static DrawGravityParameter ReadCreate1( BinaryReader r) {
		return new DrawGravityParameter( r.ReadBoolean());
	}

	#region ICloneable メンバ

	public Object Clone() {
		DrawGravityParameter dgp = new DrawGravityParameter(
								UseGravity);
		return dgp;
	}

	#endregion

	public override int GetHashCode() {
		return UseGravity.GetHashCode();
	}

	public override bool Equals( Object obj) {
		if( obj is DrawGravityParameter) {
			DrawGravityParameter r = (DrawGravityParameter)obj;

			if( UseGravity == r.UseGravity) {
				return true;
			}
		}

		return false;
	}
}
}
