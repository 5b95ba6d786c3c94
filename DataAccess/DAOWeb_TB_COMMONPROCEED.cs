// Links between proceedings and common works: table TB_COMMONPROCEED.
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_TB_COMMONPROCEED
	{
		public int insertTB_COMMONPROCEED(DTOWeb_TB_COMMONPROCEED dto)
		{
			return DBHelper.ExecuteNonQuery("insert into TB_COMMONPROCEED (PR_ID, CW_ID) values (@pr, @cw)",
				"@pr", dto.PR_ID, "@cw", dto.CW_ID);
		}

		/// <summary>Removes every common work link of the proceeding.</summary>
		public int DeleteTB_COMMONPROCEED(int prId)
		{
			return DBHelper.ExecuteNonQuery("delete from TB_COMMONPROCEED where PR_ID=@pr", "@pr", prId);
		}

		/// <summary>The common works the proceeding is linked to (CW_ID, CW_NAME).</summary>
		public DataSet GetProcCommByPR_IDFromCOMMONPROCEEDTable(string prId)
		{
			return DBHelper.ExecuteDataSet("select c.CW_ID, w.CW_NAME from TB_COMMONPROCEED c join TB_COMMONWORK w on w.CW_ID=c.CW_ID where c.PR_ID=@pr order by w.CW_SEQUENCE, w.CW_ID", "@pr", prId);
		}

		/// <summary>The public proceedings filed under a common work, in list order.</summary>
		public DataSet GetPublicProcByCW_ID(string cwId)
		{
			return DBHelper.ExecuteDataSet("select p.PR_ID, p.PR_NAME, p.DT_NAME, p.PR_URL, p.PR_TIMELIMIT from TB_COMMONPROCEED c join TB_PROCEEDING p on p.PR_ID=c.PR_ID where c.CW_ID=@cw and p.PR_ISPUBLIC=1 order by p.PR_SEQUENCE, p.PR_ID", "@cw", cwId.Trim());
		}
	}
}
