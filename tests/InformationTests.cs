// Tests of information management: keywords, and the content paths its pages call.
using System;
using System.Collections;
using System.Data;
using Common;
using DataBase;
using DataAccess;
using DataCommon;
using NUnit.Framework;

namespace Tests
{
	[TestFixture]
	public class InformationTests
	{
		/// <summary>
		/// NUnit builds one fixture instance, so every test here shares this DAO.
		/// </summary>
		DaoWeb_Keyword dao = new DaoWeb_Keyword();

		/// <summary>
		/// Insert's result is only checked against 1, so the id is read back by searching the text.
		/// The tests pass unique texts, so row 0 is the new keyword.
		/// </summary>
		int AddKeyword(string text)
		{
			DTOWeb_KeyWord dto = new DTOWeb_KeyWord();
			dto.Keyword = text;
			Assert.AreEqual(1, dao.Insert(dto));
			DataSet ds = dao.SelectByKey(text);
			return Convert.ToInt32(ds.Tables[0].Rows[0]["id"]);
		}

		[Test]
		public void Keyword_AddEditListSelectDelete()
		{
			// The random tag keeps SelectByKey(tag) to exactly the two keywords added here.
			string tag = "m02kw" + Guid.NewGuid().ToString("N").Substring(0, 8);
			int a = AddKeyword(tag + "税收");
			int b = AddKeyword(tag + "教育");

			DTOWeb_KeyWord edit = new DTOWeb_KeyWord();
			edit.Id = a;
			edit.Keyword = tag + "财政";
			Assert.AreEqual(1, dao.Update(edit));
			Assert.AreEqual(tag + "财政", dao.Select(a).Tables[0].Rows[0]["keyword"]);

			Assert.AreEqual(2, dao.SelectByKey(tag).Tables[0].Rows.Count);
			// With arguments 1 and 2 exactly one row comes back, and it is a, the keyword added
			// first.
			DataSet page = dao.SelectByKey(tag, 1, 2);
			Assert.AreEqual(1, page.Tables[0].Rows.Count);
			Assert.AreEqual(a, Convert.ToInt32(page.Tables[0].Rows[0]["id"]));
			Assert.GreaterOrEqual(dao.SelectAll().Tables[0].Rows.Count, 2);
			// Arguments 1 and 1 give a single row even though the table holds at least two.
			Assert.AreEqual(1, dao.SelectAll(1, 1).Tables[0].Rows.Count);

			// Each delete reports 1 row, and afterwards the tag finds nothing.
			Assert.AreEqual(1, dao.Delete(a));
			Assert.AreEqual(1, dao.Delete(b));
			Assert.AreEqual(0, dao.SelectByKey(tag).Tables[0].Rows.Count);
		}

		[Test]
		public void Keyword_UpdateOfMissingIdChangesNothing()
		{
			DTOWeb_KeyWord dto = new DTOWeb_KeyWord();
			// No keyword has id -1, as the Select after the update confirms.
			dto.Id = -1;
			dto.Keyword = "无";
			// EditKeyword shows 更新关键字失败 when fewer than one row changes.
			Assert.AreEqual(0, dao.Update(dto));
			Assert.AreEqual(0, dao.Select(-1).Tables[0].Rows.Count);
		}

		[Test]
		public void Keyword_SummaryCutsLongText()
		{
			// A text no longer than the limit comes back as it is. A longer one keeps the first
			// limit characters plus "...", so "abcdef" with 2 gives "ab...".
			Assert.AreEqual("abc", Common.StringUtil.GetSummary("abc", 39));
			Assert.AreEqual("ab...", Common.StringUtil.GetSummary("abcdef", 2));
		}

		// Two sections of their own under the root, removed again at the end of each test.
		int s1, s2;

		[SetUp]
		public void Sections()
		{
			// Both sections hang under parent 1, and ExecuteInsert's result is kept as each
			// section's id.
			s1 = DBHelper.ExecuteInsert("insert into TB_SUBJECT (NAME, CODE, PARENTID) values ('m02测试栏目一', 'm02t1', 1)");
			s2 = DBHelper.ExecuteInsert("insert into TB_SUBJECT (NAME, CODE, PARENTID) values ('m02测试栏目二', 'm02t2', 1)");
		}

		[TearDown]
		public void RemoveSections()
		{
			// Contents are deleted through Busi_Content before the sections themselves. Their ids
			// are read from the placements in s1 and s2.
			foreach (DataRow r in DBHelper.ExecuteDataTable("select ContentID from Web_ContentSubject where SubjectID in (@a, @b)", "@a", s1, "@b", s2).Rows)
				new Busi_Content().DeleteContent(Convert.ToInt32(r["ContentID"]));
			DBHelper.ExecuteNonQuery("delete from TB_SUBJECT where ID in (@a, @b)", "@a", s1, "@b", s2);
			// Reviewer and approver rows written by the check test are removed with the sections.
			DBHelper.ExecuteNonQuery("delete from TB_SUBJECTACCESS where SubjectID in (@a, @b)", "@a", s1, "@b", s2);
		}

