// Writes an entry of the site-maintenance operation log (read by siteManage/LogsSearch).
using DataAccess;

namespace Common
{
	public class Logs
	{
		/// <summary>Logs an operation: its name (挂起, 还原, 查询...), what was done, "成功"/"失败", and the department of the user.</summary>
		public static void writeLogs(string levnName, string description, string isSucceed, string orgDn)
		{
			new DAOWeb_logs().Add(levnName, description, isSucceed, orgDn);
		}
	}
}
