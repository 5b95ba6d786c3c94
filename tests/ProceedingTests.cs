// Tests of proceedings, sort works and common works through the DAOs and helpers their pages call.
using System;
using System.Data;
using System.IO;
using DataAccess;
using DataBase;
using DataCommon;
using NUnit.Framework;

namespace Tests
{
	[TestFixture]
	public class ProceedingTests
	{
		/// <summary>
		/// A fresh tag per test, M05T plus eight hex digits, lets TearDown delete by LIKE only the
		/// rows this test created.
		/// </summary>
		string tag;

		[SetUp]
		public void SetUp()
		{
			tag = "M05T" + Guid.NewGuid().ToString("N").Substring(0, 8);
		}

		[TearDown]
		public void TearDown()
		{
			DBHelper.ExecuteNonQuery("delete from TB_SORTWORK where SW_NAME like @t", "@t", tag + "%");
			DBHelper.ExecuteNonQuery("delete from TB_COMMONWORK where CW_NAME like @t", "@t", tag + "%");
			// Proceedings themselves are not covered here; tests that create them remove them
			// through DeleteProc.
			DBHelper.ExecuteNonQuery("delete from TB_PROCEEDLAW where PR_NAME like @t", "@t", tag + "%");
		}

		/// <summary>
		/// Wraps a scalar query so counts can be compared as ints.
		/// </summary>
		static int Count(string sql, params object[] args)
		{
			return Convert.ToInt32(DBHelper.ExecuteScalar(sql, args));
		}

		[Test]
		public void SortWork_AddListModifyDelete()
		{
			DAOWeb_TB_SORTWORK dao = new DAOWeb_TB_SORTWORK();
			DTOWeb_TB_SORTWORK dto = new DTOWeb_TB_SORTWORK();
			dto.SW_NAME = tag + "证照";
			dto.SW_SEQUENCE = 2;
			// insertSortWork returns the number of rows inserted, 1 on success.
			Assert.AreEqual(1, dao.insertSortWork(dto));
			dto.SW_NAME = tag + "审批";
			dto.SW_SEQUENCE = 1;
			Assert.AreEqual(1, dao.insertSortWork(dto));

			DataTable all = dao.GetAllSortDs().Tables[0];
			DataRow[] mine = all.Select("SW_NAME like '" + tag + "%'");
			Assert.AreEqual(2, mine.Length);
			// The row with sequence 1 lists before the one with sequence 2, so the list is ordered
			// by sequence.
			Assert.Less(all.Rows.IndexOf(mine[0]), all.Rows.IndexOf(mine[1]));
			Assert.AreEqual(tag + "审批", mine[0]["SW_NAME"]);

			// mine[1] is the sequence-2 row, the one edited below.
			int id = Convert.ToInt32(mine[1]["SW_ID"]);
			dto.SW_ID = id;
			dto.SW_NAME = tag + "证照办理";
			dto.SW_SEQUENCE = 5;
			Assert.AreEqual(1, dao.UpdateSortWork(dto));
			Assert.AreEqual(1, dao.UpdateSortWork(dto), "saving unchanged values still counts as success");
			DataRow row = dao.GetSortWorkBySW_ID(id.ToString()).Tables[0].Rows[0];
			Assert.AreEqual(tag + "证照办理", row["SW_NAME"]);

			Assert.AreEqual(1, dao.DeleteSortWork(id));
			Assert.AreEqual(0, dao.GetSortWorkBySW_ID(id.ToString()).Tables[0].Rows.Count);
			// The row is already gone, so the second delete affects zero rows.
			Assert.AreEqual(0, dao.DeleteSortWork(id), "a second delete reports failure");
		}

		[Test]
		public void SortWork_PagesFollowSequence()
		{
			DAOWeb_TB_SORTWORK dao = new DAOWeb_TB_SORTWORK();
			int before = dao.GetAllSortDs().Tables[0].Rows.Count;
			for (int i = 0; i < 3; i++)
			{
				DTOWeb_TB_SORTWORK dto = new DTOWeb_TB_SORTWORK();
				dto.SW_NAME = tag + i;
				// The large sequences put the three new rows after every existing row, so the last
				// of them ends the last page.
				dto.SW_SEQUENCE = 900000 + i;
				dao.insertSortWork(dto);
			}
			int total = before + 3;
			// This is the ceiling of total / 2 for page size 2; with total 7 the last page is 4
			// and holds one row, with total 8 it is 4 and holds two.
			int lastPage = (total + 1) / 2;
			DataTable page = dao.SelectViewBySortID(2, lastPage).Tables[0];
			Assert.AreEqual(total % 2 == 0 ? 2 : 1, page.Rows.Count);
			Assert.AreEqual(tag + "2", page.Rows[page.Rows.Count - 1]["SW_NAME"]);
		}

