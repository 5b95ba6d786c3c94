// Tests of the shared Common helpers and business classes: string rules, article save/review/delete, static pages.
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Web.UI.WebControls;
using Common;
using Common.HtmlGenerate;
using DataBase;
using DataCommon;
using NUnit.Framework;

namespace Tests
{
	[TestFixture]
	public class CommonTests
	{
		/// <summary>
		/// StrToUpper is expected to write digit strings as Chinese numerals. Ten alone has no
		/// leading one ("10" gives 十), twelve gives 十二, and twenty-four gives 二十四. Text that is not
		/// a number comes back unchanged.
		/// </summary>
		[Test]
		public void StrToUpperWritesChineseNumerals()
		{
			Assert.AreEqual("一", PublicMethod.StrToUpper("1"));
			Assert.AreEqual("十", PublicMethod.StrToUpper("10"));
			Assert.AreEqual("十二", PublicMethod.StrToUpper("12"));
			Assert.AreEqual("二十", PublicMethod.StrToUpper("20"));
			Assert.AreEqual("二十四", PublicMethod.StrToUpper("24"));
			Assert.AreEqual("abc", PublicMethod.StrToUpper("abc"));
		}

		[Test]
		public void StringCuttingRules()
		{
			// When a string's length equals the limit, getStr returns it as is. A longer string is
			// cut to the limit and gets "...", so "abc" with 2 gives "ab...".
			Assert.AreEqual("abc", PublicMethod.getStr("abc", 3));
			Assert.AreEqual("ab...", PublicMethod.getStr("abc", 2));
			// The tags are stripped before cutting, so the limit of 2 counts only the visible text
			// 标题内容, which gives 标题....
			Assert.AreEqual("标题...", PublicMethod.CutReplaceStr("<b>标题</b>内容", 2));
			// Besides stripping tags, CutReplaceStrTrim turns &nbsp; into a space and trims the
			// surrounding blanks and line breaks. The result "a b" is within 10, so no "..." is
			// added.
			Assert.AreEqual("a b", PublicMethod.CutReplaceStrTrim("  <p>a&nbsp;b</p>\r\n ", 10));
			// The "//" after the scheme is kept, while every later run of slashes becomes one.
			Assert.AreEqual("http://h/a/b.aspx", PublicMethod.ReplaceDoubleSlash("http://h//a///b.aspx"));
			// Split returns the text after the last backslash of a Windows path.
			Assert.AreEqual("b.doc", new PublicMethod().Split("C:\\a\\b.doc"));
			// A DataSet with no tables counts as not existing.
			Assert.IsFalse(PublicMethod.isDSExists(new DataSet()));
			DTO_WebmailSend mail = new DTO_WebmailSend();
			mail.SmtpServerAddress = "127.0.0.1";
			mail.MailFrom = "admin@localhost";
			// With an empty recipient, SendEmai is expected to answer false rather than throw.
			mail.MailTo = "";
			Assert.IsFalse(PublicMethod.SendEmai(mail));
		}

		[Test]
		public void BindDgGoesBackWhenThePageIsGone()
		{
			// Twelve rows at five per page fill pages 0 to 2. Index 4 lies past the end, so BindDg
			// is expected to step back to the last page, index 2.
			DataSet ds = new DataSet();
			ds.Tables.Add("t").Columns.Add("a");
			for (int i = 0; i < 12; i++)
				ds.Tables[0].Rows.Add(i.ToString());
			DataGrid grid = new DataGrid();
			grid.AllowPaging = true;
			grid.PageSize = 5;
			grid.CurrentPageIndex = 4;
			DataBindDataGrid.BindDg(grid, ds);
			Assert.AreEqual(2, grid.CurrentPageIndex);
		}

