// Tests of the static page jobs (threads, section index, site pages), link XML, stored file downloads, the overdue-work job.
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Common.HtmlCreateSerivice;
using Common.HtmlGenerate;
using Common.HtmlGenerate.Entity;
using DataAccess;
using DataBase;
using DataCommon;
using NUnit.Framework;

namespace Tests
{
	/// <summary>
	/// Each test runs against a shared database. SetUp gives it a fresh temporary folder as
	/// StaticPage.WebDir, points LogPath, DirectoryPath and DirectoryPathFromQuery inside that
	/// folder, and seeds section 93001 with code t93001. TearDown undoes all of this. The rows the
	/// tests create are marked by the id 93001, a title or name starting with M03测试, or a 1999
	/// date, so Clean can find and delete them.
	/// </summary>
	[TestFixture]
	public class StaticPageTests
	{
		/// <summary>
		/// Per-test temporary folder. Generated pages, logs and XML are written below it, and
		/// TearDown deletes it recursively.
		/// </summary>
		private string _dir;
		/// <summary>The folders of this fixture's jobs, read through a fresh client configuration (see TestSettings).</summary>
		private TestSettings _settings;

		/// <summary>
		/// Turns the folder named by an appSettings key into a full path. If the key is missing,
		/// the lookup gives null and Path.GetFullPath throws.
		/// </summary>
		private string Folder(string key)
		{
			return Path.GetFullPath(ConfigurationManager.AppSettings[key]);
		}

