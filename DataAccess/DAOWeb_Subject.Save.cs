// Members of DAOWeb_Subject that the subject pages add: saving a section and its reviewers (TB_SUBJECTACCESS), and whether information is filed under it.
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_Subject
	{
		private const string SaveColumns = "NAME=@NAME, CODE=@CODE, PARENTID=@PARENTID, SEQUENCE=@SEQUENCE, SUBJECT_DESC=@SUBJECT_DESC, URL=@URL, DETAILURL=@DETAILURL, NdexUrl=@NdexUrl, ReviewUrl=@ReviewUrl, FileNameFormat=@FileNameFormat, DISPLAY_FLAG=@DISPLAY_FLAG, ALLOW_FORUM=@ALLOW_FORUM, IS_BOOK=@IS_BOOK, NEED_WATERMARK=@NEED_WATERMARK, MAP_ID=@MAP_ID, Fee=@Fee, IndexTemplate=@IndexTemplate, ListTemplate=@ListTemplate, DetailTemplate=@DetailTemplate, DomainName=@DomainName, DirectoryName=@DirectoryName, IsSubWebSite=@IsSubWebSite, SubjectIsCreateHtml=@SubjectIsCreateHtml, IsVirtualSubject=@IsVirtualSubject, AssociateCategoryValue=@AssociateCategoryValue, ListCode=@ListCode, counseling_flag=@counseling_flag, devide=@devide, isDept=@isDept, BindDeptID=@BindDeptID, BindDeptName=@BindDeptName";

		private static object[] SaveValues(DTOWeb_Subject s)
		{
			return new object[] {
				"@NAME", s.NAME, "@CODE", s.CODE, "@PARENTID", s.PARENTID, "@SEQUENCE", s.SEQUENCE, "@SUBJECT_DESC", s.SUBJECT_DESC,
				"@URL", s.URL, "@DETAILURL", s.Detail_Url, "@NdexUrl", s.NdexUrl, "@ReviewUrl", s.ReviewUrl, "@FileNameFormat", s.FileNameFormat,
				"@DISPLAY_FLAG", s.DISPLAY_FLAG, "@ALLOW_FORUM", s.ALLOW_FORUM, "@IS_BOOK", s.IS_BOOK, "@NEED_WATERMARK", s.NEED_WATERMARK,
				"@MAP_ID", s.MAP_ID, "@Fee", s.Fee, "@IndexTemplate", s.IndexTemplate, "@ListTemplate", s.ListTemplate, "@DetailTemplate", s.DetailTemplate,
				"@DomainName", s.DomainName, "@DirectoryName", s.DirectoryName, "@IsSubWebSite", s.IsSubWebSite, "@SubjectIsCreateHtml", s.SubjectIsCreateHtml,
				"@IsVirtualSubject", s.IsVirtualSubject, "@AssociateCategoryValue", s.AssociateCategoryValue, "@ListCode", s.ListCode,
				"@counseling_flag", s.counseling_flag, "@devide", s.devide, "@isDept", s.isDept, "@BindDeptID", s.BindDeptID, "@BindDeptName", s.BindDeptName,
				"@CREATE_TIME", s.CREATE_TIME, "@CreateName", s.CreateName, "@ID", s.id };
		}

		/// <summary>Adds a section; returns its new id.</summary>
		public int InsertSubject(DTOWeb_Subject subject)
		{
			return DBHelper.ExecuteInsert("insert into TB_SUBJECT set " + SaveColumns + ", CREATE_TIME=@CREATE_TIME, CreateName=@CreateName", SaveValues(subject));
		}

		/// <summary>The insert of a section, for a transaction; later commands of the same transaction reach its id as LAST_INSERT_ID().</summary>
		public ISQLCommandExecutive InsertSubjectTran(DTOWeb_Subject subject)
		{
			return DBHelper.Command("insert into TB_SUBJECT set " + SaveColumns + ", CREATE_TIME=@CREATE_TIME, CreateName=@CreateName", SaveValues(subject));
		}

		/// <summary>Saves a section's fields (creation time and author stay); for a transaction.</summary>
		public ISQLCommandExecutive UpdateSubjectTran(DTOWeb_Subject subject)
		{
			return DBHelper.Command("update TB_SUBJECT set " + SaveColumns + " where ID=@ID", SaveValues(subject));
		}

		/// <summary>The reviewers of a section: AuditType 0 department reviewers, 1 final approvers (Auditer id, AuditName).</summary>
		public DataSet GetSubjectAccess(int subjectId)
		{
			return DBHelper.ExecuteDataSet("select SubjectID, AuditType, Auditer, AuditName from TB_SUBJECTACCESS where SubjectID=@id order by AuditType, Sequence", "@id", subjectId);
		}

		/// <summary>Adds one reviewer to a section (subjectId 0: the section just inserted in the same transaction).</summary>
		public ISQLCommandExecutive InsertSubjectAccessTran(int subjectId, int auditType, string auditer, string auditName, int sequence)
		{
			return DBHelper.Command("insert into TB_SUBJECTACCESS (SubjectID, AuditType, Auditer, AuditName, Sequence) values (case when @sid=0 then LAST_INSERT_ID() else @sid end, @type, @auditer, @name, @seq)",
				"@sid", subjectId, "@type", auditType, "@auditer", auditer, "@name", auditName, "@seq", sequence);
		}

		public ISQLCommandExecutive DeleteSubjectAccessTran(int subjectId)
		{
			return DBHelper.Command("delete from TB_SUBJECTACCESS where SubjectID=@id", "@id", subjectId);
		}

		/// <summary>How many pieces of information are filed under a section.</summary>
		public int GetContentCountBySubjectID(int subjectId)
		{
			return Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from Web_ContentSubject where SubjectID=@id", "@id", subjectId));
		}
	}
}
