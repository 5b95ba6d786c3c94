// Questionnaires (table TB_QUESTIONNAIRE): list, page, edit, delete with their questions, options and votes.
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_TB_QUESTIONNAIRE
	{
		private const string Columns = "select QN_ID, QN_NAME, QN_CODE, QN_PUBFLAG, QN_STARTTIME, QN_ENDTIME, QN_IPPUBFLAC, QN_INFO, QN_SEQUENCE";

		/// <summary>Every questionnaire, by sequence.</summary>
		public DataSet GetAllTB_QUESTIONNAIRE()
		{
			return DBHelper.ExecuteDataSet(Columns + " from TB_QUESTIONNAIRE order by QN_SEQUENCE, QN_ID desc");
		}

		/// <summary>Page pageIndex (from 1) of the questionnaires, with the total count.</summary>
		public DataSet SelectByQN_ID(int pageSize, int pageIndex, out int count)
		{
			count = 0;
			return DalPage.Query(Columns, "from TB_QUESTIONNAIRE", "order by QN_SEQUENCE, QN_ID desc", new object[0], pageSize, pageIndex, ref count);
		}

		/// <summary>The text shown for the published flag.</summary>
		public string CheckQN_PUBFLAG(string flag)
		{
			return flag == "1" ? "已发布" : "未发布";
		}

		public DTOWeb_TB_QUESTIONNAIRE GetDTOTB_QUESTIONNAIREByID(string qnId)
		{
			DataTable dt = DBHelper.ExecuteDataTable(Columns + " from TB_QUESTIONNAIRE where QN_ID = @id", "@id", Convert.ToInt32(qnId));
			if (dt.Rows.Count == 0)
				return null;
			DataRow r = dt.Rows[0];
			DTOWeb_TB_QUESTIONNAIRE dto = new DTOWeb_TB_QUESTIONNAIRE();
			dto.QN_ID = Convert.ToInt32(r["QN_ID"]);
			dto.QN_NAME = Convert.ToString(r["QN_NAME"]);
			dto.QN_CODE = Convert.ToString(r["QN_CODE"]);
			dto.QN_PUBFLAG = Convert.ToString(r["QN_PUBFLAG"]);
			dto.QN_STARTTIME = Convert.ToString(r["QN_STARTTIME"]);
			dto.QN_ENDTIME = Convert.ToString(r["QN_ENDTIME"]);
			dto.QN_IPPUBFLAC = Convert.ToString(r["QN_IPPUBFLAC"]);
			dto.QN_INFO = Convert.ToString(r["QN_INFO"]);
			dto.QN_SEQUENCE = Convert.ToInt32(r["QN_SEQUENCE"]);
			return dto;
		}

		/// <summary>Adds a questionnaire; returns 1 when added.</summary>
		public int InsertTB_QUESTIONNAIRE(DTOWeb_TB_QUESTIONNAIRE dto)
		{
			return DBHelper.ExecuteNonQuery("insert into TB_QUESTIONNAIRE (QN_NAME, QN_CODE, QN_PUBFLAG, QN_STARTTIME, QN_ENDTIME, QN_IPPUBFLAC, QN_INFO, QN_SEQUENCE) " +
				"values (@name, @code, @pub, @start, @end, @ip, @info, @seq)",
				"@name", dto.QN_NAME, "@code", dto.QN_CODE, "@pub", dto.QN_PUBFLAG, "@start", DalPage.Date(dto.QN_STARTTIME),
				"@end", DalPage.Date(dto.QN_ENDTIME), "@ip", dto.QN_IPPUBFLAC, "@info", dto.QN_INFO, "@seq", dto.QN_SEQUENCE);
		}

		/// <summary>Saves a questionnaire; returns the rows matched (1).</summary>
		public int UpdateTB_QUESTIONNAIRE(DTOWeb_TB_QUESTIONNAIRE dto)
		{
			return DBHelper.ExecuteNonQuery("update TB_QUESTIONNAIRE set QN_NAME = @name, QN_CODE = @code, QN_PUBFLAG = @pub, QN_STARTTIME = @start, " +
				"QN_ENDTIME = @end, QN_IPPUBFLAC = @ip, QN_INFO = @info, QN_SEQUENCE = @seq where QN_ID = @id",
				"@name", dto.QN_NAME, "@code", dto.QN_CODE, "@pub", dto.QN_PUBFLAG, "@start", DalPage.Date(dto.QN_STARTTIME),
				"@end", DalPage.Date(dto.QN_ENDTIME), "@ip", dto.QN_IPPUBFLAC, "@info", dto.QN_INFO, "@seq", dto.QN_SEQUENCE, "@id", dto.QN_ID);
		}

		/// <summary>Sets the sequence of one questionnaire.</summary>
		public int UpdateTB_QUESTIONNAIRE(int sequence, string qnId)
		{
			return DBHelper.ExecuteNonQuery("update TB_QUESTIONNAIRE set QN_SEQUENCE = @seq where QN_ID = @id", "@seq", sequence, "@id", Convert.ToInt32(qnId));
		}

		/// <summary>Deletes a questionnaire with its questions, options and votes in one transaction; returns 1 when done.</summary>
		public int DeleteTB_QUESTIONNAIRE(string qnId)
		{
			int id = Convert.ToInt32(qnId);
			ISQLTransactionExecutive tran = DataBaseFactory.Instance.GetSQLTransactionExecutive();
			tran.AddCommand(DBHelper.Command("delete d from TB_VOTEDETAIL d join TB_VOTE v on v.VT_ID = d.VT_ID where v.VT_QNID = @id", "@id", id));
			tran.AddCommand(DBHelper.Command("delete l from TB_VOTELIST l join TB_VOTE v on v.VT_ID = l.VT_ID where v.VT_QNID = @id", "@id", id));
			tran.AddCommand(DBHelper.Command("delete from TB_VOTE where VT_QNID = @id", "@id", id));
			tran.AddCommand(DBHelper.Command("delete from TB_QUESTIONNAIRE where QN_ID = @id", "@id", id));
			return tran.Execute() ? 1 : 0;
		}

		/// <summary>The questionnaire the portal's vote control shows: the first published one whose time has come and not passed (qn_id, qn_name).</summary>
		public DataSet GetQnInfowithlhj()
		{
			return DBHelper.ExecuteDataSet("select QN_ID as qn_id, QN_NAME as qn_name from TB_QUESTIONNAIRE where QN_PUBFLAG = '1' " +
				"and (QN_STARTTIME is null or QN_STARTTIME <= now()) and (QN_ENDTIME is null or QN_ENDTIME >= now()) order by QN_SEQUENCE, QN_ID desc limit 1");
		}
	}
}
