// Types of advertisement (table TB_ADVTYPE: flash, picture).
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_TB_ADVTYPE
	{
		/// <summary>Every type (AT_ID, AT_NAME, AT_CODE).</summary>
		public DataSet GetAllAdvType()
		{
			return DBHelper.ExecuteDataSet("select AT_ID, AT_NAME, AT_CODE from TB_ADVTYPE order by AT_ID");
		}
	}
}
