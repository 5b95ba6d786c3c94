/*
 * Lists bus lines in a paged grid, deletes the checked rows and links each row to
 * EditBusLine.aspx. On the first load the grid is bound to the full list and then rebound to the
 * current page by PageDataGrid. PageDataGrid also sets the pager's record count from a second full
 * fetch and shows or hides the empty-list message. Deletion walks the rendered rows, calls
 * DeleteBusLine for each checked box and then rebinds. The select-all box sets or clears every
 * row's checkbox and keeps rows checked when they are rebound.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Admin;

namespace Admin.BusLine
{
	/// <summary>
	/// VindicateBusLine 的摘要说明。
	/// </summary>
    public class VindicateBusLine : ParentPage
    {

        protected CheckBox SelectAll;
        protected ImageButton SubjectDelete;
        protected Label Msg;
        protected Beyondbit.CService.WebControls.TPager TPager1;
        protected HtmlInputHidden Subject_ID;
        protected HtmlInputHidden Subject_Name;
        protected DataGrid grdBusLine;

        protected string SkinPath
        {
            get { return Skin; }
            set { Skin = value; }
        }

        /// <summary>
        /// Only PageDataGrid uses this instance; grdDataBinder and SubjectDelete_Click each create
        /// their own DAOWeb_BusLine.
        /// </summary>
        public DataAccess.DAOWeb_BusLine daoWeb_BusLine = new DataAccess.DAOWeb_BusLine();

		private void Page_Load(object sender, System.EventArgs e)
		{
            if (!IsPostBack)
            {
                grdDataBinder();
                // The delete image and its client hook are set only on the first request; the
                // onClick handler returns the result of the page's del() function, and a false
                // result stops the postback.
                SubjectDelete.ImageUrl = "../" + SkinPath + "/images/delete.gif";
                SubjectDelete.Attributes["onClick"] = "javascript:return del();";
                // Rebinds to only the current page right after grdDataBinder has bound the whole
                // list, so the paged data is what appears on screen.
                PageDataGrid();
            }
		}

        #region grdSubject数据绑定
        public void grdDataBinder()
        {
            DataSet defDs = new DataSet();
            DataAccess.DAOWeb_BusLine daoWeb_BusLine = new DataAccess.DAOWeb_BusLine();
            defDs = daoWeb_BusLine.GetAllBusLine();
            grdBusLine.DataSource = defDs;
            grdBusLine.DataBind();            
        }

        #endregion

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
            this.grdBusLine.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdBusLine_ItemDataBound);
            this.grdBusLine.SelectedIndexChanged += new System.EventHandler(this.grdBusLine_SelectedIndexChanged);
            this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
            this.Load += new System.EventHandler(this.Page_Load);

		}

        #region grdSubjec操作
        /// <summary>
        /// Runs on the postback after the select-all box changes and sets every row's IsSelected
        /// checkbox to match it; each grid item must contain an HtmlInputCheckBox with that ID.
        /// </summary>
        private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
        {
            HtmlInputCheckBox thisItem;
            if (SelectAll.Checked)
            {                
                foreach (DataGridItem oGridItem in this.grdBusLine.Items)
                {
                    thisItem = new HtmlInputCheckBox();
                    thisItem = (HtmlInputCheckBox)oGridItem.FindControl("IsSelected");
                    thisItem.Checked = true;
                }
            }
            else
            {
                foreach (DataGridItem oGridItem in this.grdBusLine.Items)
                {
                    thisItem = new HtmlInputCheckBox();
                    thisItem = (HtmlInputCheckBox)oGridItem.FindControl("IsSelected");
                    thisItem.Checked = false;
                }
            }
        }

        /// <summary>
        /// Row keys are read from DataKeys by ItemIndex, so the grid's key field must hold the bus
        /// line ID; these are the keys of the page rendered before the postback.
        /// </summary>
        private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // flag keeps only the result of the last checked row's delete. For example, if rows 2
            // and 5 are checked, row 5's result alone decides the success alert. With nothing
            // checked, flag stays 0 and no alert is written.
            int flag = 0;
            try
            {
                DataAccess.DAOWeb_BusLine daoWeb_BusLine = new DataAccess.DAOWeb_BusLine();
                HtmlInputCheckBox thisItem;
                int tSubject_ID;
                foreach (DataGridItem oGridItem in this.grdBusLine.Items)
                {
                    thisItem = new HtmlInputCheckBox();                    
                    tSubject_ID = Convert.ToInt32(grdBusLine.DataKeys[oGridItem.ItemIndex]);
                    thisItem = (HtmlInputCheckBox)oGridItem.FindControl("IsSelected");
                    if (thisItem.Checked)
                    {
                        flag = daoWeb_BusLine.DeleteBusLine(tSubject_ID);
                    }
                }                
                // Both rebinds run after the loop so that deleted rows disappear; PageDataGrid's
                // bind is the one left on screen, and it also refreshes the pager total.
                grdDataBinder();

                PageDataGrid();
                if (flag == 1)
                {
                    Response.Write("<script language=javascript>alert('公交线路信息删除成功！');</script>");
                }
            }
            catch (Exception)
            {
                // An exception from a key conversion, a missing checkbox or a delete call stops
                // the loop at that row, and the grid is not rebound before the alert is written.
                Response.Write("<script language=javascript>alert('公交线路信息删除失败！');</script>");
            }
        }
        #endregion

        #region 分页事件

        public void PageDataGrid()
        {
            // The pager index is shifted by one before the call: index 0 requests page 1, and
            // index 2 requests page 3.
            DataSet ds = daoWeb_BusLine.SelectBySortId(TPager1.PageSize, TPager1.CurrentPageIndex + 1);
            // The full list is fetched only so its rows can be counted for the pager; for example,
            // 45 lines with a page size of 10 give a RecordCount of 45.
            DataSet count = daoWeb_BusLine.GetAllBusLine();
            // A null result or an empty first table shows Msg, but the grid is still bound to ds
            // afterwards, even when ds is null.
            if (ds == null || ds.Tables[0].Rows.Count == 0)
            {
                Msg.Visible = true;
            }
            else
            {
                Msg.Visible = false;
            }
            grdBusLine.DataSource = ds;
            grdBusLine.DataBind();
            if (count != null && count.Tables[0].Rows.Count > 0)
                TPager1.RecordCount = count.Tables[0].Rows.Count;
            else
                TPager1.RecordCount = 0;
        }

        private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
        {
            PageDataGrid();
        }
        #endregion

        private void grdBusLine_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            // Only plain and alternating items carry a data row; header, footer, pager and all
            // other item types are skipped.
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                DataRow thisRow = ((DataRowView)e.Item.DataItem).Row;

                int contentID = 0;
                // A null ID leaves contentID at 0, so the edit icon then opens
                // EditBusLine.aspx?Subject_ID=0.
                if (!thisRow.IsNull("ID"))
                    contentID = Convert.ToInt32(thisRow["ID"]);
                System.Web.UI.HtmlControls.HtmlImage EditButton = new System.Web.UI.HtmlControls.HtmlImage();

                EditButton = (System.Web.UI.HtmlControls.HtmlImage)e.Item.FindControl("EditButton");
                EditButton.Src = "../" + SkinPath + "/images/icon3.gif";
                EditButton.Attributes["style"] = "cursor:hand";
                EditButton.Attributes["onclick"] = "javascript:window.location='EditBusLine.aspx?Subject_ID=" + contentID.ToString() + "'";

                // Keeps rows checked when the grid is rebound while select-all is on, for example
                // after a page change.
                if (SelectAll.Checked)
                {
                    HtmlInputCheckBox thisItem = new HtmlInputCheckBox();
                    thisItem = (HtmlInputCheckBox)e.Item.FindControl("IsSelected");
                    thisItem.Checked = true;
                }
            }
        }		


        private void grdBusLine_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

    }
}
