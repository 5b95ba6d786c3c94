/*
 * Lists approval process records in a paged DataGrid, filtered by the condition stored in session
 * when the whereClause flag is present. Page_Load picks the condition before any binding, and
 * PageDataGrid uses it on first load, after deletes and on page changes. Rows can be checked one
 * by one or through the select-all box and then deleted. Each row also gets an edit icon that
 * links to EditApprovalProcess.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;

namespace Admin.ApprovalProcess
{
	/// <summary>
	/// VindicateApprovalProcess 的摘要说明。
	/// </summary>
	public class VindicateApprovalProcess : ParentPage
	{
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected System.Web.UI.WebControls.DataGrid grdApprovalProcess;
		protected string SkinPath
		{
			get { return this.Skin;} 
			set { this.Skin=value;}
		}

		/// <summary>
		/// Shared data access object used by PageDataGrid for the paged query and the count query.
		/// </summary>
		public DAOWeb_ApprovalProcess daoWeb_ApprovalProcess=new DAOWeb_ApprovalProcess();
		/// <summary>
		/// Defaults to no filter. Page_Load resets it on every request, postbacks included, so
		/// paging and deleting keep the search filter.
		/// </summary>
		public string strWhereClause ="1=1";
		private void Page_Load(object sender, System.EventArgs e)
		{

			// Both the flag and the session value are required; either missing leaves the list
			// unfiltered.
			if(Request.QueryString["whereClause"]!=null && Session["ApprovalProcessWhere"]!=null)
				strWhereClause=Session["ApprovalProcessWhere"].ToString();
			if (!IsPostBack)
			{
				grdDataBinder();
				this.SubjectDelete.ImageUrl =  "../" +SkinPath+"/images/delete.gif";
				// The postback happens only if the client-side del() returns true.
				this.SubjectDelete.Attributes["onClick"] = "javascript:return del();";

				PageDataGrid();
			}
		}
		public void grdDataBinder()
		{
			System.Data.DataSet objDs = new System.Data.DataSet();
			DAOWeb_ApprovalProcess dao =new DAOWeb_ApprovalProcess();
			objDs = dao.GetAllApprovalProcess();
			grdApprovalProcess.DataSource = objDs;
			grdApprovalProcess.DataBind();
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
			this.SelectAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
			this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.grdApprovalProcess.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdApprovalProcess_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Sets or clears the IsSelected checkbox in every row currently bound to the grid.
		/// </summary>
		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			if(SelectAll.Checked==true)
			{
				foreach (DataGridItem objItem in grdApprovalProcess.Items)
				{
					HtmlInputCheckBox objCheckBox = new HtmlInputCheckBox();
					objCheckBox=(HtmlInputCheckBox)objItem.FindControl("IsSelected");
					objCheckBox.Checked=true;
				}
			}
			else
			{
				foreach (DataGridItem objItem in grdApprovalProcess.Items)
				{
					HtmlInputCheckBox objCheckBox = new HtmlInputCheckBox();
					objCheckBox=(HtmlInputCheckBox)objItem.FindControl("IsSelected");
					objCheckBox.Checked=false;
				}
			}
		}

		/// <summary>
		/// Deletes every checked row by its DataKeys ID and then rebinds the current page. result
		/// keeps only the last delete's return value, so the success alert depends on that last
		/// call returning 1.
		/// </summary>
		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			int result=0;
			try
			{
				DAOWeb_ApprovalProcess dao=new DAOWeb_ApprovalProcess();
				foreach (DataGridItem objItem in grdApprovalProcess.Items)
				{
					HtmlInputCheckBox objCheckBox = new HtmlInputCheckBox();
					// DataKeys is indexed by the row's ItemIndex, so keys line up with the rows of
					// the current binding.
					int SubjectID=Convert.ToInt32(grdApprovalProcess.DataKeys[objItem.ItemIndex]);
						objCheckBox=(HtmlInputCheckBox)objItem.FindControl("IsSelected");
						if (objCheckBox.Checked)
						{
							result = dao.DeleteApprovalProcess(SubjectID);

						}
				}
				PageDataGrid();
				//显示操作结果
				if (result == 1)
					Response.Write("<script language=javascript>alert('审批进程信息删除成功！');</script>");
			}
			catch(Exception)
			{
				// Any exception in the loop or the rebind shows the failure alert instead.
				Response.Write("<script language=javascript>alert('审批进程信息删除失败！');</script>");
			}
		}
	
		public void PageDataGrid()
		{
			// TPager's page index is zero-based but the DAO takes a 1-based page number, e.g.
			// index 0 fetches page 1.
			DataSet objDs = daoWeb_ApprovalProcess.SelectByApprovalId(TPager1.PageSize,TPager1.CurrentPageIndex+1,strWhereClause);
			// Fetches every matching row only to count them for the pager's RecordCount.
			DataSet ObjDsData = daoWeb_ApprovalProcess.GetApprovalProcessByWhere(strWhereClause);
			// Msg is shown when the current page returns no rows.
			if (objDs == null || objDs.Tables[0].Rows.Count == 0)
				Msg.Visible = true;
			else
				Msg.Visible = false;
			grdApprovalProcess.DataSource = objDs;
			grdApprovalProcess.DataBind();
			if (ObjDsData != null && ObjDsData.Tables[0].Rows.Count > 0)
				TPager1.RecordCount =ObjDsData.Tables[0].Rows.Count;
			else
				TPager1.RecordCount =0;			
		}

		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			PageDataGrid(); 
		}


		private void grdApprovalProcess_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Only data rows are handled; header and footer items are skipped.
			if (e.Item.ItemType == ListItemType.Item | e.Item.ItemType == ListItemType.AlternatingItem )
			{
				DataRow row = ((DataRowView)e.Item.DataItem).Row;
				int SubjectID = 0;
				// A null ID leaves 0, so that row's edit link points to Subject_ID=0.
				if (!row.IsNull("ID"))
                    SubjectID = Convert.ToInt32(row["ID"]);
				
				HtmlImage EditButton = new HtmlImage();
				EditButton = (HtmlImage )e.Item.FindControl("EditButton");
				EditButton.Src = "../" +SkinPath+ "/images/icon3.gif";
				EditButton.Attributes["style"] = "cursor:hand";
				EditButton.Attributes["onclick"] = "javascript:window.location='EditApprovalProcess.aspx?Subject_ID="+SubjectID.ToString() +"'";
				// Keeps newly bound rows checked while select-all is on, e.g. after a page change.
				if(SelectAll.Checked==true)
				{
					HtmlInputCheckBox CBID = new HtmlInputCheckBox();
					CBID=(HtmlInputCheckBox)e.Item.FindControl("IsSelected");
					CBID.Checked=true;
				}
				
			}
		}
	}
}
