// Code lists of the information catalogue (table tb_Code): a tree by parentid, with list codes (listcode) and kinds (type: ZT topic, WT form ...).
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_tb_Code
	{
		/// <summary>The entries with this code (id, name, listcode ...).</summary>
		public DataSet GetListByCode(string code)
		{
			return DBHelper.ExecuteDataSet("select * from tb_Code where code = @code order by sequence, id", "@code", code);
		}

		/// <summary>The direct children of an entry.</summary>
		public DataSet GetListByParentID(int parentId)
		{
			return DBHelper.ExecuteDataSet("select * from tb_Code where parentid = @id order by sequence, id", "@id", parentId);
		}

		/// <summary>Page pageIndex (from 1) of the direct children of an entry, with the total count.</summary>
		public DataSet GetCodeListByParentid(int pageSize, int pageIndex, string parentId, out int count)
		{
			count = 0;
			return DalPage.Query("select *", "from tb_Code where parentid = @id", "order by sequence, id",
				new object[] { "@id", Convert.ToInt32(parentId) }, pageSize, pageIndex, ref count);
		}

		/// <summary>The entries of one kind (name, listcode).</summary>
		public DataSet GetListByType(string type)
		{
			return DBHelper.ExecuteDataSet("select * from tb_Code where type = @type order by sequence, id", "@type", type);
		}

		/// <summary>The name of the entry with this list code; "" when there is none.</summary>
		public string GetNameByListCode(string listCode)
		{
			return Convert.ToString(DBHelper.ExecuteScalar("select name from tb_Code where listcode = @code limit 1", "@code", listCode));
		}

		/// <summary>The name of an entry; "" when there is none.</summary>
		public string GetListByID(int id)
		{
			return Convert.ToString(DBHelper.ExecuteScalar("select name from tb_Code where id = @id", "@id", id));
		}
	}
}
