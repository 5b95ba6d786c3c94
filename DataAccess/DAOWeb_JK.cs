// Monitor counts of the admin site (监控): articles, catalogue texts, proceedings, work orders and laws per department and period.
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_JK
	{
		private string _startTime = "";
		private string _endTime = "";
		private string _woStatus = "";

		/// <summary>First day of the period (text; empty = open).</summary>
		public string Start_Time
		{
			get { return _startTime; }
			set { _startTime = value; }
		}

		/// <summary>Last day of the period, included (text; empty = open).</summary>
		public string End_Time
		{
			get { return _endTime; }
			set { _endTime = value; }
		}

		/// <summary>Status of the work orders GetWorkCountByDept counts (empty = any).</summary>
		public string Wo_Status
		{
			get { return _woStatus; }
			set { _woStatus = value; }
		}

		// The sections of a tree given by the code of its top (the top included).
		private const string SubjectTree = "with recursive t as (select ID from TB_SUBJECT where CODE=@code union all select s.ID from TB_SUBJECT s join t on s.PARENTID=t.ID) ";
		// The catalogue entries of a tree given by the code of its top (the top included).
		private const string TitleTree = "with recursive t as (select TI_ID from TB_TITLE where TI_CODE=@code union all select s.TI_ID from TB_TITLE s join t on s.TI_UPPERID=t.TI_ID) ";

		private int Count(string sql, params object[] args)
		{
			return Convert.ToInt32(DBHelper.ExecuteScalar(sql, args));
		}

		/// <summary>The code of the department's own section (the section bound to it); "" when there is none.</summary>
		private string DeptCode(string deptId)
		{
			object o = DBHelper.ExecuteScalar("select CODE from TB_SUBJECT where BindDeptID=@dt and isDept='1' order by ID limit 1", "@dt", deptId);
			return o == null ? "" : o.ToString();
		}

		/// <summary>The number of articles in a section tree inserted in [start, end).</summary>
		private int ContentCount(string code, DateTime start, DateTime end)
		{
			return Count(SubjectTree + "select count(distinct c.contentID) from Web_Content c join Web_ContentSubject cs on cs.ContentID=c.contentID where cs.SubjectID in (select ID from t) and c.INSERTTIME>=@start and c.INSERTTIME<@end",
				"@code", code, "@start", start, "@end", end);
		}

		/// <summary>When an article of the department's section "code_part" was last changed ("" when never).</summary>
		public string GetEtidTimeByDept(string deptId, string part)
		{
			object o = DBHelper.ExecuteScalar(SubjectTree + "select max(coalesce(c.UpdateTime, c.INSERTTIME)) from Web_Content c join Web_ContentSubject cs on cs.ContentID=c.contentID where cs.SubjectID in (select ID from t)",
				"@code", DeptCode(deptId) + "_" + part);
			return o == null ? "" : Convert.ToDateTime(o).ToString("yyyy-MM-dd HH:mm");
		}

		/// <summary>Articles of the department's news section (部门动态) in the period.</summary>
		public string GetDTCountByDept(string deptId)
		{
			return GetDTCountByDept(deptId, _startTime, _endTime);
		}

		public string GetDTCountByDept(string deptId, string start, string end)
		{
			return ContentCount(DeptCode(deptId) + "_bumendongtai", JKDates.Begin(start), JKDates.End(end)).ToString();
		}

		/// <summary>Articles of the department's photo section (部门照片) in the period.</summary>
		public string GetCountBYDeptID(string deptId)
		{
			return ContentCount(DeptCode(deptId) + "_bumenzhaopian", JKDates.Begin(_startTime), JKDates.End(_endTime)).ToString();
		}

		/// <summary>Laws (articles linked to the department's proceedings) inserted in the period.</summary>
		public string GetPolicyByDept(string deptId)
		{
			return Count("select count(distinct l.CONTENTID) from TB_PROCEEDLAW l join TB_PROCEEDING p on p.PR_ID=l.PR_ID join Web_Content c on c.contentID=l.CONTENTID where p.DT_ID=@dt and c.INSERTTIME>=@start and c.INSERTTIME<@end",
				"@dt", deptId, "@start", JKDates.Begin(_startTime), "@end", JKDates.End(_endTime)).ToString();
		}

		/// <summary>All laws linked to the department's proceedings.</summary>
		public int GetFLFG(string deptId)
		{
			return Count("select count(distinct l.CONTENTID) from TB_PROCEEDLAW l join TB_PROCEEDING p on p.PR_ID=l.PR_ID where p.DT_ID=@dt", "@dt", deptId);
		}

		/// <summary>The department's proceedings (办事事项).</summary>
		public string GetBSSXCount(string deptId)
		{
			return Count("select count(*) from TB_PROCEEDING where DT_ID=@dt", "@dt", deptId).ToString();
		}

		/// <summary>The forms (attachments) of the department's proceedings (办事表格).</summary>
		public string GetBSBGCount(string deptId)
		{
			return Count("select count(*) from TB_PROCEEDINGATTACH a join TB_PROCEEDING p on p.PR_ID=a.PR_ID where p.DT_ID=@dt", "@dt", deptId).ToString();
		}

		/// <summary>The department's proceedings of one kind (PR_PROKIND: 0 许可, 1 处罚, 2 强制, 3 一般办事).</summary>
		public int GetBSCount(string deptId, int kind)
		{
			return Count("select count(*) from TB_PROCEEDING where DT_ID=@dt and PR_PROKIND=@kind", "@dt", deptId, "@kind", kind.ToString());
		}

		/// <summary>Work orders of the department's proceedings with status Wo_Status (any when empty), applied for in the period.</summary>
		public string GetWorkCountByDept(string deptId)
		{
			string sql = "select count(*) from TB_WORK w join TB_PROCEEDING p on p.PR_ID=w.PR_ID where p.DT_ID=@dt and w.WO_APPLYTIME>=@start and w.WO_APPLYTIME<@end";
			if (_woStatus != null && _woStatus != "")
				sql += " and w.WO_STATUS=@status";
			return Count(sql, "@dt", deptId, "@start", JKDates.Begin(_startTime), "@end", JKDates.End(_endTime), "@status", _woStatus).ToString();
		}

		/// <summary>Texts of the department in the catalogue tree with this code, published in the period.</summary>
		public int GetAllCount(string code, string deptId)
		{
			return Count(TitleTree + "select count(*) from TB_INFO i where i.TI_ID in (select TI_ID from t) and i.IN_PUBLISHDTID=@dt and i.IN_PUBLISHTIME>=@start and i.IN_PUBLISHTIME<@end",
				"@code", code, "@dt", deptId, "@start", JKDates.Begin(_startTime), "@end", JKDates.End(_endTime));
		}

		/// <summary>Documents (texts with an attached file) of the department in the catalogue tree with this code, published in the period.</summary>
		public int GetAllCount_file(string code, string deptId)
		{
			return Count(TitleTree + "select count(*) from TB_INFO i where i.TI_ID in (select TI_ID from t) and i.IN_PUBLISHDTID=@dt and i.IN_PUBLISHTIME>=@start and i.IN_PUBLISHTIME<@end and exists (select 1 from TB_INFOATTACH a where a.IN_ID=i.IN_ID)",
				"@code", code, "@dt", deptId, "@start", JKDates.Begin(_startTime), "@end", JKDates.End(_endTime));
		}

		/// <summary>Articles the department published in the period.</summary>
		public string GetContent_Count(string deptId)
		{
			return Count("select count(*) from Web_Content where PublishDeptID=@dt and INSERTTIME>=@start and INSERTTIME<@end",
				"@dt", deptId, "@start", JKDates.Begin(_startTime), "@end", JKDates.End(_endTime)).ToString();
		}

		/// <summary>Size in bytes of the articles the department published in the period.</summary>
		public string GetContent_CountSize(string deptId)
		{
			return Count("select coalesce(sum(length(CONTENT)), 0) from Web_Content where PublishDeptID=@dt and INSERTTIME>=@start and INSERTTIME<@end",
				"@dt", deptId, "@start", JKDates.Begin(_startTime), "@end", JKDates.End(_endTime)).ToString();
		}

		/// <summary>The days of the period on which articles were inserted (column createtime), in order.</summary>
		public DataSet GetDate()
		{
			return DBHelper.ExecuteDataSet("select distinct date(INSERTTIME) as createtime from Web_Content where INSERTTIME>=@start and INSERTTIME<@end order by createtime",
				"@start", JKDates.Begin(_startTime), "@end", JKDates.End(_endTime));
		}

		/// <summary>Articles of the section tree with this code inserted on one day.</summary>
		public string GetCountByCode(string code, string day)
		{
			return ContentCount(code, JKDates.Begin(day), JKDates.End(day)).ToString();
		}

		/// <summary>Special topics (sections under the section with this code) created on one day.</summary>
		public string GetZTCountByCode(string code, string day)
		{
			return Count("select count(*) from TB_SUBJECT s join TB_SUBJECT p on p.ID=s.PARENTID where p.CODE=@code and s.CREATE_TIME>=@start and s.CREATE_TIME<@end",
				"@code", code, "@start", JKDates.Begin(day), "@end", JKDates.End(day)).ToString();
		}
	}
}
