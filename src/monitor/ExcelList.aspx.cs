using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Common;


namespace Admin.monitor
{
	/// <summary>
	/// Streams a DataSet that another page left in Session["ExcelInfo"] out as an Excel download.
	/// </summary>
	public class ExcelList : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		private void Page_Load(object sender, System.EventArgs e)
		{

			if(!this.Page.IsPostBack)
			{
				if(Session["ExcelInfo"]!=null)
				{
					DataSet ds=new DataSet();
					ds=(DataSet)Session["ExcelInfo"];
					DataGrid1.DataSource=ds;
					DataGrid1.DataBind();
					string writer=CreateExcel.StringWriterInfo(DataGrid1,this.Page);
					Response.Write(writer.ToString());
					// The DataSet is removed from session after export, so each one can be
					// exported only once.
					Session.Remove("ExcelInfo");
					Response.End();
				}
				else
				{
					// When nothing is stored in session, this writes an alert script instead of a
					// file.
					Response.Write("<script>alert('导出Excel失败！');</script>");
					Session.Remove("ExcelInfo");
				}
			}
		}
		#region Web  Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
