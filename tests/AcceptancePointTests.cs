// Tests of acceptance points, their proceedings and types, notices, and the green channel.
using System;
using System.Data;
using DataAccess;
using DataBase;
using DataCommon;
using DataCommon.SearchModel;
using NUnit.Framework;

namespace Tests
{
	/// <summary>
	/// Runs against the live database through DBHelper and the DAOs. Every row these tests create
	/// carries the department id Dept, directly or through its point or proceeding, so cleanup can
	/// find the rows by that id.
	/// </summary>
	[TestFixture]
	public class AcceptancePointTests
	{
		/// <summary>
		/// Clean deletes every row carrying this department id, so any other data stored under it
		/// would be lost as well.
		/// </summary>
		private const int Dept = 990601;

		/// <summary>
		/// Runs before and after each test, so a failed test leaves nothing behind for the next.
		/// Child rows go first: green-channel rows, then proceedings, their types and last the
		/// points. TB_ACCEPTPROC gets the id as text, matching the string DT_ID that AddProc
		/// writes.
		/// </summary>
		[SetUp]
		[TearDown]
		public void Clean()
		{
			CleanGreen();
			DBHelper.ExecuteNonQuery("delete from TB_ACCEPTPROC where DT_ID=@d", "@d", Dept.ToString());
			DBHelper.ExecuteNonQuery("delete from TB_ACCEPTPROCTYPE where AT_DT_ID=@d", "@d", Dept);
			DBHelper.ExecuteNonQuery("delete from TB_ACCEPTSSPOT where AS_DeptID=@d", "@d", Dept);
		}

		/// <summary>
		/// AddTB_ACCEPTSSPOT returns a DataSet rather than a count; its first cell is taken as the
		/// new point's id.
		/// </summary>
		private static int AddSpot(string name)
		{
			DTOWeb_TB_ACCEPTSSPOT m = new DTOWeb_TB_ACCEPTSSPOT();
			m.AS_Name = name; m.AS_Address = "人民路1号"; m.AS_Tel = "12345678"; m.AS_DeptID = Dept; m.AS_DeptName = "测试局";
			m.AS_TypeID = 1; m.AS_TypeName = "区级受理点"; m.CreateUserName = "admin"; m.CreateTime = DateTime.Now; m.IsPublic = 1;
			DataSet ds = new DAOWeb_TB_ACCEPTSSPOT().AddTB_ACCEPTSSPOT(m);
			return Convert.ToInt32(ds.Tables[0].Rows[0][0]);
		}

		/// <summary>
		/// The insert returns only a row count, so the new id is read back as the largest AT_ID of
		/// the department. This is right only while no other type of Dept is being inserted at the
		/// same time.
		/// </summary>
		private static int AddType(int asId, string name)
		{
			DTOWeb_TB_ACCEPTPROCTYPE t = new DTOWeb_TB_ACCEPTPROCTYPE();
			t.AT_TypeName = name; t.AT_AS_ID = asId; t.AT_AS_NAME = "受理点"; t.AT_DT_ID = Dept; t.AT_DT_NAME = "测试局"; t.AT_SEQUENCE = 1;
			Assert.AreEqual(1, new DAOWeb_TB_ACCEPTPROCTYPE().InsertTB_ACCEPTPROCTYPE(t));
			return Convert.ToInt32(DBHelper.ExecuteScalar("select max(AT_ID) from TB_ACCEPTPROCTYPE where AT_DT_ID=@d", "@d", Dept));
		}

		/// <summary>
		/// AP_Type stores the type id as text. The new id is read back as the largest AP_ID under
		/// the point.
		/// </summary>
		private static int AddProc(int asId, int atId, string name)
		{
			DTOWeb_TB_ACCEPTPROC p = new DTOWeb_TB_ACCEPTPROC();
			p.AS_ID = asId; p.AP_ProcName = name; p.AP_Type = atId.ToString(); p.AP_ConnectionProcID = -1; p.DT_ID = Dept.ToString();
			p.CreateUserName = "admin"; p.CreateTime = DateTime.Now; p.IsPublic = 1;
			Assert.AreEqual(1, new DAOWeb_TB_ACCEPTPROC().AddTB_ACCEPTPROC(p));
			return Convert.ToInt32(DBHelper.ExecuteScalar("select max(AP_ID) from TB_ACCEPTPROC where AS_ID=@a", "@a", asId));
		}

