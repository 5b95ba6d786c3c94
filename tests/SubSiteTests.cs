// Tests of sub-sites, site templates, template sorts, sub-site templates and their back-ups through the DAOs their pages call.
using System;
using System.Data;
using Common;
using DataAccess;
using DataBase;
using DataCommon;
using DataCommon.SearchModel;
using NUnit.Framework;

namespace Tests
{
	/// <summary>
	/// There is no SetUp or TearDown. Each test makes its rows distinct through Unique and deletes
	/// them itself, so the tests can share a database that already holds other data.
	/// </summary>
	[TestFixture]
	public class SubSiteTests
	{
		/// <summary>
		/// Returns the prefix followed by the first 8 hex digits of a GUID. For example, "tpl"
		/// becomes an 11-character name.
		/// </summary>
		private static string Unique(string prefix)
		{
			return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
		}

		/// <summary>
		/// InsertSiteTemplateExchange returns the number of affected rows, not the new id. The id
		/// is therefore read back as the largest ID with the unique name.
		/// </summary>
		private static int NewSiteTemplate(string name)
		{
			DTOWeb_SitTemplateExchange dto = new DTOWeb_SitTemplateExchange();
			dto.Name = name;
			dto.MainPageHtml = "/" + name + "/index.html";
			dto.ListPageHtml = "/" + name + "/list.html";
			dto.DetailPageHtml = "/" + name + "/detail.html";
			// A fixed date lets the test compare AddTime exactly once the time part is formatted
			// away.
			dto.AddTime = new DateTime(2024, 1, 31);
			dto.Memo = "memo " + name;
			Assert.AreEqual(1, new DAOWeb_SitTemplateExchange().InsertSiteTemplateExchange(dto));
			return Convert.ToInt32(DBHelper.ExecuteScalar("select max(ID) from TB_SitTemplateExchange where Name = @n", "@n", name));
		}

		[Test]
		public void SiteTemplateAddEditListDelete()
		{
			DAOWeb_SitTemplateExchange dao = new DAOWeb_SitTemplateExchange();
			string name = Unique("tpl");
			int id = NewSiteTemplate(name);
			// EditSiteTemplateInfo reads the row by position: 1 Name, 2..4 pages, 5 AddTime, 6 Memo
			object[] row = dao.SelectSiteTemplateBySiteTemplateID(id).Tables[0].Rows[0].ItemArray;
			Assert.AreEqual(name, row[1]);
			Assert.AreEqual("/" + name + "/list.html", row[3]);
			// Formatting as yyyy-MM-dd drops the time of day that the stored value carries.
			Assert.AreEqual("2024-01-31", string.Format("{0:yyyy-MM-dd}", row[5]));
			Assert.AreEqual("memo " + name, row[6]);

			DTOWeb_SitTemplateExchange dto = new DTOWeb_SitTemplateExchange();
			dto.ID = id;
			dto.Name = name + "x";
			dto.MainPageHtml = "/m.html";
			dto.ListPageHtml = "/l.html";
			dto.DetailPageHtml = "/d.html";
			dto.AddTime = new DateTime(2024, 2, 1);
			dto.Memo = "";
			// Update finds the row by dto.ID and reports one affected row.
			Assert.AreEqual(1, dao.Update(dto));
			Assert.AreEqual(name + "x", dao.SelectSiteTemplateBySiteTemplateID(id).Tables[0].Rows[0]["Name"]);

			// newest first, so the new template is on page 1
			Assert.AreEqual(id, Convert.ToInt32(dao.SelectBySortId(10, 1).Tables[0].Rows[0]["ID"]));
			// The first delete removes one row. The lookup then returns an empty table.
			Assert.AreEqual(1, dao.DeleteSiteTemplate(id));
			Assert.AreEqual(0, dao.SelectSiteTemplateBySiteTemplateID(id).Tables[0].Rows.Count);
		}