		[SetUp]
		public void SetUp()
		{
			// The GUID in "N" format is 32 hex digits with no hyphens, so each run gets a folder
			// name of its own.
			_dir = Path.Combine(Path.GetTempPath(), "m03tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(_dir);
			// This must be set before any job runs, because every assertion looks for the
			// generated pages under _dir.
			StaticPage.WebDir = _dir;
			// The arguments alternate key and value. They send logs, the daily link XML and the
			// range-query XML to separate subfolders of _dir. The object is disposed in TearDown.
			_settings = new TestSettings("LogPath", _dir + "/logs/", "DirectoryPath", _dir + "/xml/", "DirectoryPathFromQuery", _dir + "/xml/query/");
			// Clean runs before the insert as well, so rows left by an aborted earlier run cannot
			// clash with the fixed id 93001.
			Clean();
			DBHelper.ExecuteNonQuery("insert into TB_SUBJECT (ID, NAME, CODE, URL) values (93001, '测试栏目甲', 't93001', 'list.aspx')");
		}

		[TearDown]
		public void TearDown()
		{
			Clean();
			// WebDir is reset to null so that later fixtures do not write into the folder deleted
			// on the next line.
			StaticPage.WebDir = null;
			Directory.Delete(_dir, true);
			_settings.Dispose();
		}

		/// <summary>
		/// Link rows are deleted before the contents and sections they point to, and attachments
		/// before their proceedings. The 1999 IX_DATE filter matches the records made by the two
		/// link-XML tests.
		/// </summary>
		private static void Clean()
		{
			DBHelper.ExecuteNonQuery("delete from Web_StaticHtmlFile where SubjectID = 93001");
			DBHelper.ExecuteNonQuery("delete from Web_ContentSubject where SubjectID = 93001");
			DBHelper.ExecuteNonQuery("delete from Web_Content where TITLE like 'M03测试%'");
			DBHelper.ExecuteNonQuery("delete from TB_SUBJECT where ID = 93001");
			DBHelper.ExecuteNonQuery("delete from TB_INFOXML where IX_DATE like '1999-%'");
			DBHelper.ExecuteNonQuery("delete from TB_WORK where WO_PROJECTNAME like 'M03测试%'");
			DBHelper.ExecuteNonQuery("delete from TB_PROCEEDINGATTACH where PA_NAME = 'M03测试'");
			DBHelper.ExecuteNonQuery("delete from TB_PROCEEDING where PR_NAME like 'M03测试%'");
		}

		/// <summary>A published article of section 93001 inserted on the day given.</summary>
		private static int Article(string title, DateTime day, string fileType)
		{
			// The single @d value fills INSERTTIME, CREATETIME and StartTIME, so whichever of them
			// a job filters on matches the given day. fileType may be null. ExecuteInsert returns
			// the new row's id, which names the generated page.
			int id = DBHelper.ExecuteInsert("insert into Web_Content (TITLE, CONTENT, INSERTTIME, CREATETIME, StartTIME, FileType, PublishDeptName) values (@t, '正文', @d, @d, @d, @f, '测试部门')",
				"@t", title, "@d", day, "@f", fileType);
			// The article is tied to section 93001 only by this link row, with Check_Status 1.
			DBHelper.ExecuteNonQuery("insert into Web_ContentSubject (ContentID, SubjectID, Check_Status) values (@id, 93001, 1)", "@id", id);
			return id;
		}

		[Test]
		public void ThreadJobWritesTheSectionsPagesAndReportsFinish()
		{
			int a = Article("M03测试文章一", DateTime.Today, null);
			int b = Article("M03测试文章二", DateTime.Today, null);
			ProcessEntity progress = new ProcessEntity();
			// The arguments are the section id list, the matching section names, a start date as
			// yyyy-MM-dd, three empty strings and the progress object that the job fills as it
			// runs.
			new WebUI.Common.HtmlThread("93001", "测试栏目甲", DateTime.Today.ToString("yyyy-MM-dd"), "", "", "", progress).CreateHtmlByThread();
			Assert.AreEqual("Finish", progress.FinishState);
			Assert.AreEqual("测试栏目甲", progress.CurrentSubjectCode);
			// Plan divided by Count equals 1 only when the job reported every page it counted.
			Assert.AreEqual(1f, progress.DetailProcess.Plan / progress.DetailProcess.Count);
			// Detail pages are named after the article id and placed in the folder named by the
			// section code.
			StringAssert.Contains("M03测试文章一", File.ReadAllText(Path.Combine(_dir, "t93001", a + ".html")));
			StringAssert.Contains(b + ".html", File.ReadAllText(Path.Combine(_dir, "t93001", "index.html")));
			// config.js exposes the section code as a JavaScript variable.
			StringAssert.Contains("var SubjectCode = 't93001';", File.ReadAllText(Path.Combine(_dir, "t93001", "config.js")));

			ProcessEntity egov = new ProcessEntity();
			// The egov variant is given no date. It writes the same kind of pages under an egov
			// subfolder of WebDir.
			new WebUI.Common.HtmlThreadEgov("93001", "测试栏目甲", "", "", "", "", egov).CreateHtmlByThread();
			Assert.AreEqual("Finish", egov.FinishState);
			Assert.IsTrue(File.Exists(Path.Combine(_dir, "egov", "t93001", a + ".html")));
			Assert.IsTrue(File.Exists(Path.Combine(_dir, "egov", "t93001", "index.html")));
		}

		[Test]
		public void ThreadJobWithoutProgressWritesTheSectionsPages()
		{
			int a = Article("M03测试文章三", DateTime.Today, null);
			// The constructor overload without a ProcessEntity must still generate the pages even
			// though nothing records progress.
			new WebUI.Common.HtmlThread("93001", "测试栏目甲", DateTime.Today.ToString("yyyy-MM-dd"), "", "", "").CreateHtmlByThread();
			Assert.IsTrue(File.Exists(Path.Combine(_dir, "t93001", a + ".html")));
			new WebUI.Common.HtmlThreadEgov("93001", "测试栏目甲", "", "", "", "").CreateHtmlByThread();
			Assert.IsTrue(File.Exists(Path.Combine(_dir, "egov", "t93001", a + ".html")));
		}

		[Test]
		public void DateFilterLeavesOlderArticlesOut()
		{
			int old = Article("M03测试旧文章", DateTime.Today.AddDays(-10), null);
			int today = Article("M03测试新文章", DateTime.Today, null);
			// Only the date argument is set. The article inserted ten days earlier is not in the
			// returned DataSet, so HtmlGenerate writes no page for it.
			DataSet ds = new DAOWeb_Content().SearchCreateHtml("93001", DateTime.Today.ToString("yyyy-MM-dd"), "", "", "");
			new DataAccess.HtmlGenerate(ds).CreateHtmlFile();
			Assert.IsTrue(File.Exists(Path.Combine(_dir, "t93001", today + ".html")));
			Assert.IsFalse(File.Exists(Path.Combine(_dir, "t93001", old + ".html")));
		}

		[Test]
		public void UnknownSectionWritesNoIndexOrConfig()
		{
			// Sections that are unknown or empty return an empty string instead of a path.
			// WriteConfigJs returns "" in the same way for the id 93999, which has no section row.
			Assert.AreEqual("", CreateNdexHtml.ConvertToHtmlByCode("no-such-code-93"));
			Assert.AreEqual("", CreateNdexHtml.ConvertToHtmlByCodeEgov(""));
			Assert.AreEqual("", CreateHtmlBase.WriteConfigJs("93999", true));
			Assert.AreEqual("t93001/index.html", CreateNdexHtml.ConvertToHtmlByCode("t93001"));
		}

		[Test]
		public void FailedJobIsLoggedAndRethrown()
		{
			// A section name missing for the second id: the job fails and writes the log under LogPath.
			Folder("LogPath");
			ProcessEntity progress = new ProcessEntity();
			// Two ids are given but only one section name, so reading the name for the second id
			// runs past the end. The IndexOutOfRangeException reaches the caller.
			Assert.Throws<IndexOutOfRangeException>(() => new WebUI.Common.HtmlThread("93001,93001", "测试栏目甲", "", "", "", "", progress).CreateHtmlByThread());
			// FinishState stays empty, so a failed job is not reported as "Finish".
			Assert.AreEqual("", progress.FinishState);
			Assert.IsTrue(File.Exists(new CreateHtmlEntity().LogPath));
		}

		[Test]
		public void SitePageIsFetchedAndSavedAsStaticFile()
		{
			// A loopback listener on the fixed port 8193. The server thread answers exactly two
			// requests, one for each fetch below, and echoes the request path so the test can tell
			// which page was saved.
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:8193/");
			listener.Start();
			Thread server = new Thread(() =>
			{
				for (int i = 0; i < 2; i++)
				{
					HttpListenerContext ctx = listener.GetContext();
					byte[] body = Encoding.UTF8.GetBytes("<html><body>网上办事首页 " + ctx.Request.Url.AbsolutePath + "</body></html>");
					ctx.Response.ContentType = "text/html; charset=utf-8";
					ctx.Response.OutputStream.Write(body, 0, body.Length);
					ctx.Response.Close();
				}
			});
			server.Start();
			try
			{
				// ConvertToHtml downloads the URL, saves it under the given file name and returns
				// the saved file's path.
				string path = CreateIndexHtml.ConvertToHtml("http://127.0.0.1:8193/news/NewsIndex.aspx", "default.html");
				StringAssert.Contains("/news/NewsIndex.aspx", File.ReadAllText(path));
				string html = HtmlGenerateBaseService.getUrltoHtml("http://127.0.0.1:8193/service/newIndex.aspx");
				// The folder is joined with a backslash, and the returned path must equal the
				// Path.Combine form.
				string file = HtmlGenerateBaseService.WriteToFile(html, _dir + "\\service", "default.html");
				Assert.AreEqual(Path.Combine(_dir, "service", "default.html"), file);
				StringAssert.Contains("网上办事首页", File.ReadAllText(file));
			}
			finally
			{
				// Join waits at most five seconds, so a request that never arrives cannot hang the
				// test. Stop then frees the port.
				server.Join(5000);
				listener.Stop();
			}
		}

		[Test]
		public void LinkXmlOfADayListsItsItemsAndIsRecordedOnce()
		{
			// The XML for a single day goes to DirectoryPath, in a file named gsci followed by the
			// date as yyyyMMdd.
			string folder = Folder("DirectoryPath");
			DateTime day = new DateTime(1999, 3, 4);
			Article("M03测试链接文章", day, null);
			// The FileType value bmdt changes how the item's link is written, as checked below.
			int news = Article("M03测试部门动态", day, "bmdt");
			// This article falls on the next day and must not appear in the day's file.
			Article("M03测试别的日子", day.AddDays(1), null);
			// The proceeding time is passed as a string formatted with the zh-CN culture.
			DBHelper.ExecuteNonQuery("insert into TB_PROCEEDING (PR_NAME, PR_TIME, PR_PROKIND, DT_NAME, PR_ISPUBLIC) values ('M03测试事项', @t, '审批', '测试局', 1)", "@t", day.AddHours(9).ToString(new System.Globalization.CultureInfo("zh-CN")));

			DataCommon.SearchModel.DateRange range = new DataCommon.SearchModel.DateRange();
			range.TrueDate = "1999-03-04";
			Assert.IsTrue(WebUI.Common.CreateXmlFile.WriteXmlToFile(range));
			// The file is written in GB2312, so it must be read with that encoding for the Chinese
			// titles to match.
			string xml = File.ReadAllText(Path.Combine(folder, "gsci19990304.xml"), Encoding.GetEncoding("GB2312"));
			StringAssert.Contains("<title><![CDATA[M03测试链接文章]]></title>", xml);
			StringAssert.DoesNotContain("M03测试别的日子", xml);
			// The link carries the article id and the section code, and the & is escaped as &amp;
			// in the XML.
			StringAssert.Contains("content.aspx?ct_id=" + news + "&amp;sj_dir=t93001", xml);
			StringAssert.Contains(" [审批] M03测试事项 (测试局) ", xml);

			// A second run for the same day still succeeds, but TB_INFOXML keeps a single record
			// for the day.
			Assert.IsTrue(WebUI.Common.CreateXmlFile.WriteXmlToFile(range));
			DAOWeb_TB_INFOXML dao = new DAOWeb_TB_INFOXML();
			Assert.AreEqual(1L, Convert.ToInt64(DBHelper.ExecuteScalar("select count(*) from TB_INFOXML where IX_DATE = '1999-03-04'")));
			// A page of 1000 on page 1 is expected to hold every record, so its row count must
			// equal SelectCount.
			DataSet page = dao.GetAllInfoXmlLDS(1000, 1);
			Assert.AreEqual(dao.SelectCount(), page.Tables[0].Rows.Count);
			// The day's record carries the result name 成功.
			Assert.AreEqual(1, page.Tables[0].Select("IX_DATE = '1999-03-04' and IX_RESULTNAME = '成功'").Length);
		}

		[Test]
		public void LinkXmlOfARangeGoesToTheQueryFolderUnrecorded()
		{
			// When a BeginDate and EndDate are given instead of a TrueDate, the file goes to
			// DirectoryPathFromQuery.
			string folder = Folder("DirectoryPathFromQuery");
			Article("M03测试范围文章", new DateTime(1999, 5, 2), null);
			DataCommon.SearchModel.DateRange range = new DataCommon.SearchModel.DateRange();
			range.BeginDate = "1999-05-01";
			range.EndDate = "1999-05-03";
			Assert.IsTrue(WebUI.Common.CreateXmlFile.WriteXmlToFile(range));
			// The range file is named after the end date, 19990503, not the begin date.
			StringAssert.Contains("M03测试范围文章", File.ReadAllText(Path.Combine(folder, "gsci19990503.xml"), Encoding.GetEncoding("GB2312")));
			// Range runs leave no record in TB_INFOXML.
			Assert.AreEqual(0L, Convert.ToInt64(DBHelper.ExecuteScalar("select count(*) from TB_INFOXML where IX_DATE like '1999-05%'")));
		}

		[Test]
		public void StoredProceedingFileComesBackForDownload()
		{
			int pr = DBHelper.ExecuteInsert("insert into TB_PROCEEDING (PR_NAME) values ('M03测试附件事项')");
			int pa = DBHelper.ExecuteInsert("insert into TB_PROCEEDINGATTACH (PR_ID, PA_NAME, PA_FILENAME, PA_CONTENT) values (@pr, 'M03测试', '申请表.doc', @c)",
				"@pr", pr, "@c", new byte[] { 1, 2, 3 });
			// DataRow lookups by column name ignore case, so both pa_filename and PA_CONTENT
			// resolve. The stored bytes come back unchanged.
			DataSet ds = new DAOWeb_WorkCenter().GetDownloadFileByPA_id(pa.ToString());
			Assert.AreEqual("申请表.doc", ds.Tables[0].Rows[0]["pa_filename"]);
			CollectionAssert.AreEqual(new byte[] { 1, 2, 3 }, (byte[])ds.Tables[0].Rows[0]["PA_CONTENT"]);
			// An id with no matching row gives an empty table, not a missing one.
			Assert.AreEqual(0, new DAOWeb_WorkCenter().GetDownloadFileByPA_id("0").Tables[0].Rows.Count);
		}

		[Test]
		public void OverdueJobMarksWorkPastItsTimeLimit()
		{
			string logs = Folder("LogPath");
			// The proceeding has PR_TIMELIMIT 5. One work item was applied 30 days ago and the
			// other today, and both are unfinished ('0').
			int pr = DBHelper.ExecuteInsert("insert into TB_PROCEEDING (PR_NAME, PR_TIMELIMIT) values ('M03测试时限事项', 5)");
			int late = DBHelper.ExecuteInsert("insert into TB_WORK (PR_ID, WO_PROJECTNAME, WO_APPLYTIME, WO_ISFINISH) values (@pr, 'M03测试超时', @t, '0')",
				"@pr", pr, "@t", DateTime.Today.AddDays(-30));
			int fresh = DBHelper.ExecuteInsert("insert into TB_WORK (PR_ID, WO_PROJECTNAME, WO_APPLYTIME, WO_ISFINISH) values (@pr, 'M03测试未超时', @t, '0')",
				"@pr", pr, "@t", DateTime.Today);
			// Start must complete its pass before it returns, because the rows are read straight
			// after.
			WebUI.Common.ProcessIsOverTime.Start();
			// Sorting by WO_ID puts the late item first, since it was inserted first.
			DataTable works = DBHelper.ExecuteDataTable("select WO_ID, WO_ISOVERTIME, WO_SPAREHOUR from TB_WORK where PR_ID = @pr order by WO_ID", "@pr", pr);
			Assert.AreEqual("1", works.Rows[0]["WO_ISOVERTIME"].ToString());
			// The late item is marked as overtime and its WO_SPAREHOUR is positive. The fresh item
			// is not marked and its value is negative.
			Assert.Greater(Convert.ToInt32(works.Rows[0]["WO_SPAREHOUR"]), 0);
			Assert.AreEqual("0", works.Rows[1]["WO_ISOVERTIME"].ToString());
			Assert.Less(Convert.ToInt32(works.Rows[1]["WO_SPAREHOUR"]), 0);
			// The job also writes a log file for the day, named IsOverTimeLog plus yyyyMMdd.
			Assert.IsTrue(File.Exists(Path.Combine(logs, "IsOverTimeLog" + DateTime.Now.ToString("yyyyMMdd") + ".txt")));
		}
			[Test]
		public void AjaxMethodsAnswerNickNameAndAdvertisement()
		{
			WebUI.Common.AjaxMethod ajax = new WebUI.Common.AjaxMethod();
			// reStr adds its two arguments: 2 + 3 = 5.
			Assert.AreEqual(5, ajax.reStr(2, 3));
			// Any leftover user with this nickname is removed first, so the 0 below means the
			// nickname is absent.
			DBHelper.ExecuteNonQuery("delete from TB_USER where US_NICKNAME = 'm03nick'");
			Assert.AreEqual(0, ajax.IsHasNickName(" m03nick "));
			int us = DBHelper.ExecuteInsert("insert into TB_USER (US_NICKNAME) values ('m03nick')");
			int at = DBHelper.ExecuteInsert("insert into TB_ADVTYPE (AT_NAME, AT_CODE) values ('M03测试', 'gif')");
			int ap = DBHelper.ExecuteInsert("insert into TB_ADVPOSITION (AP_NAME, AP_CODE, AP_WIDTH, AP_HEIGHT, AP_FORM) values ('M03测试', 'm03_pos', 120, 60, 1)");
			// AI_ISLINK '2' together with a URL makes ShowAdv wrap the image in a link. The image
			// size comes from the position's AP_WIDTH and AP_HEIGHT of 120 and 60.
			int ai = DBHelper.ExecuteInsert("insert into TB_ADVINFO (AI_NAME, AI_TYPE, AI_POSITION, AI_ISOK, AI_ISLINK, AI_URLLINK, AI_FILEPATH, AI_SCRIPT, AI_PRI) " +
				"values ('M03测试', @at, @ap, '1', '2', 'http://x/', 'a.gif', '', 1)", "@at", at, "@ap", ap);
			try
			{
				Assert.AreEqual(1, ajax.IsHasNickName("m03nick"));
				Assert.AreEqual("<a href='http://x/' target='_blank'><img width=120 height=60 border=0 src=a.gif></a>", new WebUI.Common.ajaxMethodByAdv().ShowAdv("m03_pos"));
				DBHelper.ExecuteNonQuery("update TB_ADVINFO set AI_ISOK = '0' where AI_ID = @id", "@id", ai);
				// SetPosition returns false for a position code that does not exist.
				Assert.IsFalse(new WebUI.Common.ajaxMethodByAdv().SetPosition("m03_no_such_pos"));
			}
			finally
			{
				// The rows are deleted in the reverse order of their creation, so the ad goes
				// before the type and position it refers to.
				DBHelper.ExecuteNonQuery("delete from TB_ADVINFO where AI_ID = @id", "@id", ai);
				DBHelper.ExecuteNonQuery("delete from TB_ADVPOSITION where AP_ID = @id", "@id", ap);
				DBHelper.ExecuteNonQuery("delete from TB_ADVTYPE where AT_ID = @id", "@id", at);
				DBHelper.ExecuteNonQuery("delete from TB_USER where US_ID = @id", "@id", us);
			}
		}
	}
}