		[Test]
		public void UploadedPictureGetsAThumbnail()
		{
			Busi_UploadHelp help = new Busi_UploadHelp();
			// A fresh directory per run keeps the files of this test apart from others. The
			// finally block removes it.
			help.UploadDirPath = Path.Combine(Path.GetTempPath(), "commontests-" + Guid.NewGuid().ToString("N"));
			help.UploadUrl = "http://site/web/";
			help.IsThumbnail = true;
			help.SmallThumbnail.Width = 2;
			help.SmallThumbnail.Height = 2;
			DTOWeb_Pubattach pic = new DTOWeb_Pubattach();
			pic.TABLENAME = "Content";
			pic.FILENAME = "p.png";
			pic.CONTENTTYPE = "image/png";
			// The picture bytes are given as base64. TABLENAME decides the folder under upload/,
			// as the assertions below show.
			pic.BINARY = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAQAAAAECAIAAAAmkwkpAAAAEElEQVR4nGP4z8AARwzEcQCukw/x0F8jngAAAABJRU5ErkJggg==");
			help.AddFile(pic);
			try
			{
				StringAssert.StartsWith("upload/Content/", pic.FILEPATH);
				// FILEPATH is relative. GetFilePath turns it into a disk path that can be checked
				// with File.Exists.
				Assert.IsTrue(File.Exists(help.GetFilePath(pic.FILEPATH)));
				// The small picture's path is a URL built on UploadUrl, not a disk path, and its
				// file name carries SmallPrefix.
				StringAssert.Contains("/" + Busi_UploadHelp.SmallPrefix, help.GetSmallPicFilePath(pic.FILEPATH));
				StringAssert.StartsWith("http://site/web/upload/", help.GetSmallPicFilePath(pic.FILEPATH));
			}
			finally
			{
				Directory.Delete(help.UploadDirPath, true);
			}
		}

		[Test]
		public void FloatingAdvertIsWrappedInALayerWithItsLink()
		{
			// Any position left by an aborted run is removed first, so the code test_float_98
			// stays unique for the lookup below.
			DBHelper.ExecuteNonQuery("delete from TB_ADVPOSITION where AP_CODE = 'test_float_98'");
			int ap = DBHelper.ExecuteInsert("insert into TB_ADVPOSITION (AP_NAME, AP_CODE, AP_WIDTH, AP_HEIGHT, AP_FORM) values ('测试', 'test_float_98', 100, 50, 3)");
			int ai = DBHelper.ExecuteInsert("insert into TB_ADVINFO (AI_NAME, AI_POSITION, AI_ISOK, AI_ISLINK, AI_URLLINK, AI_FILEPATH, AI_PRI) values ('广告', @ap, '1', '2', 'http://x/', 'a.gif', 1)", "@ap", ap);
			try
			{
				// The output is HTML-decoded so the assertions can compare plain markup.
				string html = System.Web.HttpUtility.HtmlDecode(new ShowAdv().ShowAdvInfo("test_float_98"));
				// The advert is expected inside an absolutely positioned div whose id is ADV
				// followed by the advert's id.
				StringAssert.StartsWith("<div id=\"ADV" + ai + "\" style=\"position:absolute;", html);
				// The image's width and height, 100 and 50, come from the position row, not from
				// the advert row.
				StringAssert.Contains("<a href=\"http://x/\" target=\"_blank\"><img src=\"a.gif\" width=\"100\" height=\"50\"", html);
				// A code with no position gives an empty string.
				Assert.AreEqual("", new ShowAdv().ShowAdvInfo("no_such_position_98"));
			}
			finally
			{
				// The advert is deleted before the position it points at.
				DBHelper.ExecuteNonQuery("delete from TB_ADVINFO where AI_ID = @id", "@id", ai);
				DBHelper.ExecuteNonQuery("delete from TB_ADVPOSITION where AP_ID = @id", "@id", ap);
			}
		}

		/// <summary>
		/// The publisher ids 900 and 901 and the author "902" are reused below.
		/// GetContentTheBacked(900, 901, …) and GetContentTheAudited(900, 902, …) find the article
		/// by them, and TB_SUBJECTACCESS names '902' as an auditer.
		/// </summary>
		private static DTOWeb_Content Article(string title)
		{
			DTOWeb_Content c = new DTOWeb_Content();
			c.TITLE = title;
			c.CONTENT = "<p>正文</p>";
			c.StartTIME = DateTime.Today;
			c.INSERTTIME = DateTime.Now;
			c.PublishDeptID = 900;
			c.PublishUserID = 901;
			c.AuthorId = "902";
			c.MainTitleSize = 1;
			c.SubTitleSize = 1;
			return c;
		}

		[Test]
		public void ArticleNeedsASection()
		{
			// With an empty section list, InsertContent saves nothing and returns 0.
			Assert.AreEqual(0, new Busi_Content().InsertContent(Article("无栏目"), "", new ArrayList()));
		}

