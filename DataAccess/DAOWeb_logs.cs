// The operation log of site maintenance (table logs).
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_logs
	{
		/// <summary>Page pageIndex (from 1) of the log, newest first; strWhere is a clause starting with "and" (may be empty). Total by ref.</summary>
		public DataSet GetLogsList(int pageSize, int pageIndex, string strWhere, ref int recordCount)
		{
			return DalPage.Query("select *", "from logs where 1=1 " + strWhere, "order by updatetime desc, id desc", new object[0], pageSize, pageIndex, ref recordCount);
		}

		/// <summary>Adds one entry; returns the new id.</summary>
		public int Add(string levnName, string description, string isSucceed, string orgDn)
		{
			return DBHelper.ExecuteInsert("insert into logs (levnName, description, isSucceed, orgDn, updatetime) values (@name, @desc, @ok, @org, now())",
				"@name", levnName, "@desc", description, "@ok", isSucceed, "@org", orgDn);
		}
	}
}
