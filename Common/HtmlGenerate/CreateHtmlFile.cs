// Builds the static pages of one article: its page in every section it is placed in, then those sections' list and index pages.
using System;
using System.Data;
using DataAccess;

namespace Common.HtmlGenerate
{
	public partial class CreateHtmlFile
	{
		/// <summary>Writes the article's pages; returns how many detail pages were written (0 when the article does not exist).</summary>
		public static int ConvertToHtml(string contentID)
		{
			int id = Convert.ToInt32(contentID);
			DAOWeb_Content dao = new DAOWeb_Content();
			DataSet content = dao.GetContentBycontentID(id);
			if (!PublicMethod.isDSExists(content))
				return 0;
			DataRow row = content.Tables[0].Rows[0];
			DataRow[] attachments = StaticPage.Attachments(id);
			SitePages pages = new SitePages(false);
			int written = 0;
			foreach (DataRow placement in SitePages.Placements(id).Rows)
			{
				string code = placement["code"].ToString();
				string name = placement["name"].ToString();
				pages.WriteDetail(row, Convert.ToInt32(placement["SubjectID"]), code, name, attachments);
				pages.WriteReview(code, name);
				pages.WriteNdex(code, name);
				written++;
			}
			return written;
		}
	}
}
