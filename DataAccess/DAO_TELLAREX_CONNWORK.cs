// Interaction records of the TELLAREX form (table TELLAREX_CONNWORK): list, one record, add, update, delete.
using System;
using System.Data;
using DataBase;
using DataCommon.TellarexModel;
using DataCommon.TellarexModel.SearchModel;

namespace DataAccess
{
	public partial class DAO_TELLAREX_CONNWORK
	{
		/// <summary>One page (search.CurrentPage, one-based) of the records, newest first; fills
		/// search.RecordCount when search.IsGetRecordCount is set.</summary>
		public DataSet SelectViewByEnity(SearchConnwork search)
		{
			if (search.IsGetRecordCount)
				search.RecordCount = Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from TELLAREX_CONNWORK"));
			int page = search.CurrentPage < 1 ? 1 : search.CurrentPage;
			return DBHelper.ExecuteDataSet("select lhco_ID, lhco_Name, lhco_Tel, lhco_Address, lhco_Email, lhco_Title, lhco_Content, lhco_CreateTime from TELLAREX_CONNWORK order by lhco_CreateTime desc, lhco_ID desc limit @offset, @size",
				"@offset", (page - 1) * search.PageSize, "@size", search.PageSize);
		}

		/// <summary>One record; null when there is none.</summary>
		public DTO_TELLAREX_CONNWORK GetDTOLHJ_CONNWORKByID(string id)
		{
			DataTable dt = DBHelper.ExecuteDataTable("select * from TELLAREX_CONNWORK where lhco_ID=@id", "@id", id);
			if (dt.Rows.Count == 0)
				return null;
			DataRow r = dt.Rows[0];
			DTO_TELLAREX_CONNWORK dto = new DTO_TELLAREX_CONNWORK();
			dto.ID = Convert.ToInt32(r["lhco_ID"]);
			dto.Name = Str(r["lhco_Name"]);
			dto.Tel = Str(r["lhco_Tel"]);
			dto.Address = Str(r["lhco_Address"]);
			dto.Email = Str(r["lhco_Email"]);
			dto.Title = Str(r["lhco_Title"]);
			dto.Content = Str(r["lhco_Content"]);
			if (r["lhco_CreateTime"] != DBNull.Value)
				dto.CreateTime = Convert.ToDateTime(r["lhco_CreateTime"]);
			return dto;
		}

		/// <summary>Adds a record; returns its new id.</summary>
		public int InsertTELLAREX_CONNWORK(DTO_TELLAREX_CONNWORK dto)
		{
			return DBHelper.ExecuteInsert("insert into TELLAREX_CONNWORK (lhco_Name, lhco_Tel, lhco_Address, lhco_Email, lhco_Title, lhco_Content, lhco_CreateTime) values (@name, @tel, @address, @email, @title, @content, @time)",
				"@name", dto.Name, "@tel", dto.Tel, "@address", dto.Address, "@email", dto.Email, "@title", dto.Title, "@content", dto.Content, "@time", dto.CreateTime);
		}

		/// <summary>Saves a record; returns the rows changed (1 = done).</summary>
		public int UpdateTELLAREX_CONNWORK(DTO_TELLAREX_CONNWORK dto)
		{
			return DBHelper.ExecuteNonQuery("update TELLAREX_CONNWORK set lhco_Name=@name, lhco_Tel=@tel, lhco_Address=@address, lhco_Email=@email, lhco_Title=@title, lhco_Content=@content where lhco_ID=@id",
				"@name", dto.Name, "@tel", dto.Tel, "@address", dto.Address, "@email", dto.Email, "@title", dto.Title, "@content", dto.Content, "@id", dto.ID);
		}

		/// <summary>Deletes a record; returns the rows deleted (1 = done).</summary>
		public int DeleteTELLAREX_CONNWORK(string id)
		{
			return DBHelper.ExecuteNonQuery("delete from TELLAREX_CONNWORK where lhco_ID=@id", "@id", id);
		}

		private static string Str(object o)
		{
			return o == DBNull.Value ? "" : o.ToString();
		}
	}
}