		[Test]
		public void ArticleIsSavedReviewedReturnedAndDeleted()
		{
			string dir = Path.Combine(Path.GetTempPath(), "commontests-" + Guid.NewGuid().ToString("N"));
			// Static pages from this test go into a temp directory. The finally block resets
			// WebDir to null.
			StaticPage.WebDir = dir;
			Busi_Content busi = new Busi_Content();
			DTOWeb_Content content = Article("测试文章");
			DTOWeb_Pubattach file = new DTOWeb_Pubattach();
			file.TABLENAME = "Content";
			file.FILENAME = "a.txt";
			file.CONTENTTYPE = "text/plain";
			file.BINARY = new byte[] { 65, 66 };
			file.CONTENTSIZE = 2;
			ArrayList files = new ArrayList();
			files.Add(file);
			// Section 98001 is listed twice. The count of two placements checked below shows that
			// the duplicate yields only one row. InsertContent also fills content.contentID.
			Assert.AreEqual(1, busi.InsertContent(content, "98001,98002,98001", files));
			int id = content.contentID;
			DBHelper.ExecuteNonQuery("delete from TB_SUBJECTACCESS where SubjectID = 98001");
			// Author '902' gets AuditType 0 and '903' gets AuditType 1 on section 98001. The
			// audited list for 902 and the checked list for 903 below rely on these rows.
			DBHelper.ExecuteNonQuery("insert into TB_SUBJECTACCESS (SubjectID, AuditType, Auditer) values (98001, 0, '902'), (98001, 1, '903')");
			try
			{
				// Both new placements start with Audit_Status and Check_Status 0.
				Assert.AreEqual(2L, Convert.ToInt64(DBHelper.ExecuteScalar("select count(*) from Web_ContentSubject where ContentID = @id and Audit_Status = 0 and Check_Status = 0", "@id", id)));
				DataSet attach = busi.GetContentPubattach(id);
				Assert.AreEqual(1, attach.Tables[0].Rows.Count);
				// The attachment's FILEPATH, stored with the article, points at a file written to
				// disk.
				Assert.IsTrue(File.Exists(busi.UploadHelp.GetFilePath(attach.Tables[0].Rows[0]["FILEPATH"].ToString())));

				Busi_ContentSubject review = new Busi_ContentSubject();
				DTOWeb_ContentSubject back = new DTOWeb_ContentSubject();
				back.ContentID = id;
				back.SubjectID = 98001;
				back.Audit_Status = 2;
				Assert.AreEqual(1, review.UpdateBackStatus(back));
				Assert.AreEqual(1, review.GetContentTheBacked(900, 901, 2).Tables[0].Rows.Count);

				// Saving a returned article sends it back to review and keeps its publisher; dropping a section removes that placement.
				content.TITLE = "改过的文章";
				content.PublishDeptID = 1;
				// Only "98001" is passed, so the placement in 98002 is dropped. The list found by
				// the publisher's ids afterwards shows the stored department 900 was not replaced
				// by the 1 set above.
				Assert.AreEqual(1, busi.UpdateContent(content, "98001", new ArrayList(), new ArrayList()));
				Assert.AreEqual(0, review.GetContentTheBacked(900, 901, 2).Tables[0].Rows.Count);
				Assert.AreEqual(1, review.GetContentTheAudited(900, 902, 0).Tables[0].Rows.Count);

				DTOWeb_ContentSubject audit = new DTOWeb_ContentSubject();
				audit.ContentID = id;
				audit.SubjectID = 98001;
				audit.Audit_Status = 1;
				audit.AuditContent = "同意";
				Assert.AreEqual(1, review.UpdateAuditStatus(audit, "测试部门"));
				// GetAuditContent returns the opinion text saved by UpdateAuditStatus.
				Assert.AreEqual("同意", review.GetAuditContent(id, 98001));
				audit.Check_Status = 1;
				Assert.AreEqual(1, review.UpdateCheckStatus(audit, "网站"));
				// Other content may also be listed, so the rows are filtered to this article's id
				// with DataTable.Select.
				Assert.AreEqual(1, review.GetContentTheChecked(903, 1, 10, 1).Tables[0].Select("contentID = " + id).Length);
			}
			finally
			{
				DBHelper.ExecuteNonQuery("delete from TB_SUBJECTACCESS where SubjectID = 98001");
				// Busi_ContentSubject.DeleteContent is expected to remove the article. The later
				// Busi_Content delete then finds nothing and returns 0.
				Assert.AreEqual(1, new Busi_ContentSubject().DeleteContent(id));
				Directory.Delete(dir, true);
				StaticPage.WebDir = null;
			}
			Assert.AreEqual(0, new Busi_Content().DeleteContent(id));
			// The article's attachment rows in Web_Pubattach go with it.
			Assert.AreEqual(0L, Convert.ToInt64(DBHelper.ExecuteScalar("select count(*) from Web_Pubattach where TABLENAME = 'Content' and TABLEID = @id", "@id", id)));
		}