		[Test]
		public void AcceptsSpot_AddEditListDelete()
		{
			DAOWeb_TB_ACCEPTSSPOT dao = new DAOWeb_TB_ACCEPTSSPOT();
			int a = AddSpot("东区受理点");
			AddSpot("西区受理点");

			DTOWeb_TB_ACCEPTSSPOT m = dao.GetTB_ACCEPTSSPOTModel(a);
			m.AS_Name = "东区综合受理点"; m.UpdateUserName = "admin"; m.UpdateTime = DateTime.Now; m.AS_SEQUENCE = 5;
			Assert.AreEqual(1, dao.UpdateTB_ACCEPTSSPOT(m));
			Assert.AreEqual("东区综合受理点", dao.GetTB_ACCEPTSSPOTModel(a).AS_Name);

			SearchAcceptsSpot s = new SearchAcceptsSpot();
			s.AS_DEPTID = Dept.ToString(); s.IsGetRecordCount = true; s.IsPagination = true; s.CurrentPage = 1; s.PageSize = 1;
			DataSet page = dao.GetTB_ACCEPTSSPOTListPage(s);
			Assert.AreEqual(2, s.RecordCount);
			Assert.AreEqual(1, page.Tables[0].Rows.Count);
			Assert.AreEqual("西区受理点", page.Tables[0].Rows[0]["AS_Name"], "lower sequence first");

			// the list page deletes a point with its types and proceedings in one transaction
			int t = AddType(a, "户籍");
			AddProc(a, t, "身份证办理");
			// The three deletes are queued on one transaction, child rows first, and run together
			// by Execute, which reports success as true. Reusing search s afterwards shows that
			// only the west point is left.
			ISQLTransactionExecutive tran = DataBaseFactory.Instance.GetSQLTransactionExecutive();
			tran.AddCommand(new DAOWeb_TB_ACCEPTPROC().DeleteTB_ACCEPTPROCByAS_IDTran(a));
			tran.AddCommand(new DAOWeb_TB_ACCEPTPROCTYPE().DeleteTB_ACCEPTPROCTYPEByAs_IDTran(a));
			tran.AddCommand(dao.DeleteTB_ACCEPTSSPOTByAS_IDTran(a));
			Assert.IsTrue(tran.Execute());
			Assert.AreEqual(1, dao.GetdsByTB_ACCEPTSSPOT(s).Tables[0].Rows.Count);
			Assert.AreEqual(0L, Convert.ToInt64(DBHelper.ExecuteScalar("select count(*) from TB_ACCEPTPROC where AS_ID=@a", "@a", a)));
		}

		[Test]
		public void AcceptsSpot_MissingPointSaysSo()
		{
			// An id with no row makes the DAO throw a plain Exception carrying the message the
			// page shows.
			Exception e = Assert.Throws<Exception>(delegate { new DAOWeb_TB_ACCEPTSSPOT().GetTB_ACCEPTSSPOTModel(-1); });
			Assert.AreEqual("该受理点不存在", e.Message);
		}

		[Test]
		public void ProcType_AddEditListSequence()
		{
			DAOWeb_TB_ACCEPTPROCTYPE dao = new DAOWeb_TB_ACCEPTPROCTYPE();
			int a = AddSpot("南区受理点");
			int t1 = AddType(a, "户籍");
			int t2 = AddType(a, "社保");

			DTOWeb_TB_ACCEPTPROCTYPE m = dao.GetModelACCEPTPROCTYPE(t1);
			m.AT_TypeName = "户籍管理";
			Assert.AreEqual(1, dao.UpdateTB_ACCEPTPROCTYPE(m));
			m.AT_SEQUENCE = 9;
			dao.UpdateTYPESequence(m);

			SearchProcType s = new SearchProcType();
			s.DT_ID = Dept; s.IsGetRecordCount = true; s.IsPagination = true; s.CurrentPage = 1; s.PageSize = 10;
			DataTable list = dao.GetTB_ACCEPTPROCTYPEListPage(s).Tables[0];
			Assert.AreEqual(2, s.RecordCount);
			Assert.AreEqual(t2, Convert.ToInt32(list.Rows[0]["AT_ID"]));
			Assert.AreEqual("户籍管理", list.Rows[1]["AT_TypeName"]);

			SearchProcType other = new SearchProcType();
			// A point id offset far past the new one stands for a point with no types, so the
			// query must return no rows.
			other.AS_ID = a + 100000;
			Assert.AreEqual(0, dao.GetdsByTB_ACCEPTPROCTYP(other).Tables[0].Rows.Count);
		}

