// Log of sign-ins to the admin site (table JK_SYSLOGIN): written at sign-in, listed by the monitor pages.
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_JK_SYSLOGIN
	{
		/// <summary>Records one sign-in; returns the new id.</summary>
		public int Add(string userId, string loginName, string userName, string deptName, string ip)
		{
			return DBHelper.ExecuteInsert("insert into JK_SYSLOGIN (USERID, LOGINNAME, USERNAME, DEPTNAME, LOGINIP, LOGINTIME) values (@uid, @login, @name, @dept, @ip, @time)",
				"@uid", userId, "@login", loginName, "@name", userName, "@dept", deptName, "@ip", ip, "@time", DateTime.Now);
		}

		/// <summary>All sign-ins between two dates (both days included, empty or unreadable = open), newest first.</summary>
		public DataSet GetJK_SYSLOGINByLOGINTIME(string start, string end)
		{
			return DBHelper.ExecuteDataSet("select * from JK_SYSLOGIN where LOGINTIME>=@start and LOGINTIME<@end order by LOGINTIME desc, ID desc",
				"@start", JKDates.Begin(start), "@end", JKDates.End(end));
		}

		/// <summary>One page (one-based) of the sign-ins between two dates, newest first.</summary>
		public DataSet SelectByLOGINTIME(int pageSize, int pageIndex, string start, string end)
		{
			if (pageIndex < 1)
				pageIndex = 1;
			return DBHelper.ExecuteDataSet("select * from JK_SYSLOGIN where LOGINTIME>=@start and LOGINTIME<@end order by LOGINTIME desc, ID desc limit @offset, @size",
				"@start", JKDates.Begin(start), "@end", JKDates.End(end), "@offset", (pageIndex - 1) * pageSize, "@size", pageSize);
		}
	}

	/// <summary>Reads the date texts of the monitor pages: an empty or unreadable start is open, an end includes its whole day.</summary>
	internal static class JKDates
	{
		public static DateTime Begin(string text)
		{
			DateTime d;
			return DateTime.TryParse(text, out d) ? d.Date : new DateTime(1900, 1, 1);
		}

		public static DateTime End(string text)
		{
			DateTime d;
			return DateTime.TryParse(text, out d) ? d.Date.AddDays(1) : new DateTime(9999, 1, 1);
		}
	}
}
