// Runs a query the page built itself and returns its rows.
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DataAccessHelp
	{
		public static DataSet Query(string sql)
		{
			return DBHelper.ExecuteDataSet(sql);
		}
	}
}
