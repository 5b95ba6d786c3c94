// Options of a question (table TB_VOTELIST); also adds the question itself (TB_VOTE) with its options.
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_TB_VOTELIST
	{
		/// <summary>The options of a question (VT_LISTID, VT_ID, VT_LISTCONTENT, VT_LISTSEQUENCE).</summary>
		public DataSet GetTB_VOTELISTByVT_ID(int vtId)
		{
			return DBHelper.ExecuteDataSet("select VT_LISTID, VT_ID, VT_LISTCONTENT, VT_LISTSEQUENCE from TB_VOTELIST where VT_ID = @vt order by VT_LISTSEQUENCE, VT_LISTID",
				"@vt", vtId);
		}

		/// <summary>The options of a question for voting and results, with VT_TOTAL, the votes cast on the whole question.</summary>
		public DataSet GetTB_VOTELIST_IDByVT_ID(int vtId)
		{
			return DBHelper.ExecuteDataSet("select l.VT_LISTID, l.VT_ID, l.VT_LISTCONTENT, (select count(*) from TB_VOTEDETAIL d where d.VT_ID = l.VT_ID) as VT_TOTAL " +
				"from TB_VOTELIST l where l.VT_ID = @vt order by l.VT_LISTSEQUENCE, l.VT_LISTID", "@vt", vtId);
		}

		/// <summary>Adds a question; returns its new VT_ID.</summary>
		public int InsertTB_VOTE(DTOWeb_TB_VOTE dto)
		{
			return DBHelper.ExecuteInsert("insert into TB_VOTE (VT_QNID, VT_CONTENT, VT_SEQUENCE) values (@qn, @content, @seq)",
				"@qn", dto.VT_QNID, "@content", dto.CONTENT, "@seq", dto.SEQUENCE);
		}

		/// <summary>Adds an option; returns 1 when added.</summary>
		public int InsertTB_VOTELIST(DTOWeb_TB_VOTELIST dto)
		{
			return DBHelper.ExecuteNonQuery("insert into TB_VOTELIST (VT_ID, VT_LISTCONTENT, VT_LISTSEQUENCE) values (@vt, @content, @seq)",
				"@vt", dto.VT_ID, "@content", dto.LISTCONTENT, "@seq", dto.SEQUENCE);
		}

		/// <summary>Deletes one option and the votes cast for it; returns 1 when done.</summary>
		public int DeleteTB_VOTELIST(string listId)
		{
			int id = Convert.ToInt32(listId);
			ISQLTransactionExecutive tran = DataBaseFactory.Instance.GetSQLTransactionExecutive();
			tran.AddCommand(DBHelper.Command("delete from TB_VOTEDETAIL where VT_LISTID = @id", "@id", id));
			tran.AddCommand(DBHelper.Command("delete from TB_VOTELIST where VT_LISTID = @id", "@id", id));
			return tran.Execute() ? 1 : 0;
		}

		/// <summary>Deletes every option of a question; returns 1 when done.</summary>
		public int DeleteTB_VOTELISTByVT_ID(string vtId)
		{
			DBHelper.ExecuteNonQuery("delete from TB_VOTELIST where VT_ID = @vt", "@vt", Convert.ToInt32(vtId));
			return 1;
		}
	}
}
