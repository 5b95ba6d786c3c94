// Placements of articles in sections (table Web_ContentSubject): lists of a section's articles, html time.
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_ContentSubject
	{
		private string _loginDeptId;
		private string _loginUid;

		/// <summary>Department (orgDn) of the signed-in user; when set, lists show only that department's articles.</summary>
		public string LoginDeptId
		{
			get { return _loginDeptId; }
			set { _loginDeptId = value; }
		}

		/// <summary>User name of the signed-in user.</summary>
		public string LoginUid
		{
			get { return _loginUid; }
			set { _loginUid = value; }
		}

		private const string ListSelect =
			"select c.contentID, c.TITLE, c.SubTITLE, c.SOURCE, c.StartTIME, c.EndTIME, c.INSERTTIME, c.UpdateTime, c.SEQUENCE, " +
			"c.SEQUENCEDate, c.FOCUS_FLAG, c.PublishDeptName, c.PublishUserID, c.AuthorName, cs.SubjectID, cs.Check_Status, " +
			"cs.Audit_Status, cs.htmlCreateTime";

		private string ListFrom(DalWhere where)
		{
			where.Add("cs.SubjectID = @sid");
			if (_loginDeptId != null && _loginDeptId != "")
				where.Add("c.PublishDeptID = @dept", "@dept", (object)_loginDeptId);
			return "from Web_Content c inner join Web_ContentSubject cs on cs.ContentID = c.contentID" + where.Sql;
		}

		private const string ListOrder = "order by c.SEQUENCE desc, c.SEQUENCEDate desc, c.contentID desc";

		/// <summary>All articles of a section.</summary>
		public DataSet GetContentBySubjectID(int subjectID)
		{
			DalWhere where = new DalWhere();
			string from = ListFrom(where);
			return DBHelper.ExecuteDataSet(ListSelect + " " + from + " " + ListOrder, where.Args("@sid", subjectID));
		}

		/// <summary>Page pageIndex (from 1) of a section's articles; the total comes back in count.</summary>
		public DataSet GetContentBySubjectID(int subjectID, int pageSize, int pageIndex, ref int count)
		{
			DalWhere where = new DalWhere();
			string from = ListFrom(where);
			return DalPage.Query(ListSelect, from, ListOrder, where.Args("@sid", subjectID), pageSize, pageIndex, ref count);
		}

		/// <summary>The sub-sections of a section.</summary>
		public DataSet GetSubSubjectBySubjectID(int subjectID)
		{
			return DBHelper.ExecuteDataSet("select * from TB_SUBJECT where PARENTID = @id", "@id", subjectID);
		}

		/// <summary>The placement row of one article in one section (with htmlCreateTime).</summary>
		public DataSet GetAllRecordsByCtIDAndSbjID(int contentID, int subjectID)
		{
			return DBHelper.ExecuteDataSet("select * from Web_ContentSubject where ContentID = @cid and SubjectID = @sid",
				"@cid", contentID, "@sid", subjectID);
		}

		/// <summary>Sets the time the static page of an article in a section was generated.</summary>
		public int UpdateHtmlCreate(string contentID, string subjectID, string htmlCreateTime)
		{
			return DBHelper.ExecuteNonQuery("update Web_ContentSubject set htmlCreateTime = @t where ContentID = @cid and SubjectID = @sid",
				"@t", Convert.ToDateTime(htmlCreateTime), "@cid", Convert.ToInt32(contentID), "@sid", Convert.ToInt32(subjectID));
		}
	}
}
