// Tests of monitoring: portal sign-in and registration logs, proceeding sums, site clicks, start-page figures, through the DAOs the pages call.
using System;
using System.Data;
using Common;
using DataAccess;
using DataBase;
using NUnit.Framework;

namespace Tests
{
	[TestFixture]
	public class MonitoringTests
	{
		/// <summary>
		/// Carrying both attributes, the method runs before and after each test; attachments are
		/// removed before the proceedings they point to.
		/// </summary>
		[SetUp]
		[TearDown]
		public void Clean()
		{
			DBHelper.ExecuteNonQuery("delete from JK_USERLOGIN where LOGINNAME like 'm17t%'");
			DBHelper.ExecuteNonQuery("delete from JK_USERREGISTER where LOGINNAME like 'm17t%'");
			DBHelper.ExecuteNonQuery("delete from WEB_COUNTCLICK where WEB_NAME like 'm17t%'");
			DBHelper.ExecuteNonQuery("delete from JK_COUNTCLICK where URL like 'm17t%'");
			DBHelper.ExecuteNonQuery("delete from TB_PROCEEDINGATTACH where PA_NAME like 'm17t%'");
			DBHelper.ExecuteNonQuery("delete from TB_PROCEEDING where PR_NAME like 'm17t%'");
			DBHelper.ExecuteNonQuery("delete from TB_SUBJECT where CODE like 'm17t%'");
		}

		static void Login(string name, string uk, DateTime time)
		{
			DBHelper.ExecuteNonQuery("insert into JK_USERLOGIN (LOGINNAME, USERNAME, UK_ID, LOGINTIME) values (@n, @n, @uk, @t)", "@n", name, "@uk", uk, "@t", time);
		}

		/// <summary>
		/// Other rows can fall in the same period, so only rows whose column starts with the test
		/// prefix are counted; for example three rows of which two start with m17t give 2.
		/// </summary>
		static int Count(DataSet ds, string column, string prefix)
		{
			int n = 0;
			foreach (DataRow row in ds.Tables[0].Rows)
				if (Convert.ToString(row[column]).StartsWith(prefix))
					n++;
			return n;
		}

		[Test]
		public void WebSignInsOfAPeriodPagedWithUserKind()
		{
			Login("m17ta", "o101", new DateTime(2001, 3, 1, 9, 0, 0));
			Login("m17tb", "o2", new DateTime(2001, 3, 2, 23, 59, 0));
			Login("m17tc", "o2", new DateTime(2001, 3, 3, 0, 0, 0));
			DAOWeb_JK_USERLOGIN dao = new DAOWeb_JK_USERLOGIN();
			// The end bound covers the whole end day: the sign-in late on that day is included,
			// the one at the following midnight is not, giving 2.
			DataSet all = dao.GetJK_USERLOGINByLOGINTIME("2001-3-1", "2001-3-2");
			Assert.AreEqual(2, Count(all, "LOGINNAME", "m17t"));
			// The later sign-in is the first row, so the list comes newest first.
			Assert.AreEqual("m17tb", all.Tables[0].Rows[0]["LOGINNAME"]);
			// Page size 1, page 2 gives the second row in that order, the earlier sign-in.
			DataSet page2 = dao.SelectByLOGINTIME(1, 2, "2001-3-1", "2001-3-2");
			Assert.AreEqual(1, page2.Tables[0].Rows.Count);
			Assert.AreEqual("m17ta", page2.Tables[0].Rows[0]["LOGINNAME"]);
			Assert.AreEqual("本区居民", dao.CheckUK_NAME("o101"));
			// A kind id with no match yields an empty string rather than null.
			Assert.AreEqual("", dao.CheckUK_NAME("m17t-none"));
		}

		[Test]
		public void EmptyBoundsListEverySignIn()
		{
			Login("m17ta", "o1", new DateTime(1999, 1, 1));
			Login("m17tb", "o1", DateTime.Now);
			Assert.AreEqual(2, Count(new DAOWeb_JK_USERLOGIN().GetJK_USERLOGINByLOGINTIME("", ""), "LOGINNAME", "m17t"));
		}

		[Test]
		public void RegistrationsOfAPeriod()
		{
			DBHelper.ExecuteNonQuery("insert into JK_USERREGISTER (LOGINNAME, UK_ID, TIME) values ('m17ta', 'o1', '2001-05-01 10:00'), ('m17tb', 'o1', '2001-05-09 10:00')");
			DAOWeb_JK_USERREGISTER dao = new DAOWeb_JK_USERREGISTER();
			Assert.AreEqual(1, Count(dao.GetJK_USERREGISTERByTIME("2001-5-1", "2001-5-8"), "LOGINNAME", "m17t"));
			// An empty end bound leaves the period open, so the registration after the narrower
			// end date is counted too.
			Assert.AreEqual(2, Count(dao.SelectByLOGINTIME(20, 1, "2001-5-1", ""), "LOGINNAME", "m17t"));
			Assert.AreEqual("个人", dao.CheckUK_NAME("o1"));
		}

