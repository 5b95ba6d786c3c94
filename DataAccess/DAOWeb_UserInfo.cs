// Personal member accounts of the portal (table Web_UserInfo).
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_UserInfo
	{
		/// <summary>Page pageIndex (from 1) of the members; total in recordCount.</summary>
		public DataSet GetUserInfoList(int pageSize, int pageIndex, ref int recordCount)
		{
			return DalPage.Query("select id, name, Email, RegTime", "from Web_UserInfo", "order by id desc", new object[0], pageSize, pageIndex, ref recordCount);
		}

		public DataSet GetUserInfoByID(int id)
		{
			return DBHelper.ExecuteDataSet("select id, name, Email, RegTime from Web_UserInfo where id = @id", "@id", id);
		}

		/// <summary>Adds a member; returns the rows added.</summary>
		public int InsertUserInfo(DTOWeb_UserInfo m)
		{
			return DBHelper.ExecuteNonQuery("insert into Web_UserInfo (name, pwd, Email, RegTime) values (@name, @pwd, @email, now())",
				"@name", m.NAME, "@pwd", m.PWD, "@email", m.EMAIL);
		}

		/// <summary>Saves name and e-mail of member m.ID; returns the rows matched.</summary>
		public int UpdateUserInfo(DTOWeb_UserInfo m)
		{
			return DBHelper.ExecuteNonQuery("update Web_UserInfo set name = @name, Email = @email where id = @id",
				"@name", m.NAME, "@email", m.EMAIL, "@id", m.ID);
		}

		public int UpdateUserPsd(int id, string pwd)
		{
			return DBHelper.ExecuteNonQuery("update Web_UserInfo set pwd = @pwd where id = @id", "@pwd", pwd, "@id", id);
		}

		public int DelUserInfoByID(int id)
		{
			return DBHelper.ExecuteNonQuery("delete from Web_UserInfo where id = @id", "@id", id);
		}
	}
}
