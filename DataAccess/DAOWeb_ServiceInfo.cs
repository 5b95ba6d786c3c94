// Service information for residents (table Web_ServiceInfo); the list page hands over a where-clause built from the query.
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_ServiceInfo
	{
		private static object[] Args(DTOWeb_ServiceInfo dto)
		{
			return new object[] { "@ID", dto.id, "@InfoType", dto.InfoType, "@NAME", dto.NAME, "@Address", dto.Address,
				"@Phone", dto.Phone, "@Code", dto.Code, "@WorkTime", dto.WorkTime };
		}

		/// <summary>Adds an entry; returns the rows added (1).</summary>
		public int InsertServiceInfo(DTOWeb_ServiceInfo dto)
		{
			return DBHelper.ExecuteNonQuery("insert into Web_ServiceInfo (InfoType, NAME, Address, Phone, Code, WorkTime) " +
				"values (@InfoType, @NAME, @Address, @Phone, @Code, @WorkTime)", Args(dto));
		}

		/// <summary>Saves an entry; returns the rows changed.</summary>
		public int UpdateServiceInfo(DTOWeb_ServiceInfo dto)
		{
			return DBHelper.ExecuteNonQuery("update Web_ServiceInfo set InfoType = @InfoType, NAME = @NAME, Address = @Address, " +
				"Phone = @Phone, Code = @Code, WorkTime = @WorkTime where ID = @ID", Args(dto));
		}

		public int DeleteServiceInfo(int id)
		{
			return DBHelper.ExecuteNonQuery("delete from Web_ServiceInfo where ID = @id", "@id", id);
		}

		public DataSet GetServiceInfoByid(int id)
		{
			return DBHelper.ExecuteDataSet("select * from Web_ServiceInfo where ID = @id", "@id", id);
		}

		public DataSet GetAllServiceInfo()
		{
			return DBHelper.ExecuteDataSet("select * from Web_ServiceInfo order by ID desc");
		}

		/// <summary>The entries that match whereClause (SQL text built by the list page).</summary>
		public DataSet GetServiceInfoByWhere(string whereClause)
		{
			return DBHelper.ExecuteDataSet("select * from Web_ServiceInfo where " + whereClause + " order by ID desc");
		}

		/// <summary>Page pageIndex (from 1) of the entries that match whereClause.</summary>
		public DataSet SelectByInfoId(int pageSize, int pageIndex, string whereClause)
		{
			int count = 0;
			return DalPage.Query("select *", "from Web_ServiceInfo where " + whereClause, "order by ID desc", new object[0], pageSize, pageIndex, ref count);
		}
	}
}
