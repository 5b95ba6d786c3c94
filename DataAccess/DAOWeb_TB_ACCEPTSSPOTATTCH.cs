// Pictures of acceptance points (table TB_ACCEPTSSPOTATTCH), one per point (AA_AS_ID -> TB_ACCEPTSSPOT).
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_TB_ACCEPTSSPOTATTCH
	{
		/// <summary>Stores the picture of a point; returns 1 when stored (AcceptsSpotAdd tests == 1).</summary>
		public int InsertTB_ACCEPTSSPOTATTCH(DTOWeb_TB_ACCEPTSSPOTATTCH dto)
		{
			return DBHelper.ExecuteNonQuery("insert into TB_ACCEPTSSPOTATTCH (AA_AS_ID, AA_FILENAME, AA_ImageContentType, AA_CONTENTSIZE, AA_UPLOADTIME, AA_ImageContent) " +
				"values (@as, @name, @type, @size, @time, @content)", "@as", dto.AA_AS_ID, "@name", dto.AA_FILENAME,
				"@type", dto.AA_ImageContentType, "@size", dto.AA_CONTENTSIZE,
				"@time", dto.AA_UPLOADTIME == DateTime.MinValue ? DateTime.Now : dto.AA_UPLOADTIME, "@content", dto.AA_ImageContent);
		}

		/// <summary>Deletes the pictures of a point.</summary>
		public int DeleteTB_ACCEPTSSPOTATTCHByAS_ID(int asId)
		{
			return DBHelper.ExecuteNonQuery("delete from TB_ACCEPTSSPOTATTCH where AA_AS_ID = @id", "@id", asId);
		}

		/// <summary>The same delete as a command for a transaction.</summary>
		public ISQLCommandExecutive DeleteTB_ACCEPTSSPOTATTCHByAS_IDTran(int asId)
		{
			return DBHelper.Command("delete from TB_ACCEPTSSPOTATTCH where AA_AS_ID = @id", "@id", asId);
		}

		/// <summary>The pictures of a point, without their content (AA_ID, AA_FILENAME).</summary>
		public DataSet GetInfoByAS_ID(int asId)
		{
			return DBHelper.ExecuteDataSet("select AA_ID, AA_AS_ID, AA_FILENAME, AA_ImageContentType, AA_CONTENTSIZE, AA_UPLOADTIME " +
				"from TB_ACCEPTSSPOTATTCH where AA_AS_ID = @id order by AA_ID", "@id", asId);
		}

		public DTOWeb_TB_ACCEPTSSPOTATTCH GetModelTB_ACCEPTSSPOTATTCH(int aaId)
		{
			DataTable table = DBHelper.ExecuteDataTable("select * from TB_ACCEPTSSPOTATTCH where AA_ID = @id", "@id", aaId);
			if (table.Rows.Count == 0)
				return null;
			DataRow row = table.Rows[0];
			DTOWeb_TB_ACCEPTSSPOTATTCH dto = new DTOWeb_TB_ACCEPTSSPOTATTCH();
			dto.AA_AS_ID = Convert.ToInt32(row["AA_AS_ID"]);
			dto.AA_FILENAME = Convert.ToString(row["AA_FILENAME"]);
			dto.AA_ImageContentType = Convert.ToString(row["AA_ImageContentType"]);
			dto.AA_CONTENTSIZE = Convert.ToInt32(row["AA_CONTENTSIZE"]);
			dto.AA_UPLOADTIME = row.IsNull("AA_UPLOADTIME") ? DateTime.MinValue : Convert.ToDateTime(row["AA_UPLOADTIME"]);
			dto.AA_ImageContent = row.IsNull("AA_ImageContent") ? new byte[0] : (byte[])row["AA_ImageContent"];
			return dto;
		}
	}
}