		// What CreateContent on AddInfo_infoopen fills from the form.
		static DTOWeb_Content Item(string title)
		{
			// contentID is left unset here. InsertContent fills it, and the tests read c.contentID
			// after inserting.
			DTOWeb_Content c = new DTOWeb_Content();
			c.TITLE = title;
			c.SubTITLE = "副标题";
			c.CONTENT = "正文";
			c.KEYWORDS = "税收,教育";
			c.StartTIME = DateTime.Today;
			c.EndTIME = new DateTime(2050, 1, 1);
			c.CREATETIME = DateTime.Today;
			c.INSERTTIME = DateTime.Now;
			c.UpdateTime = DateTime.Now;
			c.SEQUENCEDate = DateTime.Today;
			c.UIWebDate = DateTime.Today;
			c.PublishDeptID = 1;
			c.PublishUserID = 1;
			c.PublishDeptName = "办公室";
			c.MainTitleSize = 3;
			c.SubTitleSize = 2;
			c.AuthorId = "1";
			c.AuthorName = "admin";
			c.extField = "";
			return c;
		}

		/// <summary>
		/// CONTENTSIZE is the UTF-8 byte count, so a single Chinese character such as 甲 gives 3.
		/// </summary>
		static DTOWeb_Pubattach Attach(string name, string text)
		{
			DTOWeb_Pubattach p = new DTOWeb_Pubattach();
			p.TABLENAME = "Content";
			p.FILENAME = name;
			p.CONTENTTYPE = "text/plain";
			p.BINARY = System.Text.Encoding.UTF8.GetBytes(text);
			p.CONTENTSIZE = p.BINARY.Length;
			p.UPLOADTIME = DateTime.Now;
			return p;
		}

		[Test]
		public void Info_AddWithSubjectsAndAttachments_ThenEdit()
		{
			Busi_Content busi = new Busi_Content();
			DTOWeb_Content c = Item("m02 新增信息");
			ArrayList files = new ArrayList();
			files.Add(Attach("a.txt", "甲"));
			files.Add(Attach("b.txt", "乙"));
			// Sections go in as one comma-separated id string. InsertContent answers 1 and writes
			// the new id into c.contentID.
			Assert.AreEqual(1, busi.InsertContent(c, s1 + "," + s2, files));
			Assert.Greater(c.contentID, 0);

			// The content is read back through the DTO constructor that takes a DataRow.
			DTOWeb_Content back = new DTOWeb_Content(new DAOWeb_Content().GetContentBycontentID(c.contentID).Tables[0].Rows[0]);
			Assert.AreEqual("m02 新增信息", back.TITLE);
			Assert.AreEqual(2, new Busi_ContentSubject().GetSubjectsByContentID(c.contentID).Tables[0].Rows.Count);
			DataTable att = busi.GetContentPubattach(c.contentID).Tables[0];
			Assert.AreEqual(2, att.Rows.Count);

			// Edit: new title, only the first section, attachment a.txt ticked for deletion, c.txt added.
			c.TITLE = "m02 修改后";
			// Deleting needs only pubattachID. Row 0 here is a.txt, since b.txt is what remains
			// afterwards.
			ArrayList del = new ArrayList();
			DTOWeb_Pubattach gone = new DTOWeb_Pubattach();
			gone.pubattachID = Convert.ToInt32(att.Rows[0]["pubattachID"]);
			del.Add(gone);
			ArrayList more = new ArrayList();
			more.Add(Attach("c.txt", "丙"));
			// The arguments are the new section list, the files to add and the files to delete.
			// The placements become s1 alone, and the attachments become b.txt then c.txt.
			Assert.AreEqual(1, busi.UpdateContent(c, s1.ToString(), more, del));
			Assert.AreEqual("m02 修改后", new DAOWeb_Content().GetContentBycontentID(c.contentID).Tables[0].Rows[0]["TITLE"]);
			DataTable subjects = new Busi_ContentSubject().GetSubjectsByContentID(c.contentID).Tables[0];
			Assert.AreEqual(1, subjects.Rows.Count);
			Assert.AreEqual(s1, Convert.ToInt32(subjects.Rows[0]["id"]));
			att = busi.GetContentPubattach(c.contentID).Tables[0];
			Assert.AreEqual(2, att.Rows.Count);
			Assert.AreEqual("b.txt", att.Rows[0]["FILENAME"]);
			Assert.AreEqual("c.txt", att.Rows[1]["FILENAME"]);
		}

