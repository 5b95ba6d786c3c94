// Registered users' subscriptions to sections (table Web_Subscibe: US_ID, SubjectID, type 1 e-mail / 2 short message).
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_subscibe
	{
		private const string Users = "select US_ID, US_UID, US_NICKNAME, US_NAME, US_EMAIL, US_CELLPHONENUMBER, US_REGTIME from TB_USER " +
			"where exists (select 1 from Web_Subscibe s where s.US_ID = TB_USER.US_ID) ";

		/// <summary>Every user with a subscription.</summary>
		public DataSet QueryUser()
		{
			return DBHelper.ExecuteDataSet(Users + "order by US_ID desc");
		}

		/// <summary>The users with a subscription matching the page's condition (" and US_Name like ..." ...).</summary>
		public DataSet SelectBycondition(string condition)
		{
			return DBHelper.ExecuteDataSet(Users + condition + " order by US_ID desc");
		}

		public DataSet pagination(int pageSize, int pageIndex)
		{
			return paginationBycondition("", pageSize, pageIndex);
		}

		/// <summary>Page pageIndex (from 1) of the users matching the condition.</summary>
		public DataSet paginationBycondition(string condition, int pageSize, int pageIndex)
		{
			if (pageSize <= 0)
				pageSize = 10;
			if (pageIndex < 1)
				pageIndex = 1;
			return DBHelper.ExecuteDataSet(Users + condition + " order by US_ID desc limit @offset, @size", "@offset", (pageIndex - 1) * pageSize, "@size", pageSize);
		}

		/// <summary>The sections a user (by login nickname) subscribed to: type, name.</summary>
		public DataSet QueryUserOrder(string nickName)
		{
			return DBHelper.ExecuteDataSet("select s.type, t.NAME as name from Web_Subscibe s inner join TB_USER u on u.US_ID = s.US_ID " +
				"inner join TB_SUBJECT t on t.ID = s.SubjectID where u.US_NICKNAME = @nick order by s.type, t.SUBSEQUENCE, t.ID", "@nick", nickName);
		}

		public DataSet QueryUserinfo(string nickName)
		{
			return DBHelper.ExecuteDataSet("select US_ID, US_NAME, US_NICKNAME, US_REGTIME from TB_USER where US_NICKNAME = @nick", "@nick", nickName);
		}
	}
}
