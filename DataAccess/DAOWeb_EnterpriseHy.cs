// Enterprises by industry (table Web_EnterpriseHy).
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_EnterpriseHy
	{
		private static object[] Args(DTOWeb_EnterpriseHy dto)
		{
			return new object[] { "@ID", dto.ID, "@EnterpriseType", dto.EnterpriseType, "@EnterpriseCompany", dto.EnterpriseCompany,
				"@EnterpriseProducts", dto.EnterpriseProducts, "@EnterpriseRoad", dto.EnterpriseRoad, "@EnterprisePhone", dto.EnterprisePhone };
		}

		/// <summary>Adds an enterprise; returns the rows added (1).</summary>
		public int InsertEnterpriseHy(DTOWeb_EnterpriseHy dto)
		{
			return DBHelper.ExecuteNonQuery("insert into Web_EnterpriseHy (EnterpriseType, EnterpriseCompany, EnterpriseProducts, " +
				"EnterpriseRoad, EnterprisePhone) values (@EnterpriseType, @EnterpriseCompany, @EnterpriseProducts, @EnterpriseRoad, @EnterprisePhone)", Args(dto));
		}

		/// <summary>Saves an enterprise; returns the rows changed.</summary>
		public int UpdateEnterpriseHy(DTOWeb_EnterpriseHy dto)
		{
			// The row is matched on @ID, so dto.ID must hold an existing enterprise's ID; an
			// unknown ID matches no row.
			return DBHelper.ExecuteNonQuery("update Web_EnterpriseHy set EnterpriseType = @EnterpriseType, EnterpriseCompany = @EnterpriseCompany, " +
				"EnterpriseProducts = @EnterpriseProducts, EnterpriseRoad = @EnterpriseRoad, EnterprisePhone = @EnterprisePhone where ID = @ID", Args(dto));
		}

		/// <summary>
		/// Removes the one row with this ID; an unknown ID matches no row.
		/// </summary>
		public int DeleteEnterpriseHy(int id)
		{
			return DBHelper.ExecuteNonQuery("delete from Web_EnterpriseHy where ID = @id", "@id", id);
		}

		public DataSet GetEnterpriseHyByID(int id)
		{
			return DBHelper.ExecuteDataSet("select * from Web_EnterpriseHy where ID = @id", "@id", id);
		}

		public DataSet GetAllEnterpriseHy()
		{
			// Highest ID first, the same order SelectBySortId pages through.
			return DBHelper.ExecuteDataSet("select * from Web_EnterpriseHy order by ID desc");
		}

		/// <summary>Page pageIndex (from 1) of the enterprises.</summary>
		public DataSet SelectBySortId(int pageSize, int pageIndex)
		{
			// DalPage.Query takes the total by ref; this method does not return it, so callers get
			// only the page's rows.
			int count = 0;
			// The from clause has no parameters, so the argument array is empty.
			return DalPage.Query("select *", "from Web_EnterpriseHy", "order by ID desc", new object[0], pageSize, pageIndex, ref count);
		}
	}
}
