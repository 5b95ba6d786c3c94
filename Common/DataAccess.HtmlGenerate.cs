// Batch builder of static pages from DAOWeb_Content.SearchCreateHtml's data set. It lives in namespace DataAccess (the only
// HtmlGenerate type) because every caller imports DataAccess, and some import Common.HtmlGenerate.Entity too: a second
// HtmlGenerate there would make the name ambiguous. It is compiled into Common because it reports to a ProcessEntity.
using System;
using System.Collections;
using System.Data;
using Common.HtmlGenerate;
using Common.HtmlGenerate.Entity;

namespace DataAccess
{
	public partial class HtmlGenerate
	{
		private DataSet _ds;
		private ProcessEntity _process;

		/// <summary>ds: table 0 the article placements (contentID, SubjectID, code, SubjectName, article columns), table 1 (optional) their attachments (TABLEID).</summary>
		public HtmlGenerate(DataSet ds)
			: this(ds, new ProcessEntity())
		{
		}

		public HtmlGenerate(DataSet ds, ProcessEntity processEntity)
		{
			_ds = ds;
			_process = processEntity ?? new ProcessEntity();
		}

		/// <summary>Pages of the main site.</summary>
		public void CreateHtmlFile()
		{
			Create(new SitePages(false));
		}

		/// <summary>The same pages for the e-government site, under egov/ of the site folder.</summary>
		public void CreateHtmlFileEgov()
		{
			Create(new SitePages(true));
		}

		private DataRow[] AttachmentsOf(int contentID)
		{
			if (_ds.Tables.Count > 1)
				return _ds.Tables[1].Select("TABLEID = " + contentID);
			return StaticPage.Attachments(contentID);
		}

		private void Create(SitePages pages)
		{
			DataTable placements = _ds.Tables[0];
			ArrayList codes = new ArrayList();
			Hashtable names = new Hashtable();
			_process.DetailProcess.Start(placements.Rows.Count);
			foreach (DataRow row in placements.Rows)
			{
				string code = row["code"].ToString();
				string name = placements.Columns.Contains("SubjectName") ? row["SubjectName"].ToString() : code;
				int contentID = Convert.ToInt32(row["contentID"]);
				pages.WriteDetail(row, Convert.ToInt32(row["SubjectID"]), code, name, AttachmentsOf(contentID));
				if (!codes.Contains(code))
				{
					codes.Add(code);
					names[code] = name;
				}
				_process.DetailProcess.Step();
			}
			_process.ReviewProcess.Start(codes.Count);
			foreach (string code in codes)
			{
				pages.WriteReview(code, (string)names[code]);
				_process.ReviewProcess.Step();
			}
			_process.NdexProcess.Start(codes.Count);
			foreach (string code in codes)
			{
				pages.WriteNdex(code, (string)names[code]);
				_process.NdexProcess.Step();
			}
		}
	}
}
