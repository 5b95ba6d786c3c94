// Member of DAOWeb_Subject: the department section of one department (monitor/ProcSumNewList, ProceeNewList filter by department).
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_Subject
	{
		/// <summary>The section of the department dn (isDept=1): dn, name, code, id.</summary>
		public DataSet GetAllDept(string dn)
		{
			return DBHelper.ExecuteDataSet("select BindDeptID as dn, NAME as name, CODE as code, ID as id from TB_SUBJECT where isDept='1' and BindDeptID=@dn order by SEQUENCE, ID", "@dn", dn);
		}
	}
}
