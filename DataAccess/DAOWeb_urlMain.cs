// The generated pages of the site (table urlMain) with their registration state and whether their folder is taken offline.
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_urlMain
	{
		/// <summary>Page pageIndex (from 1) of the pages; strWhere is a clause starting with "and" (may be empty). Total by ref.</summary>
		public DataSet GetList(int pageSize, int pageIndex, ref int recordCount, string strWhere)
		{
			return DalPage.Query("select *", "from urlMain where 1=1 " + strWhere, "order by um_id desc", new object[0], pageSize, pageIndex, ref recordCount);
		}

		/// <summary>The pages that match strWhere (a condition without "where").</summary>
		public DataSet GetList(string strWhere)
		{
			return DBHelper.ExecuteDataSet("select * from urlMain" + (strWhere != null && strWhere.Trim() != "" ? " where " + strWhere : "") + " order by um_id desc");
		}

		/// <summary>Marks the pages under folder folderName offline ("1") or back online ("0"); a ".del" suffix of the name is left out.</summary>
		public int Update(string folderName, string isSuspend)
		{
			if (folderName.EndsWith(".del"))
				folderName = folderName.Substring(0, folderName.Length - 4);
			return DBHelper.ExecuteNonQuery("update urlMain set IsSuspend = @flag where concat('/', HtmlPath) like concat('%/', @name, '/%')",
				"@flag", isSuspend, "@name", folderName);
		}

		/// <summary>Sets the registration state of the page at htmlPath.</summary>
		public int UpdateState(string htmlPath, string state)
		{
			return DBHelper.ExecuteNonQuery("update urlMain set state = @state where HtmlPath = @path", "@state", state, "@path", htmlPath);
		}

		/// <summary>Puts every page whose registration failed back in the queue ("待注册").</summary>
		public int UpdateState()
		{
			return DBHelper.ExecuteNonQuery("update urlMain set state = @state where state = @failed", "@state", "待注册", "@failed", "注册失败");
		}
	}
}
