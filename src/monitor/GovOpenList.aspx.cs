/*
 * Lists every department with its content counts and last edit times, or, when opp is "1", only
 * its DeptDongTai count for a date range. On first load, Page_Load takes the range from the
 * StartTime and EndTime session values, falling back to today, and reads the mode from the opp
 * query value. It then binds the grid; the ItemDataBound handler fills each row from DAOWeb_JK
 * according to opp, and PageDataGrid hides columns 2 to 6 in mode "1". The Excel link writes the
 * rendered grid as an attachment.
 */
using System;
using System.Data;
using System.Xml;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DataAccess;
using System.Text;
using System.Globalization;
using System.IO;
using System.Configuration;
using Common;

namespace Admin.monitor
{
	public class GovOpenList : ParentPage
	{
		protected System.Web.UI.WebControls.LinkButton lbtnExcel;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.DataGrid grdZFOpenList;
		protected System.Web.UI.WebControls.Label labmsg;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected string logintime_start="";
		protected string logintime_end="";
		DataAccess.DAOWeb_JK daojk =new DataAccess.DAOWeb_JK();
		protected int content_CountSize_Size=0;
		/// <summary>
		/// The mode is set only on first load; on postbacks it is back to "0", like the two time
		/// strings.
		/// </summary>
		protected string opp="0";
		protected int content_Count_Size=0;

		 private void Page_Load(object sender, System.EventArgs e)
		 {
			if(!IsPostBack)
			{
				// Both session values are read but left in place, so they also apply to later
				// pages that read them.
				if(Session["StartTime"]!=null)
				{
					logintime_start=Session["StartTime"].ToString();
				}
				else
				{
					logintime_start=System.DateTime.Now.ToShortDateString();
				}
				if(Session["EndTime"]!=null)
				{
					logintime_end=Session["EndTime"].ToString();
				}
				else
				{
					logintime_end=System.DateTime.Now.ToShortDateString();
				}
					// Any opp value other than "1" still binds like "0" in PageDataGrid, but
					// ItemDataBound uses the dated branch for any value other than "0".
					opp=Request.QueryString["opp"]==null?"0":Request.QueryString["opp"].ToString();
				
				PageDataGrid();
			}
		 }
		#region WebӦع㷽#
		protected string SkinPath
		{
			get {return Skin;}
			set { Skin=value; }
		}
		#endregion
		#region  
		private DataSet GetNEWDeptDs()
		{
				XmlDocument xmlDoc = new XmlDocument();
				obdeza.OrgService2.OrgService2 org = new obdeza.OrgService2.OrgService2();
				org.Url = System.Configuration.ConfigurationSettings.AppSettings["OrgServiceUrlNew"].ToString();
		        xmlDoc.LoadXml(org.getLowerOrg("1",false).OuterXml);
				DataSet ds=PublicMethod.GetDsFromXml(xmlDoc.InnerXml);
				return ds;
		}
		private DataSet EditedDataView(DataSet ds)
		{
			DataView dsView=ds.Tables[0].DefaultView;
			dsView.RowStateFilter=DataViewRowState.Added|DataViewRowState.CurrentRows;
			dsView.RowFilter="parentOrgDn =192 or  parentOrgDn =193 or parentOrgDn =194 or parentOrgDn =195";
			return ds;
		}
		#endregion
		#region ʾ
		public void PageDataGrid()
		{
			DataAccess.DAOWeb_Subject dao=new DataAccess.DAOWeb_Subject();
			DataSet ds=dao.GetAllDept();
			this.grdZFOpenList.DataSource = ds;
			this.grdZFOpenList.DataBind();
			//spa输出查询时间段
			if(opp=="1")
			{
				// Example: a range of 2024-01-01 to 2024-01-31 shows "(2024-01-01至2024-01-31)";
				// the columns are hidden after DataBind, so their cells were already bound but are
				// not rendered.
				this.labmsg.Text="("+logintime_start+"至"+logintime_end+")";
				grdZFOpenList.Columns[2].Visible=false;
				grdZFOpenList.Columns[3].Visible=false;
				grdZFOpenList.Columns[4].Visible=false;
				grdZFOpenList.Columns[5].Visible=false;
				grdZFOpenList.Columns[6].Visible=false;
			}
		}
		#endregion
		#region Excelļ
		/// <summary>
		/// Same export as the other monitor pages: GB2312 .xls attachment of the grid's HTML, ended
		/// with Response.End.
		/// </summary>
		private void lbtnExcel_Click(object sender, System.EventArgs e)
		{
			Response.Clear();
			Response.Buffer = true;
			Response.Charset = "GB2312";
			Response.AppendHeader("Content-Disposition","attachment;filename=FileName.xls");
			Response.ContentEncoding = System.Text.Encoding.GetEncoding("GB2312");
			//The type of the file is excel
			Response.ContentType = "application/ms-excel" ;
			this.EnableViewState = false;
			System.Globalization.CultureInfo myCItrad = new System.Globalization.CultureInfo("ZH-CN", true);
			System.IO.StringWriter myWriter = new System.IO.StringWriter(myCItrad);
			HtmlTextWriter myOutputWriter = new HtmlTextWriter(myWriter);
			this.grdZFOpenList.RenderControl(myOutputWriter);
			Response.Write(myWriter.ToString());

			Response.End();
		}
		#endregion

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
			this.lbtnExcel.Click += new System.EventHandler(this.lbtnExcel_Click);
			this.grdZFOpenList.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdZFOpenList_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Runs for each department row during DataBind, before PageDataGrid hides any columns.
		/// </summary>
		private void grdZFOpenList_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				// Mode "0" fills the undated count, the policy count and four edit times keyed by
				// content code.
				if(opp=="0")
				{
					DataRow dr = ((DataRowView) e.Item.DataItem).Row;
					string dn=dr["dn"].ToString();
					Label labcontent_Count = new Label();
					labcontent_Count=(Label)e.Item.FindControl("DeptDongTai");
					labcontent_Count.Text = daojk.GetDTCountByDept(dn);

					Label labFaLvFaGui = new Label();
					labFaLvFaGui=(Label)e.Item.FindControl("FaLvFaGui");
					labFaLvFaGui.Text = daojk.GetPolicyByDept(dn);
					
					Label labDeptPhotoEditTime= (Label)e.Item.FindControl("photoEditTime");
					labDeptPhotoEditTime.Text=daojk.GetEtidTimeByDept(dn,"bumenzhaopian");

					Label labDeptFGEditTime= (Label)e.Item.FindControl("fengongEditTime");
					labDeptFGEditTime.Text=daojk.GetEtidTimeByDept(dn,"lingdaofengong");

					Label labDeptZNEditTime= (Label)e.Item.FindControl("deptZNEditTime");
					labDeptZNEditTime.Text=daojk.GetEtidTimeByDept(dn,"bumenzhinengjieshao");

					Label labDeptDTEditTime= (Label)e.Item.FindControl("deptDTEditTime");
					labDeptDTEditTime.Text=daojk.GetEtidTimeByDept(dn,"bumendongtai");
				}
				else
				{
					DataRow dr = ((DataRowView) e.Item.DataItem).Row;
					string dn=dr["dn"].ToString();
					Label labcontent_Count = new Label();
					labcontent_Count=(Label)e.Item.FindControl("DeptDongTai");
					// The dated overload receives the session or default range captured in
					// Page_Load.
					labcontent_Count.Text = daojk.GetDTCountByDept(dn,logintime_start,logintime_end);
				}
			}
		}
		

	}
}
