// Texts published under catalogue entries of the government information list (table TB_INFO).
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_TB_Info
	{
		private string _dtId;
		private string _searchto;

		/// <summary>Department (orgDn) whose texts the department lists show.</summary>
		public string Dt_ID
		{
			get { return _dtId; }
			set { _dtId = value; }
		}

		/// <summary>When set, the lists keep only texts whose title contains it.</summary>
		public string Searchto
		{
			get { return _searchto; }
			set { _searchto = value; }
		}

		private const string Columns =
			"TI_ID, TM_ID, IN_TITLE, IN_CONTENT, IN_KEY, IN_KEYWORDRELATION, IN_SHOWTIME, IN_SOURCE, IN_INPUTTIME, IN_PUBLISHTIME, " +
			"IN_PUBLISHDTID, IN_SEQUENCE, IN_BROWSENUM";

		private static object[] Args(DTOWeb_TB_Info dto)
		{
			return new object[] { "@IN_ID", dto.IN_ID, "@TI_ID", dto.TI_ID, "@TM_ID", dto.TM_ID, "@IN_TITLE", dto.IN_TITLE,
				"@IN_CONTENT", dto.IN_CONTENT, "@IN_KEY", dto.IN_KEY, "@IN_KEYWORDRELATION", dto.IN_KEYWORDRELATION,
				"@IN_SHOWTIME", dto.IN_SHOWTIME, "@IN_SOURCE", dto.IN_SOURCE,
				"@IN_INPUTTIME", dto.IN_INPUTTIME == DateTime.MinValue ? (object)null : dto.IN_INPUTTIME,
				"@IN_PUBLISHTIME", dto.IN_PUBLISHTIME == DateTime.MinValue ? (object)null : dto.IN_PUBLISHTIME,
				"@IN_PUBLISHDTID", dto.IN_PUBLISHDTID, "@IN_SEQUENCE", dto.IN_SEQUENCE, "@IN_BROWSENUM", dto.IN_BROWSENUM };
		}

		/// <summary>Adds a text; the new IN_ID comes back in the first cell of the first row.</summary>
		public DataSet Add(DTOWeb_TB_Info dto)
		{
			int id = DBHelper.ExecuteInsert("insert into TB_INFO (" + Columns + ", IN_DELETEFLAG) values (@TI_ID, @TM_ID, @IN_TITLE, @IN_CONTENT, @IN_KEY, " +
				"@IN_KEYWORDRELATION, @IN_SHOWTIME, @IN_SOURCE, ifnull(@IN_INPUTTIME, now()), ifnull(@IN_PUBLISHTIME, now()), @IN_PUBLISHDTID, " +
				"@IN_SEQUENCE, @IN_BROWSENUM, '1')", Args(dto));
			return DBHelper.ExecuteDataSet("select IN_ID from TB_INFO where IN_ID = @id", "@id", id);
		}

		/// <summary>Saves a text; returns the rows changed.</summary>
		public int Update(DTOWeb_TB_Info dto)
		{
			return DBHelper.ExecuteNonQuery("update TB_INFO set TI_ID = @TI_ID, TM_ID = @TM_ID, IN_TITLE = @IN_TITLE, IN_CONTENT = @IN_CONTENT, " +
				"IN_KEY = @IN_KEY, IN_KEYWORDRELATION = @IN_KEYWORDRELATION, IN_SHOWTIME = @IN_SHOWTIME, IN_SOURCE = @IN_SOURCE, " +
				"IN_INPUTTIME = ifnull(@IN_INPUTTIME, IN_INPUTTIME), IN_PUBLISHTIME = ifnull(@IN_PUBLISHTIME, IN_PUBLISHTIME), " +
				"IN_PUBLISHDTID = @IN_PUBLISHDTID, IN_SEQUENCE = @IN_SEQUENCE, IN_BROWSENUM = @IN_BROWSENUM where IN_ID = @IN_ID", Args(dto));
		}

		public DTOWeb_TB_Info GetModel(int inId)
		{
			DataTable table = DBHelper.ExecuteDataTable("select * from TB_INFO where IN_ID = @id", "@id", inId);
			if (table.Rows.Count == 0)
				return null;
			DataRow row = table.Rows[0];
			DTOWeb_TB_Info dto = new DTOWeb_TB_Info();
			dto.IN_ID = Convert.ToInt32(row["IN_ID"]);
			dto.TI_ID = Int(row, "TI_ID");
			dto.TM_ID = Int(row, "TM_ID");
			dto.IN_TITLE = Convert.ToString(row["IN_TITLE"]);
			dto.IN_CONTENT = Convert.ToString(row["IN_CONTENT"]);
			dto.IN_KEY = Convert.ToString(row["IN_KEY"]);
			dto.IN_KEYWORDRELATION = Convert.ToString(row["IN_KEYWORDRELATION"]);
			dto.IN_SHOWTIME = Convert.ToString(row["IN_SHOWTIME"]);
			dto.IN_SOURCE = Convert.ToString(row["IN_SOURCE"]);
			dto.IN_INPUTTIME = row.IsNull("IN_INPUTTIME") ? DateTime.MinValue : Convert.ToDateTime(row["IN_INPUTTIME"]);
			dto.IN_PUBLISHTIME = row.IsNull("IN_PUBLISHTIME") ? DateTime.MinValue : Convert.ToDateTime(row["IN_PUBLISHTIME"]);
			dto.IN_PUBLISHDTID = Int(row, "IN_PUBLISHDTID");
			dto.IN_SEQUENCE = Int(row, "IN_SEQUENCE");
			dto.IN_BROWSENUM = Int(row, "IN_BROWSENUM");
			return dto;
		}

		private static int Int(DataRow row, string column)
		{
			return row.IsNull(column) ? 0 : Convert.ToInt32(row[column]);
		}

		/// <summary>Deletes a text; returns the rows deleted.</summary>
		public int Delete(int inId)
		{
			return DBHelper.ExecuteNonQuery("delete from TB_INFO where IN_ID = @id", "@id", inId);
		}

		/// <summary>Saves the sort number of a text.</summary>
		public int UpdateOrder(string inId, string sequence)
		{
			return DBHelper.ExecuteNonQuery("update TB_INFO set IN_SEQUENCE = @seq where IN_ID = @id",
				"@seq", Convert.ToInt32(sequence), "@id", Convert.ToInt32(inId));
		}

		/// <summary>Sets the delete flag of a text.</summary>
		public int Updatein_deleteflag(string inId, string flag)
		{
			return DBHelper.ExecuteNonQuery("update TB_INFO set IN_DELETEFLAG = @flag where IN_ID = @id", "@flag", flag, "@id", Convert.ToInt32(inId));
		}

		/// <summary>The models available under a catalogue entry: the sub-models of the entry's model (tm_id, tm_name).</summary>
		public DataSet ddlModel(int tiId)
		{
			return DBHelper.ExecuteDataSet("select m.TM_ID as tm_id, m.TM_NAME as tm_name from TB_TITLEMODEL m " +
				"where m.TM_UPPERID = (select t.TM_ID from TB_TITLE t where t.TI_ID = @id) order by m.TM_SEQUENCE, m.TM_ID", "@id", tiId);
		}

		/// <summary>The text of an entry written with a model; 0 when there is none.</summary>
		public int GetInfoId(int tiId, int tmId)
		{
			object id = DBHelper.ExecuteScalar("select min(IN_ID) from TB_INFO where TI_ID = @ti and TM_ID = @tm", "@ti", tiId, "@tm", tmId);
			return id == null ? 0 : Convert.ToInt32(id);
		}

		private DalWhere DeptWhere()
		{
			DalWhere where = new DalWhere();
			where.Add("i.IN_TITLE like @title", "@title", _searchto == null || _searchto == "" ? null : "%" + _searchto + "%");
			where.Add("i.IN_PUBLISHDTID = @dept", "@dept", _dtId);
			return where;
		}

		private DalWhere CodeWhere(string code)
		{
			return DeptWhere().Add("i.TI_ID in (select t.TI_ID from TB_TITLE t where t.TI_CODE = @code or t.TI_UPPERID in " +
				"(select u.TI_ID from TB_TITLE u where u.TI_CODE = @code))", "@code", (object)code);
		}

		private static DalWhere EntryWhere(int tiId, int tmId)
		{
			return new DalWhere().Add("i.TI_ID = @ti", "@ti", tiId).Add("i.TM_ID = @tm", "@tm", tmId);
		}

		private const string Select = "select i.*, t.TI_NAME";
		private const string From = "from TB_INFO i left join TB_TITLE t on t.TI_ID = i.TI_ID";
		private const string Order = "order by i.IN_SEQUENCE, i.IN_ID desc";

		/// <summary>Page pageIndex (from 1) of the texts of the department Dt_ID.</summary>
		public DataSet SelectViewBySortID(int pageSize, int pageIndex)
		{
			DalWhere where = DeptWhere();
			int count = 0;
			return DalPage.Query(Select, From + where.Sql, Order, where.Args(), pageSize, pageIndex, ref count);
		}

		public int GetAllCount()
		{
			DalWhere where = DeptWhere();
			return Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) " + From + where.Sql, where.Args()));
		}

		/// <summary>Page pageIndex (from 1) of the department's texts filed under the entry with the given code (or its sub-entries).</summary>
		public DataSet SelectViewBySortID(int pageSize, int pageIndex, string code)
		{
			DalWhere where = CodeWhere(code);
			int count = 0;
			return DalPage.Query(Select, From + where.Sql, Order, where.Args(), pageSize, pageIndex, ref count);
		}

		public int GetAllCount(string code)
		{
			DalWhere where = CodeWhere(code);
			return Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) " + From + where.Sql, where.Args()));
		}

		/// <summary>Page pageIndex (from 1) of the texts of one entry written with one model.</summary>
		public DataSet SelectViewBySortID(int pageSize, int pageIndex, int tiId, int tmId)
		{
			DalWhere where = EntryWhere(tiId, tmId);
			int count = 0;
			return DalPage.Query(Select, From + where.Sql, Order, where.Args(), pageSize, pageIndex, ref count);
		}

		public int GetAllCount(int tiId, int tmId)
		{
			DalWhere where = EntryWhere(tiId, tmId);
			return Convert.ToInt32(DBHelper.ExecuteScalar("select count(*) " + From + where.Sql, where.Args()));
		}
	}
}