		[Test]
		public void ProcType_DeleteTakesItsProceedings()
		{
			int a = AddSpot("北区受理点");
			int t = AddType(a, "户籍");
			AddProc(a, t, "户口迁移");
			ISQLTransactionExecutive tran = DataBaseFactory.Instance.GetSQLTransactionExecutive();
			tran.AddCommand(new DAOWeb_TB_ACCEPTPROC().DeleteTB_ACCEPTPROCByAP_TypeTran(t));
			tran.AddCommand(new DAOWeb_TB_ACCEPTPROCTYPE().DeleteTB_ACCEPTPROCTYPEByAT_IDTran(t));
			Assert.IsTrue(tran.Execute());
			Assert.AreEqual(0L, Convert.ToInt64(DBHelper.ExecuteScalar("select count(*) from TB_ACCEPTPROC where AS_ID=@a", "@a", a)));
		}

		[Test]
		public void AcceptProc_AddEditListDelete()
		{
			DAOWeb_TB_ACCEPTPROC dao = new DAOWeb_TB_ACCEPTPROC();
			int a = AddSpot("中区受理点");
			int t = AddType(a, "婚姻");
			int p1 = AddProc(a, t, "结婚登记");
			AddProc(a, t, "离婚登记");

			DTOWeb_TB_ACCEPTPROC m = dao.GetTB_ACCEPTPROCModel(p1);
			Assert.AreEqual(DateTime.MinValue, m.UpdateTime);
			m.AP_ProcName = "结婚登记（涉外）"; m.UpdateUserName = "admin";
			Assert.AreEqual(1, dao.UpdateTB_ACCEPTPROC(m));
			Assert.AreNotEqual(DateTime.MinValue, dao.GetTB_ACCEPTPROCModel(p1).UpdateTime, "edit stamps the update time");

			SearchAcceptProc s = new SearchAcceptProc();
			s.S_AS_ID = a.ToString(); s.DT_ID = Dept.ToString(); s.IsGetRecordCount = true; s.IsPagination = true; s.CurrentPage = 1; s.PageSize = 10;
			DataTable list = dao.GetTB_ACCEPTPROC_ListPage(s).Tables[0];
			Assert.AreEqual(2, s.RecordCount);
			Assert.AreEqual("婚姻", list.Rows[0]["AT_TypeName"]);

			Assert.AreEqual(1, dao.DeleteTB_ACCEPTPROC(p1));
			Assert.AreEqual(0, dao.DeleteTB_ACCEPTPROC(p1), "a second delete finds nothing, so the page reports 删除失败");
		}

		/// <summary>
		/// The notice is tied to an acceptance point through extField, which holds the point id as
		/// text. FileType keeps notices ("gonggao") apart from department news ("bmdt").
		/// </summary>
		private static DTOWeb_Content Notice(string asId, string kind, string title)
		{
			DTOWeb_Content c = new DTOWeb_Content();
			c.TITLE = title; c.CONTENT = title + "的内容"; c.INSERTTIME = DateTime.Now; c.CREATETIME = DateTime.Now; c.UIWebDate = DateTime.Now;
			c.PublishDeptID = Dept; c.PublishUserID = 1; c.PublishDeptName = "测试局"; c.AuthorName = "xianshi";
			c.extField = asId; c.FileType = kind; c.SEQUENCE = 0;
			return c;
		}

		[Test]
		public void Notice_AddEditListDelete()
		{
			string asId = AddSpot("公告受理点").ToString();
			Common.Busi_Content busi = new Common.Busi_Content();
			DTOWeb_Content n1 = Notice(asId, "gonggao", "五一假期受理时间调整");
			Assert.AreEqual(1, busi.InsertContent(n1, "12061", new System.Collections.ArrayList()));
			Assert.AreEqual(1, busi.InsertContent(Notice(asId, "gonggao", "窗口搬迁通知"), "12061", new System.Collections.ArrayList()));
			Assert.AreEqual(1, busi.InsertContent(Notice(asId, "bmdt", "我局召开服务大会"), "12062", new System.Collections.ArrayList()));

			DAOWeb_Content dao = new DAOWeb_Content();
			DTOWeb_Content edit = dao.GetModelByWeb_Content(n1.contentID);
			edit.TITLE = "五一假期受理时间"; edit.UpdateTime = DateTime.Now;
			Assert.AreEqual(1, busi.UpdateContent(edit, "12061", new System.Collections.ArrayList(), new System.Collections.ArrayList()));
			edit.SEQUENCE = 9;
			dao.UpdateContentSequence(edit);

			SearchNoticAndtbts s = new SearchNoticAndtbts();
			s.AS_ID = asId; s.IsNotice = "gonggao"; s.IsGetRecordCount = true; s.IsPagination = true; s.CurrentPage = 1; s.PageSize = 10;
			DataTable list = dao.GetWeb_Content_ListPage(s).Tables[0];
			Assert.AreEqual(2, s.RecordCount, "department news are listed apart");
			Assert.AreEqual("五一假期受理时间", list.Rows[0]["TITLE"], "higher sequence first");

			Common.Busi_ContentSubject subject = new Common.Busi_ContentSubject();
			Assert.AreEqual(1, subject.DeleteContent(n1.contentID));
			Assert.AreEqual(0, subject.DeleteContent(n1.contentID), "the page then says 删除失败");
			// Removes whatever content is still tied to the point, the news item included, so that
			// none remains.
			foreach (DataRow r in dao.GetContentByexField(Convert.ToInt32(asId)).Tables[0].Rows)
				subject.DeleteContent(Convert.ToInt32(r["contentID"]));
			Assert.AreEqual(0, dao.GetContentByexField(Convert.ToInt32(asId)).Tables[0].Rows.Count);
		}

