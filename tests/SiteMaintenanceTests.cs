// Tests of site files, broken links, logs, the WAP site and data import through the DAOs and Common classes the pages call.
using System;
using System.Data;
using System.IO;
using Common;
using DataAccess;
using DataBase;
using DataCommon;
using DataCommon.LhjModel;
using NUnit.Framework;

namespace Tests
{
	[TestFixture]
	public class SiteMaintenanceTests
	{
		/// <summary>
		/// Every row these tests write carries "m20t" in a path, name, title or code, and Clean
		/// removes such rows before and after each test; link rows go before the pages, contents or
		/// works they join.
		/// </summary>
		[SetUp]
		[TearDown]
		public void Clean()
		{
			DBHelper.ExecuteNonQuery("delete from urllinks where url like '%m20t%'");
			DBHelper.ExecuteNonQuery("delete from urlMain where HtmlPath like '%m20t%'");
			DBHelper.ExecuteNonQuery("delete from logs where levnName like 'm20t%'");
			DBHelper.ExecuteNonQuery("delete from fileSata where htmlCount like 'm20t%'");
			DBHelper.ExecuteNonQuery("delete from Web_ContentSubject where ContentID in (select contentID from Web_Content where TITLE like 'm20t%')");
			DBHelper.ExecuteNonQuery("delete from Web_Content where TITLE like 'm20t%'");
			DBHelper.ExecuteNonQuery("delete from TB_SUBJECT where CODE like 'm20t%'");
			DBHelper.ExecuteNonQuery("delete from TB_COMMONPROCEED where CW_ID in (select CW_ID from TB_COMMONWORK where CW_NAME like 'm20t%')");
			DBHelper.ExecuteNonQuery("delete from TB_COMMONWORK where CW_NAME like 'm20t%'");
			DBHelper.ExecuteNonQuery("delete from TB_PROCEEDING where PR_NAME like 'm20t%'");
			DBHelper.ExecuteNonQuery("delete from LHJ_VirescenceEaa where NetAcceptId like 'm20t%'");
		}

		/// <summary>
		/// Adds a page record with the given path and state and returns its new id.
		/// </summary>
		static int Page(string path, string state)
		{
			return DBHelper.ExecuteInsert("insert into urlMain (HtmlPath, state, createtime) values (@p, @s, now())", "@p", path, "@s", state);
		}

		[Test]
		public void FileStatisticsSnapshotIsStoredAndNewestComesFirst()
		{
			string dir = Path.Combine(Path.GetTempPath(), "m20t" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(dir, "sub"));
			File.WriteAllText(Path.Combine(dir, "a.htm"), "12345");
			File.WriteAllText(Path.Combine(dir, "sub", "b.htm"), "123");
			// GetDirectoryLength sums file sizes through subfolders: 5 bytes in a.htm plus 3 in
			// sub/b.htm gives 8, and a missing folder gives 0.
			Assert.AreEqual(8, FileOperate.GetDirectoryLength(dir));
			Assert.AreEqual(0, FileOperate.GetDirectoryLength(Path.Combine(dir, "none")));
			Assert.Greater(FileOperate.GetFreeDiskSpace(new DirectoryInfo(dir).Root.ToString()), 0);
			Directory.Delete(dir, true);

			// The same DTO is added twice with a changed htmlCount, so two snapshots exist;
			// GetList with an empty filter returns the later one first.
			DAOWeb_fileSata dao = new DAOWeb_fileSata();
			DTOWeb_fileSata dto = new DTOWeb_fileSata();
			dto.impropriateDiskSpace = "1";
			dto.htmlCount = "m20t 旧";
			dao.Add(dto);
			dto.htmlCount = "m20t 新";
			dto.htmlTypeCount = ".htm文件 : 2个|";
			dao.Add(dto);
			DataRow first = dao.GetList("").Tables[0].Rows[0];
			Assert.AreEqual("m20t 新", first["htmlCount"]);
			Assert.AreEqual(".htm文件 : 2个|", first["htmlTypeCount"]);
		}

