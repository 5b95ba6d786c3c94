// Approval processes (table Web_ApprovalProcess); the list pages hand over a where-clause built by the query page.
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_ApprovalProcess
	{
		private static object[] Args(DTOApprovalProcess dto)
		{
			return new object[] { "@ID", dto.ID, "@BidDate", dto.BidDate, "@CompanyName", dto.CompanyName, "@Addressee", dto.Addressee,
				"@Attn", dto.Attn, "@Telephone", dto.Telephone, "@Handling", dto.Handling };
		}

		/// <summary>Adds a process; returns the rows added (1).</summary>
		public int InsertApprovalProcess(DTOApprovalProcess dto)
		{
			return DBHelper.ExecuteNonQuery("insert into Web_ApprovalProcess (BidDate, CompanyName, Addressee, Attn, Telephone, Handling) " +
				"values (@BidDate, @CompanyName, @Addressee, @Attn, @Telephone, @Handling)", Args(dto));
		}

		/// <summary>Saves a process; returns the rows changed.</summary>
		public int UpdateApprovalProcess(DTOApprovalProcess dto)
		{
			return DBHelper.ExecuteNonQuery("update Web_ApprovalProcess set BidDate = @BidDate, CompanyName = @CompanyName, " +
				"Addressee = @Addressee, Attn = @Attn, Telephone = @Telephone, Handling = @Handling where ID = @ID", Args(dto));
		}

		public int DeleteApprovalProcess(int id)
		{
			return DBHelper.ExecuteNonQuery("delete from Web_ApprovalProcess where ID = @id", "@id", id);
		}

		public DataSet GetApprovalProcessByID(int id)
		{
			return DBHelper.ExecuteDataSet("select * from Web_ApprovalProcess where ID = @id", "@id", id);
		}

		public DataSet GetAllApprovalProcess()
		{
			return DBHelper.ExecuteDataSet("select * from Web_ApprovalProcess order by BidDate desc, ID desc");
		}

		/// <summary>The processes that match whereClause (SQL text built by the query page).</summary>
		public DataSet GetApprovalProcessByWhere(string whereClause)
		{
			return DBHelper.ExecuteDataSet("select * from Web_ApprovalProcess where " + whereClause + " order by BidDate desc, ID desc");
		}

		/// <summary>Page pageIndex (from 1) of the processes that match whereClause.</summary>
		public DataSet SelectByApprovalId(int pageSize, int pageIndex, string whereClause)
		{
			int count = 0;
			return DalPage.Query("select *", "from Web_ApprovalProcess where " + whereClause, "order by BidDate desc, ID desc", new object[0], pageSize, pageIndex, ref count);
		}
	}
}
