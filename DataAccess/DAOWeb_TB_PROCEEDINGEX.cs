// Extension rows of proceedings (handling department, telephone, flags): table TB_PROCEEDINGEX.
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_TB_PROCEEDINGEX
	{
		/// <summary>
		/// Nothing here checks whether the proceeding already has an extension row.
		/// </summary>
		public int insertTB_PROCEEDINGEX(DTOWeb_TB_PROCEEDINGEX dto)
		{
			return DBHelper.ExecuteNonQuery("insert into TB_PROCEEDINGEX (PR_ID, PE_DEPT, PE_TEL, PE_ISINVESTOR, PE_ISTRAVEL, PE_ISCOMMON) values (@pr, @dept, @tel, @inv, @tra, @com)",
				"@pr", dto.PR_ID, "@dept", dto.PE_DEPT, "@tel", dto.PE_TEL, "@inv", dto.PE_ISINVESTOR, "@tra", dto.PE_ISTRAVEL, "@com", dto.PE_ISCOMMON);
		}

		public int UpdateTB_PROCEEDINGEXByPR_ID(DTOWeb_TB_PROCEEDINGEX dto)
		{
			// PE_ISCOMMON saved here is what the common-proceeding counts of DAOWeb_TB_PROCEEDING
			// and DAOWeb_TB_PROCEEDSUM compare with 1. Every row with this PR_ID is updated.
			return DBHelper.ExecuteNonQuery("update TB_PROCEEDINGEX set PE_DEPT=@dept, PE_TEL=@tel, PE_ISINVESTOR=@inv, PE_ISTRAVEL=@tra, PE_ISCOMMON=@com where PR_ID=@pr",
				"@dept", dto.PE_DEPT, "@tel", dto.PE_TEL, "@inv", dto.PE_ISINVESTOR, "@tra", dto.PE_ISTRAVEL, "@com", dto.PE_ISCOMMON, "@pr", dto.PR_ID);
		}

		public DataSet GetProcDeptByPR_IDFromPROCEEDINGEXTable(string prId)
		{
			// The table is empty when the proceeding has no extension row.
			return DBHelper.ExecuteDataSet("select PE_ID, PR_ID, PE_DEPT, PE_TEL, PE_ISINVESTOR, PE_ISTRAVEL, PE_ISCOMMON from TB_PROCEEDINGEX where PR_ID=@pr", "@pr", prId);
		}

		public int DeleteTB_PROCEEDINGEXByPR_ID(int prId)
		{
			// Matches by PR_ID, so every extension row of the proceeding is removed.
			return DBHelper.ExecuteNonQuery("delete from TB_PROCEEDINGEX where PR_ID=@pr", "@pr", prId);
		}
	}
}
