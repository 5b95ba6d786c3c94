// Daily click counts of the portal's sites (table WEB_COUNTCLICK), recorded by obdeza/admin/CounterInfo/tj_web.aspx.
using System;
using DataBase;

namespace DataAccess
{
	public partial class DAO_WEB_COUNTCLICK
	{
		/// <summary>Adds one click to today's count of the site webName; returns the rows touched.</summary>
		public int RecordClickCount(string webName)
		{
			return DBHelper.ExecuteNonQuery("insert into WEB_COUNTCLICK (WEB_NAME, CLICKDATE, CLICKCOUNT) values (@name, @day, 1) on duplicate key update CLICKCOUNT=CLICKCOUNT+1",
				"@name", webName, "@day", DateTime.Today);
		}
	}
}
