// Tests of the government information catalogue, its texts, statistics and the full-text index through the DAOs and classes their pages call.
using System;
using System.Configuration;
using System.Data;
using System.IO;
using DataAccess;
using DataBase;
using DataCommon;
using NUnit.Framework;

namespace Tests
{
	[TestFixture]
	public class InformationCatalogueTests
	{
		/// <summary>
		/// SetUp gives this a fresh value for each test. Every model, entry and text name starts
		/// with it, so TearDown removes only this test's rows by a LIKE prefix.
		/// </summary>
		string tag;

		[SetUp]
		public void SetUp()
		{
			tag = "M11T" + Guid.NewGuid().ToString("N").Substring(0, 8);
		}

		[TearDown]
		public void TearDown()
		{
			// Attachments go first because they are found through the ids of the texts, and the
			// next statement deletes those texts.
			DBHelper.ExecuteNonQuery("delete from TB_INFOATTACH where IN_ID in (select IN_ID from TB_INFO where IN_TITLE like @t)", "@t", tag + "%");
			DBHelper.ExecuteNonQuery("delete from TB_INFO where IN_TITLE like @t", "@t", tag + "%");
			DBHelper.ExecuteNonQuery("delete from TB_TITLE where TI_NAME like @t", "@t", tag + "%");
			DBHelper.ExecuteNonQuery("delete from TB_TITLEMODEL where TM_NAME like @t", "@t", tag + "%");
		}

		/// <summary>
		/// Arguments after the SQL are passed to ExecuteScalar as parameter name and value pairs,
		/// and the single result is converted to int.
		/// </summary>
		static int Scalar(string sql, params object[] args)
		{
			return Convert.ToInt32(DBHelper.ExecuteScalar(sql, args));
		}

		/// <summary>
		/// Add's result is only checked against 1, so the new id is read back as the highest TM_ID
		/// with this unique name.
		/// </summary>
		int AddModel(string name, int upper)
		{
			DTOWeb_TB_TITLEMODEL dto = new DTOWeb_TB_TITLEMODEL();
			dto.TM_NAME = tag + name;
			dto.TM_UPPERID = upper;
			dto.TM_CODE = name;
			dto.TM_SEQUENCE = 1;
			dto.TM_DELETEFLAG = "1";
			Assert.AreEqual(1, new DAOWeb_TB_TITLEMODEL().Add(dto));
			return Scalar("select max(TM_ID) from TB_TITLEMODEL where TM_NAME = @n", "@n", tag + name);
		}

		/// <summary>
		/// ownerDept 0 gives kind 1 and any other department gives kind 2. The code is set equal to
		/// the name so entries can be looked up by code. Each entry starts with 3 reads, which the
		/// read sum in the statistics test adds up.
		/// </summary>
		int AddTitle(string name, int upper, int tmId, int ownerDept)
		{
			DTOWeb_TB_TITLE dto = new DTOWeb_TB_TITLE();
			dto.TI_NAME = tag + name;
			dto.TI_UPPERID = upper;
			dto.TM_ID = tmId;
			dto.TI_CODE = tag + name;
			dto.TI_PUBLISHTIME = "2026-01-05";
			dto.TI_CREATETIME = new DateTime(2026, 1, 5);
			dto.TI_KIND = ownerDept == 0 ? "1" : "2";
			dto.TI_OWNERDTID = ownerDept;
			dto.TI_DELETEFLAG = "1";
			dto.TI_NEEDAUDIT = "0";
			dto.TI_BROWSENUM = 3;
			Assert.AreEqual(1, new DAOWeb_TB_Title().Add(dto), "AddTitle reports success only when Add answers 1");
			return Scalar("select max(TI_ID) from TB_TITLE where TI_NAME = @n", "@n", tag + name);
		}

		/// <summary>
		/// Add returns a DataSet, and the first cell of its first row holds the new IN_ID.
		/// </summary>
		int AddInfo(string title, int tiId, int tmId, int dept)
		{
			DTOWeb_TB_Info dto = new DTOWeb_TB_Info();
			dto.IN_TITLE = tag + title;
			dto.TI_ID = tiId;
			dto.TM_ID = tmId;
			dto.IN_SHOWTIME = "2026-01-06";
			dto.IN_INPUTTIME = DateTime.Now;
			dto.IN_PUBLISHTIME = DateTime.Now;
			dto.IN_PUBLISHDTID = dept;
			dto.IN_CONTENT = "<p>正文 " + title + "</p>";
			DataSet ds = new DAOWeb_TB_Info().Add(dto);
			Assert.IsTrue(Common.PublicMethod.isDSExists(ds), "AddInfo reads the new id from the first row");
			return Convert.ToInt32(ds.Tables[0].Rows[0][0]);
		}