		[Test]
		public void FileSearchAndSuspendingAFolderMarkItsPages()
		{
			Page("V7/m20tnews/a.htm", "已注册");
			Page("V7/other/m20t.htm", "已注册");
			DAOWeb_urlMain dao = new DAOWeb_urlMain();
			// GetList takes a raw where clause; "m20tnews" matches the first page only, not
			// V7/other/m20t.htm.
			DataSet found = dao.GetList(" htmlPath like '%m20tnews%'");
			Assert.AreEqual(1, found.Tables[0].Rows.Count);
			Assert.AreEqual("V7/m20tnews/a.htm", found.Tables[0].Rows[0]["htmlPath"]);

			// Update sets IsSuspend on pages whose path holds the folder name and returns the
			// number changed, here 1.
			Assert.AreEqual(1, dao.Update("m20tnews", "1"));
			Assert.AreEqual("1", DBHelper.ExecuteScalar("select IsSuspend from urlMain where HtmlPath = 'V7/m20tnews/a.htm'"));
			// restoring passes the folder name with its ".del" suffix
			Assert.AreEqual(1, dao.Update("m20tnews.del", "0"));
			Assert.AreEqual("0", DBHelper.ExecuteScalar("select IsSuspend from urlMain where HtmlPath = 'V7/m20tnews/a.htm'"));
		}

		[Test]
		public void ErrorListShowsUnregisteredPagesAndRegistersAgain()
		{
			Page("V7/m20t1.htm", "已注册");
			Page("V7/m20t2.htm", "注册失败");
			Page("V7/m20t3.htm", "注册失败");
			DAOWeb_urlMain dao = new DAOWeb_urlMain();
			int count = 0;
			// The filter is passed as a fragment starting with " and"; count receives the total of
			// the two failed pages, and page 1 of size 10 holds both.
			DataSet ds = dao.GetList(10, 1, ref count, " and state<>'已注册' and HtmlPath like '%m20t%'");
			Assert.AreEqual(2, count);
			Assert.AreEqual(2, ds.Tables[0].Rows.Count);
			// Page size 1 at page 2 returns one row, the second failed page.
			ds = dao.GetList(1, 2, ref count, " and state<>'已注册' and HtmlPath like '%m20t%'");
			Assert.AreEqual(1, ds.Tables[0].Rows.Count);

			// With a path, UpdateState resets that one page's state and returns 1.
			Assert.AreEqual(1, dao.UpdateState("V7/m20t2.htm", "待注册"));
			Assert.AreEqual("待注册", DBHelper.ExecuteScalar("select state from urlMain where HtmlPath = 'V7/m20t2.htm'"));
			// Without arguments it moves every remaining failed page to the pending state, here
			// m20t3.htm, while registered pages keep theirs; failed rows elsewhere in the table
			// may raise the count above 1.
			Assert.GreaterOrEqual(dao.UpdateState(), 1);
			Assert.AreEqual("待注册", DBHelper.ExecuteScalar("select state from urlMain where HtmlPath = 'V7/m20t3.htm'"));
			Assert.AreEqual("已注册", DBHelper.ExecuteScalar("select state from urlMain where HtmlPath = 'V7/m20t1.htm'"));
		}