		[Test]
		public void SiteAddFromTemplateEditListDelete()
		{
			string tplName = Unique("tpl");
			int tplId = NewSiteTemplate(tplName);
			DAOWeb_SitExchange dao = new DAOWeb_SitExchange();
			// AddSiteInfo: the drop-down lists the site templates, picking one fills the three page addresses
			DataTable names = dao.GetSitExchangeName().Tables[0];
			// The name is placed inside the Select filter string. Unique produces only letters and
			// hex digits, so no quote can break the filter.
			Assert.AreEqual(1, names.Select("ID = " + tplId + " and Name = '" + tplName + "'").Length);
			// The three page addresses come back in the order main, list, detail at positions 0, 1
			// and 2.
			object[] html = dao.GetSitExchangeHtml(tplId).Tables[0].Rows[0].ItemArray;
			Assert.AreEqual("/" + tplName + "/index.html", html[0]);
			Assert.AreEqual("/" + tplName + "/detail.html", html[2]);

			DTOWeb_SitExchange dto = new DTOWeb_SitExchange();
			dto.Name = tplName;
			dto.MainPageHtml = html[0].ToString();
			dto.ListPageHtml = html[1].ToString();
			dto.DetailPageHtml = html[2].ToString();
			dto.Domain = "www.example.org";
			dto.DirPath = "sites/a";
			dto.ColumnRootId = 12;
			dto.AddTime = new DateTime(2024, 3, 1);
			dto.AddUserName = "admin";
			dto.Memo = "site memo";
			Assert.AreEqual(1, dao.InsertSiteExchange(dto));
			// The insert does not return the id. The first row of a newest-first page is therefore
			// taken as the new site.
			int id = Convert.ToInt32(dao.SelectBySortId(10, 1).Tables[0].Rows[0]["ID"]);

			// EditSiteInfo reads by position: 1 Name, 5 Domain, 6 DirPath, 7 ColumnRootId, 9 AddUserName, 10 Memo
			object[] row = dao.SelectSiteBySiteID(id).Tables[0].Rows[0].ItemArray;
			Assert.AreEqual(tplName, row[1]);
			Assert.AreEqual("www.example.org", row[5]);
			Assert.AreEqual("sites/a", row[6]);
			Assert.AreEqual(12, Convert.ToInt32(row[7]));
			Assert.AreEqual("admin", row[9]);
			Assert.AreEqual("site memo", row[10]);

			dto.ID = id;
			dto.Domain = "sub.example.org";
			// Name is changed in the DTO, but Update does not write it, as the assertion on Name
			// below shows.
			dto.Name = "not changed by edit";
			Assert.AreEqual(1, dao.Update(dto));
			DataRow changed = dao.SelectSiteBySiteID(id).Tables[0].Rows[0];
			Assert.AreEqual("sub.example.org", changed["Domain"]);
			Assert.AreEqual(tplName, changed["Name"]);

			int all = dao.GetAllSitExchange().Tables[0].Rows.Count;
			// The page size caps the rows returned. A size larger than the total returns every
			// site.
			Assert.LessOrEqual(dao.SelectBySortId(1, 1).Tables[0].Rows.Count, 1);
			Assert.AreEqual(all, dao.SelectBySortId(all + 5, 1).Tables[0].Rows.Count);

			Assert.AreEqual(1, dao.DeleteSite(id));
			// Deleting an id that is already gone affects 0 rows and does not throw.
			Assert.AreEqual(0, dao.DeleteSite(id));
			new DAOWeb_SitTemplateExchange().DeleteSiteTemplate(tplId);
		}

		/// <summary>
		/// Add fills TemplateSortId on the DTO it is given, and the callers use that id straight
		/// away. Every sort here has SEQUENCE 2.
		/// </summary>
		private static DTOWeb_TB_TemplateSort NewSort(int upperId, string code, int isPublic)
		{
			DTOWeb_TB_TemplateSort sort = new DTOWeb_TB_TemplateSort();
			sort.Name = "sort " + code;
			sort.Code = code;
			sort.UpperId = upperId;
			sort.SEQUENCE = 2;
			sort.IsPublic = isPublic;
			sort.CreateTime = DateTime.Now;
			sort.CreateUserName = "admin";
			Assert.AreEqual(1, new DAOWeb_TB_TemplateSort().Add(sort));
			return sort;
		}

