// Tests of the letters of the interactive mailboxes, TELLAREX interaction records and contact persons through the DAOs their pages call.
using System;
using System.Data;
using DataAccess;
using DataBase;
using DataCommon;
using DataCommon.SearchModel;
using DataCommon.TellarexModel;
using NUnit.Framework;
using TellarexSearch = DataCommon.TellarexModel.SearchModel.SearchConnwork;

namespace Tests
{
	[TestFixture]
	public class InteractionTests
	{
		/// <summary>
		/// Runs before and after each test. Messages go first because they are found through the
		/// ids of the letters deleted next. Rows are found by the m09t prefix or by mailbox id
		/// 90901.
		/// </summary>
		[SetUp]
		[TearDown]
		public void Clean()
		{
			DBHelper.ExecuteNonQuery("delete from TB_MESSAGE where MA_TABLE='TB_CONNWORK' and MA_PRIMARYID in (select CW_ID from TB_CONNWORK where CW_SUBJECT like 'm09t%')");
			DBHelper.ExecuteNonQuery("delete from TB_CONNWORK where CW_SUBJECT like 'm09t%'");
			DBHelper.ExecuteNonQuery("delete from TB_WARDEN where MailBox_CPID=90901");
			DBHelper.ExecuteNonQuery("delete from TB_SUBJECT where CODE like 'm09t%'");
			DBHelper.ExecuteNonQuery("delete from TELLAREX_CONNWORK where lhco_Title like 'm09t%'");
			DBHelper.ExecuteNonQuery("delete from TB_CONNECTOR where TC_NAME like 'm09t%'");
		}

		// A letter as the portal's front site stores it.
		static int Letter(string subject, string sort, string dept, int status, string cp)
		{
			// Inserts straight into TB_CONNWORK with applicant user 9 and a fixed applicant name
			// and apply time, then returns the new CW_ID. cp is the mailbox id the warden test
			// filters on.
			return DBHelper.ExecuteInsert("insert into TB_CONNWORK (CP_ID, US_ID, MailSortCode, DT_ID, CW_SUBJECT, CW_CONTENT, CW_APPLYINGNAME, CW_APPLYTIME, CW_STATUS) values (@cp, '9', @sort, @dt, @s, '内容', '王五', '2026-03-05', @st)",
				"@cp", cp, "@sort", sort, "@dt", dept, "@s", subject, "@st", status);
		}

		static SearchConnwork Search()
		{
			// The m09t subject limits results to this fixture's letters. With IsGetRecordCount on,
			// the tests read the total from RecordCount.
			SearchConnwork s = new SearchConnwork();
			s.CW_SUBJECT = "m09t";
			s.IsGetRecordCount = true;
			return s;
		}

		[Test]
		public void LettersListedBySortCodeAndStatus()
		{
			// Two LDXX letters with status 0 and 1, plus one BMXFSL letter. The sort code finds
			// two, and adding status 0 leaves only the first.
			Letter("m09t甲", "LDXX", "125", 0, "");
			Letter("m09t乙", "LDXX", "125", 1, "");
			Letter("m09t丙", "BMXFSL", "126", 0, "");
			SearchConnwork s = Search();
			s.MailSortCode = "LDXX";
			// The total is written into s.RecordCount, in addition to the rows being returned.
			DataSet ds = new DAOWeb_TB_CONNWORK().SelectViewByAdmin(20, 1, s);
			Assert.AreEqual(2, s.RecordCount);
			Assert.AreEqual(2, ds.Tables[0].Rows.Count);
			s.CW_STATUS = 0;
			ds = new DAOWeb_TB_CONNWORK().SelectViewByAdmin(20, 1, s);
			Assert.AreEqual(1, s.RecordCount);
			Assert.AreEqual("m09t甲", ds.Tables[0].Rows[0]["CW_SUBJECT"]);
		}

