// Tests of the shell: signing in at the start page, the left and top menus built from a user's right tree, and the start page's counts.
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DataAccess;
using DataBase;
using DataCommon;
using DataCommon.SearchModel;
using NUnit.Framework;

namespace Tests
{
	[TestFixture]
	public class ShellTests
	{
		/// <summary>
		/// Random per-test prefix put on every name, code and subject the tests insert; TearDown
		/// deletes by it, so a run removes only its own rows.
		/// </summary>
		string tag;

		[SetUp]
		public void SetUp()
		{
			// "SHT" plus the first 8 hex digits of a new Guid, for example "SHT3f2a9c1b".
			tag = "SHT" + Guid.NewGuid().ToString("N").Substring(0, 8);
		}

		[TearDown]
		public void TearDown()
		{
			// Only rows named with the prefix go here; the monitor test removes its unprefixed
			// rows itself.
			DBHelper.ExecuteNonQuery("delete from TB_SUBJECT where NAME like @t", "@t", tag + "%");
			DBHelper.ExecuteNonQuery("delete from TB_CONNWORK where CW_SUBJECT like @t", "@t", tag + "%");
		}

		[Test]
		public void SignIn_RightPasswordGivesTheSessionOfTheUser()
		{
			// SignIn returns the session values as a Hashtable, with an empty "result" on success
			// and null for a wrong password or an unknown account; UserRight holds the user's
			// right tree as XML.
			Hashtable s = Admin.index.SignIn("admin", "admin123");
			Assert.IsNotNull(s);
			Assert.AreEqual("1", s["ldapStr"]);
			Assert.AreEqual("191", s["orgDn"]);
			Assert.AreEqual("区府办", s["DeptName"]);
			Assert.AreEqual("admin", s["_username"]);
			Assert.AreEqual("", s["result"]);
			StringAssert.Contains("code=\"platformSystem\"", (string)s["UserRight"]);
		}

		[Test]
		public void SignIn_WrongPasswordOrAccountFails()
		{
			Assert.IsNull(Admin.index.SignIn("admin", "wrong"));
			Assert.IsNull(Admin.index.SignIn("nobody", "admin123"));
			Assert.IsNotNull(Admin.index.SignIn("user1", "user123"));
		}

		/// <summary>Runs the menus' LoadMenu in its own application domain: a request context there turns the domain's
		/// configuration over to System.Web, which must not reach the other tests.</summary>
		public class MenuRunner : MarshalByRefObject
		{
			/// <summary>
			/// Built without page markup, the control field LoadMenu writes into is unset, so the
			/// constructor supplies a div and Html reads back the markup LoadMenu put into it.
			/// </summary>
			class MenuPage : Admin.skin.skin1.left
			{
				public MenuPage()
				{
					Menu = new HtmlGenericControl("div");
				}

				public string Html
				{
					get { return Menu.InnerHtml; }
				}
			}

			/// <summary>
			/// Likewise supplies the repeater the top menu binds; Codes joins the "code" of each
			/// bound item with a trailing comma, giving "M01,M02,M09," for three areas.
			/// </summary>
			class TopPage : Admin.skin.skin1.top
			{
				public TopPage()
				{
					rpList = new Repeater();
				}

				public string Codes
				{
					get
					{
						string codes = "";
						foreach (RepeaterItem item in rpList.Items)
							codes += DataBinder.Eval(item.DataItem, "code") + ",";
						return codes;
					}
				}
			}

			/// <summary>
			/// Bind must come first, so the right tree is in the session before LoadMenu runs; the
			/// area code and menu name then pick which part of the tree is drawn.
			/// </summary>
			public string Run(string userRight, string code, string menuName)
			{
				MenuPage page = new MenuPage();
				Bind(page, userRight);
				page.LoadMenu(code, menuName);
				return page.Html;
			}

