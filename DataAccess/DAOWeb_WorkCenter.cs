// Downloads of the work centre: a proceeding's form or sample file (TB_PROCEEDINGATTACH).
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_WorkCenter
	{
		/// <summary>The file with its name and content (pa_filename, PA_CONTENT).</summary>
		public DataSet GetDownloadFileByPA_id(string paId)
		{
			return DBHelper.ExecuteDataSet("select PA_ID, PA_FILENAME as pa_filename, PA_CONTENTTYPE, PA_CONTENT from TB_PROCEEDINGATTACH where PA_ID = @id",
				"@id", Convert.ToInt32(paId));
		}
	}
}