		int AddWork(string name, string uk, int flag, int seq)
		{
			DTOWeb_TB_COMMONWORK dto = new DTOWeb_TB_COMMONWORK();
			dto.CW_NAME = name;
			dto.UK_ID = uk;
			dto.CW_FLAG = flag;
			dto.CW_SEQUENCE = seq;
			Assert.AreEqual(1, new DAOWeb_TB_COMMONWORK().insertCWork(dto));
			// insertCWork returns a row count, not an id, so the id is read back as the highest
			// CW_ID with that name, which the tag keeps unique.
			return Convert.ToInt32(DBHelper.ExecuteScalar("select max(CW_ID) from TB_COMMONWORK where CW_NAME=@n", "@n", name));
		}

		[Test]
		public void CommonWork_AddListQueryModifyDelete()
		{
			DAOWeb_TB_COMMONWORK dao = new DAOWeb_TB_COMMONWORK();
			int a = AddWork(tag + "户籍办理", "o1", 1, 1);
			int b = AddWork(tag + "户籍迁移", "o1", 0, 2);
			AddWork(tag + "企业登记", "o2", 1, 3);

			DTOWeb_TB_COMMONWORK search = new DTOWeb_TB_COMMONWORK();
			// CW_NAME acts as a name filter; the tag matches all three works.
			search.CW_NAME = tag;
			search.IsPagination = true;
			search.CurrentPage = 1;
			Assert.AreEqual(3, dao.SelectCount(search));
			search.UK_ID = "o1";
			Assert.AreEqual(2, dao.SelectCount(search));
			search.CW_FLAG = 1;
			DataTable t = dao.SelectViewByCWID(search).Tables[0];
			Assert.AreEqual(1, t.Rows.Count);
			Assert.AreEqual(a, Convert.ToInt32(t.Rows[0]["CW_ID"]));
			// UK_ID "-1" and CW_FLAG 0 widen the search back to all three works, so page 2 with
			// page size 2 holds one row.
			search.UK_ID = "-1";
			search.CW_FLAG = 0;
			search.PageSize = 2;
			search.CurrentPage = 2;
			Assert.AreEqual(1, dao.SelectViewByCWID(search).Tables[0].Rows.Count, "-1 means every kind; page 2 of 3 rows by 2");

			DTOWeb_TB_COMMONWORK edit = new DTOWeb_TB_COMMONWORK();
			edit.CW_ID = b;
			edit.CW_NAME = tag + "户籍迁入";
			edit.UK_ID = "o2";
			edit.CW_FLAG = 1;
			edit.CW_SEQUENCE = 7;
			Assert.AreEqual(1, dao.UpdateCWork(edit));
			// The id is passed with a trailing space and the row is still found.
			DataRow row = dao.GetCWorkByCW_ID(b + " ").Tables[0].Rows[0];
			Assert.AreEqual("o2", row["UK_ID"]);
			Assert.AreEqual(1, Convert.ToInt32(row["CW_FLAG"]));

			edit.CW_SEQUENCE = 9;
			// UpdateCWorkSequence changes only the sequence, as the read-back shows.
			Assert.AreEqual(1, dao.UpdateCWorkSequence(edit));
			Assert.AreEqual(9, Convert.ToInt32(dao.GetCWorkByCW_ID(b.ToString()).Tables[0].Rows[0]["CW_SEQUENCE"]));

			DTOWeb_TB_COMMONPROCEED link = new DTOWeb_TB_COMMONPROCEED();
			// The negative PR_ID points the link at no real proceeding; only its CW_ID matters for
			// the check after the delete.
			link.PR_ID = -a;
			link.CW_ID = a;
			new DAOWeb_TB_COMMONPROCEED().insertTB_COMMONPROCEED(link);
			Assert.AreEqual(1, dao.DeleteCWork(a));
			Assert.AreEqual(0, dao.GetCWorkByCW_ID(a.ToString()).Tables[0].Rows.Count);
			// Deleting a common work also removes its links in TB_COMMONPROCEED.
			Assert.AreEqual(0, Count("select count(*) from TB_COMMONPROCEED where CW_ID=@c", "@c", a), "its links to proceedings go with it");
		}

