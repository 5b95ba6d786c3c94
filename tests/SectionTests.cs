// Tests of sections, modules and front sections: the DAO and Busi paths the pages call, against the test database.
using System;
using System.Data;
using Common;
using DataAccess;
using DataBase;
using DataCommon;
using NUnit.Framework;

namespace Tests
{
	[TestFixture]
	public class SectionTests
	{
		/// <summary>
		/// Parent id of every section and module this fixture makes, and the SortID of its front
		/// sections; Clean deletes by this value and by the 'm01test' module names only.
		/// </summary>
		const int Root = 900100;

		/// <summary>
		/// Runs before and after each test, so rows left by a failed run cannot change the counts
		/// the next test asserts. The order matters: reviewer rows and content links go before the
		/// sections they point at, and grandchildren go before children, because once the children
		/// are gone the nested lookup of grandchildren finds nothing.
		/// </summary>
		[SetUp]
		[TearDown]
		public void Clean()
		{
			DBHelper.ExecuteNonQuery("delete from TB_SUBJECTACCESS where SubjectID in (select ID from TB_SUBJECT where PARENTID in (@r, (select ID from (select ID from TB_SUBJECT where PARENTID=@r) x)))", "@r", Root);
			DBHelper.ExecuteNonQuery("delete from Web_ContentSubject where SubjectID in (select ID from TB_SUBJECT where PARENTID=@r)", "@r", Root);
			// The inner select sits in a derived table x because MySQL refuses a delete whose
			// subquery reads the target table directly.
			DBHelper.ExecuteNonQuery("delete from TB_SUBJECT where PARENTID in (select ID from (select ID from TB_SUBJECT where PARENTID=@r) x)", "@r", Root);
			DBHelper.ExecuteNonQuery("delete from TB_SUBJECT where PARENTID=@r", "@r", Root);
			DBHelper.ExecuteNonQuery("delete from Web_Module where ST_PARENTID=@r or ST_NAME like 'm01test%'", "@r", Root);
			DBHelper.ExecuteNonQuery("delete from Web_FrontInfoSubject where SortID=@r", "@r", Root);
		}

		static DTOWeb_Subject NewSubject(string name)
		{
			DTOWeb_Subject s = new DTOWeb_Subject();
			s.NAME = name;
			s.PARENTID = Root;
			s.CODE = name;
			s.CreateName = "admin";
			// "12" padded right with zeros to six characters gives "120000", the ListCode the
			// insert test reads back.
			s.ListCode = "12".PadRight(6, '0');
			return s;
		}

		static DTOWeb_Module NewModule(string name, int seq)
		{
			DTOWeb_Module m = new DTOWeb_Module();
			m.ST_PARENTID = Root;
			m.ST_NAME = name;
			m.ST_SEQUENCE = seq;
			m.ST_IMAGE = "menu_red.gif";
			return m;
		}

		[Test]
		public void ModulesAreAddedListedEditedOrderedAndDeleted()
		{
			DAOWeb_Module dao = new DAOWeb_Module();
			Assert.AreEqual(1, dao.InsertModule(NewModule("m01test A", 0)));
			Assert.AreEqual(1, dao.InsertModule(NewModule("m01test B", 0)));
			DataTable all = dao.GetModuleBySTID(Root).Tables[0];
			Assert.AreEqual(2, all.Rows.Count);
			// The three-argument overload with 1 and 2 returns a single row of the two, so it
			// limits the list rather than repeating it.
			Assert.AreEqual(1, dao.GetModuleBySTID(Root, 1, 2).Tables[0].Rows.Count);

			// Moves the second listed module to sequence -1 through the order-only update; the
			// later read finds it first, so the list is ordered by sequence ascending.
			DTOWeb_Module b = new DTOWeb_Module(all.Rows[1]);
			DTOWeb_Module order = new DTOWeb_Module();
			order.ST_ID = b.ST_ID;
			order.ST_SEQUENCE = -1;
			dao.UpdateModuleSequence(order);
			// Module_Modify sends order 0 with every edit; the order set by 排序 stays.
			b.ST_NAME = "m01test B2";
			b.ST_URL = "InfoMrg/InfoList.aspx";
			b.ST_SEQUENCE = 0;
			Assert.AreEqual(1, dao.UpdateModule(b));
			DTOWeb_Module first = new DTOWeb_Module(dao.GetModuleBySTID(Root).Tables[0].Rows[0]);
			Assert.AreEqual("m01test B2", first.ST_NAME);
			Assert.AreEqual("InfoMrg/InfoList.aspx", first.ST_URL);

			// A second delete of the same id returns 0, so the return value is the count of rows
			// deleted.
			Assert.AreEqual(1, dao.DeleteModule(b.ST_ID));
			Assert.AreEqual(0, dao.GetTheModule(b.ST_ID).Tables[0].Rows.Count);
			Assert.AreEqual(0, dao.DeleteModule(b.ST_ID));
		}

