/*
 * Lists the law and regulation entries linked to one proceeding, chosen by the PR_ID query value,
 * in a paged grid, and lets the user tick rows and delete them. PageDataGrid is the single binding
 * path: the first load, each page change and each delete end by calling it. It reads the pager's
 * current index to request the matching page. The select-all box ticks or clears the row
 * checkboxes on the server. On first load the delete button gets its skin image and a client-side
 * del() call.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using Admin;

namespace Admin.ProceedingManager
{
	
	public class ProceedLawInfo : ParentPage
	{
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.ImageButton SortAdd;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected System.Web.UI.WebControls.DataGrid grdBusLine;
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.WebControls.ImageButton SortSEQUENCE;
        protected string SkinPath
        {
            get { return base.Skin; }
            set { Skin = value; }
        }

        #region 页面
        private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				//设置相关链接按钮
				((System.Web.UI.WebControls.Image)SubjectDelete).ImageUrl = "../"+SkinPath+"/images/delete.gif";
				// Returning the result of del() lets the client script cancel the postback, so the
				// server click runs only when it returns true.
				SubjectDelete.Attributes["onClick"] = "javascript:return del();";
				//绑定DataGrid

				PageDataGrid();
				
			}
		}
        #endregion

        private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			// Both branches visit the "IsSelected" checkbox of every row on the current grid page;
			// only the value written differs.
			if(SelectAll.Checked)
			{
				foreach(System.Web.UI.WebControls.DataGridItem dgi in grdBusLine.Items)
				{
					System.Web.UI.HtmlControls.HtmlInputCheckBox IsSelected = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					IsSelected = (System.Web.UI.HtmlControls.HtmlInputCheckBox)dgi.FindControl("IsSelected");
					IsSelected.Checked  = true;
				}
			}
			else
			{
				foreach(System.Web.UI.WebControls.DataGridItem dgi in grdBusLine.Items)
				{
					System.Web.UI.HtmlControls.HtmlInputCheckBox IsSelected = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					IsSelected = (System.Web.UI.HtmlControls.HtmlInputCheckBox)dgi.FindControl("IsSelected");
					IsSelected.Checked  = false;
				}
			}
		}

		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			int DelCount = 0;
			try
			{
				DataAccess.DAOWeb_TB_PROCEEDLAW daoDTOWeb = new DataAccess.DAOWeb_TB_PROCEEDLAW();
				foreach(System.Web.UI.WebControls.DataGridItem dgi in grdBusLine.Items)
				{
					System.Web.UI.HtmlControls.HtmlInputCheckBox IsSelected = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					// DataKeys is indexed by ItemIndex, so each row's key matches its position on
					// the page that is currently bound.
					int PL_id = System.Convert.ToInt32(grdBusLine.DataKeys[dgi.ItemIndex]);
					IsSelected = (System.Web.UI.HtmlControls.HtmlInputCheckBox)dgi.FindControl("IsSelected");
					if(IsSelected.Checked) 
						DelCount = daoDTOWeb.DeleteTB_PROCEEDLAWByPL_ID(PL_id);
				}
				if(DelCount == 1)
				{
					AlertMessage("相关法律法规删除成功！");
				}
				else 
					AlertMessage("相关法律法规类别删除失败！");
			}
			catch(Exception)
			{
				AlertMessage("相关法律法规类别删除失败！");
			}
			finally
			{
				// Going back to the first page before rebinding avoids requesting a page that may
				// no longer exist once rows are removed.
				TPager1.CurrentPageIndex = 0;
				PageDataGrid();
			}
		}

		//绑定相关法律法规到DATAGRID

		public void PageDataGrid()
		{
			// Without a non-empty PR_ID nothing is bound, and the grid and pager keep their
			// current state; a value that is not an integer makes int.Parse throw.
			if(Request.QueryString["PR_ID"] != null && Request.QueryString["PR_ID"].ToString() != "")
			{
				DataCommon.DTOWeb_TB_PROCEEDLAW proceedlawSearch = new DataCommon.DTOWeb_TB_PROCEEDLAW();
				
				proceedlawSearch.PR_ID = int.Parse(Request.QueryString["PR_ID"]);

				DataAccess.DAOWeb_TB_PROCEEDLAW dao = new DataAccess.DAOWeb_TB_PROCEEDLAW();
				
				//绑定时进行分页
				proceedlawSearch.IsGetRecordCount = true;
				// The pager index is zero-based while the search page number is one-based: pager
				// index 0 requests page 1.
				proceedlawSearch.CurrentPage = TPager1.CurrentPageIndex + 1;
				proceedlawSearch.IsPagination = true;
				int recordCount;	
				

				
				DataSet DS_procFalvFagui = dao.SelectViewPage(proceedlawSearch);
				
				// The total is read back from the search object passed to SelectViewPage, not from
				// the returned data set.
				recordCount = proceedlawSearch.RecordCount;
				
				// Msg is visible exactly when isDSExists returns false for the data set.
				if(Common.PublicMethod.isDSExists(DS_procFalvFagui))
					Msg.Visible = false;
				else
					Msg.Visible = true;
				Common.PublicMethod.DataBindGrid(grdBusLine,DS_procFalvFagui);
				// A zero or negative count is passed to the pager as 0.
				if(recordCount>0)
					TPager1.RecordCount = recordCount; 
				else
					TPager1.RecordCount = 0;
			}

		}

		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			//删除或跳转(包含法律)页时事件
			PageDataGrid();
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
	
}