			public string RunTop(string userRight)
			{
				TopPage page = new TopPage();
				Bind(page, userRight);
				page.LoadMenu();
				return page.Codes;
			}

			/// <summary>
			/// Builds the context a real request would have: a worker request for left.aspx whose
			/// output goes into a discarded StringWriter, an in-process session holding the right
			/// tree, and HttpContext.Current pointing at it.
			/// </summary>
			static void Bind(Page page, string userRight)
			{
				HttpContext context = new HttpContext(new SimpleWorkerRequest("/", Path.GetTempPath(), "left.aspx", "", new StringWriter()));
				// Session id "t", a 20-minute timeout, marked new, cookie mode, in process and
				// writable.
				SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("t", new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
				HttpContext.Current = context;
				context.Session["UserRight"] = userRight;
				// What Page.ProcessRequest does first: bind the page to the request.
				System.Reflection.BindingFlags field = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
				// Page.Context and Page.Request return these private fields; outside
				// ProcessRequest they stay null and Request throws.
				typeof(System.Web.UI.Page).GetField("_context", field).SetValue(page, context);
				typeof(System.Web.UI.Page).GetField("_request", field).SetValue(page, context.Request);
			}
		}

		static string LeftMenu(string userRight, string code, string menuName)
		{
			return InMenuDomain(runner => runner.Run(userRight, code, menuName));
		}

		/// <summary>
		/// Each call gets a fresh application domain whose base is the test assembly's folder, so
		/// MenuRunner's assembly loads there, and whose configuration file is this domain's.
		/// </summary>
		static string InMenuDomain(Func<MenuRunner, string> run)
		{
			AppDomainSetup setup = new AppDomainSetup();
			setup.ApplicationBase = Path.GetDirectoryName(typeof(ShellTests).Assembly.Location);
			setup.ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
			AppDomain domain = AppDomain.CreateDomain("leftmenu", null, setup);
			try
			{
				// MenuRunner derives from MarshalByRefObject, so this is a proxy: run executes in
				// the new domain and only the returned string crosses back.
				MenuRunner runner = (MenuRunner)domain.CreateInstanceAndUnwrap(typeof(MenuRunner).Assembly.FullName, typeof(MenuRunner).FullName);
				return run(runner);
			}
			finally
			{
				// Unloading in finally discards the domain and the System.Web state set in it even
				// when run throws.
				AppDomain.Unload(domain);
			}
		}

		[Test]
		public void LeftMenu_ShowsTheMenusAndLinksOfAnArea()
		{
			// Uses the right tree that sign-in gives user1, so the menu reflects that account's
			// stored rights.
			string right = (string)Admin.index.SignIn("user1", "user123")["UserRight"];
			string html = LeftMenu(right, "M09", "互动受理");
			StringAssert.Contains("OpenMenu(Menu1,'/ConnworkSL/VindicateConnworkSL.aspx?MailSortCode=LDXX&Module=", html);
			StringAssert.Contains("href=\"/connector/connectorList.aspx?Code=M09_2_1&Module=", html);
			StringAssert.Contains(">联系人查询</A>", html);
			// An area code missing from the tree draws nothing.
			Assert.AreEqual("", LeftMenu(right, "no-such-area", ""));
		}

		[Test]
		public void TopMenu_ListsTheAreasByTheirSortNumber()
		{
			// Sort numbers 2, 10 and 1 are given out of order; the expected M01, M02, M09 shows
			// sortnum is compared as a number, since as text "10" would sort before "2".
			string right = "<Rights><Right code=\"platformSystem\" name=\"平台\">"
				+ "<Right code=\"M02\" name=\"信息管理\" display=\"true\" sortnum=\"2\"/>"
				+ "<Right code=\"M09\" name=\"互动受理\" display=\"true\" sortnum=\"10\"/>"
				+ "<Right code=\"M01\" name=\"栏目管理\" display=\"true\" sortnum=\"1\"/></Right></Rights>";
			Assert.AreEqual("M01,M02,M09,", InMenuDomain(runner => runner.RunTop(right)));
		}