		[Test]
		public void SubjectIsAddedWithReviewersAndEdited()
		{
			Busi_Subject busi = new Busi_Subject();
			DAOWeb_Subject dao = new DAOWeb_Subject();
			// The two reviewer groups arrive as comma-separated ids with matching names; the first
			// group is stored as AuditType 0 rows and the second as AuditType 1, and the call
			// returns 1 rather than an id.
			Assert.AreEqual(1, busi.InsertSubject(NewSubject("m01 news"), "u1,u2", "u3", "张三,李四", "王五"));
			DataTable kids = dao.GetSubjectByCode(Root).Tables[0];
			Assert.AreEqual(1, kids.Rows.Count);
			DTOWeb_Subject s = new DTOWeb_Subject(kids.Rows[0]);
			Assert.AreEqual("120000", s.ListCode);

			DataTable access = busi.GetSubjectAccess(s.id).Tables[0];
			Assert.AreEqual(2, access.Select("AuditType=0").Length);
			Assert.AreEqual("王五", access.Select("AuditType=1")[0]["AuditName"]);

			s.NAME = "m01 news 2";
			s.Fee = 12.5m;
			// New groups replace the stored reviewers instead of adding to them: with an empty
			// first group and one id in the second, one row remains.
			Assert.AreEqual(1, busi.UpdateSubject(s, "", "u9", "", "赵六"));
			s = new DTOWeb_Subject(dao.GetTheSubject(s.id).Tables[0].Rows[0]);
			Assert.AreEqual("m01 news 2", s.NAME);
			Assert.AreEqual(12.5m, s.Fee);
			access = busi.GetSubjectAccess(s.id).Tables[0];
			Assert.AreEqual(1, access.Rows.Count);
			Assert.AreEqual("u9", access.Rows[0]["Auditer"]);

			// The one-argument update clears every reviewer row of the section.
			Assert.AreEqual(1, busi.UpdateSubject(s));
			Assert.AreEqual(0, busi.GetSubjectAccess(s.id).Tables[0].Rows.Count);
		}

		[Test]
		public void DeleteFromTheEditPageRemovesTheReviewers()
		{
			Assert.AreEqual(1, new Busi_Subject().InsertSubject(NewSubject("m01 del"), "u1", "u2", "张三", "李四"));
			int id = new DTOWeb_Subject(new DAOWeb_Subject().GetSubjectByCode(Root).Tables[0].Rows[0]).id;
			// Deleting through the DAO also drops the section's reviewer rows.
			Assert.AreEqual(1, new DAOWeb_Subject().DeleteSubject(id));
			Assert.AreEqual(0, new Busi_Subject().GetSubjectAccess(id).Tables[0].Rows.Count);
		}

		[Test]
		public void PlainInsertReturnsTheNewId()
		{
			// Unlike the five-argument overload, this one returns the new row id.
			int id = new Busi_Subject().InsertSubject(NewSubject("m01 plain"));
			Assert.Greater(id, 0);
			Assert.AreEqual("m01 plain", new DAOWeb_Subject().GetTheSubject(id).Tables[0].Rows[0]["NAME"]);
		}

		[Test]
		public void FailedReviewerInsertLeavesNoSection()
		{
			// The same reviewer twice in one group breaks the key: nothing of the section may stay.
			Assert.AreEqual(0, new Busi_Subject().InsertSubject(NewSubject("m01 dup"), "u1,u1", "", "a,a", ""));
			// Zero sections under Root shows the section row was rolled back along with the failed
			// reviewer rows.
			Assert.AreEqual(0, new DAOWeb_Subject().GetSubjectByCode(Root).Tables[0].Rows.Count);
		}

		[Test]
		public void UpdateOfMissingSectionFails()
		{
			DTOWeb_Subject s = NewSubject("m01 missing");
			s.id = -5;
			// An id that matches no row makes the update return 0.
			Assert.AreEqual(0, new Busi_Subject().UpdateSubject(s));
		}

		[Test]
		public void DeleteRefusesSectionsWithChildrenOrInformation()
		{
			Busi_Subject busi = new Busi_Subject();
			int parent = busi.InsertSubject(NewSubject("m01 parent"));
			DTOWeb_Subject child = NewSubject("m01 child");
			child.PARENTID = parent;
			int childId = busi.InsertSubject(child);
			int withInfo = busi.InsertSubject(NewSubject("m01 info"));
			DBHelper.ExecuteNonQuery("insert into Web_ContentSubject (ContentID, SubjectID) values (1, @s)", "@s", withInfo);

			// Busi_Subject.DeleteSubject answers with a code: 2 while child sections exist, 3
			// while information is linked, 1 when deleted and 0 when no such section is left. The
			// parent becomes deletable only once its child is gone.
			Assert.AreEqual(2, busi.DeleteSubject(parent));
			Assert.AreEqual(3, busi.DeleteSubject(withInfo));
			Assert.AreEqual(1, busi.DeleteSubject(childId));
			Assert.AreEqual(1, busi.DeleteSubject(parent));
			Assert.AreEqual(0, busi.DeleteSubject(parent));
		}

		[Test]
		public void FrontSubjectsArePagedBySort()
		{
			// Three front sections with Sequence 0, 1 and 2 under SortID Root.
			for (int i = 0; i < 3; i++)
				DBHelper.ExecuteNonQuery("insert into Web_FrontInfoSubject (SubjectName, SortID, flag, Sequence) values (@n, @s, 1, @q)", "@n", "m01 front " + i, "@s", Root, "@q", i);
			int num;
			// Page 2 at page size 2 leaves only the third section, "m01 front 2", so the view is
			// ordered by Sequence ascending; num still reports all 3 matching rows.
			DataSet ds = new DAOWEB_FRONTINFOSUBJECT().SelectViewBySortID(2, 2, Root, out num);
			Assert.AreEqual(3, num);
			Assert.AreEqual(1, ds.Tables[0].Rows.Count);
			Assert.AreEqual("m01 front 2", ds.Tables[0].Rows[0]["SubjectName"]);
		}
	}
}
