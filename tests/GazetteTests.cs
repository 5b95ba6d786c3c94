// Tests of gazettes, announcements and government documents through the DAOs and helpers the pages call.
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using Common;
using DataAccess;
using DataBase;
using DataCommon;
using NUnit.Framework;

namespace Tests
{
	/// <summary>
	/// Every row these tests create carries the 'm10t' prefix in its title or name, or the year
	/// 1901 for gazette issues, so Clean can find it again. NUnit reuses one fixture instance for
	/// its tests, so the filters set on infos in DocumentAddListEditDelete stay set afterwards.
	/// </summary>
	[TestFixture]
	public class GazetteTests
	{
		DAOWeb_TB_InfoCommunuique issues = new DAOWeb_TB_InfoCommunuique();
		DAOWeb_TB_Info infos = new DAOWeb_TB_Info();
		DAOWeb_TB_InfoAttach attaches = new DAOWeb_TB_InfoAttach();
		DAOWeb_TB_InfoConnect connects = new DAOWeb_TB_InfoConnect();
		DAOWeb_TB_INFOEXTEND extends = new DAOWeb_TB_INFOEXTEND();
		DAOWeb_TB_Title titles = new DAOWeb_TB_Title();

		/// <summary>
		/// Clean runs both before and after each test, so rows left behind by an aborted run are
		/// gone before the next test counts anything.
		/// </summary>
		[SetUp]
		[TearDown]
		public void Clean()
		{
			// The link, extension and attachment rows are found only through their TB_INFO title.
			// They must be deleted before TB_INFO; otherwise nothing could reach them any more.
			DBHelper.ExecuteNonQuery("delete from TB_INFOCONNECT where IN_ID in (select IN_ID from TB_INFO where IN_TITLE like 'm10t%')");
			DBHelper.ExecuteNonQuery("delete from TB_INFOEXTEND where IN_ID in (select IN_ID from TB_INFO where IN_TITLE like 'm10t%')");
			DBHelper.ExecuteNonQuery("delete from TB_INFOATTACH where IN_ID in (select IN_ID from TB_INFO where IN_TITLE like 'm10t%')");
			// Info rows filed under a test section are also removed whatever their title. This has
			// to run before TB_TITLE is cleared, because the subquery finds those sections by
			// name.
			DBHelper.ExecuteNonQuery("delete from TB_INFO where IN_TITLE like 'm10t%' or TI_ID in (select TI_ID from TB_TITLE where TI_NAME like 'm10t%')");
			DBHelper.ExecuteNonQuery("delete from TB_TITLE where TI_NAME like 'm10t%'");
			// Gazette issues have no title to tag, so the unused year 1901 marks them.
			DBHelper.ExecuteNonQuery("delete from TB_INFOCOMMUNUIQUE where IC_YEAR = '1901'");
		}

		// As communiqueperiInfo fills it.
		static DTOWeb_TB_InfoCommunuique Issue(string period, string fileName, string path)
		{
			// The year stays 1901 for Clean and IssueId. The period tells the issues of one test
			// apart. Empty fileName and path mean no file is attached.
			DTOWeb_TB_InfoCommunuique d = new DTOWeb_TB_InfoCommunuique();
			d.IC_YEAR = "1901";
			d.IC_PERIOD = period;
			d.IC_SEQUENCE = 3;
			d.IC_COUNT = 120;
			d.IC_FILENAME = fileName;
			d.IC_NAME = path;
			return d;
		}

		// As communiqueInfo / DocumentAdd fill it.
		static DTOWeb_TB_Info Info(string title, int tiId, int tmId, int dept)
		{
			DTOWeb_TB_Info d = new DTOWeb_TB_Info();
			d.IN_TITLE = title;
			d.IN_KEY = "关键字";
			d.IN_KEYWORDRELATION = "1";
			d.IN_SHOWTIME = "2024-05-06";
			d.IN_INPUTTIME = DateTime.Now;
			d.IN_PUBLISHTIME = DateTime.Now;
			d.IN_SOURCE = "区府办";
			d.TI_ID = tiId;
			d.TM_ID = tmId;
			d.IN_SEQUENCE = 1;
			d.IN_CONTENT = "正文";
			d.IN_PUBLISHDTID = dept;
			return d;
		}