		[Test]
		public void TitleModels_AddEditListDelete()
		{
			DAOWeb_TB_TITLEMODEL dao = new DAOWeb_TB_TITLEMODEL();
			DataTable uppers = dao.insertDropDownList().Tables[0];
			Assert.IsTrue(uppers.Select("tm_id = 1").Length == 1, "the seeded top model is offered as parent");
			Assert.AreEqual(0, Convert.ToInt32(uppers.Rows[0]["tm_id"]), "the top level itself comes first, so a top-level model can be added and stays on top when edited");
			// Two children under one new top model. The counts and pages below filter on
			// tm_upperid, so other models already in the table are not counted.
			int top = AddModel("顶级", 0);
			int a = AddModel("附件", top);
			int b = AddModel("正文", top);

			string where = "and tm_upperid=" + top;
			Assert.AreEqual(2, dao.GetAllCount(where));
			// Arguments 1 and 2 give the second page of one row, which still holds one of the two
			// children.
			Assert.AreEqual(1, dao.SelectViewBySortID(1, 2, where).Tables[0].Rows.Count, "second page of one");
			// Both children were added with sequence 1. Giving b sequence 0 makes it the first row
			// of a 20-row page, so the list sorts by ascending sequence.
			dao.UpdateOrder(b.ToString(), "0");
			Assert.AreEqual(b, Convert.ToInt32(dao.SelectViewBySortID(20, 1, where).Tables[0].Rows[0]["TM_ID"]));

			// The loaded DTO is edited and saved whole through Update, then both changed fields
			// are read back.
			DTOWeb_TB_TITLEMODEL dto = dao.GetModel(a);
			Assert.AreEqual(top, dto.TM_UPPERID);
			dto.TM_NAME = tag + "附件下载";
			dto.TM_SEQUENCE = 7;
			Assert.AreEqual(1, dao.Update(dto));
			Assert.AreEqual(tag + "附件下载", dao.GetModel(a).TM_NAME);
			Assert.AreEqual(7, dao.GetModel(a).TM_SEQUENCE);

			// 3 is the top model plus its two children, removed in one call. After that, GetModel
			// answers null for b.
			Assert.AreEqual(3, dao.DeleteTitle(top), "a model goes with its sub-models");
			Assert.IsNull(dao.GetModel(b));
		}

		[Test]
		public void Titles_AddEditListTreeDelete()
		{
			DAOWeb_TB_Title dao = new DAOWeb_TB_Title();
			// c2 belongs to department 131, so it is kind 2, while the root and c1 are kind 1.
			int model = AddModel("目录模板", 0);
			int root = AddTitle("根", 0, model, 0);
			int c1 = AddTitle("子一", root, model, 0);
			int c2 = AddTitle("子二", root, model, 131);

			string where = "and ti_upperid=" + root;
			Assert.AreEqual(2, dao.GetAllCount(where));
			// A sequence of -1 puts c2 ahead of c1, which gives the first row of the list.
			dao.UpdateOrder(c2.ToString(), "-1");
			DataTable page = dao.SelectViewBySortID(20, 1, where).Tables[0];
			Assert.AreEqual(c2, Convert.ToInt32(page.Rows[0]["ti_id"]), "the list follows the saved order");
			// GetByID lists the children of the entry it is given, and GetID returns the entry
			// itself.
			DataTable tree = dao.GetByID(root.ToString()).Tables[0];
			Assert.AreEqual(2, tree.Rows.Count, "the tree dialogs open an entry's children");
			Assert.AreEqual(tag + "根", dao.GetID(root.ToString()).Tables[0].Rows[0]["ti_name"]);
			Assert.IsTrue(dao.ddlModel().Tables[0].Select("tm_id = " + model).Length == 1);

			// Only the date part of TI_CREATETIME is compared, because Update must leave the value
			// AddTitle set.
			DTOWeb_TB_TITLE dto = dao.GetModel(c1);
			dto.TI_NAME = tag + "子一改";
			dto.TI_UPPERID = root;
			Assert.AreEqual(1, dao.Update(dto));
			Assert.AreEqual(tag + "子一改", dao.GetModel(c1).TI_NAME);
			Assert.AreEqual(new DateTime(2026, 1, 5), dao.GetModel(c1).TI_CREATETIME.Date, "saving keeps the creation time");

			// This text sits two levels below the root. DeleteTitle(root) answers 1, yet the two
			// checks after it show the children and the text gone as well.
			int info = AddInfo("根下信息", c1, model, 131);
			Assert.AreEqual(1, dao.DeleteTitle(root));
			Assert.AreEqual(0, Scalar("select count(*) from TB_TITLE where TI_ID in (@a, @b, @c)", "@a", root, "@b", c1, "@c", c2));
			Assert.AreEqual(0, Scalar("select count(*) from TB_INFO where IN_ID = @i", "@i", info), "an entry goes with the texts filed under it");
		}

