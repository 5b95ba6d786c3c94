// Log of the portal users' sign-ins (table JK_USERLOGIN, written by the portal): listed by monitor/webLoginList.
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_JK_USERLOGIN
	{
		/// <summary>All sign-ins between two dates (both days included, empty or unreadable = open), newest first.</summary>
		public DataSet GetJK_USERLOGINByLOGINTIME(string start, string end)
		{
			return DBHelper.ExecuteDataSet("select * from JK_USERLOGIN where LOGINTIME>=@start and LOGINTIME<@end order by LOGINTIME desc, ID desc",
				"@start", JKDates.Begin(start), "@end", JKDates.End(end));
		}

		/// <summary>One page (one-based) of the sign-ins between two dates, newest first.</summary>
		public DataSet SelectByLOGINTIME(int pageSize, int pageIndex, string start, string end)
		{
			if (pageIndex < 1)
				pageIndex = 1;
			return DBHelper.ExecuteDataSet("select * from JK_USERLOGIN where LOGINTIME>=@start and LOGINTIME<@end order by LOGINTIME desc, ID desc limit @offset, @size",
				"@start", JKDates.Begin(start), "@end", JKDates.End(end), "@offset", (pageIndex - 1) * pageSize, "@size", pageSize);
		}

		/// <summary>The name of a user kind (TB_USERKIND); "" when unknown.</summary>
		public string CheckUK_NAME(string ukId)
		{
			object o = DBHelper.ExecuteScalar("select UK_NAME from TB_USERKIND where UK_ID=@id", "@id", ukId);
			return o == null || o == DBNull.Value ? "" : o.ToString();
		}
	}
}
