// Tests of users, IP ranges, jobs and résumés, members, short messages and subscriptions through the DAOs their pages call.
using System;
using System.Data;
using DataAccess;
using DataBase;
using DataCommon;
using NUnit.Framework;

namespace Tests
{
	/// <summary>
	/// These tests share the live database with the rest of the suite. Their rows are marked by the
	/// prefix "m19t" in one text column per table.
	/// </summary>
	[TestFixture]
	public class UserAndSubscriptionTests
	{
		/// <summary>
		/// Clean runs both before and after every test, so rows left by an interrupted earlier run
		/// are gone before a test starts.
		/// </summary>
		[SetUp]
		[TearDown]
		public void Clean()
		{
			// Subscription logs and subscriptions are found through users, and content-subject
			// links through content. They are deleted before the rows their subqueries search.
			DBHelper.ExecuteNonQuery("delete from Web_SubscibeLog where US_ID in (select US_ID from TB_USER where US_UID like 'm19t%')");
			DBHelper.ExecuteNonQuery("delete from Web_Subscibe where US_ID in (select US_ID from TB_USER where US_UID like 'm19t%')");
			DBHelper.ExecuteNonQuery("delete from Web_ContentSubject where ContentID in (select contentID from Web_Content where TITLE like 'm19t%')");
			DBHelper.ExecuteNonQuery("delete from Web_Content where TITLE like 'm19t%'");
			DBHelper.ExecuteNonQuery("delete from TB_SUBJECT where CODE like 'm19t%'");
			// The second pattern also catches messages where the tagged text is not at the start,
			// such as the group-send message SubscribersQueryAndGroupSend looks for with
			// '%m19t新政策'.
			DBHelper.ExecuteNonQuery("delete from TB_MsgSend where Msg_Content like 'm19t%' or Msg_Content like '%m19t%'");
			DBHelper.ExecuteNonQuery("delete from TB_USER where US_UID like 'm19t%'");
			DBHelper.ExecuteNonQuery("delete from Web_IpLimit where dept_name like 'm19t%'");
			DBHelper.ExecuteNonQuery("delete from Web_PositionInfo where CompanyName like 'm19t%'");
			DBHelper.ExecuteNonQuery("delete from Web_User_WorkExperience where CompanyName like 'm19t%'");
			DBHelper.ExecuteNonQuery("delete from Web_User_EducateExperience where SchoolName like 'm19t%'");
			DBHelper.ExecuteNonQuery("delete from Web_User_Resume where RealName like 'm19t%'");
			DBHelper.ExecuteNonQuery("delete from Web_DataDictionary where DataContent like 'm19t%'");
			DBHelper.ExecuteNonQuery("delete from Web_UserInfo where name like 'm19t%'");
			DBHelper.ExecuteNonQuery("delete from TB_Subscribe where UserName like 'm19t%'");
			DBHelper.ExecuteNonQuery("delete from Web_BusLine where Company like 'm19t%'");
		}

		// As AddUser.success_Click fills it.
		static DTOWeb_TBUSER User(string uid, string nick)
		{
			// US_PWD is a fixed 32-hex-digit string the tests only compare. The email is built
			// from uid, and the registration time is passed as text.
			DTOWeb_TBUSER u = new DTOWeb_TBUSER();
			u.UK_ID = "o1";
			u.US_UID = uid;
			u.US_PWD = "E10ADC3949BA59ABBE56E057F20F883E";
			u.US_NAME = "m19t测试" + nick;
			u.US_NICKNAME = nick;
			u.US_EMAIL = uid + "@example.com";
			u.US_CELLPHONENUMBER = "13800000019";
			u.US_ADDRESS = "示例路1号";
			u.US_ISOK = 1;
			u.US_SEX = "1";
			u.US_REGTIME = DateTime.Now.ToString();
			u.US_ADGUID = Guid.NewGuid().ToString();
			return u;
		}

		static int UserId(string uid)
		{
			// Reads the id by login name, because the insert methods used here return row counts.
			return Convert.ToInt32(DBHelper.ExecuteScalar("select US_ID from TB_USER where US_UID = @uid", "@uid", uid));
		}

