// Registered users of the public site (table TB_USER): lists, lookups, delete.
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_TBUser
	{
		/// <summary>Every user, newest first.</summary>
		public DataSet GetAllUsersKind()
		{
			return DBHelper.ExecuteDataSet("select tu.* from TB_USER tu order by tu.US_ID desc");
		}

		/// <summary>The users with this nickname.</summary>
		public DataSet GetTB_ROWCOUNTByNICKNAME(string nickname)
		{
			return DBHelper.ExecuteDataSet("select US_ID, US_NICKNAME from TB_USER where US_NICKNAME = @nick", "@nick", nickname);
		}

		/// <summary>One user by US_ID.</summary>
		public DataSet GetUserByUSID(string usId)
		{
			return DBHelper.ExecuteDataSet("select * from TB_USER where US_ID = @id", "@id", Convert.ToInt32(usId));
		}

		public int DeleteUser(int usId)
		{
			return DBHelper.ExecuteNonQuery("delete from TB_USER where US_ID = @id", "@id", usId);
		}

		/// <summary>Page pageIndex (from 1) of the users matching a condition the page wrote on alias tu (" and tu.us_name like ..."); total in recordCount.</summary>
		public DataSet SelectViewBySortID(string sqlWhere, int pageSize, int pageIndex, ref int recordCount)
		{
			return DalPage.Query("select tu.*", "from TB_USER tu where 1=1 " + sqlWhere, "order by tu.US_ID desc", new object[0], pageSize, pageIndex, ref recordCount);
		}
	}
}