		[Test]
		public void Infos_AddAttachEditPublishListDelete()
		{
			DAOWeb_TB_Info dao = new DAOWeb_TB_Info();
			DAOWeb_TB_InfoAttach attach = new DAOWeb_TB_InfoAttach();
			// The entry uses the top model, so ddlmodel's list of sub-models holds exactly sub.
			int top = AddModel("信息模板", 0);
			int sub = AddModel("正文", top);
			int title = AddTitle("信息目录", 0, top, 0);

			DataTable models = ((DataSet)new WebUI.Common.AjaxMethod().ddlmodel(title)).Tables[0];
			Assert.AreEqual(1, models.Rows.Count, "the add page offers the sub-models of the entry's model");
			Assert.AreEqual(sub, Convert.ToInt32(models.Rows[0]["tm_id"]));

			// Two texts of department 140, both carrying the tag, are the rows the publish list
			// below must count.
			int a = AddInfo("甲", title, sub, 140);
			int b = AddInfo("乙", title, sub, 140);
			DTOWeb_TB_InfoAttach file = new DTOWeb_TB_InfoAttach();
			file.IN_ID = a;
			file.IA_NAME = "说明";
			file.IA_FILENAME = "readme.txt";
			// IA_PATH gets the current time as text. The bytes in IA_CONTENT must come back
			// unchanged from selectIA_ID.
			file.IA_PATH = DateTime.Now.ToString();
			file.IA_CONTENT = new byte[] { 65, 66, 67 };
			// Add answers the new attachment id. Exists answers 1 while text a has an attachment
			// and 0 after DeleteIN_ID.
			int iaId = attach.Add(file);
			Assert.AreEqual(1, attach.Exists(a));
			Assert.AreEqual("readme.txt", attach.selectIN_ID(a).Tables[0].Rows[0]["IA_FILENAME"]);
			Assert.AreEqual(new byte[] { 65, 66, 67 }, (byte[])attach.selectIA_ID(iaId).Tables[0].Rows[0]["IA_CONTENT"], "the download page reads the stored file");

			// The department in Dt_ID and the text search in Searchto are set as properties before
			// counting. Changing Dt_ID alone changes the count from 2 to 0.
			dao.Dt_ID = "140";
			dao.Searchto = tag;
			Assert.AreEqual(2, dao.GetAllCount(), "the publish list shows the department's texts");
			DataTable list = dao.SelectViewBySortID(20, 1).Tables[0];
			Assert.AreEqual(tag + "信息目录", list.Rows[0]["TI_NAME"]);
			dao.Dt_ID = "141";
			Assert.AreEqual(0, dao.GetAllCount(), "another department does not see them");

			// b is edited and saved through Update, and a's order is set through UpdateOrder. Each
			// reports 1 row changed.
			DTOWeb_TB_Info dto = dao.GetModel(b);
			dto.IN_TITLE = tag + "乙改";
			dto.IN_SEQUENCE = 3;
			Assert.AreEqual(1, dao.Update(dto));
			Assert.AreEqual(tag + "乙改", dao.GetModel(b).IN_TITLE);
			Assert.AreEqual(1, dao.UpdateOrder(a.ToString(), "9"));

			// The attachment is removed before its text.
			Assert.AreEqual(1, attach.DeleteIN_ID(a));
			Assert.AreEqual(0, attach.Exists(a));
			Assert.AreEqual(1, dao.Delete(a));
			Assert.IsNull(dao.GetModel(a));
		}

		[Test]
		public void Statistics_CountEntriesAndTextsByDepartment()
		{
			// One root with a child in department 131 and a child in 132. The counts below are of
			// the root's children by department and creation time, and department "0" stands for
			// all of them.
			DAOWeb_TB_Title dao = new DAOWeb_TB_Title();
			int top = AddModel("统计模板", 0);
			int root = AddTitle("统计根", 0, top, 0);
			AddTitle("统计子一", root, top, 131);
			AddTitle("统计子二", root, top, 132);
			Assert.AreEqual("2", dao.GetTitleCount(root, "0", "2026-01-01", "2026-01-31"), "NumList: all departments");
			Assert.AreEqual("1", dao.GetTitleCount(root, "131", "2026-01-01", "2026-01-31"), "NumList: one department");
			Assert.AreEqual("0", dao.GetTitleCount(root, "0", "2026-02-01", "2026-02-28"), "NumList: outside the dates");
			// Each entry was added with 3 reads, and the two children add up to the 6 expected
			// here, over a range that takes in their creation time.
			Assert.AreEqual("6", dao.GetTitleNumCount(root, "0", "1900-01-01", "2026-12-31"), "SkimList adds up the reads");
			// The lookup is by entry code, which AddTitle set equal to the name. The root has one
			// child in department 132.
			Assert.AreEqual(1, dao.GetNumCount(tag + "统计根", "132", "2026-01-01", "2026-01-31"), "GovMessageBrowseList by entry code");

			// The text is input now, so it falls inside the yesterday-to-today range set on jk
			// below.
			AddInfo("统计信息", root, top, 131);
			DAOWeb_JK jk = new DAOWeb_JK();
			// ToShortDateString formats with the current culture.
			jk.Start_Time = DateTime.Now.AddDays(-1).ToShortDateString();
			jk.End_Time = DateTime.Now.ToShortDateString();
			Assert.AreEqual(1, jk.GetAllCount(tag + "统计根", "131"), "GovMessageList counts the department's texts");
			Assert.AreEqual(0, jk.GetAllCount_file(tag + "统计根", "131"), "a text without a file is no document");
		}

