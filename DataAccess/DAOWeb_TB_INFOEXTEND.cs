// Extra fields of government documents (table TB_INFOEXTEND), one row per TB_INFO row.
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_TB_INFOEXTEND
	{
		/// <summary>Stores the extra fields of a document; returns the new IE_ID.</summary>
		public int Add(DTOWeb_TB_INFOEXTEND dto)
		{
			return DBHelper.ExecuteInsert("insert into TB_INFOEXTEND (IN_ID, IE_VALUE, IE_SUBTITLE) values (@IN_ID, @IE_VALUE, @IE_SUBTITLE)",
				"@IN_ID", dto.IN_ID, "@IE_VALUE", dto.IE_VALUE, "@IE_SUBTITLE", dto.IE_SUBTITLE);
		}

		/// <summary>Saves the extra fields of a document; returns the rows changed.</summary>
		public int Update(DTOWeb_TB_INFOEXTEND dto)
		{
			return DBHelper.ExecuteNonQuery("update TB_INFOEXTEND set IE_VALUE = @IE_VALUE, IE_SUBTITLE = @IE_SUBTITLE where IN_ID = @IN_ID",
				"@IN_ID", dto.IN_ID, "@IE_VALUE", dto.IE_VALUE, "@IE_SUBTITLE", dto.IE_SUBTITLE);
		}

		/// <summary>The extra fields of a document; null when it has none.</summary>
		public DTOWeb_TB_INFOEXTEND GetModel(int inId)
		{
			DataTable table = DBHelper.ExecuteDataTable("select IN_ID, IE_VALUE, IE_SUBTITLE from TB_INFOEXTEND where IN_ID = @id order by IE_ID", "@id", inId);
			if (table.Rows.Count == 0)
				return null;
			DataRow row = table.Rows[0];
			DTOWeb_TB_INFOEXTEND dto = new DTOWeb_TB_INFOEXTEND();
			dto.IN_ID = Convert.ToInt32(row["IN_ID"]);
			dto.IE_VALUE = Convert.ToString(row["IE_VALUE"]);
			dto.IE_SUBTITLE = Convert.ToString(row["IE_SUBTITLE"]);
			return dto;
		}

		/// <summary>Deletes the extra fields of a document; returns the rows deleted.</summary>
		public int DeleteIN_ID(int inId)
		{
			return DBHelper.ExecuteNonQuery("delete from TB_INFOEXTEND where IN_ID = @id", "@id", inId);
		}
	}
}