		/// <summary>
		/// ExecuteInsert returns the new row's id, which later serves as PR_ID.
		/// </summary>
		private static int AddProceeding(string name)
		{
			return DBHelper.ExecuteInsert("insert into TB_PROCEEDING (PR_NAME, DT_ID, DT_NAME, PR_TIMELIMIT) values (@n, @d, '测试局', 5)",
				"@n", name, "@d", Dept.ToString());
		}

		private static int AddWork(int prId, string people, DateTime applied)
		{
			return DBHelper.ExecuteInsert("insert into TB_WORK (PR_ID, US_ID, WO_PROJECTNAME, WO_APPLYPEOPLE, WO_APPLYTIME) values (@p, 'u7', @n, @a, @t)",
				"@p", prId, "@n", people + "的项目", "@a", people, "@t", applied);
		}

		/// <summary>
		/// TB_WORK has no department column, so works are found through a join to the department's
		/// proceedings. They must be deleted before those proceedings are, and messages go first.
		/// </summary>
		private static void CleanGreen()
		{
			DBHelper.ExecuteNonQuery("delete from TB_MESSAGE where MA_TABLE='TB_WORK' and MA_SENDERID=@d", "@d", Dept.ToString());
			DBHelper.ExecuteNonQuery("delete w from TB_WORK w inner join TB_PROCEEDING p on p.PR_ID=w.PR_ID where p.DT_ID=@d", "@d", Dept.ToString());
			DBHelper.ExecuteNonQuery("delete from TB_PROCEEDING where DT_ID=@d", "@d", Dept.ToString());
		}

		[Test]
		public void GreenChannel_ListAndSearch()
		{
			int pr = AddProceeding("建设工程规划许可");
			AddWork(pr, "王建国", new DateTime(2026, 3, 1, 10, 0, 0));
			int w2 = AddWork(pr, "李华", new DateTime(2026, 3, 5, 9, 0, 0));
			DBHelper.ExecuteNonQuery("update TB_WORK set WO_STATUS='2' where WO_ID=@w", "@w", w2);
			DAOWeb_TB_WORK dao = new DAOWeb_TB_WORK();

			SearchGreenchannl s = new SearchGreenchannl();
			s.DT_ID = Dept.ToString(); s.IsGetRecordCount = true; s.IsPagination = true; s.CurrentPage = 1; s.PageSize = 10;
			DataTable list = dao.SelectViewPage(s).Tables[0];
			Assert.AreEqual(2, s.RecordCount);
			Assert.AreEqual("李华", list.Rows[0]["WO_APPLYPEOPLE"], "newest first");
			Assert.AreEqual("建设工程规划许可", list.Rows[0]["PR_NAME"]);

			s.WO_STATUS = "0";
			dao.SelectViewPage(s);
			Assert.AreEqual(1, s.RecordCount);

			// The applicant filter "李" matches "李华". FINISHTIME bounds the application day and
			// includes that whole day: a range ending on the day of the 9:00 application finds it,
			// one ending the day before does not.
			SearchGreenchannl q = new SearchGreenchannl();
			q.DT_ID = Dept.ToString(); q.PR_ID = pr.ToString(); q.WO_APPLYPEOPLE = "李"; q.APPLYTIME = "2026-03-05"; q.FINISHTIME = "2026-03-05";
			q.IsGetRecordCount = true;
			Assert.AreEqual(1, dao.SelectViewPage(q).Tables[0].Rows.Count);
			q.FINISHTIME = "2026-03-04";
			Assert.AreEqual(0, dao.SelectViewPage(q).Tables[0].Rows.Count, "the end day is the last application day");

			// s still carries WO_STATUS "0", so the export holds only the unsigned work, with its
			// status written as the label 未签收. The proceeding list gives each proceeding once.
			DataTable excel = dao.GetAllDsFromExcel(s).Tables[0];
			Assert.AreEqual("未签收", excel.Rows[0]["状态"]);
			DataTable procs = dao.GetProcNameFromTB_WORK(s).Tables[0];
			Assert.AreEqual(1, procs.Rows.Count);
			Assert.AreEqual(pr, Convert.ToInt32(procs.Rows[0]["pr_id"]));
		}

