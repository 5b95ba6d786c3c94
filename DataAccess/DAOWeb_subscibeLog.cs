// What the group send sent to whom (table Web_SubscibeLog); column 2 contentID, 6 SendType (1 e-mail, 2 short message), 7 IsToSend.
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_subscibeLog
	{
		private const string Columns = "select id, US_ID, contentID, SubjectID, SendTo, SendTime, SendType, IsToSend from Web_SubscibeLog order by id desc";

		public DataSet SelectALLSubscibeLog()
		{
			return DBHelper.ExecuteDataSet(Columns);
		}

		/// <summary>Page pageIndex (from 1) of the log.</summary>
		public DataSet pagination(int pageSize, int pageIndex)
		{
			if (pageSize <= 0)
				pageSize = 10;
			if (pageIndex < 1)
				pageIndex = 1;
			return DBHelper.ExecuteDataSet(Columns + " limit @offset, @size", "@offset", (pageIndex - 1) * pageSize, "@size", pageSize);
		}
	}
}