		[Test]
		public void SearchByNameDateAndDepartment()
		{
			Letter("m09t甲", "LDXX", "125", 0, "");
			Letter("m09t乙", "LDXX", "126", 0, "");
			SearchConnwork s = Search();
			s.CW_APPLYINGNAME = "王";
			s.CW_APPLYTIME.BeginDate = "2026-03-05";
			s.CW_APPLYTIME.EndDate = "2026-03-05";
			// Department 126 is in this list but 125 is not, while the name and date filters match
			// both letters. Only the second letter remains.
			s.commonWorkIDs = "126,108";
			DataSet ds = new DAOWeb_TB_CONNWORK().SelectViewByAdmin(20, 1, s);
			Assert.AreEqual(1, ds.Tables[0].Rows.Count);
			Assert.AreEqual("m09t乙", ds.Tables[0].Rows[0]["CW_SUBJECT"]);
			// Moving the start date past the apply date leaves nothing.
			s.CW_APPLYTIME.BeginDate = "2026-03-06";
			new DAOWeb_TB_CONNWORK().SelectViewByAdmin(20, 1, s);
			Assert.AreEqual(0, s.RecordCount);
		}

		[Test]
		public void HandlingALetterRepliesAndSendsAMessage()
		{
			int id = Letter("m09t甲", "LDXX", "125", 0, "");
			DAOWeb_TB_CONNWORK dao = new DAOWeb_TB_CONNWORK();
			// As EditConnworkSL.success_Click does it: update, then the message; the page wants the sum above 1.
			DTOWeb_TB_CONNWORK c = dao.GetModel(id);
			c.CW_FEEDBACK = "m09t已处理";
			c.CW_FINISHTIME = DateTime.Now;
			c.CW_STATUS = 1;
			int num = dao.Update(c);
			DTOWeb_TB_MESSAGE m = new DTOWeb_TB_MESSAGE();
			m.MA_SENDERID = "1"; m.MA_SENDERNAME = "管理员"; m.MA_SENDTIME = DateTime.Now;
			m.MA_TITLE = "您好:您所提出的关于 [m09t甲 ] 的问题已经回复"; m.MA_CONTENT = c.CW_FEEDBACK;
			// The receiver is the letter's applicant. MA_PRIMARYID and MA_TABLE tie the message to
			// the letter.
			m.MA_RECEIVERID = c.US_ID; m.MA_RECEIVERNAME = c.CW_APPLYINGNAME; m.MA_RECEIVETIME = DateTime.Now;
			// Type "1" is what SelectByPrimaryId(id, "1") finds afterwards.
			m.MA_TYPE = "1"; m.MA_ISNEW = "0"; m.MA_PRIMARYID = id.ToString(); m.MA_TABLE = "TB_CONNWORK";
			num += new DAOWeb_TB_MESSAGE().Add(m);
			Assert.Greater(num, 1);
			c = dao.GetModel(id);
			// CW_STATUS is compared as a decimal, hence 1m.
			Assert.AreEqual(1m, c.CW_STATUS);
			Assert.AreEqual("m09t已处理", c.CW_FEEDBACK);
			Assert.AreNotEqual(DateTime.MinValue, c.CW_FINISHTIME);
			Assert.AreEqual(1, new DAOWeb_TB_MESSAGE().SelectByPrimaryId(id.ToString(), "1").Tables[0].Rows.Count);
		}

		[Test]
		public void LetterNotesCarryTitleAndContent()
		{
			// EditConnworkSL lists the type-3 messages of a letter and reads title, content, ma_id, ma_sendtime.
			int id = Letter("m09t甲", "LDXX", "125", 0, "");
			// Inserted directly with now() as the send time. SelectByPrimaryId returns title and
			// content under those column names.
			DBHelper.ExecuteNonQuery("insert into TB_MESSAGE (MA_TITLE, MA_CONTENT, MA_SENDTIME, MA_TYPE, MA_PRIMARYID, MA_TABLE, MA_ISNEW) values ('补充', '车位在东门', now(), '3', @id, 'TB_CONNWORK', '0')", "@id", id.ToString());
			DataTable t = new DAOWeb_TB_MESSAGE().SelectByPrimaryId(id.ToString(), "3").Tables[0];
			Assert.AreEqual(1, t.Rows.Count);
			Assert.AreEqual("补充", t.Rows[0]["title"]);
			Assert.AreEqual("车位在东门", t.Rows[0]["content"]);
			Assert.IsFalse(t.Rows[0].IsNull("ma_id"));
		}

