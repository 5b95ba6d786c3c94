// Keeps the main site's static pages in step when an article changes or goes: its sections are read first, then their pages rebuilt.
using System;
using System.Data;
using Common.HtmlGenerate;
using DataAccess;
using DataBase;

namespace Common
{
	public partial class Busi_CreateHtml
	{
		/// <summary>The sections of the article (ContentID, SubjectID, code, name, detailurl), read before it changes or is deleted.</summary>
		public DataTable UpdateHtmlFile(int ContentID)
		{
			return SitePages.Placements(ContentID);
		}

		/// <summary>
		/// For each section read before: writes the article's page again while it is still placed there, removes it
		/// otherwise, and rebuilds the section's list and index pages.
		/// </summary>
		public void UpdateHtmlFile(DataTable dt)
		{
			SitePages pages = new SitePages(false);
			DAOWeb_Content dao = new DAOWeb_Content();
			foreach (DataRow row in dt.Rows)
			{
				int contentID = Convert.ToInt32(row["ContentID"]);
				int subjectID = Convert.ToInt32(row["SubjectID"]);
				string code = row["code"].ToString();
				string name = row["name"].ToString();
				bool placed = Convert.ToInt32(DBHelper.ExecuteScalar(
					"select count(*) from Web_ContentSubject where ContentID = @cid and SubjectID = @sid", "@cid", contentID, "@sid", subjectID)) > 0;
				DataSet content = placed ? dao.GetContentBycontentID(contentID) : null;
				if (PublicMethod.isDSExists(content))
					pages.WriteDetail(content.Tables[0].Rows[0], subjectID, code, name, StaticPage.Attachments(contentID));
				else
					pages.DeleteDetail(code, contentID);
				pages.WriteReview(code, name);
				pages.WriteNdex(code, name);
			}
		}
	}
}