		[Test]
		public void Info_AddWithoutSubjectFails()
		{
			// AddInfo shows 发布信息失败 when no section is chosen.
			DTOWeb_Content c = Item("m02 无栏目");
			// An empty section string makes the insert answer 0, even with a non-null, empty file
			// list.
			Assert.AreEqual(0, new Busi_Content().InsertContent(c, "", new ArrayList()));
		}

		[Test]
		public void InfoList_PageSortAndDelete()
		{
			Busi_Content busi = new Busi_Content();
			DTOWeb_Content a = Item("m02 列表甲");
			DTOWeb_Content b = Item("m02 列表乙");
			// null for the file list means no attachments.
			Assert.AreEqual(1, busi.InsertContent(a, s1.ToString(), null));
			Assert.AreEqual(1, busi.InsertContent(b, s1.ToString(), null));

			// InfoList: SEQUENCE boxes saved, then page 1 of size 1 shows the higher number first.
			DAOWeb_Content content = new DAOWeb_Content();
			// Only a's sequence is set, to 9. With b left as Item made it, a comes before b.
			a.SEQUENCE = 9;
			content.UpdateContentSequence(a);
			DAOWeb_ContentSubject dao = new DAOWeb_ContentSubject();
			dao.LoginDeptId = "1";
			dao.LoginUid = "admin";
			int count = 0;
			// count gets the total of 2 while the page holds one row. Arguments 1,1 give a first,
			// and 1,2 give b.
			DataSet page = dao.GetContentBySubjectID(s1, 1, 1, ref count);
			Assert.AreEqual(2, count);
			Assert.AreEqual(1, page.Tables[0].Rows.Count);
			Assert.AreEqual(a.contentID, Convert.ToInt32(page.Tables[0].Rows[0]["contentID"]));
			Assert.AreEqual(b.contentID, Convert.ToInt32(dao.GetContentBySubjectID(s1, 1, 2, ref count).Tables[0].Rows[0]["contentID"]));

			// Delete the ticked one.
			Assert.AreEqual(1, new Busi_ContentSubject().DeleteContent(a.contentID));
			Assert.AreEqual(1, dao.GetContentBySubjectID(s1).Tables[0].Rows.Count);
			// Deleting the same id a second time answers 0.
			Assert.AreEqual(0, new Busi_ContentSubject().DeleteContent(a.contentID));
		}

		[Test]
		public void InfoSearch_ByKeywordDateAndSubject()
		{
			string tag = "m02查" + Guid.NewGuid().ToString("N").Substring(0, 6);
			DTOWeb_Content c = Item(tag + " 标题");
			Assert.AreEqual(1, new Busi_Content().InsertContent(c, s2.ToString(), null));
			DAOWeb_Content dao = new DAOWeb_Content();
			dao.LoginDeptId = "1";
			dao.LoginUid = "admin";
			int count = 0;
			// Searching from today, with no end date, in section s2 finds the item. Searching from
			// tomorrow does not.
			DataSet ds = dao.Search(DateTime.Today.ToString("yyyy-MM-dd"), "", s2.ToString(), tag, 10, 1, ref count);
			Assert.AreEqual(1, count);
			DataRow row = ds.Tables[0].Rows[0];
			Assert.AreEqual(c.contentID, Convert.ToInt32(row["contentID"]));
			dao.Search(DateTime.Today.AddDays(1).ToString("yyyy-MM-dd"), "", "", tag, 10, 1, ref count);
			Assert.AreEqual(0, count);
		}

		[Test]
		public void InfoSearch_ResultRowsCarryLinkColumns()
		{
			DTOWeb_Content c = Item("m02 链接列");
			Assert.AreEqual(1, new Busi_Content().InsertContent(c, s2.ToString(), null));
			int count = 0;
			DataTable t = new DAOWeb_Content().Search("", "", s2.ToString(), "m02 链接列", 10, 1, ref count).Tables[0];
			// InfoSearchResult reads row["detailurl"] and row["code"] (the section's) for every result row.
			Assert.IsTrue(t.Columns.Contains("detailurl") && t.Columns.Contains("code"), "DAOWeb_Content.Search must return detailurl and code of the section");
		}

