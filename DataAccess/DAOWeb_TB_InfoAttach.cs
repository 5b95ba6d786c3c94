// Files attached to texts of the government information list (table TB_INFOATTACH).
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_TB_InfoAttach
	{
		/// <summary>Stores a file of a text; returns the new IA_ID.</summary>
		public int Add(DTOWeb_TB_InfoAttach dto)
		{
			return DBHelper.ExecuteInsert("insert into TB_INFOATTACH (IN_ID, IA_NAME, IA_FILENAME, IA_PATH, IA_CONTENT) " +
				"values (@IN_ID, @IA_NAME, @IA_FILENAME, @IA_PATH, @IA_CONTENT)",
				"@IN_ID", dto.IN_ID, "@IA_NAME", dto.IA_NAME, "@IA_FILENAME", dto.IA_FILENAME, "@IA_PATH", dto.IA_PATH, "@IA_CONTENT", dto.IA_CONTENT);
		}

		public int DeleteIA_ID(int iaId)
		{
			return DBHelper.ExecuteNonQuery("delete from TB_INFOATTACH where IA_ID = @id", "@id", iaId);
		}

		/// <summary>Deletes every file of a text.</summary>
		public int DeleteIN_ID(int inId)
		{
			return DBHelper.ExecuteNonQuery("delete from TB_INFOATTACH where IN_ID = @id", "@id", inId);
		}

		/// <summary>How many files a text has.</summary>
		public int Exists(int inId)
		{
			return Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from TB_INFOATTACH where IN_ID = @id", "@id", inId));
		}

		/// <summary>One file with its content (IA_FILENAME, IA_CONTENT).</summary>
		public DataSet selectIA_ID(int iaId)
		{
			return DBHelper.ExecuteDataSet("select * from TB_INFOATTACH where IA_ID = @id", "@id", iaId);
		}

		/// <summary>The files of a text, without their content.</summary>
		public DataSet selectIN_ID(int inId)
		{
			return DBHelper.ExecuteDataSet("select IA_ID, IN_ID, IA_NAME, IA_FILENAME, IA_PATH from TB_INFOATTACH where IN_ID = @id order by IA_ID", "@id", inId);
		}
	}
}
