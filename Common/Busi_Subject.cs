// Business rules of sections (栏目): add and edit a section with its reviewers in one transaction, read its reviewers, delete it when nothing hangs on it.
using System;
using System.Data;
using DataAccess;
using DataBase;
using DataCommon;

namespace Common
{
	public partial class Busi_Subject
	{
		private DAOWeb_Subject dao = new DAOWeb_Subject();

		/// <summary>Adds a section without reviewers; returns its new id (0 on failure).</summary>
		public int InsertSubject(DTOWeb_Subject subject)
		{
			return dao.InsertSubject(subject);
		}

		/// <summary>
		/// Adds a section with its department reviewers (auditMan, comma-separated ids, names in auditNames) and
		/// final approvers (checkMan, checkNames) in one transaction; 1 saved, 0 nothing saved.
		/// </summary>
		public int InsertSubject(DTOWeb_Subject subject, string auditMan, string checkMan, string auditNames, string checkNames)
		{
			ISQLTransactionExecutive tran = DataBaseFactory.Instance.GetSQLTransactionExecutive();
			tran.AddCommand(dao.InsertSubjectTran(subject));
			AddAccess(tran, 0, auditMan, auditNames, checkMan, checkNames);
			return tran.Execute() ? 1 : 0;
		}

		/// <summary>Saves a section and clears its reviewers; 1 saved, 0 no such section or nothing saved.</summary>
		public int UpdateSubject(DTOWeb_Subject subject)
		{
			return UpdateSubject(subject, "", "", "", "");
		}

		/// <summary>Saves a section and replaces its reviewers, in one transaction; 1 saved, 0 no such section or nothing saved.</summary>
		public int UpdateSubject(DTOWeb_Subject subject, string auditMan, string checkMan, string auditNames, string checkNames)
		{
			if (dao.GetTheSubject(subject.id).Tables[0].Rows.Count == 0)
				return 0;
			ISQLTransactionExecutive tran = DataBaseFactory.Instance.GetSQLTransactionExecutive();
			tran.AddCommand(dao.UpdateSubjectTran(subject));
			tran.AddCommand(dao.DeleteSubjectAccessTran(subject.id));
			AddAccess(tran, subject.id, auditMan, auditNames, checkMan, checkNames);
			return tran.Execute() ? 1 : 0;
		}

		/// <summary>The reviewers of a section (AuditType 0 department reviewers, 1 final approvers; Auditer, AuditName).</summary>
		public DataSet GetSubjectAccess(int subjectId)
		{
			return dao.GetSubjectAccess(subjectId);
		}

		/// <summary>Deletes a section: 3 information is filed under it, 2 it has sub-sections, 0 nothing deleted, 1 deleted.</summary>
		public int DeleteSubject(int subjectId)
		{
			if (dao.GetContentCountBySubjectID(subjectId) > 0)
				return 3;
			return dao.DeleteSubject(subjectId);
		}

		private void AddAccess(ISQLTransactionExecutive tran, int subjectId, string auditMan, string auditNames, string checkMan, string checkNames)
		{
			AddAccess(tran, subjectId, 0, auditMan, auditNames);
			AddAccess(tran, subjectId, 1, checkMan, checkNames);
		}

		/// <summary>One row per id of the comma-separated list, named by the name at the same place.</summary>
		private void AddAccess(ISQLTransactionExecutive tran, int subjectId, int auditType, string ids, string names)
		{
			if (ids == null || ids == "")
				return;
			string[] idList = ids.Split(',');
			string[] nameList = (names ?? "").Split(',');
			for (int i = 0; i < idList.Length; i++)
			{
				if (idList[i].Trim() == "")
					continue;
				tran.AddCommand(dao.InsertSubjectAccessTran(subjectId, auditType, idList[i].Trim(), i < nameList.Length ? nameList[i] : "", i));
			}
		}
	}
}