		[Test]
		public void Check_AuditApproveSendBackCancel()
		{
			DTOWeb_Content c = Item("m02 审核");
			Assert.AreEqual(1, new Busi_Content().InsertContent(c, s1.ToString(), null));
			// Section s1: reviewer 7 (AuditType 0), approver 8 (AuditType 1), as Subject.aspx saves them.
			DBHelper.ExecuteNonQuery("insert into TB_SUBJECTACCESS (SubjectID, AuditType, Auditer) values (@s, 0, '7'), (@s, 1, '8')", "@s", s1);
			// dto names the placement, content c in section s1, that each status update below acts
			// on.
			Busi_ContentSubject bcs = new Busi_ContentSubject();
			DTOWeb_ContentSubject dto = new DTOWeb_ContentSubject();
			dto.ContentID = c.contentID;
			dto.SubjectID = s1;

			// CheckList, department view: pending for the section's reviewer, not for its author (1).
			Assert.IsTrue(Has(bcs.GetContentTheAudited(1, 7, 0), c.contentID));
			// User 1 is the author and not s1's reviewer, so the same query for that user misses
			// the item.
			Assert.IsFalse(Has(bcs.GetContentTheAudited(1, 1, 0), c.contentID));
			// Audit status 1 with its text. The item then shows in the reviewer's status-1 list.
			dto.Audit_Status = 1;
			dto.AuditContent = "同意";
			Assert.AreEqual(1, bcs.UpdateAuditStatus(dto, "办公室"));
			Assert.AreEqual("同意", bcs.GetAuditContent(c.contentID, s1));
			Assert.IsTrue(Has(bcs.GetContentTheAudited(1, 7, 1), c.contentID));

			// 信息核批: the section's approver only; approve, then cancel the publishing.
			Assert.IsTrue(Has(bcs.GetContentTheChecked(8, 0), c.contentID));
			// User 7 is the reviewer, not the approver, so the approval query misses the item.
			Assert.IsFalse(Has(bcs.GetContentTheChecked(7, 0), c.contentID));
			dto.Check_Status = 1;
			Assert.AreEqual(1, bcs.UpdateCheckStatus(dto, "办公室"));
			Assert.IsTrue(Has(bcs.GetContentTheChecked(8, 1), c.contentID));
			// Check status 2 is the value set before UpdateCancelPublish.
			dto.Check_Status = 2;
			Assert.AreEqual(1, bcs.UpdateCancelPublish(dto));

			// Send back: shows on ModifyList (status 2).
			dto.Audit_Status = 2;
			// Audit status 2 sends the item back. GetContentTheBacked for author 1 and status 2
			// then lists it.
			Assert.AreEqual(1, bcs.UpdateBackStatus(dto));
			Assert.IsTrue(Has(bcs.GetContentTheBacked(1, 1, 2, 10, 1), c.contentID));

			// A placement that does not exist reports failure.
			dto.SubjectID = s2;
			// Content c has no placement in s2, so no row changes and the answer is 0.
			Assert.AreEqual(0, bcs.UpdateBackStatus(dto));
		}

		[Test]
		public void InfoOpen_OnlySectionsCodedUnderTheFlag()
		{
			// The root's code "1" equals PublicInfoFlag "1": a section under it is no disclosure section by that alone.
			int open = DBHelper.ExecuteInsert("insert into TB_SUBJECT (NAME, CODE, PARENTID) values ('m02公开目录', '1m02', @p)", "@p", s2);
			try
			{
				// PublicInfoFlag is 1 only inside this using block.
				using (new TestSettings("PublicInfoFlag", "1"))
				{
					// s1 sits under the root coded 1, but its own code does not begin with the
					// flag, so the expected answer is 0. open's code does, so 1.
					Assert.AreEqual("0", new DAOWeb_Subject().GetInfoBySubjectID(s1));
					Assert.AreEqual("1", new DAOWeb_Subject().GetInfoBySubjectID(open));
				}
			}
			finally
			{
				// Removed in finally, because TearDown deletes only s1 and s2 themselves.
				DBHelper.ExecuteNonQuery("delete from TB_SUBJECT where ID=@id", "@id", open);
			}
		}

		/// <summary>
		/// Scans the first table's contentID column row by row. An empty table gives false.
		/// </summary>
		static bool Has(DataSet ds, int contentID)
		{
			foreach (DataRow r in ds.Tables[0].Rows)
				if (Convert.ToInt32(r["contentID"]) == contentID)
					return true;
			return false;
		}

		[Test]
		public void ZTList_ThemesAndStyles()
		{
			DAOWeb_tb_Code dao = new DAOWeb_tb_Code();
			// Relies on rows already in the code table: at least one ZT and one WT, and ZT01 with
			// the name checked below.
			DataTable zt = dao.GetListByType("ZT").Tables[0];
			Assert.Greater(zt.Rows.Count, 0);
			Assert.IsTrue(zt.Columns.Contains("name") && zt.Columns.Contains("listcode"));
			Assert.Greater(dao.GetListByType("WT").Tables[0].Rows.Count, 0);
			Assert.AreEqual("综合政务", dao.GetNameByListCode("ZT01"));
		}
	}
}