		[Test]
		public void StartPage_CountsNewLettersOfTheDepartment()
		{
			// Three letters share DT_ID = tag: one of sort LDXX with status 0, one LDXX with
			// status 1 and one of another sort with status 0; only the first passes all three
			// filters below.
			DBHelper.ExecuteNonQuery("insert into TB_CONNWORK (CW_SUBJECT, MailSortCode, DT_ID, CW_STATUS, CW_APPLYTIME) values (@a, 'LDXX', @dt, 0, now()), (@b, 'LDXX', @dt, 1, now()), (@c, 'BMXFSL', @dt, 0, now())",
				"@a", tag + "a", "@b", tag + "b", "@c", tag + "c", "@dt", tag);
			SearchConnwork search = new SearchConnwork();
			// IsGetRecordCount makes the query fill search.RecordCount, which the assertions read.
			search.IsGetRecordCount = true;
			search.MailSortCode = "LDXX";
			search.CW_STATUS = 0;
			search.commonWorkIDs = tag;
			DataSet ds = new DAOWeb_TB_CONNWORK().SelectViewByAdmin(20, 1, search);
			Assert.AreEqual(1, search.RecordCount);
			Assert.AreEqual(tag + "a", ds.Tables[0].Rows[0]["CW_SUBJECT"]);

			// Every letter was applied today, so an end date of yesterday matches none of them
			// whatever the status setting.
			search.CW_STATUS = -1;
			search.CW_APPLYTIME.EndDate = DateTime.Now.AddDays(-1).ToShortDateString();
			new DAOWeb_TB_CONNWORK().SelectViewByAdmin(20, 1, search);
			Assert.AreEqual(0, search.RecordCount);
		}

		[Test]
		public void StartPage_DepartmentSectionsAndDelete()
		{
			DAOWeb_Subject dao = new DAOWeb_Subject();
			// A department section is a TB_SUBJECT row with isDept '1' whose BindDeptID holds the
			// department id; GetIdByDTId maps that id back to the row's ID.
			int dept = DBHelper.ExecuteInsert("insert into TB_SUBJECT (NAME, CODE, PARENTID, isDept, BindDeptID) values (@n, @c, 1, '1', @dt)", "@n", tag + "dept", "@c", tag, "@dt", tag);
			// The child carries the department's code with the suffix "_bumendongtai" and
			// DISPLAY_FLAG 1; GetSubjectBySTID_1(dept) returns exactly this row.
			DBHelper.ExecuteInsert("insert into TB_SUBJECT (NAME, CODE, PARENTID, DISPLAY_FLAG) values (@n, @c, @p, 1)", "@n", tag + "news", "@c", tag + "_bumendongtai", "@p", dept);
			Assert.AreEqual(dept, dao.GetIdByDTId(tag));
			Assert.AreEqual(0, dao.GetSubjectBySTID_1(dao.GetIdByDTId(tag + "x")).Tables[0].Rows.Count, "a department without a section has none");
			DataSet ds = dao.GetSubjectBySTID_1(dept);
			Assert.AreEqual(1, ds.Tables[0].Rows.Count);
			// From the child's id, GetParentIDByID leads back to the department section and
			// GetCodeById gives its code, the tag.
			Assert.AreEqual(tag, dao.GetCodeById(dao.GetParentIDByID(ds.Tables[0].Rows[0]["ID"].ToString())));
			// The DAO refuses a section that still has children with 2, as Busi_Subject does;
			// after the child goes the department has no sections left.
			Assert.AreEqual(2, dao.DeleteSubject(dept), "a section with sub-sections stays");
			Assert.AreEqual(1, dao.DeleteSubject(Convert.ToInt32(ds.Tables[0].Rows[0]["ID"])));
			Assert.AreEqual(0, dao.GetSubjectBySTID_1(dept).Tables[0].Rows.Count);
		}