		[Test]
		public void TemplateSortAddEditListTreeDelete()
		{
			DAOWeb_TB_TemplateSort dao = new DAOWeb_TB_TemplateSort();
			// the trees start from the one sort under 0 (seeded as sort 1)
			DataTable top = dao.SelectByParentId(0).Tables[0];
			Assert.AreEqual(1, Convert.ToInt32(top.Rows[0]["TemplateSortId"]));

			string code = Unique("s");
			DTOWeb_TB_TemplateSort parent = NewSort(1, code, 1);
			Assert.IsTrue(dao.IsExitCode(code));
			// The code check matches the whole code, so adding a suffix to an existing code does
			// not count as a match.
			Assert.IsFalse(dao.IsExitCode(code + "none"));
			DTOWeb_TB_TemplateSort pub = NewSort(parent.TemplateSortId, code + "a", 1);
			DTOWeb_TB_TemplateSort hidden = NewSort(parent.TemplateSortId, code + "b", 0);

			// SelectByParentId lists both children, whether or not they are public.
			Assert.AreEqual(2, dao.SelectByParentId(parent.TemplateSortId).Tables[0].Rows.Count);
			// GetNameByUpperId returns the sort whose own id is given, here the parent.
			Assert.AreEqual("sort " + code, dao.GetNameByUpperId(parent.TemplateSortId).Tables[0].Rows[0]["Name"]);

			// TemplateSortList: public sorts under the parent, paged, with the count
			SearchTemplateSort search = new SearchTemplateSort();
			search.UpperID = parent.TemplateSortId.ToString();
			search.IsPublic = "1";
			search.IsGetRecordCount = true;
			search.IsPagination = true;
			search.CurrentPage = 1;
			search.PageSize = 10;
			DataTable page = dao.GetTB_TemplateSortListPage(search).Tables[0];
			// The hidden sort (IsPublic 0) is left out of the count.
			Assert.AreEqual(1, search.RecordCount);
			Assert.AreEqual(pub.TemplateSortId, Convert.ToInt32(page.Rows[0]["TemplateSortId"]));

			DTOWeb_TB_TemplateSort edit = dao.GetModel(hidden.TemplateSortId);
			edit.IsPublic = 1;
			edit.Name = "renamed";
			edit.UpdateUserName = "admin";
			edit.UpdateTime = DateTime.Now;
			Assert.AreEqual(1, dao.Update(edit));
			Assert.AreEqual("renamed", dao.GetModel(hidden.TemplateSortId).Name);

			edit.SEQUENCE = 0;
			// SEQUENCE 0 sorts before the other child's 2, so the renamed sort now comes first.
			Assert.AreEqual(1, dao.UpdateTB_TemplateSortSequence(edit));
			// RecordCount is refilled by each call, so this call updates the count checked on the
			// next line.
			dao.GetTB_TemplateSortListPage(search);
			Assert.AreEqual(2, search.RecordCount);
			Assert.AreEqual(hidden.TemplateSortId, Convert.ToInt32(dao.GetTB_TemplateSortListPage(search).Tables[0].Rows[0]["TemplateSortId"]));

			search.CurrentPage = 2;
			search.PageSize = 1;
			// With one row per page, page 2 holds the second sort in sequence order.
			Assert.AreEqual(pub.TemplateSortId, Convert.ToInt32(dao.GetTB_TemplateSortListPage(search).Tables[0].Rows[0]["TemplateSortId"]));

			dao.Delete(pub.TemplateSortId);
			dao.Delete(hidden.TemplateSortId);
			// The children are deleted first. The parent's delete then reports one row, and
			// GetModel returns null for its id.
			Assert.AreEqual(1, dao.Delete(parent.TemplateSortId));
			Assert.IsNull(dao.GetModel(parent.TemplateSortId));
		}

