// Sections of the portal (栏目, table TB_SUBJECT): lookups by id, code, parent, department and sub-site.
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_Subject
	{
		private const string Columns = "ID, NAME, CODE, PARENTID, SEQUENCE, SUBSEQUENCE, SUBJECT_DESC, URL, DETAILURL, NdexUrl, ReviewUrl, FileNameFormat, DISPLAY_FLAG, ALLOW_FORUM, IS_BOOK, NEED_WATERMARK, MAP_ID, Fee, CREATE_TIME, CreateName, IndexTemplate, ListTemplate, DetailTemplate, DomainName, DirectoryName, IsSubWebSite, SubjectIsCreateHtml, IsVirtualSubject, AssociateCategoryValue, ListCode, counseling_flag, devide, isDept, BindDeptID, BindDeptName";

		/// <summary>One section by id (all columns); an empty table when there is none.</summary>
		public DataSet GetTheSubject(int id)
		{
			return DBHelper.ExecuteDataSet("select " + Columns + " from TB_SUBJECT where ID=@id", "@id", id);
		}

		/// <summary>One section by id as an object; null when there is none.</summary>
		public DTOWeb_Subject GetSubjectModel(int id)
		{
			DataSet ds = GetTheSubject(id);
			if (ds.Tables[0].Rows.Count == 0)
				return null;
			return new DTOWeb_Subject(ds.Tables[0].Rows[0]);
		}

		/// <summary>The section with this code.</summary>
		public DataSet GetSubjectByCode(string code)
		{
			return DBHelper.ExecuteDataSet("select " + Columns + " from TB_SUBJECT where CODE=@code", "@code", code);
		}

		/// <summary>The direct children of a section, in their order.</summary>
		public DataSet GetSubjectByCode(int parentId)
		{
			return DBHelper.ExecuteDataSet("select " + Columns + " from TB_SUBJECT where PARENTID=@pid order by SEQUENCE, ID", "@pid", parentId);
		}

		/// <summary>One page of the direct children of a section; count receives the number of all children.</summary>
		public DataSet GetSubjectBySTID(int parentId, int pageSize, int pageIndex, ref int count)
		{
			count = Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from TB_SUBJECT where PARENTID=@pid", "@pid", parentId));
			if (pageIndex < 1)
				pageIndex = 1;
			return DBHelper.ExecuteDataSet("select " + Columns + " from TB_SUBJECT where PARENTID=@pid order by SEQUENCE, ID limit @offset, @size",
				"@pid", parentId, "@offset", (pageIndex - 1) * pageSize, "@size", pageSize);
		}

		/// <summary>The displayed direct children of a section (ID, NAME, CODE), for the start page.</summary>
		public DataSet GetSubjectBySTID_1(int parentId)
		{
			return DBHelper.ExecuteDataSet("select ID, NAME, CODE from TB_SUBJECT where PARENTID=@pid and DISPLAY_FLAG=1 order by SEQUENCE, ID", "@pid", parentId);
		}

		/// <summary>The id of the section bound to a department (BindDeptID); -1 (no section's id) when there is none.</summary>
		public int GetIdByDTId(string deptId)
		{
			object o = DBHelper.ExecuteScalar("select ID from TB_SUBJECT where BindDeptID=@dt order by ID limit 1", "@dt", deptId);
			return o == null ? -1 : Convert.ToInt32(o);
		}

		/// <summary>The code of a section; "" when there is none.</summary>
		public string GetCodeById(int id)
		{
			object o = DBHelper.ExecuteScalar("select CODE from TB_SUBJECT where ID=@id", "@id", id);
			return o == null ? "" : o.ToString();
		}

		public string GetCodeById(string id)
		{
			return GetCodeById(Convert.ToInt32(id));
		}

		/// <summary>The id of the section with this code, as text; "" when there is none.</summary>
		public string GetIdByCode(string code)
		{
			object o = DBHelper.ExecuteScalar("select ID from TB_SUBJECT where CODE=@code", "@code", code);
			return o == null ? "" : o.ToString();
		}

		/// <summary>The parent id of a section; 0 when there is none.</summary>
		public int GetParentIDByID(string id)
		{
			object o = DBHelper.ExecuteScalar("select PARENTID from TB_SUBJECT where ID=@id", "@id", Convert.ToInt32(id));
			return o == null ? 0 : Convert.ToInt32(o);
		}

		/// <summary>The departments' sections (isDept=1): dn (department id), name, code.</summary>
		public DataSet GetAllDept()
		{
			return DBHelper.ExecuteDataSet("select BindDeptID as dn, NAME as name, CODE as code, ID as id from TB_SUBJECT where isDept='1' and BindDeptID<>'' order by SEQUENCE, ID");
		}

		/// <summary>The root section (no parent): id, name.</summary>
		public DataSet GetNodeSubject()
		{
			return DBHelper.ExecuteDataSet("select ID as id, NAME as name, CODE as code from TB_SUBJECT where PARENTID=0 order by SEQUENCE, ID limit 1");
		}

		/// <summary>The children and grandchildren of a section (id, name, parentid), for a tree that knows which children expand.
		/// The sections are not restricted per user: the directory grants rights on menus, not on sections.</summary>
		public DataSet GetSubjectByParentid(string parentId, string username)
		{
			return DBHelper.ExecuteDataSet("select ID as id, NAME as name, PARENTID as parentid, CODE as code from TB_SUBJECT where PARENTID=@pid or PARENTID in (select ID from TB_SUBJECT where PARENTID=@pid) order by SEQUENCE, ID",
				"@pid", Convert.ToInt32(parentId));
		}

		/// <summary>The chain of sections from the root down to this one (id, name, parentid).</summary>
		public DataSet GetParentIdsById(string id)
		{
			ArrayList chain = Ancestors(Convert.ToInt32(id), true);
			DataSet ds = new DataSet();
			DataTable dt = ds.Tables.Add("TB_SUBJECT");
			dt.Columns.Add("id", typeof(int));
			dt.Columns.Add("name", typeof(string));
			dt.Columns.Add("parentid", typeof(int));
			for (int i = chain.Count - 1; i >= 0; i--)
			{
				DataRow r = (DataRow)chain[i];
				dt.Rows.Add(r["ID"], r["NAME"], r["PARENTID"]);
			}
			return ds;
		}

		/// <summary>The section and all its descendants (the section first, then level by level).</summary>
		public DataSet GetSubtreeByCode(string code)
		{
			DataSet ds = GetSubjectByCode(code);
			DataTable dt = ds.Tables[0];
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				DataTable children = GetSubjectByCode(Convert.ToInt32(dt.Rows[i]["ID"])).Tables[0];
				foreach (DataRow c in children.Rows)
					dt.ImportRow(c);
			}
			return ds;
		}

		/// <summary>The section with this id when it lies in the tree of the section with code rootCode; empty otherwise.</summary>
		public DataSet GetAllSubSubject(string rootCode, string id)
		{
			DataSet ds = GetSubtreeByCode(rootCode);
			DataTable dt = ds.Tables[0];
			for (int i = dt.Rows.Count - 1; i >= 0; i--)
				if (dt.Rows[i]["ID"].ToString() != id)
					dt.Rows.RemoveAt(i);
			return ds;
		}

		/// <summary>The nearest ancestor (not the section itself) that is a sub-site; empty when there is none.</summary>
		public DataSet GetParentDsbyId(int id)
		{
			return SiteOf(id, false);
		}

		/// <summary>The sub-site the section belongs to: itself when it is a sub-site, else its nearest sub-site ancestor.</summary>
		public DataSet WebSiteGetParentDsbyId(int id)
		{
			return SiteOf(id, true);
		}

		/// <summary>The id of the sub-site the section belongs to (as WebSiteGetParentDsbyId), as text; "" when there is none.</summary>
		public string GetIDbyID(int id)
		{
			DataSet ds = SiteOf(id, true);
			return ds.Tables[0].Rows.Count == 0 ? "" : ds.Tables[0].Rows[0]["ID"].ToString();
		}

		/// <summary>"1" when the section or one of its ancestors is a sub-site, else "0".</summary>
		public string IsWebSiteParentTreeByID(int id)
		{
			return SiteOf(id, true).Tables[0].Rows.Count > 0 ? "1" : "0";
		}

		/// <summary>"1" when the section with this code or one of its descendants is a sub-site, else "0".</summary>
		public string IsWebSiteSubTreeByCode(string code)
		{
			foreach (DataRow r in GetSubtreeByCode(code).Tables[0].Rows)
				if (r["IsSubWebSite"] != DBNull.Value && Convert.ToInt32(r["IsSubWebSite"]) == 1)
					return "1";
			return "0";
		}

		/// <summary>The direct children of a section for the sub-site tree (id, Name, IsSubWebSite);
		/// a non-empty isSubWebSite keeps only rows with that flag.</summary>
		public DataSet GetSubWebSiteByID(int parentId, string isSubWebSite)
		{
			string sql = "select ID as id, NAME as Name, CODE as code, IsSubWebSite from TB_SUBJECT where PARENTID=@pid";
			if (isSubWebSite != null && isSubWebSite != "")
				sql += " and IsSubWebSite=@site";
			return DBHelper.ExecuteDataSet(sql + " order by SEQUENCE, ID", "@pid", parentId, "@site", isSubWebSite);
		}

		/// <summary>"1" when the section lies in the public-information tree (its code or an ancestor's code
		/// is longer than appSettings PublicInfoFlag and starts with it), else "0".</summary>
		public string GetInfoBySubjectID(int id)
		{
			string flag = ConfigurationManager.AppSettings["PublicInfoFlag"];
			if (flag == null || flag == "")
				return "0";
			foreach (DataRow r in Ancestors(id, true))
				if (r["CODE"].ToString().Length > flag.Length && r["CODE"].ToString().StartsWith(flag))
					return "1";
			return "0";
		}

		/// <summary>Saves the order of one section.</summary>
		public int UpdateSubjectSequence(DTOWeb_Subject subject)
		{
			return DBHelper.ExecuteNonQuery("update TB_SUBJECT set SEQUENCE=@seq where ID=@id", "@seq", subject.SEQUENCE, "@id", subject.id);
		}

		/// <summary>Saves the file name format of a section and marks the pages of its articles to be written again
		/// (Web_ContentSubject.IsCreateHtml = 0), since their file names follow the format.</summary>
		public int UpdateSubjectFilePath(DTOWeb_Subject subject)
		{
			ISQLTransactionExecutive tran = DataBaseFactory.Instance.GetSQLTransactionExecutive();
			tran.AddCommand(DBHelper.Command("update TB_SUBJECT set FileNameFormat=@fmt where ID=@id", "@fmt", subject.FileNameFormat, "@id", subject.id));
			tran.AddCommand(DBHelper.Command("update Web_ContentSubject set IsCreateHtml=0 where SubjectID=@id", "@id", subject.id));
			return tran.Execute() ? 1 : 0;
		}

		/// <summary>Deletes a section and its reviewers: 1 deleted, 2 it has sub-sections, 0 nothing deleted.</summary>
		public int DeleteSubject(int id)
		{
			object children = DBHelper.ExecuteScalar("select count(*) from TB_SUBJECT where PARENTID=@id", "@id", id);
			if (Convert.ToInt32(children) > 0)
				return 2;
			int result = DBHelper.ExecuteNonQuery("delete from TB_SUBJECT where ID=@id", "@id", id) == 1 ? 1 : 0;
			if (result == 1)
				DeleteSubjectAccessTran(id).Execute();
			return result;
		}

		/// <summary>The section's row and its ancestors' rows, nearest first (the section itself first when withSelf).</summary>
		private ArrayList Ancestors(int id, bool withSelf)
		{
			ArrayList list = new ArrayList();
			Hashtable seen = new Hashtable();
			int current = id;
			while (current != 0 && !seen.ContainsKey(current))
			{
				seen.Add(current, null);
				DataTable dt = GetTheSubject(current).Tables[0];
				if (dt.Rows.Count == 0)
					break;
				if (withSelf || current != id)
					list.Add(dt.Rows[0]);
				current = dt.Rows[0]["PARENTID"] == DBNull.Value ? 0 : Convert.ToInt32(dt.Rows[0]["PARENTID"]);
			}
			return list;
		}

		private DataSet SiteOf(int id, bool withSelf)
		{
			DataSet ds = new DataSet();
			DataTable result = null;
			foreach (DataRow r in Ancestors(id, withSelf))
			{
				if (result == null)
					result = r.Table.Clone();
				if (r["IsSubWebSite"] != DBNull.Value && Convert.ToInt32(r["IsSubWebSite"]) == 1)
				{
					result.ImportRow(r);
					break;
				}
			}
			if (result == null)
				result = GetTheSubject(0).Tables[0].Clone();
			ds.Tables.Add(result);
			return ds;
		}
	}
}
