/*
 * Lists house exchange records in a paged DataGrid with a checkbox and an edit link on each row,
 * plus a bulk delete. On first load the grid is filled, and then PageDataGrid fetches just the
 * current page through DAOWeb_HouseExchange and sets the pager's record count from the full record
 * set. Paging and deletes call PageDataGrid again. The SelectAll checkbox ticks the rows now in
 * the grid, and grdHouseExchange_ItemDataBound ticks rows again during any later bind while
 * SelectAll stays checked.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Admin;
using DataAccess;
using DataBase;

namespace Admin.HouseExchange
{
	public class HouseList : ParentPage
	{
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;

		protected DataGrid grdHouseExchange;

        /// <summary>
        /// Used by PageDataGrid; grdDataBinder and the delete handler each create their own
        /// instance instead.
        /// </summary>
        public DAOWeb_HouseExchange daoWeb_HouseExchange = new DAOWeb_HouseExchange();

        /// <summary>
        /// Reads and writes the inherited Skin value. Image paths are built as "../" + SkinPath +
        /// "/images/...", so a skin value of "blue" gives "../blue/images/delete.gif".
        /// </summary>
        protected string SkinPath
        {
            set
            {
                Skin = value;
            }
            get
            {
                return Skin;
            }
        }

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.IsPostBack)
            { 
                // PageDataGrid runs last and binds the grid again with only the current page, so
                // that page is what renders.
                grdDataBinder();
                SubjectDelete.ImageUrl="../" + this.SkinPath + "/images/delete.gif";
                // The click posts back only if the client-side del() returns true; a false return
                // cancels the submit, so no delete runs.
                SubjectDelete.Attributes["onClick"]="javascript:return del();";
				this.PageDataGrid();
            }
		}

		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
            System.Web.UI.HtmlControls.HtmlInputCheckBox cbSelect;

			// Items holds only the rows of the current grid page, so rows on other pages are not
			// touched. Each row must hold an HtmlInputCheckBox with ID "IsSelected", or the cast
			// or the Checked assignment fails.
			if(SelectAll.Checked)
			{
				foreach(DataGridItem di in grdHouseExchange.Items)
				{
                    cbSelect = new HtmlInputCheckBox();
					cbSelect = (System.Web.UI.HtmlControls.HtmlInputCheckBox)di.FindControl("IsSelected");
					cbSelect.Checked=true;
				}
			}
			else
			{
				foreach(DataGridItem di in grdHouseExchange.Items)
				{
                    cbSelect = new HtmlInputCheckBox();
					cbSelect =  (System.Web.UI.HtmlControls.HtmlInputCheckBox)di.FindControl("IsSelected");
					cbSelect.Checked=false;
				}
			}
		}

		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
            // Keeps only the result of the last delete performed. With three checked rows where
            // the last delete returns 0, no success alert appears, even if the first two deletes
            // succeeded.
            int i = 0;
			try
			{
                DAOWeb_HouseExchange daoHouseExchange = new DAOWeb_HouseExchange();
                System.Web.UI.HtmlControls.HtmlInputCheckBox cbSelect;
				int iHouse_ID;
		        foreach(DataGridItem di in grdHouseExchange.Items)
				{
                    cbSelect = new HtmlInputCheckBox();
					// DataKeys is indexed by the row's position on the current page and gives the
					// record ID for that row.
					iHouse_ID = Convert.ToInt32(grdHouseExchange.DataKeys[di.ItemIndex]);
					cbSelect = (System.Web.UI.HtmlControls.HtmlInputCheckBox)di.FindControl("IsSelected");
                    if (cbSelect.Checked)
                    {
                        i = daoHouseExchange.DeleteHouseExchange(iHouse_ID);
                    }
				}
                // This rebinds the current page and updates TPager1's record count.
                this.PageDataGrid();
				if(i==1)
                {
					Response.Write("<script language=javascript>alert('房屋交易信息删除成功！');</script>");
				}

			}
			catch(Exception)
			{
				// An exception in any delete ends the loop here. Rows after the failing one are
				// not deleted, and the grid is not bound again.
				Response.Write("<script language=javascript>alert('房屋交易信息删除失败！');</script>");
			}
		}

		/// <summary>
		/// 绑定数据至DataGrid
		/// </summary>
		public void grdDataBinder()
		{
			System.Data.DataSet ds = new System.Data.DataSet();

            DAOWeb_HouseExchange daoWeb_HouseExchange = new DAOWeb_HouseExchange();
            ds = daoWeb_HouseExchange.GetAllHouseExchange();
			grdHouseExchange.DataSource = ds;
            grdHouseExchange.DataBind();
		}
		/// <summary>
		/// Binds one page of rows and updates the pager. SelectBySortId gets the pager index plus
		/// one, so index 0 asks for page 1. The record count is the number of rows
		/// GetAllHouseExchange returns, or 0 when that result is null or empty. Msg is shown
		/// whenever the page itself is null or has no rows.
		/// </summary>
		public void PageDataGrid()
		{
            System.Data.DataSet ds = daoWeb_HouseExchange.SelectBySortId(TPager1.PageSize, TPager1.CurrentPageIndex + 1);
            System.Data.DataSet dst = daoWeb_HouseExchange.GetAllHouseExchange();
            if ((ds == null) || (ds.Tables[0].Rows.Count == 0))
                this.Msg.Visible = true;
            else
                this.Msg.Visible = false;

            this.grdHouseExchange.DataSource = ds;
            this.grdHouseExchange.DataBind();
            if ((dst != null) && (dst.Tables[0].Rows.Count > 0))
            {
                TPager1.RecordCount = dst.Tables[0].Rows.Count;
            }
            else
                TPager1.RecordCount = 0;

		}

		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			this.PageDataGrid();
		}

		private void grdHouseExchange_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Header, footer and pager rows carry no DataRowView, so only data rows are handled.
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
                DataRow dr = ((DataRowView)e.Item.DataItem).Row;
                int iSubject_ID = 0;
                // A null ID leaves 0 in the edit link.
                if (dr.IsNull("ID") == false)
                    iSubject_ID = Convert.ToInt32(dr["ID"]);
                HtmlImage imgbtnEdit;
                imgbtnEdit = (HtmlImage)e.Item.FindControl("EditButton");

                imgbtnEdit.Src = "../" + this.SkinPath + "/images/icon3.gif";
                imgbtnEdit.Attributes["style"] = "cursor:hand";
                imgbtnEdit.Attributes["onclick"] = "javascript:window.location='EditHouseInfo.aspx?Subject_ID=" + iSubject_ID.ToString() + "'";
				
				System.Web.UI.HtmlControls.HtmlInputCheckBox cbSelect;
                // Keeps select-all in effect when rows are bound again, for example after moving
                // to another page.
                if (SelectAll.Checked)
                {
                    cbSelect = new HtmlInputCheckBox();
                    cbSelect = (System.Web.UI.HtmlControls.HtmlInputCheckBox)e.Item.FindControl("IsSelected");
                    cbSelect.Checked = true;
                }

			}
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent attaches the Load handler and the control events before base.OnInit
		/// raises Init, so Page_Load runs for this request.
		/// </summary>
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
			this.grdHouseExchange.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdHouseExchange_ItemDataBound);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
