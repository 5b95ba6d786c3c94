/*
 * Shows the department list from GetAllDept in a grid, bound on the first request. Each row gets
 * two links to connectForm.aspx that differ only in the download flag. The Excel link button
 * redirects to connectFormDoc.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Common;
using DataAccess;

namespace Admin.connector
{
	/// <summary>
	/// reportList 的摘要说明。
	/// </summary>
	public class reportList : ParentPage
	{
		protected System.Web.UI.WebControls.LinkButton lbtnExcel;
		protected System.Web.UI.WebControls.DataGrid grdZFOpenList;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;

		private DataAccess.DAOWeb_Subject daosubject=new DataAccess.DAOWeb_Subject();
		protected int content_CountSize_Size = 0;

		protected string SkinPath
		{
			get{return Skin;}
			set{Skin=value;}
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
            
            if(!IsPostBack) 
			    PageDataGrid();
		}

		/// <summary>
		/// 页面数据绑定
		/// </summary>
		public void PageDataGrid()
		{
			DataSet ds=daosubject.GetAllDept();
            grdZFOpenList.DataSource = ds;
			grdZFOpenList.DataBind();
		}


		private void lbtnExcel_Click(object sender, System.EventArgs e)
		{
			this.Response.Redirect("connectFormDoc.aspx");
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
			this.lbtnExcel.Click+=new EventHandler(lbtnExcel_Click);
			this.grdZFOpenList.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdZFOpenList_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void grdZFOpenList_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if((e.Item.ItemType==ListItemType.Item)||(e.Item.ItemType==ListItemType.AlternatingItem))
			{
				// The data rows must supply dn, name and code columns; a missing column makes the
				// indexer throw.
				DataRow dr=(e.Item.DataItem as DataRowView).Row;
              string dn = dr["dn"].ToString();
			  string name = dr["name"].ToString();
              string code = dr["code"].ToString();
				HyperLink HyperLink1=(HyperLink)e.Item.FindControl("HyperLink1");
				HyperLink HyperLink2=(HyperLink)e.Item.FindControl("HyperLink2");
				// Encodes the department name for use in the query string; for example, a name
				// with a space such as "A B" becomes "A+B".
				name=Server.UrlEncode(name);
				HyperLink1.NavigateUrl="connectForm.aspx?id="+dn+"&download=0&deptname="+name+"&code="+code;
				HyperLink2.NavigateUrl="connectForm.aspx?id="+dn+"&download=1&deptname="+name+"&code="+code;
			}
		}
	}
}
