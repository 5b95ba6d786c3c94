// Forms an advertisement position can take (table TB_ADVFORM: picture, floating, pop-up ...).
using System;
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_TB_ADVFORM
	{
		/// <summary>Every form (AF_ID, AF_NAME, AF_CODE).</summary>
		public DataSet GetadvForm()
		{
			return DBHelper.ExecuteDataSet("select AF_ID, AF_NAME, AF_CODE from TB_ADVFORM order by AF_ID");
		}
	}
}