		/// <summary>
		/// Add fills Templatid on the DTO. Every template here is public and has SEQUENCE 1.
		/// </summary>
		private static DTOWeb_TB_SubWebSiteTemplate NewTemplate(int sortId, string code, string content)
		{
			DTOWeb_TB_SubWebSiteTemplate dto = new DTOWeb_TB_SubWebSiteTemplate();
			dto.TemplatName = "template " + code;
			dto.TemplateSortId = sortId;
			dto.TemplatContent = content;
			dto.SEQUENCE = 1;
			dto.IsPublic = 1;
			dto.code = code;
			dto.CreateTime = DateTime.Now;
			dto.CreateUserName = "admin";
			Assert.AreEqual(1, new DAOWeb_TB_SubWebSiteTemplate().Add(dto));
			return dto;
		}

		[Test]
		public void TemplateAddEditListInSortDelete()
		{
			DAOWeb_TB_SubWebSiteTemplate dao = new DAOWeb_TB_SubWebSiteTemplate();
			string code = Unique("t");
			DTOWeb_TB_TemplateSort sort = NewSort(1, code, 1);
			DTOWeb_TB_SubWebSiteTemplate a = NewTemplate(sort.TemplateSortId, code + "a", "<p>{$List}</p>");
			DTOWeb_TB_SubWebSiteTemplate b = NewTemplate(sort.TemplateSortId, code + "b", "<p>b</p>");
			Assert.Greater(a.Templatid, 0);
			Assert.IsTrue(dao.IsExitCode(code + "a"));

			SearchTemplate search = new SearchTemplate();
			search.TemplateSortId = sort.TemplateSortId.ToString();
			search.IsPublic = "1";
			search.IsGetRecordCount = true;
			search.IsPagination = true;
			search.CurrentPage = 1;
			search.PageSize = 10;
			dao.GetTB_SubWebSiteTemplateListPage(search);
			// RecordCount is declared on BaseSearch, which SearchTemplate is cast to here.
			Assert.AreEqual(2, (search as BaseSearch).RecordCount);

			DTOWeb_TB_SubWebSiteTemplate edit = dao.GetModel(b.Templatid);
			edit.SEQUENCE = 0;
			// Lowering b's SEQUENCE to 0 moves it ahead of a in SelectByTemplateSortId.
			Assert.AreEqual(1, dao.UpdateTB_SubWebSiteTemplateSequence(edit));
			DataTable inSort = dao.SelectByTemplateSortId(sort.TemplateSortId).Tables[0];
			Assert.AreEqual(code + "b", inSort.Rows[0]["code"]);
			Assert.AreEqual("template " + code + "a", inSort.Rows[1]["TemplatName"]);

			edit.TemplatContent = "<p>b2</p>";
			edit.UpdateUserName = "admin";
			edit.UpdateTime = DateTime.Now;
			Assert.AreEqual(1, dao.Update(edit));
			Assert.AreEqual("<p>b2</p>", dao.GetModel(b.Templatid).TemplatContent);

			Assert.AreEqual(1, dao.Delete(a.Templatid));
			Assert.AreEqual(1, dao.Delete(b.Templatid));
			Assert.AreEqual(0, dao.SelectByTemplateSortId(sort.TemplateSortId).Tables[0].Rows.Count);
			new DAOWeb_TB_TemplateSort().Delete(sort.TemplateSortId);
		}

