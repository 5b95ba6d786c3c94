// Departments that publish government information (table TB_DEPTINFO), for the department drop-down lists.
using System.Data;
using DataBase;

namespace DataAccess
{
	public partial class DAOWeb_DeptInfo
	{
		/// <summary>All departments in their order: DT_ID, DT_NAME.</summary>
		public DataSet GetDropList()
		{
			return DBHelper.ExecuteDataSet("select DT_ID, DT_NAME from TB_DEPTINFO order by DT_SEQUENCE, DT_ID");
		}
	}
}
