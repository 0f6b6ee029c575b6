/*
 * Holds one drawing document: an ordered, uid-keyed shape collection, the page size, a document
 * name, the file path and a modified flag, plus the list of attached views. Commands change
 * DocShapes and then call UpdateAllViews with hints, which passes each hint to every view's
 * OnUpdateModel. SetModify and ResetModify refresh the main form title when one is set. FileSave
 * and FileOpen use one binary layout in this order: the header, the document name, the page
 * setting, the shape count and then each shape. FileNew or FileOpen must run before anything
 * touches DocShapes.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing.Printing;


using WelmeRex.FW.Mvcc;
using WelmeRex.StdLib.BaseUtil;
using WelmeRex.StdLib.ExCollections;
using WelmeRex.StdLib.ExIOs;

using WelmeRex.DrawUtil;
using WelmeRex.DrawUtil.PageSettings;
using WelmeRex.ShapeLib.VEShapes;

using WelmeRex.Beldavia.BeldaviaShapeCommons;
using WelmeRex.Beldavia.BeldaviaShapes;

namespace WelmeRex.Beldavia.BeldaviaDrawTool
{
	public class AdtModel : IMvccModel<AdtView>
	{
		protected List<AdtView> views;
		protected string file_name;
		protected bool is_modified;
		protected string doc_name;
		protected PageSizeSetting page_size;
		/// <summary>
		/// Offers both a dictionary view (Dic) and an ordered sequence (Seq); it stays null until
		/// CreateShapeList runs.
		/// </summary>
		protected TDicLinkedList<string, VEShape> doc_shapes;

		

		public AdtModel() : base() { views = new List<AdtView>(); }

		public bool IsModified { get { return is_modified; } }
		public string FileName
		{
			get { return file_name; }
			set
			{
				// An empty string is stored as null, and the title is refreshed in both branches.
				if( String.IsNullOrEmpty(value) )
				{
					file_name = null;
					if( RefMainForm != null ) RefMainForm.UpdateTitle();
					return;
				}
				file_name = String.Copy(value);
				if( RefMainForm != null ) RefMainForm.UpdateTitle();
			}
		}
		public string DocName {
			get { return doc_name; }
			set
			{
				if (String.IsNullOrEmpty(value))
				{
					doc_name = null;
					return;
				}
				doc_name = String.Copy(value);
			}
		}

		public TDicLinkedList<string, VEShape> DocShapes { get { return doc_shapes; } }

		public PageSizeSetting PageSize {
			get { return page_size; }
			set
			{
				page_size = value;
				// Every assignment, including one from a command, sends a page hint to all views.
				UpdateAllViews(new HintPageSet(null));
			}
		}

		public MainForm RefMainForm { get; set; }






		public void SetModify() { is_modified = true; if( RefMainForm != null ) RefMainForm.UpdateTitle(); }
		public void ResetModify() { is_modified = false; if( RefMainForm != null ) RefMainForm.UpdateTitle(); }

		/// <summary>
		/// Tries BaseName_0, BaseName_1 and so on, and returns the first key not in the dictionary.
		/// For example, with base name "Line" and keys Line_0 and Line_1 taken, it returns Line_2.
		/// It returns null only if every suffix below 2000000000 is taken.
		/// </summary>
		public string MakeShapeUid(ShapeBase shp)
		{
			for( int i=0; i<2000000000; ++i )
			{
				string kid = String.Copy(shp.BaseName);
				kid += "_";
				kid += i.ToString();
				if( !doc_shapes.Dic.ContainsKey(kid) ) return kid;
			}
			return null;
		}

		
		public void FileNew()
		{
			FileName = null;
			ResetModify();
			doc_name = null;
			page_size = new PageSizeSetting();
			page_size.SetMargin(new Margins(1000, 1000, 1000, 1000));
			CreateShapeList();
			// Views first drop their existing molds, then get the page setting, then a null hint
			// as a general refresh.
			UpdateAllViews(new HintMoldDestroyAll());
			UpdateAllViews(new HintPageSet(null));
			UpdateAllViews(null);
		}

		public void CreateShapeList() { doc_shapes = new TDicLinkedList<string, VEShape>(TDicLinkedList<string, VEShape>.StrEquals); }

		/// <summary>
		/// Returns null on success; otherwise it returns a header result and an exception, and
		/// FileName is cleared.
		/// </summary>
		public Pack2<CustomFileHeader.ReadHeaderResult, Exception> FileOpen(string fname)
		{
			FileName = String.Copy(fname);
			ResetModify();
			doc_name = null;

			try
			{
				using (FileStream fs = new FileStream(file_name, FileMode.Open))
				using (BinaryReader br = new BinaryReader(fs))
				{
					AdtFileHeader hdr = new AdtFileHeader();
					if( !hdr.ReadHeader(br) )
					{
						FileName = null;
						return(new Pack2<CustomFileHeader.ReadHeaderResult, Exception>(CustomFileHeader.ReadHeaderResult.Failure, null));
					}

					CustomFileHeader.ReadHeaderResult ret_code = hdr.GetResult();
					if (ret_code != CustomFileHeader.ReadHeaderResult.Success)
					{
						// A version mismatch is tolerated only when the file is not newer than
						// this build. A stored version of 1 loads with VerID 2, but a stored 3 is
						// rejected.
						if (CustomFileHeader.ReadHeaderResult.NotAgreementVer != ret_code)
						{
							FileName = null;
							return(new Pack2<CustomFileHeader.ReadHeaderResult, Exception>(ret_code, null));
						}
						if (hdr.ReadedVerID > hdr.VerID)
						{
							FileName = null;
							return(new Pack2<CustomFileHeader.ReadHeaderResult, Exception>(ret_code, null));
						}
					}

					DocName = NullSerialize.ReadString(br);
					page_size = PageSizeSetting.ReadCreate(br);
					int shp_cnt = br.ReadInt32();
					CreateShapeList();
					// The serializer gets the file's stored version, so shapes are read in the
					// layout they were written with.
					BeldaviaShapeSerializer sss = new BeldaviaShapeSerializer(hdr.ReadedVerID);
					for (int i = 0; i < shp_cnt; ++i)
					{
						BeldaviaShapeCommons.ShapeBase shp = (BeldaviaShapeCommons.ShapeBase)sss.ReadShape(br);
						DocShapes.Add(shp.Uid, shp);
					}
				}
			}
			catch(Exception ex)
			{
				// A thrown exception is reported as Success paired with that exception, so callers
				// must test the exception to detect this failure.
				FileName = null;
				return(new Pack2<CustomFileHeader.ReadHeaderResult, Exception>(CustomFileHeader.ReadHeaderResult.Success, ex));
			}

			// Views are rebuilt only after the whole file was read without error.
			UpdateAllViews(new HintMoldCreateAll());
			UpdateAllViews(new HintPageSet(null));
			UpdateAllViews(null);
			return(null);
		}

		public Exception FileSave()
		{
			try
			{
				// The data goes to a temporary name derived from FileName, and SwapTmp2Src runs
				// only after the using block has closed the streams.
				using (AppTempFile atf = new AppTempFile())
				{
					using (FileStream fs = new FileStream(atf.CreateFileName(FileName), FileMode.Create))
					using (BinaryWriter bw = new BinaryWriter(fs))
					{
						AdtFileHeader hdr = new AdtFileHeader();
						hdr.WriteHeader(bw);
						NullSerialize.Write(bw, DocName);
						page_size.Write(bw);
						// Shapes are written in Seq order, and FileOpen adds them back in that
						// same order.
						bw.Write(DocShapes.Seq.Count);
						BeldaviaShapeSerializer out_sss = new BeldaviaShapeSerializer(hdr.VerID);
						foreach (VEShape shp in DocShapes.Seq)
						{
							out_sss.WriteShape(bw, (ShapeBase)shp);
						}
					}

					Exception ex_sw = atf.SwapTmp2Src();
					if (ex_sw != null) return (ex_sw);
				}
			}
			catch (Exception e)
			{
				return (e);
			}

			// The modified flag is cleared only when both the write and the swap succeed.
			ResetModify();
			return (null);
		}

		






		/// <summary>
		/// Each view is unhooked from the model and controller before its own Destroy runs.
		/// Clearing doc_shapes needs FileNew or FileOpen to have run first.
		/// </summary>
		public void Destroy()
		{
			if( views != null )
			{
				foreach (AdtView av in views)
				{
					av.Model = null;
					av.RefController = null;
					av.Destroy();
				}

				views.Clear();
			}

			FileName = null;
			ResetModify();
			doc_name = null;

			doc_shapes.Clear();
		}




		public bool UpdateAllViews(IMvccHint hint)
		{
			foreach( AdtView av in views ) av.OnUpdateModel(hint);
			return true;
		}

		//以下、ビュー管理
		
		public List<AdtView> Views { get { return views; } }

		public int AddView(AdtView view)
		{
			views.Add(view);
			view.Model = this;
			// Draw views compute their page area as soon as they get a model. The return value is
			// the new view count.
			if( view is AdtDrawView ) ((AdtDrawView)view).UpdatePageArea();
			return(views.Count);
		}

		public bool RemoveView(AdtView view)
		{
			// A view that is not registered is left untouched. Removal does not call the view's
			// Destroy.
			if( !views.Contains(view) ) return(false);
			view.Model = null;
			view.RefController = null;
			return(views.Remove(view));
		}


	}//fed-of-class
}//fes-of-namespace
