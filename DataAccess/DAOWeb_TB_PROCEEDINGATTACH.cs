// Forms and sample files of proceedings (table TB_PROCEEDINGATTACH); PA_PATH "1" marks a form, "0" a signed sample.
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_TB_PROCEEDINGATTACH
	{
		/// <summary>Stores a file of a proceeding; returns the new PA_ID.</summary>
		public int insertTB_PROCEEDINGATTACH(DTOWeb_TB_PROCEEDINGATTACH dto)
		{
			return DBHelper.ExecuteInsert("insert into TB_PROCEEDINGATTACH (PR_ID, PA_NAME, PA_FILENAME, PA_PATH, PA_CONTENTTYPE, PA_CONTENTSIZE, PA_UPLOADTIME, PA_CONTENT) " +
				"values (@PR_ID, @PA_NAME, @PA_FILENAME, @PA_PATH, @PA_CONTENTTYPE, @PA_CONTENTSIZE, @PA_UPLOADTIME, @PA_CONTENT)",
				"@PR_ID", dto.PR_ID, "@PA_NAME", dto.PA_NAME, "@PA_FILENAME", dto.PA_FILENAME, "@PA_PATH", dto.PA_PATH,
				"@PA_CONTENTTYPE", dto.PA_CONTENTTYPE, "@PA_CONTENTSIZE", dto.PA_CONTENTSIZE,
				"@PA_UPLOADTIME", dto.PA_UPLOADTIME == DateTime.MinValue ? DateTime.Now : dto.PA_UPLOADTIME, "@PA_CONTENT", dto.PA_CONTENT);
		}

		/// <summary>Deletes every file of a proceeding.</summary>
		public int DeleteTTB_PROCEEDINGATTACH(int prId)
		{
			return DBHelper.ExecuteNonQuery("delete from TB_PROCEEDINGATTACH where PR_ID = @id", "@id", prId);
		}

		public int BYPA_IDDeleteTB_PROCEEDINGATTACH(int paId)
		{
			return DBHelper.ExecuteNonQuery("delete from TB_PROCEEDINGATTACH where PA_ID = @id", "@id", paId);
		}

		/// <summary>The files of a proceeding, without their content.</summary>
		public DataSet GetProcAttchByPR_IDFromPROCEEDINGATTACHTable(string prId)
		{
			return DBHelper.ExecuteDataSet("select PA_ID, PR_ID, PA_NAME, PA_FILENAME, PA_PATH, PA_CONTENTTYPE, PA_CONTENTSIZE, PA_UPLOADTIME " +
				"from TB_PROCEEDINGATTACH where PR_ID = @id order by PA_ID", "@id", Convert.ToInt32(prId));
		}

		/// <summary>One file with its content (PA_FILENAME, PA_CONTENT).</summary>
		public DataSet ByPE_IDFromPROCEEDINGATTACHTable(string paId)
		{
			return DBHelper.ExecuteDataSet("select * from TB_PROCEEDINGATTACH where PA_ID = @id", "@id", Convert.ToInt32(paId));
		}
	}
}