		[Test]
		public void ProceedingSumsCountWhatIsAdded()
		{
			DAOWeb_TB_PROCEEDSUM dao = new DAOWeb_TB_PROCEEDSUM();
			// The sums are compared with a snapshot taken before the insert, so existing rows in
			// the tables do not affect the test.
			DataRow before = dao.GetProceedSUM().Tables[0].Rows[0];
			int pr = DBHelper.ExecuteInsert("insert into TB_PROCEEDING (PR_NAME, DT_ID, DT_NAME, DT_CONTENT, PR_ISSCHEDULE, PR_ISACCEPT) values ('m17t事项', 917017, 'm17t部门', '指南', '1', '1')");
			DBHelper.ExecuteNonQuery("insert into TB_PROCEEDINGATTACH (PR_ID, PA_NAME) values (@pr, 'm17t表格')", "@pr", pr);
			DataRow after = dao.GetProceedSUM().Tables[0].Rows[0];
			// The one proceeding and its one attachment raise columns 0, 1, 2, 5 and 6 by one and
			// leave columns 3 and 4 unchanged.
			int[] delta = { 1, 1, 1, 0, 0, 1, 1 };
			for (int i = 0; i < delta.Length; i++)
				Assert.AreEqual(Convert.ToInt32(before[i]) + delta[i], Convert.ToInt32(after[i]), "column " + i);
			DataRow[] dept = dao.GetProceedSUMInfo().Tables[0].Select("dt_id = 917017");
			Assert.AreEqual(1, dept.Length);
			Assert.AreEqual("m17t部门", dept[0]["dt_name"]);
		}

		[Test]
		public void SiteClicksAddUpPerDay()
		{
			DAO_WEB_COUNTCLICK dao = new DAO_WEB_COUNTCLICK();
			dao.RecordClickCount("m17tsite");
			dao.RecordClickCount("m17tsite");
			dao.RecordClickCount("m17tother");
			// Two clicks on the same site and day leave one row with CLICKCOUNT 2; the second
			// query confirms no extra row was added.
			Assert.AreEqual(2, Convert.ToInt32(DBHelper.ExecuteScalar("select CLICKCOUNT from WEB_COUNTCLICK where WEB_NAME='m17tsite' and CLICKDATE=curdate()")));
			Assert.AreEqual(1, Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from WEB_COUNTCLICK where WEB_NAME='m17tsite'")));
		}

		[Test]
		public void StartPageRanksClicksByMonth()
		{
			// One hour after the first of the month falls in the current month, one day before it
			// falls in the previous month.
			DateTime first = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
			DBHelper.ExecuteNonQuery("insert into JK_COUNTCLICK (TITLE, URL, CLICKTIME) values ('本月', 'm17t-now', @a), ('本月', 'm17t-now', @a), ('上月', 'm17t-last', @b)",
				"@a", first.AddHours(1), "@b", first.AddDays(-1));
			ContentStat stat = new ContentStat();
			DataSet current = stat.SelectCurrentMonthTopTen();
			DataSet last = stat.SelectLastMonthTopTen();
			Assert.AreEqual(1, current.Tables[0].Select("URL = 'm17t-now' and CLICKCOUNT = 2").Length);
			Assert.AreEqual(0, current.Tables[0].Select("URL = 'm17t-last'").Length);
			Assert.AreEqual(1, last.Tables[0].Select("URL = 'm17t-last'").Length);
			// The historical list is checked only for its size limit of ten rows.
			Assert.LessOrEqual(stat.SelectHistoricalTopTen().Tables[0].Rows.Count, 10);
		}

		[Test]
		public void DepartmentSectionOfOneDepartment()
		{
			// Both subjects share the same bound department id; only the one with isDept '1' is
			// expected back, with the id in the dn column.
			DBHelper.ExecuteNonQuery("insert into TB_SUBJECT (NAME, CODE, PARENTID, isDept, BindDeptID) values ('m17t部门', 'm17tdept', 1, '1', '917017'), ('m17t非部门', 'm17tother', 1, '0', '917017')");
			DataSet ds = new DAOWeb_Subject().GetAllDept("917017");
			Assert.AreEqual(1, ds.Tables[0].Rows.Count);
			Assert.AreEqual("m17tdept", ds.Tables[0].Rows[0]["code"]);
			Assert.AreEqual("917017", ds.Tables[0].Rows[0]["dn"]);
		}
	}
}