		[Test]
		public void DeleteLetter()
		{
			int id = Letter("m09t甲", "LDXX", "125", 0, "");
			// The first delete answers 1 and the second answers 0. In between, GetModel answers
			// null.
			Assert.AreEqual(1, new DAOWeb_TB_CONNWORK().Delete(id));
			Assert.IsNull(new DAOWeb_TB_CONNWORK().GetModel(id));
			Assert.AreEqual(0, new DAOWeb_TB_CONNWORK().Delete(id));
		}

		[Test]
		public void WardenCodeFiltersByItsMailbox()
		{
			// VindicateConnworkSL?wd_Code=: section code -> section id -> linked mailbox -> CP_ID filter.
			int sj = DBHelper.ExecuteInsert("insert into TB_SUBJECT (NAME, CODE, PARENTID, DISPLAY_FLAG, CREATE_TIME) values ('m09t区长', 'm09tqz', 1, 1, now())");
			string sid = new DAOWeb_Subject().GetIdByCode("m09tqz");
			Assert.AreEqual(sj.ToString(), sid);
			Assert.IsNull(new DAO_TB_WARDEN().GetModel(sid, ""));
			// Links mailbox 90901 to the section, so filtering on its CP_ID lists only the first
			// letter.
			DBHelper.ExecuteNonQuery("insert into TB_WARDEN (MailBox_CPID, Subject_ID) values (90901, @sj)", "@sj", sj);
			DTO_TB_WARDEN w = new DAO_TB_WARDEN().GetModel(sid, "");
			Letter("m09t甲", "QZXX", "125", 0, "90901");
			Letter("m09t乙", "QZXX", "125", 0, "90902");
			SearchConnwork s = Search();
			s.CP_ID = w.MailBox_CPID.ToString();
			DataSet ds = new DAOWeb_TB_CONNWORK().SelectViewByAdmin(20, 1, s);
			Assert.AreEqual(1, ds.Tables[0].Rows.Count);
			Assert.AreEqual("m09t甲", ds.Tables[0].Rows[0]["CW_SUBJECT"]);
		}

		static DTO_TELLAREX_CONNWORK Record(string title)
		{
			DTO_TELLAREX_CONNWORK r = new DTO_TELLAREX_CONNWORK();
			r.Name = "张三"; r.Tel = "021-1234"; r.Address = "某路1号"; r.Email = "a@b.cn";
			r.Title = title; r.Content = "请处理";
			return r;
		}

		[Test]
		public void TellarexAddEditListDelete()
		{
			DAO_TELLAREX_CONNWORK dao = new DAO_TELLAREX_CONNWORK();
			// Insert returns the new id. A second record lets RecordCount reach at least 2 while a
			// page of size 1 holds a single row.
			int id = dao.InsertTELLAREX_CONNWORK(Record("m09t路灯"));
			Assert.Greater(id, 0);
			dao.InsertTELLAREX_CONNWORK(Record("m09t噪声"));
			DTO_TELLAREX_CONNWORK r = dao.GetDTOLHJ_CONNWORKByID(id.ToString());
			Assert.AreEqual("m09t路灯", r.Title);
			r.Name = "张三丰";
			Assert.AreEqual(1, dao.UpdateTELLAREX_CONNWORK(r));
			Assert.AreEqual("张三丰", dao.GetDTOLHJ_CONNWORKByID(id.ToString()).Name);
			// TellarexSearch is the TELLAREX model's own SearchConnwork, aliased because
			// DataCommon.SearchModel has a class of the same name.
			TellarexSearch s = new TellarexSearch();
			s.IsGetRecordCount = true;
			s.PageSize = 1;
			s.CurrentPage = 1;
			DataSet ds = dao.SelectViewByEnity(s);
			Assert.GreaterOrEqual(s.RecordCount, 2);
			Assert.AreEqual(1, ds.Tables[0].Rows.Count);
			Assert.IsTrue(ds.Tables[0].Columns.Contains("lhco_ID"));
			Assert.AreEqual(1, dao.DeleteTELLAREX_CONNWORK(id.ToString()));
			Assert.IsNull(dao.GetDTOLHJ_CONNWORKByID(id.ToString()));
		}

