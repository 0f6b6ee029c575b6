/*
 * Holds a shape's text together with a flag that says how the text is treated. The ShapeText
 * setter turns null into an empty string, so the stored text is never null. Write stores a format
 * ID of 1, then the text, then the flag as an int. ReadCreate checks the format ID and passes the
 * rest to ReadCreate1.
 */
using System;
using System.IO;

using WelmeRex.StdLib.ExIOs;

namespace WelmeRex.DrawUtil.DrawParameters {
public class DrawTextParameter : ICloneable {
	public enum TextFlag {
		Editable,		// エディット可能
		Label,			// ラベルとして描画
		Dynamic			// 動的に変更
	}

	/// <summary>
	/// Starts as an empty string, so the flag-only constructor and the default constructor also
	/// leave the text non-null.
	/// </summary>
	private	string		shape_text = "";
	private		TextFlag	text_flag;

	public DrawTextParameter() {}

	public DrawTextParameter( String str) {
		ShapeText = str;
	}

	public DrawTextParameter( TextFlag f) {
		text_flag = f;
	}

	public DrawTextParameter( String str, TextFlag f) {
		ShapeText = str;
		text_flag = f;
	}


	public String ShapeText {
		get { return shape_text; }
		set {
			if( value == null) {
				shape_text = "";
			}
			else {
				shape_text = String.Copy( value);
			}
		}
	}

	public TextFlag Flag {
		get { return text_flag; }
		set { text_flag = value; }
	}

	/// <summary>
	/// Returns true for text made only of whitespace, such as "  ", as well as for empty text.
	/// </summary>
	public bool IsTextEmpty {
		get {
			if( shape_text == null || shape_text.Length == 0
			 || shape_text.Trim().Length == 0) {
					return true;
			}

			return false;
		}
	}

	public void Write( BinaryWriter w) {
		// Format ID
		int fmt_id = 1;

		w.Write( fmt_id);
		// BinaryWriter writes the string with a length prefix, which ReadString in ReadCreate1
		// expects.
		w.Write( ShapeText);
		w.Write( (int)Flag);
	}

	public static DrawTextParameter ReadCreate( BinaryReader r) {
		int format_id = r.ReadInt32();

		if( 1 == format_id) {
			return ReadCreate1( r);
		}

		throw new VerException( typeof(DrawTextParameter));
	}

	protected static DrawTextParameter ReadCreate1( BinaryReader r) {
		String stxt = r.ReadString();
		int tf = r.ReadInt32();

		return new DrawTextParameter( stxt, (TextFlag)tf);
	}

	#region ICloneable メンバ
	public Object Clone() {
		DrawTextParameter dtp = new DrawTextParameter();

		dtp.ShapeText = ShapeText;
		dtp.Flag = Flag;

		return dtp;
	}
	#endregion
	
	/// <summary>
	/// Only Flag is hashed; the text is left out. Equal instances still hash alike, because Equals
	/// requires the same Flag.
	/// </summary>
	public override int GetHashCode() {
		return Flag.GetHashCode();
	}

	public override bool Equals( Object obj) {
		if( obj is DrawTextParameter) {
			DrawTextParameter r = (DrawTextParameter)obj;

			// String == compares the characters ordinally, not by reference.
			if( ShapeText == r.ShapeText
			&& Flag == r.Flag) {
				return true;
			}
		}

		return false;
	}
}
}
