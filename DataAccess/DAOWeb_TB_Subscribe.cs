// Users who asked for a short message when their letter (TB_CONNWORK) or application (TB_WORK) is answered (table TB_Subscribe).
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_TB_Subscribe
	{
		/// <summary>Page pageIndex (from 1) of the subscriptions; total in recordCount.</summary>
		public DataSet GetUserSubscribeInfo(int pageSize, int pageIndex, ref int recordCount)
		{
			return DalPage.Query("select id, TableName, TableID, UserName, Phone, CreateTime", "from TB_Subscribe", "order by id desc",
				new object[0], pageSize, pageIndex, ref recordCount);
		}

		public int MsgDelete(int id)
		{
			return DBHelper.ExecuteNonQuery("delete from TB_Subscribe where id = @id", "@id", id);
		}
	}
}