		[Test]
		public void TemplateBackupsListReadDelete()
		{
			// The template is placed under sort 1, which is already present in the database.
			DTOWeb_TB_SubWebSiteTemplate tpl = NewTemplate(1, Unique("h"), "version 1");
			DAOWeb_TB_TemplatewebsiteBackup dao = new DAOWeb_TB_TemplatewebsiteBackup();
			for (int v = 1; v <= 2; v++)
			{
				DTOWeb_TB_TemplatewebsiteBackup bk = new DTOWeb_TB_TemplatewebsiteBackup();
				bk.contentbackup = "version " + v;
				// The creation times are one and two minutes ahead, so version 2 is the newest.
				bk.createtime = DateTime.Now.AddMinutes(v);
				bk.createname = "admin";
				bk.tableid = tpl.Templatid.ToString();
				bk.tablename = "TB_SubWebSiteTemplate";
				bk.TemplateName = tpl.TemplatName;
				Assert.AreEqual(1, dao.Add(bk));
			}
			// Backups are matched on both the table id and the table name, newest first, so
			// Rows[0] is version 2.
			DataTable list = dao.GetTB_TemplatewebsiteBackupByTableID(tpl.Templatid, "TB_SubWebSiteTemplate").Tables[0];
			Assert.AreEqual(2, list.Rows.Count);
			int newest = Convert.ToInt32(list.Rows[0]["id"]);
			DTOWeb_TB_TemplatewebsiteBackup read = dao.GetModel(newest);
			Assert.AreEqual("version 2", read.contentbackup);
			Assert.AreEqual(tpl.TemplatName, read.TemplateName);
			Assert.AreEqual(0, dao.GetTB_TemplatewebsiteBackupByTableID(tpl.Templatid, "Other").Tables[0].Rows.Count);

			Assert.AreEqual(1, dao.Delete(newest));
			Assert.AreEqual(1, dao.Delete(Convert.ToInt32(list.Rows[1]["id"])));
			new DAOWeb_TB_SubWebSiteTemplate().Delete(tpl.Templatid);
		}

		[Test]
		public void TemplateCacheIsCreatedAndRefreshed()
		{
			string key = Unique("cache");
			Assert.IsFalse(DataCache.IsExistCatch(key));
			// The unique key is absent before CreateCatch adds it.
			DataCache.CreateCatch(key);
			Assert.IsTrue(DataCache.IsExistCatch(key));
			DTOWeb_TB_SubWebSiteTemplate tpl = NewTemplate(1, Unique("c"), "cached");
			// UpdateCache reloads the entry as a DataTable of templates, so a template added after
			// the cache was created appears in it.
			DataCache.UpdateCache(key);
			DataTable cached = (DataTable)System.Web.HttpRuntime.Cache[key];
			Assert.AreEqual(1, cached.Select("code = '" + tpl.code + "'").Length);
			System.Web.HttpRuntime.Cache.Remove(key);
			new DAOWeb_TB_SubWebSiteTemplate().Delete(tpl.Templatid);
		}