		static DTOWeb_TB_CONNECTOR Connector(string name, int dept, int seq)
		{
			DTOWeb_TB_CONNECTOR c = new DTOWeb_TB_CONNECTOR();
			// TC_ENTITY ends with the department number, so the department search can tell the two
			// connectors apart. SJ_ID holds the same number.
			c.TC_NAME = name; c.TC_UID = "u" + dept; c.TC_PASSWORD = "pw"; c.TC_TEL = "6400"; c.TC_MAIL = "a@gov.cn";
			c.TC_SEQUENCE = seq; c.TC_CONNEV = "联系人"; c.TC_ENTITY = "m09t部门" + dept; c.SJ_ID = dept;
			return c;
		}

		static int ConnectorId(string name)
		{
			// Add's result is only checked against 1, so the id is read back by the unique name.
			return Convert.ToInt32(DBHelper.ExecuteScalar("select TC_ID from TB_CONNECTOR where TC_NAME=@n", "@n", name));
		}

		[Test]
		public void ConnectorAddEditSearchSortDelete()
		{
			DAOWeb_TB_CONNECTOR dao = new DAOWeb_TB_CONNECTOR();
			// The first connector starts at sequence 2 and the second at 1. Setting the first to 0
			// puts it first in the prefix search below.
			Assert.AreEqual(1, dao.Add(Connector("m09t周一", 90125, 2)));
			Assert.AreEqual(1, dao.Add(Connector("m09t吴二", 90126, 1)));
			int id = ConnectorId("m09t周一");
			DTOWeb_TB_CONNECTOR c = dao.GetModel(id);
			c.TC_TEL = "64001250";
			Assert.AreEqual(1, dao.Update(c));
			Assert.AreEqual("64001250", dao.GetModel(id).TC_TEL);

			SearchConnector s = new SearchConnector();
			// Dept is matched against TC_ENTITY, and the full value finds only the second
			// connector.
			s.Dept = "m09t部门90126";
			DataSet ds = dao.SelectView(s);
			Assert.AreEqual(1, s.RecordCount);
			Assert.AreEqual("m09t吴二", ds.Tables[0].Rows[0]["TC_NAME"]);

			// The SJ_ID is passed as text.
			DataTable t = dao.SelectViewBySJ_ID("90125").Tables[0];
			Assert.AreEqual(1, t.Rows.Count);
			dao.UpdateSequence(id.ToString(), "0");
			s.Dept = "m09t部门";
			ds = dao.SelectView(s);
			Assert.AreEqual("m09t周一", ds.Tables[0].Rows[0]["TC_NAME"]);

			Assert.AreEqual(1, dao.Delete(id));
			// After deletion GetModel returns a DTO with TC_ID 0 rather than null.
			Assert.AreEqual(0, dao.GetModel(id).TC_ID);
		}

		[Test]
		public void ConnectorSequenceMustBeANumber()
		{
			DAOWeb_TB_CONNECTOR dao = new DAOWeb_TB_CONNECTOR();
			dao.Add(Connector("m09t周一", 90125, 2));
			// A sequence that is not a number throws FormatException instead of being saved.
			Assert.Throws<FormatException>(() => dao.UpdateSequence(ConnectorId("m09t周一").ToString(), "x"));
		}

		[Test]
		public void ReportListsDepartmentsWithTheirCounts()
		{
			// The section is flagged as a department and bound to department 90125. GetAllDept
			// returns that id in the dn column.
			DBHelper.ExecuteInsert("insert into TB_SUBJECT (NAME, CODE, PARENTID, DISPLAY_FLAG, CREATE_TIME, isDept, BindDeptID) values ('m09t部门', 'm09tdept', 1, 1, now(), '1', '90125')");
			DataTable t = new DAOWeb_Subject().GetAllDept().Tables[0];
			DataRow[] rows = t.Select("code='m09tdept'");
			Assert.AreEqual(1, rows.Length);
			Assert.AreEqual("90125", rows[0]["dn"].ToString());
			new DAOWeb_TB_CONNECTOR().Add(Connector("m09t周一", 90125, 1));
			Assert.AreEqual(1, new DAOWeb_TB_CONNECTOR().SelectViewBySJ_ID(rows[0]["dn"].ToString()).Tables[0].Rows.Count);
			// GetBSCount answers 0 for department 90125 with argument 1.
			Assert.AreEqual(0, new DAOWeb_JK().GetBSCount("90125", 1));
		}
	}
}
