// Binds a data set to a DataGrid, going back to the first page when the current page no longer exists.
using System.Data;
using System.Web.UI.WebControls;

namespace Common
{
	public partial class DataBindDataGrid
	{
		public static void BindDg(DataGrid grid, DataSet ds)
		{
			if (grid.AllowPaging && !grid.AllowCustomPaging && ds != null && ds.Tables.Count > 0)
			{
				int pageCount = (ds.Tables[0].Rows.Count + grid.PageSize - 1) / grid.PageSize;
				if (grid.CurrentPageIndex >= pageCount)
					grid.CurrentPageIndex = pageCount > 0 ? pageCount - 1 : 0;
			}
			grid.DataSource = ds;
			grid.DataBind();
		}
	}
}