		[Test]
		public void SubSiteHtmlIsGeneratedFromItsTemplates()
		{
			string code = Unique("g");
			// The index template fills {$SubjectName} and expands {$List:code} for the section
			// with that code.
			DTOWeb_TB_SubWebSiteTemplate index = NewTemplate(1, code + "i", "<html><body><h1>{$SubjectName}</h1>{$List:" + code + "n}</body></html>");
			// The sub-site row is marked with IsSubWebSite 1. DirectoryName sets its output
			// folder, and IndexTemplate names its home template by code.
			int site = DBHelper.ExecuteInsert("insert into TB_SUBJECT (NAME, CODE, PARENTID, IsSubWebSite, DirectoryName, IndexTemplate) values ('测试子站', @c, 0, 1, @d, @t)",
				"@c", code, "@d", code + "dir", "@t", index.code);
			int section = DBHelper.ExecuteInsert("insert into TB_SUBJECT (NAME, CODE, PARENTID) values ('新闻', @c, @p)", "@c", code + "n", "@p", site);
			// a section without articles is left out
			int empty = DBHelper.ExecuteInsert("insert into TB_SUBJECT (NAME, CODE, PARENTID, SEQUENCE) values ('空栏目', @c, @p, -1)", "@c", code + "e", "@p", site);
			int content = DBHelper.ExecuteInsert("insert into Web_Content (TITLE, CONTENT, CREATETIME) values ('子站文章一', '正文', now())");
			// The article is linked to the news section as published (Check_Status 1) with
			// IsCreateHtml 0.
			DBHelper.ExecuteNonQuery("insert into Web_ContentSubject (ContentID, SubjectID, Check_Status, IsCreateHtml) values (@c, @s, 1, 0)", "@c", content, "@s", section);
			string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), code);
			// Generated files go into a temporary folder named by the unique code, and the finally
			// block deletes it.
			Common.HtmlGenerate.StaticPage.WebDir = dir;
			try
			{
				// what the page's "开始生成" button runs for the ticked sub-site, with "全部重新生成" ticked
				Admin.SubWebGenerate.CreateSubWebHtml page = new Admin.SubWebGenerate.CreateSubWebHtml();
				Beyondbit.CService.WebControls.SelectControl.SelectButton pick = new Beyondbit.CService.WebControls.SelectControl.SelectButton();
				pick.SelectedValue = site.ToString();
				System.Web.UI.WebControls.CheckBox all = new System.Web.UI.WebControls.CheckBox();
				all.Checked = true;
				// The page's controls are non-public fields, so reflection puts in the values a
				// user would choose and then calls the private handler.
				System.Reflection.BindingFlags f = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
				typeof(Admin.SubWebGenerate.CreateSubWebHtml).GetField("SelectBtn_subwebsite", f).SetValue(page, pick);
				typeof(Admin.SubWebGenerate.CreateSubWebHtml).GetField("cbx_all", f).SetValue(page, all);
				typeof(Admin.SubWebGenerate.CreateSubWebHtml).GetMethod("CreateStaticHtmlBySubWebSite", f).Invoke(page, null);

				// The section's output is its detail page, named by content id, plus list_1.html
				// and index.html, all in a folder named by the section code.
				string siteDir = System.IO.Path.Combine(dir, code + "dir");
				Assert.IsTrue(System.IO.File.Exists(System.IO.Path.Combine(siteDir, code + "n", content + ".html")));
				Assert.IsTrue(System.IO.File.Exists(System.IO.Path.Combine(siteDir, code + "n", "list_1.html")));
				Assert.IsTrue(System.IO.File.Exists(System.IO.Path.Combine(siteDir, code + "n", "index.html")));
				// The empty section gets no folder at all.
				Assert.IsFalse(System.IO.Directory.Exists(System.IO.Path.Combine(siteDir, code + "e")));
				string home = System.IO.File.ReadAllText(System.IO.Path.Combine(siteDir, "index.html"));
				// the home page is the site's own section (its name), with the section list its template names
				StringAssert.StartsWith("<html><body><h1>测试子站</h1>", home);
				// The article title appears on the home page through the list placeholder.
				StringAssert.Contains("子站文章一", home);
			}
			finally
			{
				// WebDir is reset so later tests do not write into the deleted folder. The rows
				// are then deleted from the link tables up to the sections and the template.
				Common.HtmlGenerate.StaticPage.WebDir = null;
				if (System.IO.Directory.Exists(dir))
					System.IO.Directory.Delete(dir, true);
				DBHelper.ExecuteNonQuery("delete from Web_StaticHtmlFile where ContentID = @c", "@c", content);
				DBHelper.ExecuteNonQuery("delete from Web_ContentSubject where ContentID = @c", "@c", content);
				DBHelper.ExecuteNonQuery("delete from Web_Content where contentID = @c", "@c", content);
				DBHelper.ExecuteNonQuery("delete from TB_SUBJECT where ID in (@a, @b, @e)", "@a", site, "@b", section, "@e", empty);
				new DAOWeb_TB_SubWebSiteTemplate().Delete(index.Templatid);
			}
		}
	}
}
