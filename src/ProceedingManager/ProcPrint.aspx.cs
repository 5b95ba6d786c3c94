/*
 * Shows every proceeding in a grid on first load. When the export button is clicked, it queries
 * the same data set again, stores it in session under "ExcelInfo", and hands the request to the
 * shared Excel listing page in the monitor folder.
 */
using System;
using System.Data;
using System.Web.UI;
using Admin;
using Common;
using DataAccess;

namespace Admin.ProceedingManager
{
	public class ProcPrint : ParentPage
	{
		protected System.Web.UI.WebControls.DataGrid grdBusLine;
		protected System.Web.UI.WebControls.ImageButton imgbtn_createxcel;
        protected string SkinPath
        {
            get { return base.Skin; }
            set { Skin = value; }
        }

        private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				DAOWeb_TB_PROCEEDING daoproc= new DAOWeb_TB_PROCEEDING();
				
					DataSet ds;
					ds = daoproc.GetAllProcDsExcel();
					PublicMethod.DataBindGrid(grdBusLine,ds);

			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.imgbtn_createxcel.Click += new System.Web.UI.ImageClickEventHandler(this.imgbtn_createxcel_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void imgbtn_createxcel_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The data is queried afresh rather than read back from the grid, so the export
			// reflects the database at click time.
			Session["ExcelInfo"] = new DAOWeb_TB_PROCEEDING().GetAllProcDsExcel();
			
			// Server.Transfer runs the target page within the same request, so the session entry
			// set just above is already there when that page reads it.
			Server.Transfer("../monitor/ExcelList.aspx");
		}
	}
}