		[Test]
		public void BrokenLinksAndThePagesThatReferToThem()
		{
			int a = Page("V7/m20ta.htm", "已注册");
			int b = Page("V7/m20tb.htm", "已注册");
			Page("V7/m20tc.htm", "已注册");
			// Pages a and b both link to the same missing URL; page c has no link.
			DBHelper.ExecuteNonQuery("insert into urllinks (um_id, url) values (@a, 'http://x/m20tgone.htm'), (@b, 'http://x/m20tgone.htm')", "@a", a, "@b", b);

			int count = 0;
			DataSet links = new DAOWeb_urlLinks().GetList(10, 1, ref count, " and url like '%m20t%'");
			Assert.AreEqual(2, count);
			// Two links count, and the row of b, the page inserted later, comes first.
			Assert.AreEqual("V7/m20tb.htm", links.Tables[0].Rows[0]["HtmlPath"]);

			// view_ref_of_url's own filters: by page id, and by the URL
			DAOWeb_urlMain dao = new DAOWeb_urlMain();
			// A filter on page id leaves a alone, so count becomes 1.
			DataSet one = dao.GetList(10, 1, ref count, " and um_id =" + a);
			Assert.AreEqual(1, count);
			Assert.AreEqual("V7/m20ta.htm", one.Tables[0].Rows[0]["HtmlPath"]);
			// The subquery picks the pages that link to the gone URL, a and b, and leaves out c;
			// this fragment has no leading space and still works.
			dao.GetList(10, 1, ref count, "and um_id in (select DISTINCT um_id from urllinks where url like '%m20tgone%')");
			Assert.AreEqual(2, count);
		}

		[Test]
		public void LogsAreWrittenAndSearchedWithThePageFilters()
		{
			// writeLogs takes the log name, its description, the outcome and a department id.
			Logs.writeLogs("m20t挂起", "对文件:/web/V7/a 挂起 成功", "成功", "191");
			Logs.writeLogs("m20t还原", "对文件:/web/V7/a.del 还原 失败", "失败", "191");
			DAOWeb_logs dao = new DAOWeb_logs();
			int count = 0;
			DataSet ds = dao.GetLogsList(10, 1, " and levnName like '%m20t%'", ref count);
			Assert.AreEqual(2, count);
			// The later-written log comes first; the name, outcome and description filters
			// together leave one, and a start time of tomorrow leaves none.
			Assert.AreEqual("m20t还原", ds.Tables[0].Rows[0]["levnName"]);
			dao.GetLogsList(10, 1, " and levnName like '%m20t%' and isSucceed = '失败' and description like '%还原%'", ref count);
			Assert.AreEqual(1, count);
			dao.GetLogsList(10, 1, " and levnName like '%m20t%' and updatetime >= '" + DateTime.Now.AddDays(1).ToString("yyyy-MM-dd") + "'", ref count);
			Assert.AreEqual(0, count);
		}

