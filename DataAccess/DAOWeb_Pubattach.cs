// Uploaded files kept in the database (table Web_Pubattach), each owned by a row of another table (TABLENAME, TABLEID).
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_Pubattach
	{
		private const string Columns = "pubattachID, TABLENAME, TABLEID, FILENAME, CONTENTTYPE, CONTENTSIZE, UPLOADTIME, FILEPATH";

		private const string InsertSql =
			"insert into Web_Pubattach (TABLENAME, TABLEID, FILENAME, CONTENTTYPE, CONTENTSIZE, UPLOADTIME, `BINARY`, FILEPATH) " +
			"values (@TABLENAME, @TABLEID, @FILENAME, @CONTENTTYPE, @CONTENTSIZE, @UPLOADTIME, @BINARY, @FILEPATH)";

		private object[] Args(DTOWeb_Pubattach dto)
		{
			return new object[] { "@TABLENAME", dto.TABLENAME, "@TABLEID", dto.TABLEID, "@FILENAME", dto.FILENAME,
				"@CONTENTTYPE", dto.CONTENTTYPE, "@CONTENTSIZE", dto.CONTENTSIZE,
				"@UPLOADTIME", dto.UPLOADTIME == DateTime.MinValue ? DateTime.Now : dto.UPLOADTIME,
				"@BINARY", dto.BINARY, "@FILEPATH", dto.FILEPATH, "@pubattachID", dto.pubattachID };
		}

		/// <summary>Stores a file; returns the new pubattachID.</summary>
		public int InsertPubattach(DTOWeb_Pubattach dto)
		{
			return DBHelper.ExecuteInsert(InsertSql, Args(dto));
		}

		/// <summary>Stores a file with its content; returns the new pubattachID.</summary>
		public int InsertPubattachHasBinary(DTOWeb_Pubattach dto)
		{
			return DBHelper.ExecuteInsert(InsertSql, Args(dto));
		}

		/// <summary>Stores a file that also carries its upload key (FILEPATH); returns 1 when stored (TemplateInfo tests == 1).</summary>
		public int AddDBPubattach(DTOWeb_Pubattach dto)
		{
			return DBHelper.ExecuteNonQuery(InsertSql, Args(dto));
		}

		/// <summary>Replaces a stored file (by pubattachID).</summary>
		public int UpdatePubattach(DTOWeb_Pubattach dto)
		{
			return DBHelper.ExecuteNonQuery(
				"update Web_Pubattach set TABLENAME = @TABLENAME, TABLEID = @TABLEID, FILENAME = @FILENAME, CONTENTTYPE = @CONTENTTYPE, " +
				"CONTENTSIZE = @CONTENTSIZE, UPLOADTIME = @UPLOADTIME, `BINARY` = @BINARY, FILEPATH = ifnull(@FILEPATH, FILEPATH) " +
				"where pubattachID = @pubattachID", Args(dto));
		}

		public int DeletePubattach(int pubattachID)
		{
			return DBHelper.ExecuteNonQuery("delete from Web_Pubattach where pubattachID = @id", "@id", pubattachID);
		}

		/// <summary>Deletes every file owned by one row of a table.</summary>
		public int DeletePubattachByTableID(int tableID, string tableName)
		{
			return DBHelper.ExecuteNonQuery("delete from Web_Pubattach where TABLEID = @id and TABLENAME = @name",
				"@id", tableID, "@name", tableName);
		}

		/// <summary>Deletes the file owned by one row of a table under one upload key (FILEPATH).</summary>
		public int DeletePubattachByTableID(int tableID, string tableName, string key)
		{
			return DBHelper.ExecuteNonQuery("delete from Web_Pubattach where TABLEID = @id and TABLENAME = @name and FILEPATH = @key",
				"@id", tableID, "@name", tableName, "@key", key);
		}

		/// <summary>The files (without content) owned by one row of a table.</summary>
		public DataSet GetPubattachByTABLEID(int tableID, string tableName)
		{
			return DBHelper.ExecuteDataSet("select " + Columns + " from Web_Pubattach where TABLEID = @id and TABLENAME = @name order by pubattachID",
				"@id", tableID, "@name", tableName);
		}

		/// <summary>One file with its content (column BINARY).</summary>
		public DataSet GetPubattachBypubattachID(int pubattachID)
		{
			return DBHelper.ExecuteDataSet("select * from Web_Pubattach where pubattachID = @id", "@id", pubattachID);
		}

		/// <summary>One file with its content (column BINARY).</summary>
		public DataSet GetPubattachID(int pubattachID)
		{
			return DBHelper.ExecuteDataSet("select * from Web_Pubattach where pubattachID = @id", "@id", pubattachID);
		}

		public DTOWeb_Pubattach GetModelDTOWeb_Pubattach(int pubattachID)
		{
			DataTable table = DBHelper.ExecuteDataTable("select * from Web_Pubattach where pubattachID = @id", "@id", pubattachID);
			if (table.Rows.Count == 0)
				return null;
			DataRow row = table.Rows[0];
			DTOWeb_Pubattach dto = new DTOWeb_Pubattach();
			dto.pubattachID = Convert.ToInt32(row["pubattachID"]);
			dto.TABLENAME = Convert.ToString(row["TABLENAME"]);
			dto.TABLEID = row.IsNull("TABLEID") ? 0 : Convert.ToInt32(row["TABLEID"]);
			dto.FILENAME = Convert.ToString(row["FILENAME"]);
			dto.CONTENTTYPE = Convert.ToString(row["CONTENTTYPE"]);
			dto.CONTENTSIZE = row.IsNull("CONTENTSIZE") ? 0 : Convert.ToInt32(row["CONTENTSIZE"]);
			dto.UPLOADTIME = row.IsNull("UPLOADTIME") ? DateTime.MinValue : Convert.ToDateTime(row["UPLOADTIME"]);
			dto.BINARY = row.IsNull("BINARY") ? new byte[0] : (byte[])row["BINARY"];
			dto.FILEPATH = Convert.ToString(row["FILEPATH"]);
			return dto;
		}
	}
}
