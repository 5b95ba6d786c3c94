// On-line requests for government information (table Web_NetSupply), sent from the public site: paged list, one request, read mark.
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_NetSupply
	{
		/// <summary>Page pageIndex (from 1) of the requests, newest first; every row carries the total as AllCount.</summary>
		public DataSet SelectBySortId(int pageSize, int pageIndex)
		{
			if (pageSize <= 0)
				pageSize = 10;
			if (pageIndex < 1)
				pageIndex = 1;
			return DBHelper.ExecuteDataSet("select s.*, (select count(*) from Web_NetSupply) as AllCount from Web_NetSupply s order by s.id desc limit @offset, @size",
				"@offset", (pageIndex - 1) * pageSize, "@size", pageSize);
		}

		/// <summary>One request.</summary>
		public DataSet GetListByid(int id)
		{
			return DBHelper.ExecuteDataSet("select * from Web_NetSupply where id = @id", "@id", id);
		}

		/// <summary>Marks a request as read.</summary>
		public int updateLook(int id)
		{
			return DBHelper.ExecuteNonQuery("update Web_NetSupply set isLook = '1' where id = @id", "@id", id);
		}
	}
}