		[Test]
		public void UserAddEditListAndPassword()
		{
			DAOWeb_TBUser dao = new DAOWeb_TBUser();
			Assert.AreEqual(1, dao.InsertTBUser(User("m19ta", "m19t甲")));
			Assert.AreEqual(1, dao.InsertTBUser(User("m19tb", "m19t乙")));
			// A nickname already in use gives one row here.
			Assert.AreEqual(1, dao.GetTB_ROWCOUNTByNICKNAME("m19t甲").Tables[0].Rows.Count, "AddUser refuses a nickname in use");

			int id = UserId("m19ta");
			DTOWeb_TBUSER u = dao.GetModel(id.ToString());
			Assert.AreEqual("m19t甲", u.US_NICKNAME);
			Assert.AreEqual(DateTime.Today, Convert.ToDateTime(u.US_REGTIME).Date, "registration time kept from the text the page gives");
			u.US_ADDRESS = "新地址2号";
			u.UK_ID = "o2";
			// The update is expected to write address and UK_ID while leaving the phone number
			// unchanged, as the three asserts below check.
			Assert.AreEqual(1, dao.UpdateUser(u));
			DataRow r = dao.GetUserByUSID(id.ToString()).Tables[0].Rows[0];
			Assert.AreEqual("新地址2号", r["US_ADDRESS"]);
			Assert.AreEqual("o2", r["UK_ID"]);
			Assert.AreEqual("13800000019", r["US_CELLPHONENUMBER"]);

			u.US_PWD = "FCCCCA750F896AF3625966911A276BC8";
			// The return value is not checked. The new password string is checked directly through
			// GetModel.
			dao.UpdateUser(u);
			Assert.AreEqual("FCCCCA750F896AF3625966911A276BC8", dao.GetModel(id.ToString()).US_PWD);

			int count = 0;
			// The extra condition is appended to the DAO's query. It starts with " and " and uses
			// the table alias tu.
			DataSet page = dao.SelectViewBySortID(" and tu.us_uid like '%m19t%' and tu.us_address like '%新地址%' ", 20, 1, ref count);
			Assert.AreEqual(1, count);
			Assert.AreEqual("m19ta", page.Tables[0].Rows[0]["US_UID"]);

			Assert.AreEqual(1, dao.DeleteUser(id));
			Assert.IsNull(dao.GetModel(id.ToString()));
		}

		[Test]
		public void BusLineEdit()
		{
			DAOWeb_BusLine dao = new DAOWeb_BusLine();
			DTOWeb_BusLine b = new DTOWeb_BusLine();
			b.Company = "m19t公交";
			b.Line = "19路";
			Assert.AreEqual(1, dao.InsertBusLine(b), "AddBusLine counts exactly one row as success");
			// max(ID) picks this test's row, because InsertBusLine returns only a row count.
			int id = Convert.ToInt32(DataBase.DBHelper.ExecuteScalar("select max(ID) from Web_BusLine where Company = @c", "@c", b.Company));
			b.ID = id;
			b.CarNum = "12";
			b.AddTime = DateTime.Now;
			Assert.AreEqual(1, dao.UpdateBusLine(b), "EditBusLine counts exactly one row as success");
			Assert.AreEqual("12", dao.GetBusLineByID(id).Tables[0].Rows[0]["CarNum"]);
		}

		[Test]
		public void MemberAddListEditDelete()
		{
			DAOWeb_UserInfo dao = new DAOWeb_UserInfo();
			DTOWeb_UserInfo m = new DTOWeb_UserInfo();
			m.NAME = "m19t会员";
			m.PWD = "0123456789ABCDEF";
			m.EMAIL = "m@example.com";
			Assert.AreEqual(1, dao.InsertUserInfo(m));
			int count = 0;
			DataSet list = dao.GetUserInfoList(10, 1, ref count);
			Assert.GreaterOrEqual(count, 1);
			// The new member is expected on the first row of the list.
			int id = Convert.ToInt32(list.Tables[0].Rows[0]["id"]);
			Assert.AreEqual("m19t会员", dao.GetUserInfoByID(id).Tables[0].Rows[0]["name"]);

			m.ID = id;
			m.EMAIL = "new@example.com";
			Assert.AreEqual(1, dao.UpdateUserInfo(m));
			// A second save with identical data still reports 1.
			Assert.AreEqual(1, dao.UpdateUserInfo(m), "saving unchanged data still counts as done");
			// The return value is not used. The stored pwd column is read back directly on the
			// next line.
			dao.UpdateUserPsd(id, "FEDCBA9876543210");
			Assert.AreEqual("FEDCBA9876543210", DBHelper.ExecuteScalar("select pwd from Web_UserInfo where id = @id", "@id", id));
			Assert.AreEqual("new@example.com", dao.GetUserInfoByID(id).Tables[0].Rows[0]["Email"]);
			Assert.AreEqual(1, dao.DelUserInfoByID(id));
			Assert.AreEqual(0, dao.GetUserInfoByID(id).Tables[0].Rows.Count);
		}

