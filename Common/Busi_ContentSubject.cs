// The review of articles in their sections (Web_ContentSubject): department audit (Audit_Status 0 new, 1 passed, 2 returned),
// site approval (Check_Status 0 waiting, 1 published, 2 withdrawn), and the lists of each reviewer.
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace Common
{
	public partial class Busi_ContentSubject
	{
		private const string ListSelect =
			"select c.contentID, c.TITLE, c.SubTITLE, c.SOURCE, c.StartTIME, c.INSERTTIME, c.UpdateTime, c.AuthorId, c.AuthorName, " +
			"c.PublishDeptID, c.PublishDeptName, c.PublishDeptName as Department, c.PublishUserID, cs.SubjectID, s.NAME as SubjectName, " +
			"s.CODE as code, cs.Audit_Status, cs.AuditContent, cs.Check_Status " +
			"from Web_Content c inner join Web_ContentSubject cs on cs.ContentID = c.contentID left join TB_SUBJECT s on s.ID = cs.SubjectID ";

		private const string ListOrder = " order by c.INSERTTIME desc, c.contentID desc";

		private static DataSet Page(string sql, int pageSize, int pageIndex, params object[] args)
		{
			object[] all = new object[args.Length + 4];
			args.CopyTo(all, 0);
			all[args.Length] = "@offset";
			all[args.Length + 1] = Math.Max(0, (pageIndex - 1) * pageSize);
			all[args.Length + 2] = "@size";
			all[args.Length + 3] = pageSize;
			return DBHelper.ExecuteDataSet(sql + " limit @offset, @size", all);
		}

		private const string AuditedWhere = "where cs.SubjectID in (select SubjectID from TB_SUBJECTACCESS where AuditType = 0 and Auditer = @user) and cs.Audit_Status = @status";

		/// <summary>Articles in the sections where the user is a department reviewer (TB_SUBJECTACCESS AuditType 0), in audit state status.</summary>
		public DataSet GetContentTheAudited(int PublishDeptID, int UserID, int Status)
		{
			return DBHelper.ExecuteDataSet(ListSelect + AuditedWhere + ListOrder,
				"@user", UserID.ToString(), "@status", Status);
		}

		public DataSet GetContentTheAudited(int PublishDeptID, int UserID, int Status, int pageSize, int pageIndex)
		{
			return Page(ListSelect + AuditedWhere + ListOrder, pageSize, pageIndex,
				"@user", UserID.ToString(), "@status", Status);
		}

		private const string CheckedWhere = "where cs.SubjectID in (select SubjectID from TB_SUBJECTACCESS where AuditType = 1 and Auditer = @user) and cs.Audit_Status = 1 and cs.Check_Status = @status";

		/// <summary>Articles the departments passed in the sections where the user is an approver (TB_SUBJECTACCESS AuditType 1), in approval state status.</summary>
		public DataSet GetContentTheChecked(int UserID, int Status)
		{
			return DBHelper.ExecuteDataSet(ListSelect + CheckedWhere + ListOrder, "@user", UserID.ToString(), "@status", Status);
		}

		public DataSet GetContentTheChecked(int UserID, int Status, int pageSize, int pageIndex)
		{
			return Page(ListSelect + CheckedWhere + ListOrder, pageSize, pageIndex, "@user", UserID.ToString(), "@status", Status);
		}

		private const string BackedWhere = "where c.PublishDeptID = @dept and c.PublishUserID = @user and cs.Audit_Status = @status";

		/// <summary>The user's own articles of the department in audit state status (2: returned for changes).</summary>
		public DataSet GetContentTheBacked(int PublishDeptID, int UserID, int Status)
		{
			return DBHelper.ExecuteDataSet(ListSelect + BackedWhere + ListOrder,
				"@dept", PublishDeptID, "@user", UserID, "@status", Status);
		}

		public DataSet GetContentTheBacked(int PublishDeptID, int UserID, int Status, int pageSize, int pageIndex)
		{
			return Page(ListSelect + BackedWhere + ListOrder, pageSize, pageIndex,
				"@dept", PublishDeptID, "@user", UserID, "@status", Status);
		}

		/// <summary>The sections the article is placed in (id, Name, CODE).</summary>
		public DataSet GetSubjectsByContentID(int ContentID)
		{
			return DBHelper.ExecuteDataSet(
				"select s.ID as id, s.NAME as Name, s.CODE from Web_ContentSubject cs inner join TB_SUBJECT s on s.ID = cs.SubjectID " +
				"where cs.ContentID = @id order by s.SEQUENCE, s.ID", "@id", ContentID);
		}

		/// <summary>The reviewer's remarks on the article in the section ("" when there are none).</summary>
		public string GetAuditContent(int ContentID, int SubjectID)
		{
			object text = DBHelper.ExecuteScalar("select AuditContent from Web_ContentSubject where ContentID = @cid and SubjectID = @sid",
				"@cid", ContentID, "@sid", SubjectID);
			return text == null ? "" : text.ToString();
		}

		private static int Result(int rows)
		{
			return rows > 0 ? 1 : 0;
		}

		/// <summary>Department audit: sets Audit_Status and the remarks, and notes the auditing department. 1 when the placement exists.</summary>
		public int UpdateAuditStatus(DTOWeb_ContentSubject dto, string deptName)
		{
			return Result(DBHelper.ExecuteNonQuery(
				"update Web_ContentSubject set Audit_Status = @status, AuditContent = @remark, AuditDeptName = @dept, AuditTime = @t " +
				"where ContentID = @cid and SubjectID = @sid",
				"@status", dto.Audit_Status, "@remark", dto.AuditContent, "@dept", deptName, "@t", DateTime.Now,
				"@cid", dto.ContentID, "@sid", dto.SubjectID));
		}

		/// <summary>Returns the article for changes: Audit_Status as given (2) and no longer approved.</summary>
		public int UpdateBackStatus(DTOWeb_ContentSubject dto)
		{
			return Result(DBHelper.ExecuteNonQuery(
				"update Web_ContentSubject set Audit_Status = @status, Check_Status = 0, AuditTime = @t where ContentID = @cid and SubjectID = @sid",
				"@status", dto.Audit_Status, "@t", DateTime.Now, "@cid", dto.ContentID, "@sid", dto.SubjectID));
		}

		/// <summary>Site approval: sets Check_Status (1 published) and notes the approving department; the page is to be generated again.</summary>
		public int UpdateCheckStatus(DTOWeb_ContentSubject dto, string deptName)
		{
			return Result(DBHelper.ExecuteNonQuery(
				"update Web_ContentSubject set Check_Status = @status, CheckDeptName = @dept, CheckTime = @t, IsCreateHtml = 0 " +
				"where ContentID = @cid and SubjectID = @sid",
				"@status", dto.Check_Status, "@dept", deptName, "@t", DateTime.Now, "@cid", dto.ContentID, "@sid", dto.SubjectID));
		}

		/// <summary>Withdraws a published article from the section (Check_Status as given, 2).</summary>
		public int UpdateCancelPublish(DTOWeb_ContentSubject dto)
		{
			return Result(DBHelper.ExecuteNonQuery(
				"update Web_ContentSubject set Check_Status = @status, CheckTime = @t where ContentID = @cid and SubjectID = @sid",
				"@status", dto.Check_Status, "@t", DateTime.Now, "@cid", dto.ContentID, "@sid", dto.SubjectID));
		}

		/// <summary>Deletes the article from every section, with its attachments and pages (see Busi_Content.DeleteContent).</summary>
		public int DeleteContent(int ContentID)
		{
			return new Busi_Content().DeleteContent(ContentID);
		}
	}
}