		[Test]
		public void PublishedArticleGetsStaticPagesThatGoWithIt()
		{
			string dir = Path.Combine(Path.GetTempPath(), "commontests-" + Guid.NewGuid().ToString("N"));
			StaticPage.WebDir = dir;
			DBHelper.ExecuteNonQuery("delete from TB_SUBJECT where ID = 98003");
			// The section's CODE t98003 becomes the folder name of its pages under WebDir.
			DBHelper.ExecuteNonQuery("insert into TB_SUBJECT (ID, NAME, CODE) values (98003, '测试栏目', 't98003')");
			DTOWeb_Content content = Article("静态页文章");
			Assert.AreEqual(1, new Busi_Content().InsertContent(content, "98003", new ArrayList()));
			int id = content.contentID;
			try
			{
				DTOWeb_ContentSubject publish = new DTOWeb_ContentSubject();
				publish.ContentID = id;
				publish.SubjectID = 98003;
				publish.Check_Status = 1;
				// The placement is marked as checked before the pages are built. The result of
				// this call is not asserted.
				new Busi_ContentSubject().UpdateCheckStatus(publish, "网站");

				// ConvertToHtml writes the detail page at WebDir/CODE/id.html and a list.html that
				// links to it.
				Assert.AreEqual(1, CreateHtmlFile.ConvertToHtml(id.ToString()));
				string detail = Path.Combine(dir, "t98003", id + ".html");
				StringAssert.Contains("静态页文章", File.ReadAllText(detail));
				StringAssert.Contains(id + ".html", File.ReadAllText(Path.Combine(dir, "t98003", "list.html")));

				// The search is made with section 98003 and with this article's id as both of the
				// last two arguments.
				DataSet ds = new DataAccess.DAOWeb_Content().SearchCreateHtml("98003", "", "", id.ToString(), id.ToString());
				Common.HtmlGenerate.Entity.ProcessEntity process = new Common.HtmlGenerate.Entity.ProcessEntity();
				new DataAccess.HtmlGenerate(ds, process).CreateHtmlFileEgov();
				// A ratio of 1 means Plan equals Count when the detail step finishes. The pages go
				// into an egov folder.
				Assert.AreEqual(1f, process.DetailProcess.Plan / process.DetailProcess.Count);
				Assert.IsTrue(File.Exists(Path.Combine(dir, "egov", "t98003", "index.html")));

				DTOWeb_Subject site = new DTOWeb_Subject();
				site.id = 98003;
				site.CODE = "t98003";
				site.NAME = "测试栏目";
				// DirectoryName places the sub-site pages under WebDir/site/CODE, the path checked
				// after the delete.
				site.DirectoryName = "site";
				Common.SubWebSiteHtmlGenerate.StaticModel model = new Common.SubWebSiteHtmlGenerate.StaticModel();
				model.Type = "Detail";
				model.ContenID = id.ToString();
				Assert.AreEqual(1, new Common.SubWebSiteHtmlGenerate.StaticHtml().StartStaticHtml(model, site));
				Assert.AreEqual(1, Common.SubWebSiteHtmlGenerate.StaticHtmlBase.DeleteSubWebSiteHtml(id));
				Assert.IsFalse(File.Exists(Path.Combine(dir, "site", "t98003", id + ".html")));

				// After the delete the section's list is rebuilt without the article and its page is gone.
				DataTable sections = new Busi_CreateHtml().UpdateHtmlFile(id);
				Assert.AreEqual(1, new Busi_Content().DeleteContent(id));
				new Busi_CreateHtml().UpdateHtmlFile(sections);
				Assert.IsFalse(File.Exists(detail));
				StringAssert.DoesNotContain(id + ".html", File.ReadAllText(Path.Combine(dir, "t98003", "list.html")));
			}
			finally
			{
				// A second delete after a successful one just returns 0, so this cleanup is
				// harmless when the test passed.
				new Busi_Content().DeleteContent(id);
				DBHelper.ExecuteNonQuery("delete from TB_SUBJECT where ID = 98003");
				Directory.Delete(dir, true);
				StaticPage.WebDir = null;
			}
		}
	}
}