		static DTOWeb_IpLimit Range(int dept, string start, string end)
		{
			DTOWeb_IpLimit m = new DTOWeb_IpLimit();
			m.dept_id = dept;
			m.dept_name = "m19t部门" + dept;
			m.s_id = start;
			m.e_id = end;
			// Each bound is stored twice: as dotted text in s_id/e_id and as IP2A's number,
			// written as text, in s_id_s/e_id_e.
			m.s_id_s = Admin.IPRangeManage.LayoutInfo.IP2A(start).ToString();
			m.e_id_e = Admin.IPRangeManage.LayoutInfo.IP2A(end).ToString();
			m.islimit = 1;
			return m;
		}

		[Test]
		public void IpRangesByDepartment()
		{
			DAOWeb_IpLimit dao = new DAOWeb_IpLimit();
			int a = dao.Add(Range(90131, "10.1.0.1", "10.1.0.254"));
			int b = dao.Add(Range(90132, "10.2.0.1", "10.2.0.254"));
			Assert.Greater(a, 0);

			int count;
			// The filter text is appended to the DAO's query, so it starts with "and".
			DataSet ds = dao.GetList(20, 1, out count, "and dept_id='90132'");
			Assert.AreEqual(1, count);
			Assert.AreEqual("10.2.0.1", ds.Tables[0].Rows[0]["s_id"]);

			DTOWeb_IpLimit m = dao.GetModel(b);
			Assert.AreEqual("m19t部门90132", m.dept_name);
			// 167903233 is 10·16777216 + 2·65536 + 0·256 + 1, the four parts read as a base-256
			// number.
			Assert.AreEqual("167903233", m.s_id_s);
			m.e_id = "10.2.0.200";
			m.islimit = 0;
			Assert.AreEqual(1, dao.Update(m));
			Assert.AreEqual(0, dao.GetModel(b).islimit);

			dao.Delete(a);
			// After the delete, GetModel is expected to return an empty object with ip_id 0 rather
			// than null.
			Assert.AreEqual(0, dao.GetModel(a).ip_id, "an unknown id gives an empty range");
		}

		[Test]
		public void IpAsNumberKeepsOrder()
		{
			Assert.Less(Admin.IPRangeManage.LayoutInfo.IP2A("10.2.0.1"), Admin.IPRangeManage.LayoutInfo.IP2A("10.10.0.1"));
			// The largest address gives 2^32 − 1, so the result needs an unsigned 64-bit type.
			Assert.AreEqual(4294967295UL, Admin.IPRangeManage.LayoutInfo.IP2A("255.255.255.255"));
		}

		static DTOWeb_PositionInfo Position(string name)
		{
			DTOWeb_PositionInfo p = new DTOWeb_PositionInfo();
			p.CompanyName = "m19t单位";
			p.PositionName = name;
			p.PersonCount = 2;
			p.Education = "本科";
			p.ReleaseDate = new DateTime(2026, 12, 1);
			return p;
		}

