// Comments posted on articles (table InfoForum: ID, ContentID, Memo, IP, User, Status, AddTime in this order; Status 0 waiting, 1 approved).
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_InfoForum
	{
		private const string Columns = "select ID, ContentID, Memo, IP, `User`, Status, AddTime";

		public DataSet SelectAllInfoForum()
		{
			return DBHelper.ExecuteDataSet(Columns + " from InfoForum order by AddTime desc, ID desc");
		}

		/// <summary>The comments with the given status.</summary>
		public DataSet SelectBySTID(int status)
		{
			return DBHelper.ExecuteDataSet(Columns + " from InfoForum where Status = @st order by AddTime desc, ID desc", "@st", status);
		}

		/// <summary>The comments matching a where clause the page builds.</summary>
		public DataSet SelectBycondition(string where)
		{
			return DBHelper.ExecuteDataSet(Columns + " from InfoForum where " + where + " order by AddTime desc, ID desc");
		}

		public DataSet SelectByid(int id)
		{
			return DBHelper.ExecuteDataSet(Columns + " from InfoForum where ID = @id", "@id", id);
		}

		/// <summary>Page pageIndex (from 1) of all comments.</summary>
		public DataSet SelectBySortId(int pageSize, int pageIndex)
		{
			int count = 0;
			return DalPage.Query(Columns, "from InfoForum", "order by AddTime desc, ID desc", new object[0], pageSize, pageIndex, ref count);
		}

		/// <summary>Page pageIndex (from 1) of the comments matching a where clause the page builds.</summary>
		public DataSet SelectByStatusId(string where, int pageSize, int pageIndex)
		{
			int count = 0;
			return DalPage.Query(Columns, "from InfoForum where " + where, "order by AddTime desc, ID desc", new object[0], pageSize, pageIndex, ref count);
		}

		/// <summary>Sets a comment's status (1 approved, 0 not); returns the rows matched.</summary>
		public int UpdateInfoForum(int id, int status)
		{
			return DBHelper.ExecuteNonQuery("update InfoForum set Status = @st where ID = @id", "@st", status, "@id", id);
		}

		public int DeleteInfoForum(int id)
		{
			return DBHelper.ExecuteNonQuery("delete from InfoForum where ID = @id", "@id", id);
		}
	}
}
