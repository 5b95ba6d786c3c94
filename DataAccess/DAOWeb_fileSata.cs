// File-statistics snapshots of the generated site (table fileSata), newest first.
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_fileSata
	{
		/// <summary>Saves a snapshot; returns the new id.</summary>
		public int Add(DTOWeb_fileSata dto)
		{
			return DBHelper.ExecuteInsert("insert into fileSata (impropriateDiskSpace, freeDiskSpace, htmlCount, htmlTypeCount, createtime) " +
				"values (@imp, @free, @count, @types, now())",
				"@imp", dto.impropriateDiskSpace, "@free", dto.freeDiskSpace, "@count", dto.htmlCount, "@types", dto.htmlTypeCount);
		}

		/// <summary>The snapshots, newest first; strWhere (without "where") narrows them when given.</summary>
		public DataSet GetList(string strWhere)
		{
			return DBHelper.ExecuteDataSet("select * from fileSata" + (strWhere != null && strWhere.Trim() != "" ? " where " + strWhere : "") +
				" order by createtime desc, id desc");
		}
	}
}