		[Test]
		public void PositionsAddEditAuditDelete()
		{
			DAOWeb_PositionInfo dao = new DAOWeb_PositionInfo();
			Assert.AreEqual(1, dao.InsertPositionInfo(Position("文员")));
			Assert.AreEqual(1, dao.InsertPositionInfo(Position("司机")));
			// The id is read back by company and position name, because InsertPositionInfo returns
			// a row count.
			int id = Convert.ToInt32(DBHelper.ExecuteScalar("select ID from Web_PositionInfo where CompanyName = 'm19t单位' and PositionName = '文员'"));

			DataRow r = dao.GetPositionListByID(id).Tables[0].Rows[0];
			Assert.AreEqual("0", r["isAudit"], "a new position waits for audit");
			Assert.AreEqual(DBNull.Value, r["CloseDate"], "no close date given: none stored");

			DTOWeb_PositionInfo p = Position("文员");
			p.ID = id;
			p.PersonCount = 3;
			// The edit and the audit are separate calls, and the audit flag is set only through
			// UpdatePostionInfoAudit.
			Assert.AreEqual(1, dao.UpdatePositionInfo(p));
			p.isAudit = "1";
			Assert.AreEqual(1, dao.UpdatePostionInfoAudit(p));

			int pending, approved;
			// Only the approved list is checked. The pending call runs, but its result and count
			// are not used.
			dao.GetPositionList("0", 100, 1, out pending);
			DataSet ok = dao.GetPositionList("1", 100, 1, out approved);
			Assert.IsTrue(ok.Tables[0].Select("ID = " + id).Length == 1);
			Assert.AreEqual(3, Convert.ToInt32(ok.Tables[0].Select("ID = " + id)[0]["PersonCount"]));

			Assert.AreEqual(1, dao.DelPositionInfoByID(id));
			// A second delete of the same id affects no row and returns 0.
			Assert.AreEqual(0, dao.DelPositionInfoByID(id));
		}

		[Test]
		public void ResumeListDetailAndAudit()
		{
			int d1 = DBHelper.ExecuteInsert("insert into Web_DataDictionary (DataType, DataContent) values ('Professional', 'm19t计算机')");
			int d2 = DBHelper.ExecuteInsert("insert into Web_DataDictionary (DataType, DataContent) values ('Professional', 'm19t会计')");
			// ProfessionalCategoryID holds dictionary ids joined by commas, such as d1 + "," + d2.
			int id = DBHelper.ExecuteInsert("insert into Web_User_Resume (RealName, Education, ProfessionalCategoryID, CheckStatus, CreateTime) values ('m19t陈一', '本科', @cat, 0, now())",
				"@cat", d1 + "," + d2);
			// Two work-history rows are inserted in one multi-row statement, which is what the
			// order check below relies on.
			DBHelper.ExecuteNonQuery("insert into Web_User_WorkExperience (ResumeID, WorkTime, CompanyName) values (@id, '2024', 'm19t公司一'), (@id, '2025', 'm19t公司二')", "@id", id);
			DBHelper.ExecuteNonQuery("insert into Web_User_EducateExperience (ResumeID, EducateTime, SchoolName) values (@id, '2020-2024', 'm19t大学')", "@id", id);

			DAOWeb_User_Resume dao = new DAOWeb_User_Resume();
			int count = 0;
			Assert.AreEqual(1, dao.GetUserResumeList("0", 100, 1, ref count).Tables[0].Select("id = " + id).Length);
			Assert.AreEqual("m19t陈一", dao.GetUserResumeByID(id).Tables[0].Rows[0]["RealName"]);
			Assert.AreEqual("m19t会计", new DAOWeb_DataDictionary().GetDictionaryDataByID(d2).Tables[0].Rows[0]["DataContent"]);
			DataTable work = new DAOWeb_User_WorkExperience().GetWorkExperienceByResumeID(id).Tables[0];
			Assert.AreEqual(2, work.Rows.Count);
			Assert.AreEqual("m19t公司一", work.Rows[0]["CompanyName"], "work history in the order it was entered");
			Assert.AreEqual(1, new DAOWeb_User_EducateExperience().GetEducateExperienceByResumeID(id).Tables[0].Rows.Count);

			// Check status 2 moves the résumé out of the list for "0" and into the list for "2".
			Assert.AreEqual(1, dao.UpdateCheckStatus(2, id));
			Assert.AreEqual(0, dao.GetUserResumeList("0", 100, 1, ref count).Tables[0].Select("id = " + id).Length);
			Assert.AreEqual(1, dao.GetUserResumeList("2", 100, 1, ref count).Tables[0].Select("id = " + id).Length);
		}