		/// <summary>
		/// infos.Add answers a DataSet whose first cell is the new IN_ID. The assert fails the test
		/// first if that set is empty.
		/// </summary>
		int Id(DataSet ds)
		{
			Assert.IsTrue(PublicMethod.isDSExists(ds));
			return Convert.ToInt32(ds.Tables[0].Rows[0][0]);
		}

		int IssueId(string period)
		{
			// The period must be unique among the 1901 issues of a test; with a duplicate,
			// ExecuteScalar would hand back only the first IC_ID.
			return Convert.ToInt32(DBHelper.ExecuteScalar("select IC_ID from TB_INFOCOMMUNUIQUE where IC_YEAR = '1901' and IC_PERIOD = @p", "@p", period));
		}

		[Test]
		public void GazetteIssueAddListEdit()
		{
			// Exists answers a count of issues with this period and year: 0 before the Add, 1
			// after it.
			Assert.AreEqual(0, issues.Exists("一", "1901"));
			Assert.AreEqual(1, issues.Add(Issue("一", "", "")));
			Assert.AreEqual(1, issues.Add(Issue("二", "", "")));
			Assert.AreEqual(1, issues.Exists("一", "1901"), "a second 1901 issue 一 is refused by the page");
			int id = IssueId("一");
			bool listed = false;
			// The list is read as one page of 1000 rows, so the new issue is found wherever it
			// sorts.
			foreach (DataRow r in issues.SelectViewBySortID(1000, 1).Tables[0].Rows)
				listed |= Convert.ToInt32(r["IC_ID"]) == id;
			Assert.IsTrue(listed);

			DTOWeb_TB_InfoCommunuique edit = Issue("三", "", "");
			edit.IC_ID = id;
			edit.IC_COUNT = 121;
			Assert.AreEqual(1, issues.Update(edit));
			DTOWeb_TB_InfoCommunuique back = issues.GetModel(id);
			Assert.AreEqual("三", back.IC_PERIOD);
			Assert.AreEqual(121, back.IC_COUNT);
			// A missing id gives null, not an empty model.
			Assert.IsNull(issues.GetModel(-1));
		}

