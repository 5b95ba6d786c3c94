// Entries of the job site's data dictionary (table Web_DataDictionary), e.g. the categories of professions.
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_DataDictionary
	{
		public DataSet GetDictionaryDataByID(int id)
		{
			return DBHelper.ExecuteDataSet("select * from Web_DataDictionary where id = @id", "@id", id);
		}
	}
}
