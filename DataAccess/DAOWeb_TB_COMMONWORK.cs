// Common works (the public service entries that proceedings are filed under): table TB_COMMONWORK.
using System;
using System.Collections;
using System.Data;
using System.Text;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_TB_COMMONWORK
	{
		public int insertCWork(DTOWeb_TB_COMMONWORK dto)
		{
			return DBHelper.ExecuteNonQuery("insert into TB_COMMONWORK (CW_NAME, CW_SEQUENCE, UK_ID, CW_FLAG) values (@name, @seq, @uk, @flag)",
				"@name", dto.CW_NAME, "@seq", dto.CW_SEQUENCE, "@uk", dto.UK_ID, "@flag", dto.CW_FLAG);
		}

		public int UpdateCWork(DTOWeb_TB_COMMONWORK dto)
		{
			return DBHelper.ExecuteNonQuery("update TB_COMMONWORK set CW_NAME=@name, CW_SEQUENCE=@seq, UK_ID=@uk, CW_FLAG=@flag where CW_ID=@id",
				"@name", dto.CW_NAME, "@seq", dto.CW_SEQUENCE, "@uk", dto.UK_ID, "@flag", dto.CW_FLAG, "@id", dto.CW_ID);
		}

		public int UpdateCWorkSequence(DTOWeb_TB_COMMONWORK dto)
		{
			return DBHelper.ExecuteNonQuery("update TB_COMMONWORK set CW_SEQUENCE=@seq where CW_ID=@id",
				"@seq", dto.CW_SEQUENCE, "@id", dto.CW_ID);
		}

		/// <summary>Deletes the common work and its links to proceedings.</summary>
		public int DeleteCWork(int cwId)
		{
			DBHelper.ExecuteNonQuery("delete from TB_COMMONPROCEED where CW_ID=@id", "@id", cwId);
			return DBHelper.ExecuteNonQuery("delete from TB_COMMONWORK where CW_ID=@id", "@id", cwId);
		}

		public DataSet GetCWorkByCW_ID(string cwId)
		{
			return DBHelper.ExecuteDataSet("select CW_ID, CW_NAME, CW_SEQUENCE, UK_ID, CW_FLAG from TB_COMMONWORK where CW_ID=@id", "@id", cwId.Trim());
		}

		/// <summary>Enabled common works for citizens (user kind o1).</summary>
		public static DataSet GetO1Ds()
		{
			return GetEnabledByKind("o1");
		}

		/// <summary>Enabled common works for companies (user kind o2).</summary>
		public static DataSet GetO2Ds()
		{
			return GetEnabledByKind("o2");
		}

		private static DataSet GetEnabledByKind(string ukId)
		{
			return DBHelper.ExecuteDataSet("select CW_ID, CW_NAME from TB_COMMONWORK where UK_ID=@uk and CW_FLAG=1 order by CW_SEQUENCE, CW_ID", "@uk", ukId);
		}

		/// <summary>Where-clause of the list: name contains CW_NAME, UK_ID unless empty or -1, only enabled when CW_FLAG is 1.</summary>
		private string BuildWhere(DTOWeb_TB_COMMONWORK search, ArrayList args)
		{
			StringBuilder where = new StringBuilder(" where 1=1");
			if (search.CW_NAME != null && search.CW_NAME.Trim() != "")
			{
				where.Append(" and CW_NAME like @name");
				args.Add("@name");
				args.Add("%" + search.CW_NAME.Trim() + "%");
			}
			if (search.UK_ID != null && search.UK_ID != "" && search.UK_ID != "-1")
			{
				where.Append(" and UK_ID=@uk");
				args.Add("@uk");
				args.Add(search.UK_ID);
			}
			if (search.CW_FLAG == 1)
				where.Append(" and CW_FLAG=1");
			return where.ToString();
		}

		public int SelectCount(DTOWeb_TB_COMMONWORK search)
		{
			ArrayList args = new ArrayList();
			string where = BuildWhere(search, args);
			return Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) from TB_COMMONWORK" + where, args.ToArray()));
		}

		/// <summary>The list (one page of PageSize rows when IsPagination), in list order.</summary>
		public DataSet SelectViewByCWID(DTOWeb_TB_COMMONWORK search)
		{
			ArrayList args = new ArrayList();
			string sql = "select CW_ID, CW_NAME, CW_SEQUENCE, UK_ID, CW_FLAG from TB_COMMONWORK" + BuildWhere(search, args) + " order by CW_SEQUENCE, CW_ID";
			if (search.IsPagination)
			{
				sql += " limit @offset, @size";
				args.Add("@offset");
				args.Add((search.CurrentPage - 1) * search.PageSize);
				args.Add("@size");
				args.Add(search.PageSize);
			}
			return DBHelper.ExecuteDataSet(sql, args.ToArray());
		}
	}
}