		[Test]
		public void MessagesAddListDelete()
		{
			DAOWeb_TB_MsgSend dao = new DAOWeb_TB_MsgSend();
			// As Msg_Add splits "a,b": one message a phone; no time given means send at once.
			foreach (string phone in "13811112222,13833334444".Split(','))
				Assert.AreEqual(1, dao.GetMsg_Insert(phone, "m19t会议通知", ""));
			// A send time given as text is stored as that DateTime, while an empty one is stored
			// as NULL.
			Assert.AreEqual(1, dao.GetMsg_Insert("13855556666", "m19t定时", "2026-12-20 09:00"));

			int count = 0;
			// The filter text is appended to the DAO's query. All three new messages carry
			// Msg_Flag '0', and none carries '1'.
			DataSet ds = dao.GetMsgSend(100, 1, ref count, "and Msg_Flag='0'");
			DataRow[] mine = ds.Tables[0].Select("Msg_Content like 'm19t%'");
			Assert.AreEqual(3, mine.Length);
			Assert.AreEqual(DBNull.Value, ds.Tables[0].Select("Msg_Content = 'm19t会议通知'")[0]["Msg_SendTime"]);
			Assert.AreEqual(new DateTime(2026, 12, 20, 9, 0, 0), ds.Tables[0].Select("Msg_Content = 'm19t定时'")[0]["Msg_SendTime"]);
			Assert.AreEqual(0, dao.GetMsgSend(100, 1, ref count, "and Msg_Flag='1'").Tables[0].Select("Msg_Content like 'm19t%'").Length);

			Assert.AreEqual(1, dao.MsgDelete(Convert.ToInt32(mine[0]["Msg_ID"])));
		}

		[Test]
		public void MessageSubscribersListDelete()
		{
			// The row goes straight into TB_Subscribe. ExecuteInsert returns its id, which the
			// list is searched for.
			int id = DBHelper.ExecuteInsert("insert into TB_Subscribe (TableName, TableID, UserName, Phone, CreateTime) values ('TB_CONNWORK', 12, 'm19t张三', '13800000001', now())");
			DAOWeb_TB_Subscribe dao = new DAOWeb_TB_Subscribe();
			int count = 0;
			DataRow[] rows = dao.GetUserSubscribeInfo(100, 1, ref count).Tables[0].Select("id = " + id);
			Assert.AreEqual("TB_CONNWORK", rows[0][1], "Msg_UserList reads the kind in column 1");
			Assert.AreEqual(1, dao.MsgDelete(id));
		}

		int Subject(string code, string name)
		{
			// Creates a section under PARENTID 1 and returns its new id.
			return DBHelper.ExecuteInsert("insert into TB_SUBJECT (NAME, CODE, PARENTID, CREATE_TIME) values (@n, @c, 1, now())", "@n", name, "@c", code);
		}

		[Test]
		public void SubscribableSectionsAndOrder()
		{
			int a = Subject("m19ta", "m19t栏目甲");
			int b = Subject("m19tb", "m19t栏目乙");
			DAOWeb_SubSubscibeManage dao = new DAOWeb_SubSubscibeManage();
			// UpdateSubjectIS_BOOK makes a section subscribable. SelectAllInfoSubject lists only
			// those sections, and CancelInfoSubject takes a section off that list.
			Assert.AreEqual(1, dao.UpdateSubjectIS_BOOK(a));
			Assert.AreEqual(1, dao.UpdateSubjectIS_BOOK(b));
			DTOWeb_Subject s = new DTOWeb_Subject();
			s.id = b;
			s.SUBSEQUENCE = -5;
			// The return value of UpdateSubjectSequence is not checked. The stored order is read
			// back from column 17.
			dao.UpdateSubjectSequence(s);

			DataTable t = dao.SelectAllInfoSubject().Tables[0];
			DataRow rb = t.Select("id = " + b)[0];
			Assert.AreEqual(b, Convert.ToInt32(rb.ItemArray[0]));
			Assert.AreEqual("m19t栏目乙", rb.ItemArray[1]);
			Assert.AreEqual("m19tb", rb.ItemArray[3]);
			Assert.AreEqual(-5, Convert.ToInt32(rb.ItemArray[17]), "SubscibeMessage reads the order in column 17");
			Assert.AreEqual(b, Convert.ToInt32(dao.pagination(1, 1).Tables[0].Rows[0]["id"]), "lowest order first");

			Assert.AreEqual(1, dao.CancelInfoSubject(a));
			Assert.AreEqual(0, dao.SelectAllInfoSubject().Tables[0].Select("id = " + a).Length);
		}

