/*
 * Stores a string behind a boolean presence flag, so ReadString returns null for a written null,
 * distinct from an empty string.
 */
using System;
using System.IO;

namespace WelmeRex.StdLib.ExIOs
{
	public static class NullSerialize
	{
		public static void Write(BinaryWriter w, String str)
		{
			if (str == null)
			{
				// stringがnull
				w.Write(false);
				return;
			}
			else
			{
				w.Write(true);
				// null以外
				w.Write(str);
				return;
			}
		}

		public static string ReadString(BinaryReader r)
		{
			if (r.ReadBoolean())
			{
				return r.ReadString();
			}
			return null;
		}
	}
}