		[Test]
		public void WapSectionsReadArticlesGuidesAndText()
		{
			// A parent section with one child bound to department 9120, and one content item
			// published by 9120 and linked to the child.
			int parent = DBHelper.ExecuteInsert("insert into TB_SUBJECT (NAME, CODE, PARENTID) values ('m20t便览', 'm20txhbl', 1)");
			int child = DBHelper.ExecuteInsert("insert into TB_SUBJECT (NAME, CODE, PARENTID, BindDeptID) values ('m20t子栏目', 'm20tsub', @p, '9120')", "@p", parent);
			int c1 = DBHelper.ExecuteInsert("insert into Web_Content (TITLE, CONTENT, CREATETIME, PublishDeptID) values ('m20t一', '<p>甲</p>', now(), 9120)");
			DBHelper.ExecuteNonQuery("insert into Web_ContentSubject (ContentID, SubjectID) values (@c, @s)", "@c", c1, "@s", child);
			DAOWeb_WapWebSite dao = new DAOWeb_WapWebSite();

			// Looked up by the parent's code, GetSelInfoByXhbl returns the content under its child
			// sections, with the content id in column "code".
			DataSet xhbl = dao.GetSelInfoByXhbl("m20txhbl");
			Assert.AreEqual(1, xhbl.Tables[0].Rows.Count);
			Assert.AreEqual(c1.ToString(), xhbl.Tables[0].Rows[0]["code"].ToString());
			// GetQzInfo lists the parent's child codes, GetSelInfoByQzzc_Content gives a child's
			// content HTML, GetSelInfoByJgjs_List the children's bound department ids, and
			// GetSelInfoByJgjs_List_Info the titles a department published, none for an empty id.
			Assert.AreEqual("m20tsub", dao.GetQzInfo("m20txhbl").Tables[0].Rows[0]["code"]);
			Assert.AreEqual("<p>甲</p>", dao.GetSelInfoByQzzc_Content("m20tsub").Tables[0].Rows[0]["content"]);
			Assert.AreEqual("9120", dao.GetSelInfoByJgjs_List("m20txhbl").Tables[0].Rows[0]["BindDeptId"]);
			Assert.AreEqual("m20t一", dao.GetSelInfoByJgjs_List_Info("9120").Tables[0].Rows[0]["title"]);
			Assert.AreEqual(0, dao.GetSelInfoByJgjs_List_Info("").Tables[0].Rows.Count);

			// A common work joined to a proceeding through TB_COMMONPROCEED: the list by work id
			// gives the proceeding's name, and the content call by proceeding id its DT_CONTENT
			// HTML.
			int cw = DBHelper.ExecuteInsert("insert into TB_COMMONWORK (CW_NAME, UK_ID) values ('m20t户籍', 'o1')");
			int pr = DBHelper.ExecuteInsert("insert into TB_PROCEEDING (PR_NAME, DT_CONTENT) values ('m20t迁入', '<p>材料</p>')");
			DBHelper.ExecuteNonQuery("insert into TB_COMMONPROCEED (PR_ID, CW_ID) values (@p, @c)", "@p", pr, "@c", cw);
			DataSet list = dao.GetSelInfoByBszn_List(cw.ToString());
			Assert.AreEqual("m20t迁入", list.Tables[0].Rows[0]["pr_name"]);
			Assert.AreEqual("<p>材料</p>", dao.GetSelInfoByBszn_Content(pr.ToString()).Tables[0].Rows[0]["dt_content"]);
		}

		[Test]
		public void WapTextKeepsLineBreaksAndEscapesMarkup()
		{
			DAOWeb_WapWebSite dao = new DAOWeb_WapWebSite();
			// getFirstNchar strips tags but keeps entities as written, turns a paragraph break
			// into one <br/>, collapses "<br><br/>" into one, and returns an empty string when
			// only an image is given.
			Assert.AreEqual("第一段 &amp; 说明<br/>第二段", dao.getFirstNchar("<p>第一段 &amp; 说明</p>\r\n<p><b>第二段</b></p>", true));
			Assert.AreEqual("a &lt; b<br/>c", dao.getFirstNchar("a &lt; b<br><br/>c", true));
			Assert.AreEqual("", dao.getFirstNchar("<img src='x.png'>", true));
		}

		[Test]
		public void ImportSkipsRecordsAlreadyImported()
		{
			// No row with this NetAcceptId exists before the insert and exactly one after, which
			// is the lookup that lets an import skip a record it already has.
			DAO_LHJ_VirescenceEaa dao = new DAO_LHJ_VirescenceEaa();
			Assert.AreEqual(0, dao.GetLHJ_VirescenceEaaBynetAcceptId("m20t-001").Tables[0].Rows.Count);
			DTO_LHJ_VirescenceEaa dto = new DTO_LHJ_VirescenceEaa();
			dto.NetAcceptId = "m20t-001";
			dto.BusinessFlag = "办理完成";
			dto.AcceptTime = new DateTime(2026, 12, 1, 9, 30, 0);
			Assert.Greater(dao.InsertLHJ_VirescenceEaa(dto), 0);
			DataSet ds = dao.GetLHJ_VirescenceEaaBynetAcceptId("m20t-001");
			Assert.AreEqual(1, ds.Tables[0].Rows.Count);
			Assert.AreEqual("办理完成", ds.Tables[0].Rows[0]["BusinessFlag"]);
		}
	}
}
