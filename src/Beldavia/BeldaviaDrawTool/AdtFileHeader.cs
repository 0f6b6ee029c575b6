/*
 * Identifies the drawing tool's file format to the shared header reader and writer, with format
 * version 2.
 */
using WelmeRex.StdLib.ExIOs;

namespace WelmeRex.Beldavia.BeldaviaDrawTool
{
	public class AdtFileHeader : CustomFileHeader
	{
		public AdtFileHeader() : base()  { }

		public override string SystemName { get { return "BeldaviaDrawTool"; } }
		public override string CustomName { get { return "Generic"; } }
		public override int VerID { get { return 2; } }

	}//fed-of-class
}//fed-of-namespace
