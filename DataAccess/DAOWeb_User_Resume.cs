// Résumés that applicants left on the portal (table Web_User_Resume); CheckStatus 0 pending, 1 approved, 2 rejected.
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_User_Resume
	{
		/// <summary>Page pageIndex (from 1) of the résumés in one state; total in recordCount.</summary>
		public DataSet GetUserResumeList(string checkStatus, int pageSize, int pageIndex, ref int recordCount)
		{
			return DalPage.Query("select *", "from Web_User_Resume where CheckStatus = @status", "order by id desc",
				new object[] { "@status", checkStatus }, pageSize, pageIndex, ref recordCount);
		}

		public DataSet GetUserResumeByID(int id)
		{
			return DBHelper.ExecuteDataSet("select * from Web_User_Resume where id = @id", "@id", id);
		}

		/// <summary>Sets the audit state of a résumé; returns the rows changed.</summary>
		public int UpdateCheckStatus(int status, int id)
		{
			return DBHelper.ExecuteNonQuery("update Web_User_Resume set CheckStatus = @status where id = @id", "@status", status, "@id", id);
		}
	}
}
