// Member of DAOWeb_TB_MESSAGE: the messages about one record, by type and, when set, by sender or receiver.
using System;
using System.Collections;
using System.Data;
using DataBase;
using DataCommon.SearchModel;

namespace DataAccess
{
	public partial class DAOWeb_TB_MESSAGE
	{
		public DataSet GetMessageInfoByModel(webMessAge search)
		{
			ArrayList p = new ArrayList();
			// The 1=1 lets every condition start with " and " whether or not one came before it;
			// with all four search fields null or empty, every row of TB_MESSAGE is returned.
			string where = " where 1=1";
			if (search.MA_PRIMARYID != null && search.MA_PRIMARYID != "")
			{
				where += " and MA_PRIMARYID=@MA_PRIMARYID";
				// Each condition adds its name and then its value to p, so p.ToArray() gives the
				// flat name/value list that DBHelper takes.
				p.Add("@MA_PRIMARYID"); p.Add(search.MA_PRIMARYID);
			}
			if (search.MA_TYPE != null && search.MA_TYPE != "")
			{
				where += " and MA_TYPE=@MA_TYPE";
				p.Add("@MA_TYPE"); p.Add(search.MA_TYPE);
			}
			if (search.MA_SENDERID != null && search.MA_SENDERID != "")
			{
				where += " and MA_SENDERID=@MA_SENDERID";
				p.Add("@MA_SENDERID"); p.Add(search.MA_SENDERID);
			}
			if (search.MA_RECEIVERID != null && search.MA_RECEIVERID != "")
			{
				where += " and MA_RECEIVERID=@MA_RECEIVERID";
				p.Add("@MA_RECEIVERID"); p.Add(search.MA_RECEIVERID);
			}
			// Newest first; MA_ID orders messages with the same send time.
			return DBHelper.ExecuteDataSet("select * from TB_MESSAGE" + where + " order by MA_SENDTIME desc, MA_ID desc", p.ToArray());
		}
	}
}
