// Tests of mailbox maintenance: categories, mailboxes with their officials, letters, through the DAOs the pages call.
using System;
using System.Data;
using DataAccess;
using DataBase;
using DataCommon;
using NUnit.Framework;

namespace Tests
{
	[TestFixture]
	public class MailboxTests
	{
		/// <summary>
		/// The two DAO instances are shared by every test in the fixture and hold no per-test data;
		/// _root is reset in Setup to the id of a fresh root category.
		/// </summary>
		DAOWeb_PubTypeDict types = new DAOWeb_PubTypeDict();
		DAOWeb_Mailbox boxes = new DAOWeb_Mailbox();
		int _root;

		[SetUp]
		public void Setup()
		{
			// Cleaning before inserting removes any m07t rows left by a run that stopped before
			// TearDown, so counts in the tests start from zero.
			Clean();
			_root = types.Insert(Category("m07t-root", "m07测试分类", 1, 999));
		}

		[TearDown]
		public void Clean()
		{
			// The order matters: warden rows are found through their mailbox ids, so they must be
			// deleted before the mailboxes, and letters and mailboxes go before the categories
			// they belong to.
			DBHelper.ExecuteNonQuery("delete from Web_Mail where title like 'm07t%'");
			DBHelper.ExecuteNonQuery("delete from TB_WARDEN where MailBox_CPID in (select id from Web_Mailbox where MailUser like 'm07t%')");
			DBHelper.ExecuteNonQuery("delete from Web_Mailbox where MailUser like 'm07t%'");
			DBHelper.ExecuteNonQuery("delete from Web_PubTypeDict where code like 'm07t%'");
			DBHelper.ExecuteNonQuery("delete from TB_SUBJECT where CODE like 'm07t%'");
		}

		/// <summary>
		/// Id is left unset because Insert returns the new id; callers copy it back when they need
		/// a DTO that points at the stored row.
		/// </summary>
		static DTOWeb_PubTypeDict Category(string code, string name, int upper, int seq)
		{
			DTOWeb_PubTypeDict t = new DTOWeb_PubTypeDict();
			t.Code = code;
			t.Name = name;
			t.UpperId = upper;
			t.Sequence = seq;
			return t;
		}

		// As AddMailboxWithoutFrame.ConstructMailbox fills it.
		DTOWeb_Mailbox Mailbox(string user, int sort)
		{
			// Deal_time is stored as the string "15" and read back as such, and IsValid 1 keeps
			// the box in the default mailbox list.
			DTOWeb_Mailbox m = new DTOWeb_Mailbox();
			m.MailUser = user;
			m.Dept = "区府办";
			m.DeptId = 191;
			m.MailSortId = sort;
			m.Memo = "说明";
			m.CreateTime = DateTime.Now;
			m.commonWork = "191";
			m.Sequence = 5;
			m.deal_time = "15";
			m.IsValid = 1;
			return m;
		}

		int Letter(int mailbox, string title, string content, DateTime at)
		{
			// Letters have no insert call on a DAO here, so they are written with SQL;
			// ExecuteInsert returns the new row's id.
			return DBHelper.ExecuteInsert("insert into Web_Mail (mailboxId, name, email, phone, address, postCode, title, content, createTime) values (@b, '张三', 'a@b.cn', '123', '某路1号', '200000', @t, @c, @at)",
				"@b", mailbox, "@t", title, "@c", content, "@at", at);
		}

		[Test]
		public void EditingAGoneCategoryChangesNoRow()
		{
			DTOWeb_PubTypeDict gone = Category("m07t-x", "无", _root, 1);
			gone.Id = types.Insert(gone);
			types.Delete(gone.Id);
			// Updating a deleted category affects zero rows and does not bring the row back, as
			// the following Select confirms.
			Assert.AreEqual(0, types.Update(gone));
			Assert.AreEqual(0, types.Select(gone.Id).Tables[0].Rows.Count);
		}

