// The greening register of persons (table LHJ_RJRY): add, edit, load, delete and a paged list.
using System;
using System.Data;
using DataBase;
using DataCommon.LhjModel;
using DataCommon.LhjModel.SearchModel;

namespace DataAccess
{
	public partial class DAO_LHJ_RJRY
	{
		private static object[] Args(DTO_LHJ_RJRY dto)
		{
			return new object[] { "@ID", dto.ID, "@Name", dto.Name,
				"@BronDate", dto.BronDate == DateTime.MinValue ? (object)null : dto.BronDate,
				"@Sex", dto.Sex, "@Tel", dto.Tel, "@Email", dto.Email, "@Address", dto.Address };
		}

		/// <summary>Adds a person; returns the new ID.</summary>
		public int InsertLHJ_RJRY(DTO_LHJ_RJRY dto)
		{
			return DBHelper.ExecuteInsert("insert into LHJ_RJRY (Name, BronDate, Sex, Tel, Email, Address) values (@Name, @BronDate, @Sex, @Tel, @Email, @Address)", Args(dto));
		}

		/// <summary>Saves a person; returns the rows changed.</summary>
		public int UpdateLHJ_RJRY(DTO_LHJ_RJRY dto)
		{
			return DBHelper.ExecuteNonQuery("update LHJ_RJRY set Name = @Name, BronDate = @BronDate, Sex = @Sex, Tel = @Tel, Email = @Email, Address = @Address where ID = @ID", Args(dto));
		}

		public int DeleteLHJ_RJRY(string id)
		{
			return DBHelper.ExecuteNonQuery("delete from LHJ_RJRY where ID = @id", "@id", Convert.ToInt32(id));
		}

		/// <summary>One person; null when there is none.</summary>
		public DTO_LHJ_RJRY GetDTOLHJ_RJRYByID(string id)
		{
			DataTable table = DBHelper.ExecuteDataTable("select * from LHJ_RJRY where ID = @id", "@id", Convert.ToInt32(id));
			if (table.Rows.Count == 0)
				return null;
			DataRow row = table.Rows[0];
			DTO_LHJ_RJRY dto = new DTO_LHJ_RJRY();
			dto.ID = Convert.ToInt32(row["ID"]);
			dto.Name = Convert.ToString(row["Name"]);
			dto.BronDate = row.IsNull("BronDate") ? DateTime.MinValue : Convert.ToDateTime(row["BronDate"]);
			dto.Sex = Convert.ToString(row["Sex"]);
			dto.Tel = Convert.ToString(row["Tel"]);
			dto.Email = Convert.ToString(row["Email"]);
			dto.Address = Convert.ToString(row["Address"]);
			return dto;
		}

		/// <summary>Page search.CurrentPage (from 1) of the persons, newest first, the key also as VE_ID (the list reads that); fills search.RecordCount when asked.</summary>
		public DataSet SelectViewByEnity(SearchLHJ_RJRY search)
		{
			int count = 0;
			DataSet ds = DalPage.Query("select ID as VE_ID, Name, BronDate, Sex, Tel, Email, Address", "from LHJ_RJRY", "order by ID desc", new object[0], search.PageSize, search.CurrentPage, ref count);
			if (search.IsGetRecordCount)
				search.RecordCount = count;
			return ds;
		}
	}
}