		[Test]
		public void GazetteIssueIsDeletedThroughAjaxOnlyBySignedInUser()
		{
			issues.Add(Issue("五", "", ""));
			int id = IssueId("五");
			// AjaxMethod reads the session through HttpContext.Current. A minimal request with the
			// temp folder as its root and an empty session is therefore installed here.
			HttpContext.Current = new HttpContext(new SimpleWorkerRequest("/", Path.GetTempPath(), "communiqueEdit.aspx", "", new StringWriter()));
			SessionStateUtility.AddHttpSessionStateToContext(HttpContext.Current, new HttpSessionStateContainer("t", new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
			try
			{
				// With no orgDn in the session the call throws and the issue stays; once orgDn is
				// set, the same call deletes it.
				Assert.Throws<UnauthorizedAccessException>(() => new WebUI.Common.AjaxMethod().deletefujian(id));
				Assert.IsNotNull(issues.GetModel(id), "kept when nobody is signed in");
				HttpContext.Current.Session["orgDn"] = "191";
				new WebUI.Common.AjaxMethod().deletefujian(id);
				Assert.IsNull(issues.GetModel(id));
			}
			finally { HttpContext.Current = null; }
		}

		[Test]
		public void GazetteFileIsStoredForDownloadAndKeptOnEdit()
		{
			string relative = "/upload/Communique/m10t.pdf";
			// IC_NAME stores the site-relative path, and Add reads the file from this matching
			// place under the test's base directory into IC_ATTACH.
			string physical = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "web", "upload", "Communique", "m10t.pdf");
			Directory.CreateDirectory(Path.GetDirectoryName(physical));
			// The four bytes are compared exactly below.
			File.WriteAllBytes(physical, new byte[] { 37, 80, 68, 70 });
			try
			{
				issues.Add(Issue("四", "公报.pdf", relative));
				int id = IssueId("四");
				DataRow row = issues.GetList(id).Tables[0].Rows[0];
				Assert.AreEqual("公报.pdf", row["IC_FILENAME"]);
				CollectionAssert.AreEqual(new byte[] { 37, 80, 68, 70 }, (byte[])row["IC_ATTACH"]);

				// Saving without a new file (the page sends an empty name) keeps the file.
				DTOWeb_TB_InfoCommunuique edit = Issue("四", "", "");
				edit.IC_ID = id;
				issues.Update(edit);
				row = issues.GetList(id).Tables[0].Rows[0];
				Assert.AreEqual("公报.pdf", row["IC_FILENAME"]);
				Assert.AreEqual(relative, row["IC_NAME"]);
				// A length of 4 shows that the stored bytes survived an edit with an empty file
				// name.
				Assert.AreEqual(4, ((byte[])row["IC_ATTACH"]).Length);
			}
			finally
			{
				// The file is removed even when an assert fails; Clean removes the rows.
				File.Delete(physical);
			}
		}

		[Test]
		public void GazetteArticleFiledUnderIssueMovedAndIssueDeleted()
		{
			issues.Add(Issue("五", "", ""));
			issues.Add(Issue("六", "", ""));
			int first = IssueId("五"), second = IssueId("六");
			// The article is filed under an issue only through the TB_INFOCONNECT row added next.
			int inId = Id(infos.Add(Info("m10t公报文章", 601, 4, 1)));
			DTOWeb_TB_InfoConnect link = new DTOWeb_TB_InfoConnect();
			link.IN_ID = inId;
			link.IC_ID = first;
			connects.Add(link);
			Assert.AreEqual(1, issues.GetAllCount(first));
			Assert.AreEqual("m10t公报文章", issues.SelectViewBySortID(20, 1, first).Tables[0].Rows[0]["IN_TITLE"]);

			// communiqueEdit moves it to the issue chosen in ddlqikan.
			link.IC_ID = second;
			// Updating the link moves the article: the first issue's count drops to 0 and the
			// second's rises to 1.
			Assert.AreEqual(1, connects.Update(link));
			Assert.AreEqual(0, issues.GetAllCount(first));
			Assert.AreEqual(1, issues.GetAllCount(second));

			Assert.AreEqual(1, issues.Delete(second));
			// After the issue is deleted, its article count is 0 as well, so the link no longer
			// counts.
			Assert.AreEqual(0, issues.GetAllCount(second));
			Assert.IsNull(issues.GetModel(second));
		}

		[Test]
		public void AnnouncementWithAttachmentPage()
		{
			DTOWeb_TB_TITLE t = new DTOWeb_TB_TITLE();
			t.TI_NAME = "m10t公告";
			t.TI_UPPERID = 5;
			t.TM_ID = 2;
			t.TI_KIND = "1";
			t.TI_DELETEFLAG = "1";
			t.TI_PUBLISHTIME = "2024-05-06";
			Assert.AreEqual(1, titles.Add(t), "proclaimInfo says 添加失败 unless Add answers 1");
			int tiId = Convert.ToInt32(DBHelper.ExecuteScalar("select TI_ID from TB_TITLE where TI_NAME = 'm10t公告'"));
			bool listed = false;
			foreach (DataRow r in titles.SelectViewBySortID(1000, 1, 5).Tables[0].Rows)
				listed |= Convert.ToInt32(r["TI_ID"]) == tiId;
			Assert.IsTrue(listed, "proclaimList shows the entries under 5");

			// The list offers the attachment page of model 2 (sub-model with code fujian); tz opens Addfujian while it has no text.
			int tmId = Convert.ToInt32(new DAOWeb_TB_TITLEMODEL().GetTMID(2, "fujian").Tables[0].Rows[0]["tm_id"]);
			// GetInfoId answers 0 while the section has no info row for this sub-model.
			Assert.AreEqual(0, infos.GetInfoId(tiId, tmId));
			DTOWeb_TB_Info info = Info("m10t附件页", tiId, tmId, 0);
			int inId = Id(infos.Add(info));
			DTOWeb_TB_InfoAttach a = new DTOWeb_TB_InfoAttach();
			a.IN_ID = inId;
			a.IA_FILENAME = new PublicMethod().Split(@"C:\docs\通知.doc");
			a.IA_NAME = "通知";
			a.IA_CONTENT = new byte[] { 1, 2, 3 };
			int iaId = attaches.Add(a);
			Assert.AreEqual(inId, infos.GetInfoId(tiId, tmId), "tz now opens editfujian");
			Assert.AreEqual("通知.doc", attaches.selectIN_ID(inId).Tables[0].Rows[0]["IA_FILENAME"]);

			// editfujian: save the text, tick the file off.
			info.IN_ID = inId;
			info.IN_TITLE = "m10t附件页改";
			Assert.AreEqual(1, infos.Update(info));
			attaches.DeleteIA_ID(iaId);
			// Exists counts the remaining attachments of the info row; 0 after the only one is
			// removed.
			Assert.AreEqual(0, attaches.Exists(inId));

			Assert.AreEqual(1, titles.DeleteTitle(tiId));
			// Deleting the section leaves no info row under it for GetInfoId to find.
			Assert.AreEqual(0, infos.GetInfoId(tiId, tmId));
		}

		[Test]
		public void DocumentAddListEditDelete()
		{
			int inId = Id(infos.Add(Info("m10t政府文件", 1245, 23, 191)));
			DTOWeb_TB_INFOEXTEND e = new DTOWeb_TB_INFOEXTEND();
			e.IN_ID = inId;
			e.IE_VALUE = "示府〔2024〕1号";
			e.IE_SUBTITLE = "副标题";
			extends.Add(e);

			// Dt_ID and Searchto are filters kept on the DAO and applied by both GetAllCount and
			// SelectViewBySortID. Searchto limits the count to this test's rows, and switching
			// Dt_ID to 192 hides the department 191 document.
			infos.Dt_ID = "191";
			infos.Searchto = "m10t";
			Assert.AreEqual(1, infos.GetAllCount("xuhuizhengfuwenjian"), "DocumentList of department 191");
			Assert.AreEqual("各委办局文件", infos.SelectViewBySortID(20, 1, "xuhuizhengfuwenjian").Tables[0].Rows[0]["TI_NAME"]);
			infos.Dt_ID = "192";
			Assert.AreEqual(0, infos.GetAllCount("xuhuizhengfuwenjian"), "another department does not see it");

			e.IE_VALUE = "示府〔2024〕2号";
			Assert.AreEqual(1, extends.Update(e));
			Assert.AreEqual("示府〔2024〕2号", extends.GetModel(inId).IE_VALUE);
			Assert.AreEqual("副标题", extends.GetModel(inId).IE_SUBTITLE);

			// The info row and its extension row are deleted by separate calls, each answering 1
			// row.
			Assert.AreEqual(1, infos.Delete(inId));
			Assert.AreEqual(1, extends.DeleteIN_ID(inId));
			Assert.IsNull(extends.GetModel(inId));
		}

		[Test]
		public void UpFileNamesTheClientFile()
		{
			// Both separator styles are cut off, and a bare name comes back unchanged.
			Assert.AreEqual("公报.pdf", UpFile.GetFileName(@"C:\Documents\公报.pdf"));
			Assert.AreEqual("a.doc", UpFile.GetFileName("/home/u/a.doc"));
			Assert.AreEqual("a.doc", UpFile.GetFileName("a.doc"));
		}
	}
}