		[Test]
		public void Monitor_DepartmentNewsAndWorkOrders()
		{
			// A random department number from 900000000 upward keeps one run's rows apart from
			// another's; rows keyed to it are removed in finally, the two sections by TearDown.
			int dept = 900000000 + new Random().Next(99999999);
			int deptSubject = DBHelper.ExecuteInsert("insert into TB_SUBJECT (NAME, CODE, PARENTID, isDept, BindDeptID) values (@n, @c, 1, '1', @dt)", "@n", tag + "dept", "@c", tag, "@dt", dept.ToString());
			int news = DBHelper.ExecuteInsert("insert into TB_SUBJECT (NAME, CODE, PARENTID) values (@n, @c, @p)", "@n", tag + "news", "@c", tag + "_bumendongtai", "@p", deptSubject);
			int content = DBHelper.ExecuteInsert("insert into Web_Content (TITLE, INSERTTIME, UpdateTime, PublishDeptID) values (@t, '2026-01-10 09:00', '2026-01-12 08:30', @dt)", "@t", tag, "@dt", dept);
			DBHelper.ExecuteNonQuery("insert into Web_ContentSubject (ContentID, SubjectID) values (@c, @s)", "@c", content, "@s", news);
			int proc = DBHelper.ExecuteInsert("insert into TB_PROCEEDING (DT_ID, PR_NAME) values (@dt, @n)", "@dt", dept, "@n", tag);
			// Three work orders for the department's proceeding: two with status '0' and one with
			// '1'.
			DBHelper.ExecuteNonQuery("insert into TB_WORK (PR_ID, WO_STATUS, WO_APPLYTIME) values (@p, '0', now()), (@p, '0', now()), (@p, '1', now())", "@p", proc);
			try
			{
				DAOWeb_JK jk = new DAOWeb_JK();
				// Returns the content's UpdateTime, formatted to the minute, for the department
				// section whose code ends in the given suffix; a suffix with no section gives an
				// empty string.
				Assert.AreEqual("2026-01-12 08:30", jk.GetEtidTimeByDept(dept.ToString(), "bumendongtai"));
				Assert.AreEqual("", jk.GetEtidTimeByDept(dept.ToString(), "bumenzhaopian"));
				// With jk's period covering the insert day, the one item counts both as department
				// news and as content; the explicit-range overload ending the day before finds
				// none.
				jk.Start_Time = "2026-01-01";
				jk.End_Time = "2026-01-10";
				Assert.AreEqual("1", jk.GetDTCountByDept(dept.ToString()));
				Assert.AreEqual("1", jk.GetContent_Count(dept.ToString()));
				Assert.AreEqual("0", jk.GetDTCountByDept(dept.ToString(), "2026-01-01", "2026-01-09"));
				// The period is cleared before counting work orders, whose apply time is now and
				// would fall outside it; Wo_Status "0" counts 2 of the 3 and an empty status
				// counts all 3.
				jk.Start_Time = "";
				jk.End_Time = "";
				jk.Wo_Status = "0";
				Assert.AreEqual("2", jk.GetWorkCountByDept(dept.ToString()));
				jk.Wo_Status = "";
				Assert.AreEqual("3", jk.GetWorkCountByDept(dept.ToString()));
			}
			finally
			{
				// Work orders go before their proceeding, and content links before the content.
				DBHelper.ExecuteNonQuery("delete from TB_WORK where PR_ID=@p", "@p", proc);
				DBHelper.ExecuteNonQuery("delete from TB_PROCEEDING where PR_ID=@p", "@p", proc);
				DBHelper.ExecuteNonQuery("delete from Web_ContentSubject where ContentID=@c", "@c", content);
				DBHelper.ExecuteNonQuery("delete from Web_Content where contentID=@c", "@c", content);
			}
		}
	}
}