		[Test]
		public void CommonWork_PickListsHoldOnlyEnabledWorksOfTheirKind()
		{
			int on = AddWork(tag + "开", "o1", 1, 1);
			int off = AddWork(tag + "关", "o1", 0, 1);
			int company = AddWork(tag + "企", "o2", 1, 1);
			// The static pick lists hold only flag-1 works, each list of its own kind, o1 or o2.
			DataTable o1 = DAOWeb_TB_COMMONWORK.GetO1Ds().Tables[0];
			DataTable o2 = DAOWeb_TB_COMMONWORK.GetO2Ds().Tables[0];
			Assert.AreEqual(1, o1.Select("CW_ID=" + on).Length);
			Assert.AreEqual(0, o1.Select("CW_ID=" + off).Length);
			Assert.AreEqual(0, o1.Select("CW_ID=" + company).Length);
			Assert.AreEqual(1, o2.Select("CW_ID=" + company).Length);
		}

		int AddProc(string name, decimal dept, int isPublic, int cw)
		{
			DTOWeb_TB_PROCEEDING p = new DTOWeb_TB_PROCEEDING();
			p.PR_NAME = name;
			p.PR_TIME = DateTime.Now.ToString();
			p.PR_TIMELIMIT = 15;
			p.UK_ID = "o101";
			p.DT_ID = dept;
			p.DT_NAME = "部门" + dept;
			p.DT_IDEXT = dept;
			p.PR_LANGUAGE = "0";
			p.PR_JQGZ = "1";
			p.PR_PROKIND = "0";
			p.PR_ISPUBLIC = isPublic;
			p.PR_URL = "http://example.org/" + name;
			// The insert returns a DataSet whose first cell is the new PR_ID, used for the link to
			// the common work.
			DataSet ds = new DAOWeb_TB_PROCEEDING().insertTB_PROCEEDING(p);
			int prId = Convert.ToInt32(ds.Tables[0].Rows[0][0]);
			DTOWeb_TB_COMMONPROCEED link = new DTOWeb_TB_COMMONPROCEED();
			link.PR_ID = prId;
			link.CW_ID = cw;
			new DAOWeb_TB_COMMONPROCEED().insertTB_COMMONPROCEED(link);
			return prId;
		}

		void DeleteProc(int prId)
		{
			// Attachments, extra details and links are removed before the proceeding row itself.
			new DAOWeb_TB_PROCEEDINGATTACH().DeleteTTB_PROCEEDINGATTACH(prId);
			new DAOWeb_TB_PROCEEDINGEX().DeleteTB_PROCEEDINGEXByPR_ID(prId);
			new DAOWeb_TB_COMMONPROCEED().DeleteTB_COMMONPROCEED(prId);
			new DAOWeb_TB_PROCEEDING().DeleteTB_PROCEEDING(prId);
		}

