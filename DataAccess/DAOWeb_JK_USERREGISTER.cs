// Log of the portal users' registrations (table JK_USERREGISTER, written by the portal): listed by monitor/uRegisterList.
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_JK_USERREGISTER
	{
		/// <summary>All registrations between two dates (both days included, empty or unreadable = open), newest first.</summary>
		public DataSet GetJK_USERREGISTERByTIME(string start, string end)
		{
			return DBHelper.ExecuteDataSet("select * from JK_USERREGISTER where TIME>=@start and TIME<@end order by TIME desc, ID desc",
				"@start", JKDates.Begin(start), "@end", JKDates.End(end));
		}

		/// <summary>One page (one-based) of the registrations between two dates, newest first.</summary>
		public DataSet SelectByLOGINTIME(int pageSize, int pageIndex, string start, string end)
		{
			if (pageIndex < 1)
				pageIndex = 1;
			return DBHelper.ExecuteDataSet("select * from JK_USERREGISTER where TIME>=@start and TIME<@end order by TIME desc, ID desc limit @offset, @size",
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