		[Test]
		public void GreenChannel_SignFinishAndMessages()
		{
			int pr = AddProceeding("排水许可");
			int w = AddWork(pr, "赵敏", DateTime.Now);
			DAOWeb_TB_WORK dao = new DAOWeb_TB_WORK();

			DTOWeb_TB_WORK work = dao.GetModel(w);
			Assert.AreEqual("0", work.WO_STATUS);
			Assert.AreEqual(DateTime.MinValue, work.WO_FINISHTIME);
			work.WO_STATUS = "1"; work.WO_SIGNEDTIME = DateTime.Now; work.WO_ISSEE = "1"; work.WO_SEETIME = DateTime.Now.ToString();
			Assert.AreEqual(1, dao.UpdateStatuesTB_WORK(work));
			// The finish time is still DateTime.MinValue at this point, and the test expects the
			// column to hold no value instead.
			Assert.IsTrue(DBHelper.ExecuteScalar("select WO_FINISHTIME from TB_WORK where WO_ID=@w", "@w", w) == null, "an unset time stays empty");

			work = dao.GetModel(w);
			work.WO_STATUS = "2"; work.WO_ISFINISH = "1"; work.WO_FINISHTIME = DateTime.Now; work.WO_OPINION = "同意办理";
			Assert.AreEqual(1, dao.UpdateStatuesTB_WORK(work));
			work = dao.GetModel(w);
			Assert.AreEqual("2", work.WO_STATUS);
			Assert.AreEqual("同意办理", work.WO_OPINION);
			Assert.AreNotEqual(DateTime.MinValue, work.WO_SIGNEDTIME);

			DTOWeb_TB_MESSAGE msg = new DTOWeb_TB_MESSAGE();
			msg.MA_SENDERID = Dept.ToString(); msg.MA_SENDERNAME = "admin"; msg.MA_SENDTIME = DateTime.Now; msg.MA_TITLE = "排水许可的申请已处理";
			msg.MA_CONTENT = "同意办理"; msg.MA_RECEIVERID = work.US_ID; msg.MA_RECEIVERNAME = work.WO_APPLYPEOPLE; msg.MA_TYPE = "1"; msg.MA_ISNEW = "0";
			msg.MA_PRIMARYID = w.ToString(); msg.MA_TABLE = "TB_WORK";
			DAOWeb_TB_MESSAGE mdao = new DAOWeb_TB_MESSAGE();
			Assert.AreEqual(1, mdao.Add(msg));

			// Messages are looked up by primary id, type and sender. The message sent here is type
			// 1, so asking for type 3 finds none. UpdateIsNew then turns MA_ISNEW from "0" to "1".
			webMessAge sent = new webMessAge();
			sent.MA_PRIMARYID = w.ToString(); sent.MA_TYPE = "1"; sent.MA_SENDERID = Dept.ToString();
			DataTable mine = mdao.GetMessageInfoByModel(sent).Tables[0];
			Assert.AreEqual(1, mine.Rows.Count);
			sent.MA_TYPE = "3";
			Assert.AreEqual(0, mdao.GetMessageInfoByModel(sent).Tables[0].Rows.Count, "replies from the applicant are type 3");

			int maId = Convert.ToInt32(mine.Rows[0]["MA_ID"]);
			Assert.AreEqual(1, mdao.UpdateIsNew(maId.ToString()));
			Assert.AreEqual("1", mdao.GetModel(maId).MA_ISNEW);

			// After the delete, GetModel throws a plain Exception carrying the page's message
			// instead of returning null.
			Assert.AreEqual(1, dao.DeleteTB_WORKByWO_ID(w));
			Exception e = Assert.Throws<Exception>(delegate { dao.GetModel(w); });
			Assert.AreEqual("该申请不存在", e.Message);
		}
	}
}