		[Test]
		public void Departments_ListedForTheSearch()
		{
			// Relies on seeded department rows: at least ten, including id 132.
			DataTable depts = new DAOWeb_DeptInfo().GetDropList().Tables[0];
			Assert.IsTrue(depts.Rows.Count >= 10);
			Assert.AreEqual("区民政局", depts.Select("DT_ID = 132")[0]["DT_NAME"]);
		}

		[Test]
		public void FullTextIndex_CreateUpdateDeleteAndRebuild()
		{
			// The folder is unique to each run, so no index exists yet and the first delete finds
			// nothing.
			string dir = Path.Combine(Path.GetTempPath(), "m11index-" + Guid.NewGuid().ToString("N"));
			// System.Web, once it runs (the log's folder is mapped through it), moves Mono to the web configuration: let it run first.
			Assert.IsNotNull(Common.HtmlGenerate.StaticPage.MapDir("x"));
			// Disposed in the finally block, whether or not an assertion fails.
			TestSettings settings = new TestSettings("ContentIndexDir", dir, "IndexLogPath", dir + ".log", "ISALL", "true");
			try
			{

				Admin.admin.IndexManager.IndexManager index = new Admin.admin.IndexManager.IndexManager();
				Assert.AreEqual(0, index.deleteIndexById("1"), "nothing to delete before the index exists");
				DTOWeb_IndexModel one = new DTOWeb_IndexModel();
				one.INDEX_ID = "1";
				one.INDEX_TITLE = "公告";
				one.INDEX_CONTENT = "<b>区图书馆</b>&nbsp;闭馆";
				one.INDEX_CREATETIME = "2026-01-05";
				Assert.AreEqual(1, index.CreateAnIndex(one));
				// Reusing the DTO with id 2 adds a second document. Updating id 2 then keeps the
				// count at 2.
				one.INDEX_ID = "2";
				Assert.AreEqual(1, index.CreateAnIndex(one));
				Assert.AreEqual(2, Docs(dir));
				Assert.AreEqual(1, index.updateIndex(one));
				Assert.AreEqual(2, Docs(dir), "an update replaces the entry");
				Assert.AreEqual(0, index.deleteIndexById("1"));
				Assert.AreEqual(1, Docs(dir));

				int title = AddTitle("索引目录", 0, 0, 0);
				AddInfo("索引信息", title, 0, 131);
				// Counted after adding one text, so texts is at least 1. Document 2 from above
				// stays beside the rebuilt texts, giving 1 + texts.
				int texts = Scalar("select count(*) from TB_INFO");
				index.Indexing();
				Assert.AreEqual(1 + texts, Docs(dir), "the rebuild takes in every text of the catalogue");
				StringAssert.Contains("索引创建成功", File.ReadAllText(dir + ".log"));
				index.Indexing();
				Assert.AreEqual(1 + texts, Docs(dir), "a second rebuild replaces the texts, not adds them again");
				// Removing the index files leaves an empty folder. The rebuild then holds the
				// texts alone, without document 2.
				foreach (string file in Directory.GetFiles(dir)) File.Delete(file);
				index.Indexing();
				Assert.AreEqual(texts, Docs(dir), "an empty index folder is indexed too");
			}
			finally
			{
				settings.Dispose();
				if (Directory.Exists(dir)) Directory.Delete(dir, true);
				if (File.Exists(dir + ".log")) File.Delete(dir + ".log");
			}
		}

		static int Docs(string dir)
		{
			// false opens the existing index instead of creating a new one, so this needs an index
			// already in dir.
			Lucene.Net.Index.IndexWriter w = new Lucene.Net.Index.IndexWriter(dir, new Lucene.Net.Analysis.Standard.StandardAnalyzer(), false);
			try
			{
				// Optimize merges the segments and drops deleted documents, so deleted or replaced
				// entries are not counted by DocCount.
				w.Optimize();
				return w.DocCount();
			}
			finally
			{
				// Closing in finally releases the index's write lock even if counting throws, so
				// the next writer can open the folder.
				w.Close();
			}
		}
	}
}