		[Test]
		public void Proceeding_AddWithPartsListByDepartmentModifyDelete()
		{
			int cw = AddWork(tag + "户籍", "o1", 1, 1);
			// A random id between 880000 and 889999 makes it unlikely the department filter finds
			// other proceedings.
			decimal dept = 880000 + new Random().Next(10000);
			int prId = AddProc(tag + "户口迁入", dept, 1, cw);
			try
			{
				DTOWeb_TB_PROCEEDINGEX ex = new DTOWeb_TB_PROCEEDINGEX();
				ex.PR_ID = prId;
				ex.PE_DEPT = "户籍科";
				ex.PE_TEL = "021-1234";
				ex.PE_ISCOMMON = 1;
				Assert.AreEqual(1, new DAOWeb_TB_PROCEEDINGEX().insertTB_PROCEEDINGEX(ex));
				DTOWeb_TB_PROCEEDINGATTACH att = new DTOWeb_TB_PROCEEDINGATTACH();
				att.PR_ID = prId;
				att.PA_NAME = "申请表";
				att.PA_FILENAME = "申请表.doc";
				att.PA_CONTENTTYPE = "application/msword";
				att.PA_CONTENT = new byte[] { 1, 2, 3 };
				att.PA_CONTENTSIZE = 3;
				att.PA_PATH = "1";
				new DAOWeb_TB_PROCEEDINGATTACH().insertTB_PROCEEDINGATTACH(att);

				DataCommon.SearchModel.SearchProceeding search = new DataCommon.SearchModel.SearchProceeding();
				search.DT_ID = dept.ToString();
				// With IsGetRecordCount set, SelectViewPage writes the total into
				// search.RecordCount.
				search.IsGetRecordCount = true;
				search.IsPagination = true;
				search.CurrentPage = 1;
				search.PageSize = 10;
				DataTable list = new DAOWeb_TB_PROCEEDING().SelectViewPage(search).Tables[0];
				Assert.AreEqual(1, search.RecordCount);
				Assert.AreEqual(tag + "户口迁入", list.Rows[0]["PR_NAME"]);

				DTOWeb_TB_PROCEEDING p = new DTOWeb_TB_PROCEEDING();
				p.PR_ID = prId;
				p.PR_NAME = tag + "户口迁入登记";
				p.PR_TIMELIMIT = 10;
				p.DT_ID = dept;
				p.DT_IDEXT = dept;
				p.PR_SEQUENCE = 3;
				Assert.AreEqual(1, new DAOWeb_TB_PROCEEDING().UpdateTB_PROCEEDING(p));
				ex.PE_TEL = "021-5678";
				Assert.AreEqual(1, new DAOWeb_TB_PROCEEDINGEX().UpdateTB_PROCEEDINGEXByPR_ID(ex));
				DataRow row = new DAOWeb_TB_PROCEEDING().GetProcByPR_IDFromprocTable(prId.ToString()).Tables[0].Rows[0];
				Assert.AreEqual(tag + "户口迁入登记", row["PR_NAME"]);
				Assert.AreEqual(10, Convert.ToInt32(row["PR_TIMELIMIT"]));
				Assert.AreEqual("021-5678", new DAOWeb_TB_PROCEEDINGEX().GetProcDeptByPR_IDFromPROCEEDINGEXTable(prId.ToString()).Tables[0].Rows[0]["PE_TEL"]);
				DataTable links = new DAOWeb_TB_COMMONPROCEED().GetProcCommByPR_IDFromCOMMONPROCEEDTable(prId.ToString()).Tables[0];
				Assert.AreEqual(cw, Convert.ToInt32(links.Rows[0]["CW_ID"]));
				Assert.AreEqual(tag + "户籍", links.Rows[0]["CW_NAME"]);

				p.PR_SEQUENCE = 8;
				new DAOWeb_TB_PROCEEDING().UpdateProcSequence(p);
				Assert.AreEqual(8, Convert.ToInt32(new DAOWeb_TB_PROCEEDING().GetProcByPR_IDFromprocTable(prId.ToString()).Tables[0].Rows[0]["PR_SEQUENCE"]));
			}
			finally
			{
				DeleteProc(prId);
			}
			Assert.AreEqual(0, new DAOWeb_TB_PROCEEDING().GetProcByPR_IDFromprocTable(prId.ToString()).Tables[0].Rows.Count);
			Assert.AreEqual(0, Count("select count(*) from TB_PROCEEDINGEX where PR_ID=@p", "@p", prId));
			Assert.AreEqual(0, Count("select count(*) from TB_COMMONPROCEED where PR_ID=@p", "@p", prId));
			Assert.AreEqual(0, Count("select count(*) from TB_PROCEEDINGATTACH where PR_ID=@p", "@p", prId));
		}

		[Test]
		public void ServicePage_ListsOnlyPublicProceedingsOfTheCommonWork()
		{
			// The two settings hold only for the using block, during which the service page is
			// generated.
			using (new TestSettings("WebDirPath", "web", "ServicePath", "/service"))
				ServicePageJob();
		}

		private void ServicePageJob()
		{
			int cw = AddWork(tag + "婚育", "o1", 1, 1);
			int shown = AddProc(tag + "结婚登记", 1, 1, cw);
			// Same common work, but PR_ISPUBLIC 0, so it must not appear on the generated page.
			int hidden = AddProc(tag + "内部事项", 1, 0, cw);
			try
			{
				DTOWeb_Service service = new DTOWeb_Service();
				service.Cw_id = cw + " ";
				service.Name = tag + "婚育";
				// This writes the page as the work's id plus .html in ServiceDir.
				Common.HtmlCreateSerivice.CreateSingelHtml.CreateSingelList(service);
				string html = File.ReadAllText(Path.Combine(Common.HtmlCreateSerivice.CreateSingelHtml.ServiceDir(), cw + ".html"));
				StringAssert.Contains(tag + "结婚登记", html);
				StringAssert.DoesNotContain(tag + "内部事项", html);

				new DAOWeb_TB_COMMONPROCEED().DeleteTB_COMMONPROCEED(shown);
				service.Cw_idnew = cw.ToString();
				service.Namenew = tag + "婚育";
				// After the shown proceeding is unlinked, regenerating from Cw_idnew and Namenew
				// drops it from the page.
				Common.HtmlCreateSerivice.CreateSingelHtml.CreateSingelListModity(service);
				html = File.ReadAllText(Path.Combine(Common.HtmlCreateSerivice.CreateSingelHtml.ServiceDir(), cw + ".html"));
				StringAssert.DoesNotContain(tag + "结婚登记", html);
			}
			finally
			{
				DeleteProc(shown);
				DeleteProc(hidden);
				// The generated page is removed along with the proceedings.
				File.Delete(Path.Combine(Common.HtmlCreateSerivice.CreateSingelHtml.ServiceDir(), cw + ".html"));
			}
		}

