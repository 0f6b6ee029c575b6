using System;
using System.IO;

namespace WelmeRex.StdLib.ExIOs
{
	public class AppTempFile : IDisposable
	{
		#region Object Life Cycle

		public AppTempFile() { SrcFilePath = TmpFilePath = null; }

		~AppTempFile() { Dispose(); }

		#endregion
		
		#region Props

		public string SrcFilePath { get; set; }
		public string TmpFilePath { get; set; }

		#endregion
		
		#region Operations

		/// <param name="srcName">path to save as</param>
		/// <returns>a path to the temp file</returns>
		public string CreateFileName( string srcName)
		{
			TmpFilePath = CreateTmpFileName( srcName);
			SrcFilePath = srcName;
			return TmpFilePath;
		}

		public Exception SwapTmp2Src()
		{
			try
			{
				if( File.Exists( SrcFilePath) )
				{
					// swap temp with the file
					string bakName = CreateTmpFileName( SrcFilePath);
					// File.Move fails when the target exists, so the original is moved aside
					// first.
					File.Move( SrcFilePath, bakName); // src(exist) -> bak
					try { File.Move( TmpFilePath, SrcFilePath); } // tmp -> src(not exist)
					catch { File.Move( bakName, SrcFilePath); throw; } // bak -> src when tmp cannot be moved
					// Cleared so Dispose no longer deletes the file now at SrcFilePath.
					TmpFilePath = null;
					File.Delete( bakName);
				}
				else
				{
					File.Move( TmpFilePath, SrcFilePath); // tmp -> src(not exist)
					TmpFilePath = null;
				}
			}
			catch( Exception ex)
			{
				// Errors are returned, not thrown; null means success.
				return ex;
			}

			return null;
		}

		/// <summary>
		/// Dispose interface implementation
		/// </summary>
		public void Dispose()
		{
			if( TmpFilePath != null)
			{
				try { File.Delete( TmpFilePath); }
				catch( Exception) { }
			}
		}

		#endregion
		
		public static string CreateTmpFileName( string srcName)
		{
			string tmpName = null;
			string dir = Path.GetDirectoryName( srcName);
			// Same folder as srcName, retried until the random name is unused.
			do tmpName = Path.Combine( dir, Path.GetRandomFileName()); while( File.Exists( tmpName));
			return tmpName;
		}
	}
}
