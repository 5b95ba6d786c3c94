// Members of DAOWeb_TB_TITLEMODEL: adding, reading and saving one model of catalogue entries (TB_TITLEMODEL), for AddTitlModel and editTitleModel.
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_TB_TITLEMODEL
	{
		/// <summary>Adds a model; returns the rows added.</summary>
		public int Add(DTOWeb_TB_TITLEMODEL dto)
		{
			return DBHelper.ExecuteNonQuery("insert into TB_TITLEMODEL (TM_UPPERID, TM_NAME, TM_CODE, TM_SEQUENCE, TM_DELETEFLAG) " +
				"values (@upper, @name, @code, @seq, @flag)",
				"@upper", dto.TM_UPPERID, "@name", dto.TM_NAME, "@code", dto.TM_CODE, "@seq", dto.TM_SEQUENCE, "@flag", dto.TM_DELETEFLAG);
		}

		/// <summary>Saves a model; returns the rows changed.</summary>
		public int Update(DTOWeb_TB_TITLEMODEL dto)
		{
			return DBHelper.ExecuteNonQuery("update TB_TITLEMODEL set TM_UPPERID = @upper, TM_NAME = @name, TM_CODE = @code, " +
				"TM_SEQUENCE = @seq, TM_DELETEFLAG = @flag where TM_ID = @id",
				"@upper", dto.TM_UPPERID, "@name", dto.TM_NAME, "@code", dto.TM_CODE, "@seq", dto.TM_SEQUENCE, "@flag", dto.TM_DELETEFLAG, "@id", dto.TM_ID);
		}

		/// <summary>One model; null when there is none.</summary>
		public DTOWeb_TB_TITLEMODEL GetModel(int tmId)
		{
			DataTable table = DBHelper.ExecuteDataTable("select * from TB_TITLEMODEL where TM_ID = @id", "@id", tmId);
			if (table.Rows.Count == 0)
				return null;
			DataRow row = table.Rows[0];
			DTOWeb_TB_TITLEMODEL dto = new DTOWeb_TB_TITLEMODEL();
			dto.TM_ID = Convert.ToInt32(row["TM_ID"]);
			dto.TM_UPPERID = Convert.ToInt32(row["TM_UPPERID"]);
			dto.TM_NAME = Convert.ToString(row["TM_NAME"]);
			dto.TM_CODE = Convert.ToString(row["TM_CODE"]);
			dto.TM_SEQUENCE = Convert.ToInt32(row["TM_SEQUENCE"]);
			dto.TM_DELETEFLAG = Convert.ToString(row["TM_DELETEFLAG"]);
			return dto;
		}
	}
}
