// Data access of Web_Module, the platform's menu modules: children of a module (whole or paged), one module, add, edit, order, delete.
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_Module
	{
		private const string Columns = "ST_ID, ST_PARENTID, ST_NAME, ST_SEQUENCE, ST_IMAGE, ST_URL, ST_FASTHELP, ST_CODE, ST_DESC";

		/// <summary>All direct children of a module, in list order.</summary>
		public DataSet GetModuleBySTID(int ST_ID)
		{
			return DBHelper.ExecuteDataSet("select " + Columns + " from Web_Module where ST_PARENTID=@id order by ST_SEQUENCE, ST_ID", "@id", ST_ID);
		}

		/// <summary>One page (pageIndex from 1) of a module's direct children.</summary>
		public DataSet GetModuleBySTID(int ST_ID, int pageSize, int pageIndex)
		{
			if (pageIndex < 1) pageIndex = 1;
			return DBHelper.ExecuteDataSet("select " + Columns + " from Web_Module where ST_PARENTID=@id order by ST_SEQUENCE, ST_ID limit @offset, @size",
				"@id", ST_ID, "@offset", (pageIndex - 1) * pageSize, "@size", pageSize);
		}

		public DataSet GetTheModule(int ST_ID)
		{
			return DBHelper.ExecuteDataSet("select " + Columns + " from Web_Module where ST_ID=@id", "@id", ST_ID);
		}

		/// <summary>Returns the number of rows added (1 on success).</summary>
		public int InsertModule(DTOWeb_Module dto)
		{
			return DBHelper.ExecuteNonQuery("insert into Web_Module (ST_PARENTID, ST_NAME, ST_SEQUENCE, ST_IMAGE, ST_URL, ST_FASTHELP, ST_CODE, ST_DESC) values (@parent, @name, @seq, @image, @url, @help, @code, @desc)",
				"@parent", dto.ST_PARENTID, "@name", dto.ST_NAME, "@seq", dto.ST_SEQUENCE, "@image", dto.ST_IMAGE, "@url", dto.ST_URL,
				"@help", dto.ST_FASTHELP, "@code", dto.ST_CODE, "@desc", dto.ST_DESC);
		}

		/// <summary>Saves a module's fields; its order stays (the list's 排序 sets it). Returns the number of rows matched (1 on success).</summary>
		public int UpdateModule(DTOWeb_Module dto)
		{
			return DBHelper.ExecuteNonQuery("update Web_Module set ST_PARENTID=@parent, ST_NAME=@name, ST_IMAGE=@image, ST_URL=@url, ST_FASTHELP=@help, ST_CODE=@code, ST_DESC=@desc where ST_ID=@id",
				"@parent", dto.ST_PARENTID, "@name", dto.ST_NAME, "@image", dto.ST_IMAGE, "@url", dto.ST_URL,
				"@help", dto.ST_FASTHELP, "@code", dto.ST_CODE, "@desc", dto.ST_DESC, "@id", dto.ST_ID);
		}

		public int UpdateModuleSequence(DTOWeb_Module dto)
		{
			return DBHelper.ExecuteNonQuery("update Web_Module set ST_SEQUENCE=@seq where ST_ID=@id", "@seq", dto.ST_SEQUENCE, "@id", dto.ST_ID);
		}

		public int DeleteModule(int ST_ID)
		{
			return DBHelper.ExecuteNonQuery("delete from Web_Module where ST_ID=@id", "@id", ST_ID);
		}
	}
}