		[Test]
		public void SubscribersQueryAndGroupSend()
		{
			int subject = Subject("m19tc", "m19t栏目丙");
			new DAOWeb_SubSubscibeManage().UpdateSubjectIS_BOOK(subject);
			new DAOWeb_TBUser().InsertTBUser(User("m19tc", "m19t丙"));
			new DAOWeb_TBUser().InsertTBUser(User("m19td", "m19t丁"));
			int us = UserId("m19tc");
			// The same user subscribes to the section in two ways, type 1 and type 2. The second
			// user has no subscription.
			DBHelper.ExecuteNonQuery("insert into Web_Subscibe (US_ID, SubjectID, type, CreateTime) values (@u, @s, 1, now()), (@u, @s, 2, now())", "@u", us, "@s", subject);
			int content = DBHelper.ExecuteInsert("insert into Web_Content (TITLE, CONTENT, INSERTTIME) values ('m19t新政策', '<p>全文</p>', now())");
			// The article with Check_Status 1 is published. The draft with 0 must not be sent.
			DBHelper.ExecuteNonQuery("insert into Web_ContentSubject (ContentID, SubjectID, Check_Status) values (@c, @s, 1)", "@c", content, "@s", subject);
			int draft = DBHelper.ExecuteInsert("insert into Web_Content (TITLE, CONTENT, INSERTTIME) values ('m19t草稿', '', now())");
			DBHelper.ExecuteNonQuery("insert into Web_ContentSubject (ContentID, SubjectID, Check_Status) values (@c, @s, 0)", "@c", draft, "@s", subject);

			DAOWeb_subscibe dao = new DAOWeb_subscibe();
			Assert.AreEqual(1, dao.QueryUser().Tables[0].Select("US_ID = " + us).Length);
			Assert.AreEqual(0, dao.QueryUser().Tables[0].Select("US_NICKNAME = 'm19t丁'").Length, "only users with a subscription");
			// OrderMessage's condition as BuildCondition writes it.
			DataTable found = dao.SelectBycondition(" and US_Name  like '%m19t测试%' and US_REGTIME>= '2000-01-01 0:0:0'").Tables[0];
			Assert.AreEqual(1, found.Rows.Count);
			Assert.AreEqual(1, dao.paginationBycondition(" and US_Name  like '%m19t测试%'", 10, 1).Tables[0].Rows.Count);
			DataTable order = dao.QueryUserOrder("m19t丙").Tables[0];
			// There is one row per subscription type, which gives two rows for one section.
			Assert.AreEqual(2, order.Rows.Count);
			Assert.AreEqual("m19t栏目丙", order.Rows[0]["name"]);
			Assert.AreEqual("m19t测试m19t丙", dao.QueryUserinfo("m19t丙").Tables[0].Rows[0]["US_NAME"]);

			DAOWeb_SendInfo send = new DAOWeb_SendInfo();
			// Other subscribers in the database may also get messages, so only a lower bound is
			// asserted.
			Assert.GreaterOrEqual(send.SendSms(), 1);
			Assert.AreEqual(1, Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from TB_MsgSend where Msg_Content like '%m19t新政策'")));
			send.SendMail();
			// Sorting by SendType puts the log rows in order: type 1 (message) first, then type 2.
			DataTable log = DBHelper.ExecuteDataTable("select * from Web_SubscibeLog where US_ID = @u order by SendType", "@u", us);
			Assert.AreEqual(2, log.Rows.Count, "one line a way, the draft is not sent");
			Assert.AreEqual(content, Convert.ToInt32(log.Rows[0].ItemArray[2]), "GroupSend reads the article in column 2");
			// The value in column 6 follows the SendType sort: "1", then "2".
			Assert.AreEqual("1", log.Rows[0].ItemArray[6].ToString());
			Assert.AreEqual("2", log.Rows[1].ItemArray[6].ToString());
			Assert.AreEqual("1", log.Rows[1].ItemArray[7].ToString());

			// A second round of sending adds no log rows, because the article has already been
			// logged for this subscriber.
			send.SendSms();
			send.SendMail();
			Assert.AreEqual(2, Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from Web_SubscibeLog where US_ID = @u", "@u", us)), "an article goes to a subscriber once");
			Assert.AreEqual(2, new DAOWeb_subscibeLog().pagination(2, 1).Tables[0].Rows.Count);
		}
	}
}
