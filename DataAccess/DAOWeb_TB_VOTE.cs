// Questions of a questionnaire (table TB_VOTE).
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_TB_VOTE
	{
		/// <summary>The questions of a questionnaire by sequence (VT_ID, VT_QNID, VT_CONTENT, VT_SEQUENCE).</summary>
		public DataSet GetTB_VOTEByVT_QNID(string qnId)
		{
			return DBHelper.ExecuteDataSet("select VT_ID, VT_QNID, VT_CONTENT, VT_SEQUENCE from TB_VOTE where VT_QNID = @qn order by VT_SEQUENCE, VT_ID",
				"@qn", Convert.ToInt32(qnId));
		}

		/// <summary>Page pageIndex (from 1) of a questionnaire's questions.</summary>
		public DataSet SelectByVtid(int pageSize, int pageIndex, string qnId)
		{
			int count = 0;
			return DalPage.Query("select VT_ID, VT_QNID, VT_CONTENT, VT_SEQUENCE", "from TB_VOTE where VT_QNID = @qn", "order by VT_SEQUENCE, VT_ID",
				new object[] { "@qn", Convert.ToInt32(qnId) }, pageSize, pageIndex, ref count);
		}

		/// <summary>The questions of a questionnaire with the questionnaire's name and times, for voting.</summary>
		public DataSet GetVote_QUESTIONNAIREBy_QnId(string qnId)
		{
			return DBHelper.ExecuteDataSet("select v.VT_ID, v.VT_QNID, v.VT_CONTENT, v.VT_SEQUENCE, q.QN_NAME, q.QN_INFO, q.QN_STARTTIME, q.QN_ENDTIME " +
				"from TB_VOTE v join TB_QUESTIONNAIRE q on q.QN_ID = v.VT_QNID where v.VT_QNID = @qn order by v.VT_SEQUENCE, v.VT_ID",
				"@qn", Convert.ToInt32(qnId));
		}

		/// <summary>Sets a question's sequence.</summary>
		public int UpdateTB_VOTESEQUEST(string sequence, string vtId)
		{
			return DBHelper.ExecuteNonQuery("update TB_VOTE set VT_SEQUENCE = @seq where VT_ID = @id", "@seq", Convert.ToInt32(sequence), "@id", Convert.ToInt32(vtId));
		}

		/// <summary>Saves a question's sequence and text; returns the rows matched (1).</summary>
		public int UpdateTB_VOTE(string sequence, string content, string vtId)
		{
			return DBHelper.ExecuteNonQuery("update TB_VOTE set VT_SEQUENCE = @seq, VT_CONTENT = @content where VT_ID = @id",
				"@seq", Convert.ToInt32(sequence), "@content", content, "@id", Convert.ToInt32(vtId));
		}

		/// <summary>Deletes a question and the votes cast on it in one transaction; returns 1 when done.</summary>
		public int DeleteTB_VOTE(string vtId)
		{
			int id = Convert.ToInt32(vtId);
			ISQLTransactionExecutive tran = DataBaseFactory.Instance.GetSQLTransactionExecutive();
			tran.AddCommand(DBHelper.Command("delete from TB_VOTEDETAIL where VT_ID = @id", "@id", id));
			tran.AddCommand(DBHelper.Command("delete from TB_VOTE where VT_ID = @id", "@id", id));
			return tran.Execute() ? 1 : 0;
		}
	}
}
