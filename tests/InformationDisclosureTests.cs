// Tests of information disclosure: code lists, public applications, fee / publish / update statistics, title-to-content.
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
	/// <summary>
	/// Instead of a shared setup, each test tags its rows with a fresh Tag and deletes them by id
	/// or section at its end. This lets queries that match by name count only this run's rows.
	/// </summary>
	[TestFixture]
	public class InformationDisclosureTests
	{
		static string Tag()
		{
			// The result is "m12" and the first 8 hex digits of a new GUID, 11 characters in all.
			return "m12" + Guid.NewGuid().ToString("N").Substring(0, 8);
		}

		DTOWeb_tb_Code Code(int parent, string name, int seq)
		{
			DTOWeb_tb_Code dto = new DTOWeb_tb_Code();
			// name, code and listcode all get the same text; parentid -1 is used for a top-level
			// entry.
			dto.name = name; dto.code = name; dto.listcode = name; dto.type = "T"; dto.parentid = parent; dto.sequence = seq;
			return dto;
		}

		[Test]
		public void CodeList_AddEditListTree()
		{
			DAOWeb_tb_Code dao = new DAOWeb_tb_Code();
			string tag = Tag();
			int parent = dao.Add(Code(-1, tag, 1));
			Assert.Greater(parent, 0);
			int a = dao.Add(Code(parent, tag + "机构", 2));
			int b = dao.Add(Code(parent, tag + "财政", 1));

			DTOWeb_tb_Code edit = dao.GetModel(a);
			Assert.AreEqual(parent, edit.parentid);
			edit.name = tag + "机构职能";
			Assert.AreEqual(1, dao.Update(edit));
			Assert.AreEqual(tag + "机构职能", dao.GetListByID(a));
			Assert.AreEqual(tag, dao.GetListByID(parent));

			DataSet tree = dao.GetListByParentID(parent);
			Assert.AreEqual(2, tree.Tables[0].Rows.Count);
			Assert.AreEqual(b, Convert.ToInt32(tree.Tables[0].Rows[0]["id"]), "ordered by sequence");
			int count;
			// count receives all 2 children whatever the page. The calls in these tests fit page
			// size 1 and page 2 for the arguments 1, 2, which gives the second row in sequence
			// order, a.
			DataSet page = dao.GetCodeListByParentid(1, 2, parent.ToString(), out count);
			Assert.AreEqual(2, count);
			Assert.AreEqual(a, Convert.ToInt32(page.Tables[0].Rows[0]["id"]));

			DBHelper.ExecuteNonQuery("delete from tb_Code where id in (@a, @b, @p)", "@a", a, "@b", b, "@p", parent);
		}

		[Test]
		public void CodeList_UpdateOfMissingIdFailsAndModelIsEmpty()
		{
			DAOWeb_tb_Code dao = new DAOWeb_tb_Code();
			DTOWeb_tb_Code dto = Code(-1, "无", 0);
			dto.id = -12345;
			// AddInfo shows 失败 when Update returns 0.
			Assert.AreEqual(0, dao.Update(dto));
			// A missing id gives a model with null fields rather than null, and GetListByID
			// answers "".
			Assert.IsNull(dao.GetModel(-12345).name);
			Assert.AreEqual("", dao.GetListByID(-12345));
		}

		int Apply(int isPerson, string ci, string co, string content, string time)
		{
			// A person application fills ci_name and a company one fills co_name; IsPerson is 1 or
			// 0 to match. The new id comes back from ExecuteInsert.
			return DBHelper.ExecuteInsert("insert into PublicApply (IsPerson, ci_name, ci_unit, co_name, ContentDepict, OfferMode, GetInfoMode, CreateTime) " +
				"values (@p, @ci, 'unit', @co, @c, '纸面;电子邮件', '邮寄', @t)", "@p", isPerson, "@ci", ci, "@co", co, "@c", content, "@t", DateTime.Parse(time));
		}

		[Test]
		public void PublicApply_ListQueryDetail()
		{
			DAOWeb_PublicApply dao = new DAOWeb_PublicApply();
			string tag = Tag();
			int a = Apply(1, tag + "张三", null, tag + "预算", "2001-03-05 10:00");
			int b = Apply(0, null, tag + "公司", tag + "环评", "2001-03-20 09:00");

			// The arguments are person name, company name, start date, end date, content and kind.
			// An empty string drops that filter, so the content tag alone finds both rows.
			Assert.AreEqual(2, dao.SelectByCI_NameAndCO_NameAndTimeAndContent("", "", "", "", tag, "").Tables[0].Rows.Count);
			DataSet person = dao.SelectByCI_NameAndCO_NameAndTimeAndContent(tag + "张", "", "2001-03-01", "2001-03-05", "", "1");
			// Row a was created at 10:00 on 2001-03-05 and still falls within an end date of
			// 2001-03-05.
			Assert.AreEqual(1, person.Tables[0].Rows.Count, "the end date counts whole");
			Assert.AreEqual(a, Convert.ToInt32(person.Tables[0].Rows[0]["id"]));
			// Kind "1" keeps person applications only, so company b drops out.
			Assert.AreEqual(0, dao.SelectByCI_NameAndCO_NameAndTimeAndContent("", tag + "公司", "", "", "", "1").Tables[0].Rows.Count);
			DataSet page = dao.SelectByCI_NameAndCO_NameAndTimeAndContent("", "", "", "", tag, "", 1, 1);
			Assert.AreEqual(1, page.Tables[0].Rows.Count);
			// Page size 1, page 1; b (03-20) comes before a (03-05).
			Assert.AreEqual(b, Convert.ToInt32(page.Tables[0].Rows[0]["id"]), "newest first");

			DataSet one = dao.GetPublicApplyByID(b);
			Assert.AreEqual(tag + "公司", one.Tables[0].Rows[0]["co_name"]);
			Assert.AreEqual(0, Convert.ToInt32(one.Tables[0].Rows[0]["IsPerson"]));
			// An unknown id gives an empty table, not null.
			Assert.AreEqual(0, dao.GetPublicApplyByID(-1).Tables[0].Rows.Count);

			DBHelper.ExecuteNonQuery("delete from PublicApply where id in (@a, @b)", "@a", a, "@b", b);
		}

		// A section with a fee, and articles in it (published or not) by the given author and department.
		int Subject(string name, decimal fee)
		{
			return DBHelper.ExecuteInsert("insert into TB_SUBJECT (NAME, CODE, PARENTID, Fee) values (@n, @n, 1, @f)", "@n", name, "@f", fee);
		}

		int Article(int subject, string authorId, string author, string dept, string created, int published)
		{
			// The title is the author plus the date, so every article gets a distinct title.
			// Check_Status carries the published flag, while Audit_Status is always 1.
			int id = DBHelper.ExecuteInsert("insert into Web_Content (TITLE, AuthorId, AuthorName, PublishDeptName, CREATETIME) values (@t, @aid, @a, @d, @c)",
				"@t", author + created, "@aid", authorId, "@a", author, "@d", dept, "@c", DateTime.Parse(created));
			DBHelper.ExecuteNonQuery("insert into Web_ContentSubject (ContentID, SubjectID, Audit_Status, Check_Status) values (@c, @s, 1, @p)",
				"@c", id, "@s", subject, "@p", published);
			return id;
		}

		void Clean(int subject)
		{
			// Content rows are reached through their link rows, so they must be deleted before
			// Web_ContentSubject, and the section last.
			DBHelper.ExecuteNonQuery("delete c from Web_Content c inner join Web_ContentSubject cs on cs.ContentID = c.contentID where cs.SubjectID = @s", "@s", subject);
			DBHelper.ExecuteNonQuery("delete from Web_ContentSubject where SubjectID = @s", "@s", subject);
			DBHelper.ExecuteNonQuery("delete from TB_SUBJECT where ID = @s", "@s", subject);
		}

		[Test]
		public void FeeStat_ListAndDetail()
		{
			string tag = Tag();
			int s = Subject(tag, 25.5m);
			try
			{
				Article(s, "9101", tag + "甲", tag, "2001-05-01", 1);
				Article(s, "9101", tag + "甲", tag, "2001-05-31 18:00", 1);
				Article(s, "9101", tag + "甲", tag, "2001-05-10", 0);
				Article(s, "9102", tag + "乙", tag, "2001-05-02", 1);
				Article(s, "9102", tag + "乙", tag, "2001-06-01", 1);
				FeeStatDao dao = new FeeStatDao();

				// Worked through: 9101 has three May articles, but the unpublished one on 05-10 is
				// dropped and the one at 05-31 18:00 is kept, giving 2 articles and 2 × 25.5 = 51.
				// For 9102, 05-02 counts and 06-01 is outside, giving 1.
				DataSet ds = dao.Select("2001-05-01", "2001-05-31", "9101, 9102");
				DataTable t = ds.Tables[0];
				Assert.AreEqual(2, t.Rows.Count);
				Assert.AreEqual(tag + "甲", t.Rows[0]["AuthorName"]);
				Assert.AreEqual(2, Convert.ToInt32(t.Rows[0]["InfoCount"]), "unpublished article not counted; end date whole");
				Assert.AreEqual(51m, Convert.ToDecimal(t.Rows[0]["FeeTotal"]));
				Assert.AreEqual(1, Convert.ToInt32(t.Rows[1]["InfoCount"]), "June is outside");
				Assert.AreEqual(1, dao.Select("2001-05-01", "2001-05-31", "9102").Tables[0].Rows.Count, "only the chosen authors");
				// The id list also works without a space. With page size 1 and page 2, 乙 is the
				// only row.
				DataSet page = dao.Select("2001-05-01", "2001-05-31", "9101,9102", 1, 2);
				Assert.AreEqual(tag + "乙", page.Tables[0].Rows[0]["AuthorName"]);

				// Empty dates drop the date filter, so both published 乙 articles are listed,
				// including the one from June.
				DataSet detail = dao.SelectByAuthorName(tag + "乙", "", "");
				Assert.AreEqual(2, detail.Tables[0].Rows.Count);
				Assert.AreEqual(tag, detail.Tables[0].Rows[0]["SubjectName"]);
				Assert.AreEqual(1, dao.SelectByAuthorName(tag + "乙", "", "", 1, 2).Tables[0].Rows.Count);
				Assert.AreEqual(1, dao.SelectByAuthorName(tag + "乙", "2001-05-01", "2001-05-31").Tables[0].Rows.Count, "FeeStatDetail keeps the list's date range: June is outside");
				// The dated result has one row, so page 2 of size 1 is empty.
				Assert.AreEqual(0, dao.SelectByAuthorName(tag + "乙", "2001-05-01", "2001-05-31", 1, 2).Tables[0].Rows.Count);
			}
			finally { Clean(s); }
		}

		[Test]
		public void PublishAndUpdateStat()
		{
			string tag = Tag();
			int s = Subject(tag, 3m);
			try
			{
				Article(s, "1", "a", tag, "2001-07-01", 1);
				Article(s, "1", "a", tag, "2001-07-03", 1);
				Article(s, "1", "a", tag, "2001-07-02", 0);
				Article(s, "1", "a", tag, "2001-08-01", 1);
				Busi_InfoStatic bll = new Busi_InfoStatic();

				// Worked through: July holds three articles of department tag, so SubmitCount is
				// 3. The two published ones give PublishCount 2 and Score 2 × fee 3 = 6. The
				// August article is outside.
				DataRow dept = Find(bll.GetPublishInfoStat("2001-07-01", "2001-07-31"), "DeptName", tag);
				Assert.AreEqual(3, Convert.ToInt32(dept["SubmitCount"]));
				Assert.AreEqual(2, Convert.ToInt32(dept["PublishCount"]));
				Assert.AreEqual(6m, Convert.ToDecimal(dept["Score"]));

				DataRow sub = Find(bll.GetUpdateInfoStat("2001-07-01", "2001-07-31"), "SubjectName", tag);
				// Only the published July articles count; the last one is dated 07-03, and the
				// unpublished 07-02 is ignored.
				Assert.AreEqual(2, Convert.ToInt32(sub["UpdateCount"]));
				Assert.AreEqual(new DateTime(2001, 7, 3), Convert.ToDateTime(sub["LastUpdateTime"]));
				DataRow none = Find(bll.GetUpdateInfoStat("2002-01-01", "2002-01-31"), "SubjectName", tag);
				Assert.AreEqual(0, Convert.ToInt32(none["UpdateCount"]), "a section without updates is still listed");
			}
			finally { Clean(s); }
		}

		static DataRow Find(DataSet ds, string column, string value)
		{
			// Values are compared as strings, and the first match is returned. Assert.Fail throws,
			// so the null below is never returned.
			foreach (DataRow r in ds.Tables[0].Rows)
				if (Convert.ToString(r[column]) == value)
					return r;
			Assert.Fail(value + " not in the statistics");
			return null;
		}

		[Test]
		public void TitleToContent()
		{
			string tag = Tag();
			int s = Subject(tag, 0m);
			int ti = DBHelper.ExecuteInsert("insert into TB_TITLE (TI_NAME, TI_CONTENT, TI_SEQUENCE, TI_PUBLISHTIME, TI_DELETEFLAG) values (@n, '正文', 3, '2001-09-09', '1')", "@n", tag);
			try
			{
				// InfoOpenToContent?opp=2: the title fills the form, the article is added to the section and the title marked.
				DAOWeb_TB_Title daoTitle = new DAOWeb_TB_Title();
				DTOWeb_TB_TITLE title = daoTitle.GetModel(ti);
				Assert.AreEqual(tag, title.TI_NAME);
				DTOWeb_Content c = new DTOWeb_Content();
				c.TITLE = title.TI_NAME; c.CONTENT = title.TI_CONTENT; c.SEQUENCE = title.TI_SEQUENCE;
				c.CREATETIME = DateTime.Parse(title.TI_PUBLISHTIME); c.StartTIME = c.CREATETIME; c.EndTIME = new DateTime(2050, 1, 1);
				c.SEQUENCEDate = c.CREATETIME; c.UIWebDate = c.CREATETIME; c.UpdateTime = DateTime.Now; c.INSERTTIME = DateTime.Now;
				c.MainTitleSize = 3; c.SubTitleSize = 2; c.AuthorId = "1"; c.AuthorName = "admin";
				// The section is passed as an id string, with an empty ArrayList as the last
				// argument; 1 means the content was inserted.
				Assert.AreEqual(1, new Busi_Content().InsertContent(c, s.ToString(), new ArrayList()));
				Assert.AreEqual(1, daoTitle.UpdateDeleteflag(ti.ToString(), "0"));
				Assert.AreEqual("0", Convert.ToString(DBHelper.ExecuteScalar("select TI_DELETEFLAG from TB_TITLE where TI_ID = @id", "@id", ti)));
				Assert.AreEqual(tag, Convert.ToString(DBHelper.ExecuteScalar(
					"select c.TITLE from Web_Content c inner join Web_ContentSubject cs on cs.ContentID = c.contentID where cs.SubjectID = @s", "@s", s)));
			}
			finally
			{
				// Clean removes the content through the section; the title has no section, so it
				// is deleted by id.
				Clean(s);
				DBHelper.ExecuteNonQuery("delete from TB_TITLE where TI_ID = @id", "@id", ti);
			}
		}
	}
}