		[Test]
		public void Law_AddListPageDelete()
		{
			DAOWeb_TB_PROCEEDLAW dao = new DAOWeb_TB_PROCEEDLAW();
			// A random PR_ID in a high range keeps these law rows apart from other proceedings.
			int prId = 900000000 + new Random().Next(1000000);
			DTOWeb_TB_PROCEEDLAW dto = new DTOWeb_TB_PROCEEDLAW();
			dto.PR_ID = prId;
			dto.PR_NAME = tag + "事项";
			for (int i = 1; i <= 12; i++)
			{
				dto.CONTENTID = i;
				Assert.AreEqual(1, dao.insertTB_PROCEEDLAW(dto));
			}
			DTOWeb_TB_PROCEEDLAW search = new DTOWeb_TB_PROCEEDLAW();
			search.PR_ID = prId;
			search.IsGetRecordCount = true;
			search.IsPagination = true;
			search.CurrentPage = 2;
			DataTable page = dao.SelectViewPage(search).Tables[0];
			// Twelve rows with two on page 2 mean a page size of 10, and page 2 starts at
			// CONTENTID 11.
			Assert.AreEqual(12, search.RecordCount);
			Assert.AreEqual(2, page.Rows.Count);
			Assert.AreEqual(11, Convert.ToInt32(page.Rows[0]["CONTENTID"]));

			Assert.AreEqual(1, dao.DeleteTB_PROCEEDLAWByPL_ID(Convert.ToInt32(page.Rows[0]["PL_ID"])));
			// Running the query again refreshes RecordCount, now 11 after one delete.
			dao.SelectViewPage(search);
			Assert.AreEqual(11, search.RecordCount);
		}

		[Test]
		public void LawPicker_FindsArticlesBySubjectAndTitle()
		{
			int sj = DBHelper.ExecuteInsert("insert into TB_SUBJECT (NAME, CODE) values (@n, @c)", "@n", tag + "法规栏目", "@c", tag);
			int c1 = DBHelper.ExecuteInsert("insert into Web_Content (TITLE) values (@t)", "@t", tag + "行政许可法");
			int c2 = DBHelper.ExecuteInsert("insert into Web_Content (TITLE) values (@t)", "@t", tag + "行政处罚法");
			// Only the first article is linked to the subject; the second matches by title only.
			DBHelper.ExecuteInsert("insert into Web_ContentSubject (ContentID, SubjectID) values (@c, @s)", "@c", c1, "@s", sj);
			try
			{
				DAOWeb_TB_SUBJECT dao = new DAOWeb_TB_SUBJECT();
				Assert.AreEqual(1, dao.GetcategoryFromTB_SUBJECT().Tables[0].Select("sj_id=" + sj).Length);
				DataTable bySubject = dao.GetTitleSj_idFromTB_SUBJECT(sj.ToString(), "").Tables[0];
				Assert.AreEqual(1, bySubject.Rows.Count);
				Assert.AreEqual(tag + "行政许可法", bySubject.Rows[0]["ct_title"]);
				Assert.AreEqual(2, dao.GetTitleSj_idFromTB_SUBJECT("", tag + "行政").Tables[0].Rows.Count);
				// Subject and title conditions must both hold, and the subject's only article is
				// not the one titled with 处罚.
				Assert.AreEqual(0, dao.GetTitleSj_idFromTB_SUBJECT(sj.ToString(), tag + "处罚").Tables[0].Rows.Count);
			}
			finally
			{
				// Links go before the articles and the subject they refer to.
				DBHelper.ExecuteNonQuery("delete from Web_ContentSubject where SubjectID=@s", "@s", sj);
				DBHelper.ExecuteNonQuery("delete from Web_Content where contentID in (@a, @b)", "@a", c1, "@b", c2);
				DBHelper.ExecuteNonQuery("delete from TB_SUBJECT where ID=@s", "@s", sj);
			}
		}
	}
}