		[Test]
		public void MailboxWithOfficialIsAddedEditedListedAndDeleted()
		{
			int sort = types.Insert(Category("m07t-qz", "区长信箱", _root, 1));
			// The officials the district-head box offers (BindQZ): the sections under code hiQZCODE.
			int head = DBHelper.ExecuteInsert("insert into TB_SUBJECT (NAME, CODE, PARENTID) values ('区领导', 'm07t-quzhang', 0)");
			// Both officials are children of the head subject, so GetAllSubSubject on the head's
			// code returns exactly these two, with the mayor expected first.
			int mayor = DBHelper.ExecuteInsert("insert into TB_SUBJECT (NAME, CODE, PARENTID) values ('王区长', 'm07t-wang', @p)", "@p", head);
			int deputy = DBHelper.ExecuteInsert("insert into TB_SUBJECT (NAME, CODE, PARENTID) values ('李副区长', 'm07t-li', @p)", "@p", head);
			DataTable officials = new DAOWeb_Subject().GetAllSubSubject("m07t-quzhang").Tables[0];
			Assert.AreEqual(2, officials.Rows.Count);
			Assert.AreEqual("王区长", officials.Rows[0]["name"]);

			// AddMailboxWithoutFrame: Add, GetId, then the warden row.
			boxes.Add(Mailbox("m07t-王区长信箱", sort));
			// GetId reads the newest mailbox id, so it must be called right after this Add and
			// before the second Add below.
			int id = boxes.GetId();
			DTO_TB_WARDEN wd = new DTO_TB_WARDEN();
			wd.MailBox_CPID = id;
			wd.Subject_ID = mayor;
			// The warden row ties the mailbox to the mayor subject; it is keyed by mailbox id.
			new DAO_TB_WARDEN().Add(wd);
			boxes.Add(Mailbox("m07t-第二信箱", sort));

			// EditMailbox: the row the form shows, then the model saved with the new official.
			DataRow row = boxes.Select(id).Tables[0].Rows[0];
			Assert.AreEqual("m07t-王区长信箱", row["mailUser"]);
			Assert.AreEqual("15", row["Deal_time"]);
			Assert.AreEqual(191, Convert.ToInt32(row["deptid"]));
			Assert.AreEqual(sort, Convert.ToInt32(row["mailSortId"]));
			// GetModel loads every stored field, so Update keeps all values except the two changed
			// here.
			DTOWeb_Mailbox box = boxes.GetModel(id);
			box.MailUser = "m07t-区长信箱";
			// IsValid 0 hides this box from the default list below, which is why only the second
			// box is counted there.
			box.IsValid = 0;
			boxes.Update(box);
			DAO_TB_WARDEN wardens = new DAO_TB_WARDEN();
			// The warden lookup takes the mailbox id as a string.
			wd = wardens.GetModel(id.ToString());
			Assert.AreEqual(mayor, wd.Subject_ID);
			wd.Subject_ID = deputy;
			wardens.Update(wd);
			Assert.AreEqual(deputy, wardens.GetModel(id.ToString()).Subject_ID);

			// MailboxList: the invalid box shows only when asked for; paging gives the count.
			int count;
			DataTable valid = boxes.SelectBySortId(sort, 10, 1, out count).Tables[0];
			Assert.AreEqual(1, count);
			Assert.AreEqual("m07t-第二信箱", valid.Rows[0]["MailUser"]);
			// The invalid-including DAO counts both boxes; count is the full total even though
			// page 2 of size 1 holds one row.
			boxes.CreateMailboxWithInvalidDao().SelectBySortId(sort, 1, 2, out count);
			Assert.AreEqual(2, count);

			// Deleting from the district-head list removes the warden row too.
			boxes.Delete(id);
			// The warden row is removed by its own call; afterwards both lookups by id return
			// null.
			wardens.Delete(id);
			Assert.IsNull(boxes.GetModel(id));
			Assert.IsNull(wardens.GetModel(id.ToString()));
		}

		[Test]
		public void MailboxWithoutOfficialHasNoWarden()
		{
			// EditMailbox updates an official only where a warden row exists.
			int id = boxes.Add(Mailbox("m07t-部门信箱", _root));
			// A mailbox added without a warden row gives null here, which is the case EditMailbox
			// skips when updating officials.
			Assert.IsNull(new DAO_TB_WARDEN().GetModel(id.ToString()));
		}

		[Test]
		public void LettersAreQueriedByConditionReadAndDeleted()
		{
			int sortA = types.Insert(Category("m07t-la", "区长信箱", _root, 1));
			int sortB = types.Insert(Category("m07t-lb", "部门信箱", _root, 2));
			int boxA = boxes.Add(Mailbox("m07t-区长", sortA));
			int boxB = boxes.Add(Mailbox("m07t-教育局", sortB));
			int l1 = Letter(boxA, "m07t 道路维修", "门前道路破损", new DateTime(2026, 3, 1, 9, 0, 0));
			Letter(boxA, "m07t 噪音", "夜间施工噪音", new DateTime(2026, 3, 20, 9, 0, 0));
			// Two letters go to the first category's mailbox and one to the second's, with
			// different creation times so the date bound and the ordering can be checked.
			Letter(boxB, "m07t 学校", "入学咨询", new DateTime(2026, 3, 5, 9, 0, 0));

			// MailQueryCondition puts the conditions in the session; MailQuery lists them.
			Assert.AreEqual(2, new DAOWeb_Mail().Query("", "", sortA.ToString(), "", "").Tables[0].Rows.Count);
			// With the date bounds only the earlier of the two letters in sortA falls inside the
			// range.
			Assert.AreEqual(1, new DAOWeb_Mail().Query("2026-03-01", "2026-03-10", sortA.ToString(), "", "").Tables[0].Rows.Count);
			// The fourth and fifth text arguments narrow together; here only the letter to the
			// second mailbox satisfies both.
			Assert.AreEqual(1, new DAOWeb_Mail().Query("", "", "", "教育", "m07t").Tables[0].Rows.Count);
			Assert.AreEqual(1, new DAOWeb_Mail().Query("", "", "", "m07t", "道路").Tables[0].Rows.Count);
			// Page size 2, page 1: both letters of the first mailbox come back, and the
			// later-dated one is first.
			DataTable page = new DAOWeb_Mail().Query(2, 1, "", "", "", "m07t", "").Tables[0];
			Assert.AreEqual(2, page.Rows.Count);
			Assert.AreEqual("m07t 噪音", page.Rows[0]["title"]);

			// mailContent shows one letter; MailQuery deletes it.
			DataRow letter = new DAOWeb_Mail().Select(l1).Tables[0].Rows[0];
			Assert.AreEqual("某路1号", letter["address"]);
			Assert.AreEqual("200000", letter["postCode"]);
			Assert.AreEqual("门前道路破损", letter["content"]);
			// Delete returns the number of rows removed, 1 for an existing letter.
			Assert.AreEqual(1, new DAOWeb_Mail().Delete(l1));
			Assert.AreEqual(0, new DAOWeb_Mail().Select(l1).Tables[0].Rows.Count);
		}
	}
}
