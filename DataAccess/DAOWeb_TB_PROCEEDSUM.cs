// Totals of the proceedings (TB_PROCEEDING and its attachments, extensions) for monitor/ProceedSumList and TimeQuery.
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_TB_PROCEEDSUM
	{
		/// <summary>One row: proceedings, forms, with guide, with summary, common, green channel, accepted online (columns 0..6).</summary>
		public DataSet GetProceedSUM()
		{
			return DBHelper.ExecuteDataSet("select (select count(*) from TB_PROCEEDING) as proNum, " +
				"(select count(*) from TB_PROCEEDINGATTACH) as tabNum, " +
				"(select count(*) from TB_PROCEEDING where DT_CONTENT is not null) as guideNum, " +
				"(select count(*) from TB_PROCEEDING where PR_SUMMARIZE is not null) as quNum, " +
				"(select count(*) from TB_PROCEEDING where PR_ID in (select PR_ID from TB_PROCEEDINGEX where PE_ISCOMMON=1)) as commNum, " +
				"(select count(*) from TB_PROCEEDING where PR_ISSCHEDULE='1') as greenNum, " +
				"(select count(*) from TB_PROCEEDING where PR_ISACCEPT='1') as accNum");
		}

		/// <summary>The departments that have proceedings (dt_id, dt_name).</summary>
		public DataSet GetProceedSUMInfo()
		{
			return DBHelper.ExecuteDataSet("select DT_ID as dt_id, max(DT_NAME) as dt_name from TB_PROCEEDING where DT_ID is not null group by DT_ID order by DT_ID");
		}
	}
}
