/*
 * Shows a paged grid of records filtered by the Wdid and date range that SelectList stores in
 * session, and lets the user tick rows and delete them. PageDataGrid is the single load path: it
 * copies the session values onto the shared data-access object, asks it for the current page,
 * binds the grid and hands the total count to the pager. First load, pager changes and deletion
 * all end by calling it. During its DataBind, grdBusLine_ItemDataBound runs for each row to fill
 * the status text and the view links, while the select-all box and the delete button both walk the
 * rows' IsSelected checkboxes.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Beyondbit.CService.WebControls;

namespace Admin.Qzztc
{
	/// <summary>
	/// QzztcList 的摘要说明。
	/// </summary>
	public class QzztcList : ParentPage
	{
		#region 定义变量
		/// <summary>
		/// Pager whose CurrentPageIndex is zero-based, which is why PageDataGrid adds 1 before
		/// asking for a page.
		/// </summary>
		protected Beyondbit.CService.WebControls.TPager TPager1;
        protected ImageButton SubjectDelete;
        protected CheckBox SelectAll;
        protected System.Web.UI.WebControls.DataGrid grdBusLine;
        /// <summary>
        /// Reads and writes the inherited Skin value, which is used to build image paths one folder
        /// up.
        /// </summary>
        protected string SkinPath
        {
            get
            {
                return Skin;
            }
            set
            {
                Skin = value;
            }
        }
        DataSet dataset = new DataSet();
        /// <summary>
        /// Shared by PageDataGrid and the delete handler; its filter properties are set only when
        /// all three session keys exist, otherwise the query runs with the object's initial values.
        /// </summary>
        DataAccess.DAOWeb_TB_QZZTC daoqzztc = new DataAccess.DAOWeb_TB_QZZTC();
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
        protected System.Web.UI.WebControls.Label Msg;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.Label labname;
        #endregion
        #region 页面构造

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Set-up runs only on the first request; later requests are refreshed by the pager and
            // delete handlers.
            if (!IsPostBack)
            {
                TPager1.PageSize = 20;
                SubjectDelete.ImageUrl = "../" + SkinPath + "/images/delete.gif";
                // The click posts back only if the client-side del() returns true; returning false
                // cancels it.
                SubjectDelete.Attributes["onClick"] = "javascript:return del();";
                PageDataGrid();
                
            }
        }

        protected override void OnInit(EventArgs e)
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
            this.SelectAll.CheckedChanged += new EventHandler(SelectAll_CheckedChanged);
            this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(SubjectDelete_Click);
            this.grdBusLine.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdBusLine_ItemDataBound);
            this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
            this.Load += new System.EventHandler(this.Page_Load);


        }

        #endregion	
        #region 自定义函数
        
        public void PageDataGrid()
        {          
            // SelectList writes all three keys together; if any one is missing, none of the filter
            // properties is touched.
            if (Session["wdid"] != null && Session["begintime"] != null && Session["endtime"] != null)
            {
                daoqzztc.Wdid = Session["wdid"].ToString();
                daoqzztc.Begin = Session["begintime"].ToString();
                daoqzztc.Eed = Session["endtime"].ToString();
                // Wdid values 1 to 5 each pick a fixed heading; any other value leaves labname
                // with its markup text.
                if (daoqzztc.Wdid == "1")
                    labname.Text = "区长信箱";
                if (daoqzztc.Wdid == "2")
                    labname.Text = "信访信箱";
                if (daoqzztc.Wdid == "3")
                    labname.Text = "监察信箱";
                if (daoqzztc.Wdid == "4")
                    labname.Text = "我要纠错";
                if (daoqzztc.Wdid == "5")
                    labname.Text = "我要推荐";
            }

            int count = 0;
            // Page number is one-based, so CurrentPageIndex 0 asks for page 1; count is filled by
            // reference with the total matching records, not just this page's rows.
            dataset = daoqzztc.SelectViewBySortID(TPager1.PageSize, TPager1.CurrentPageIndex + 1, ref count);
            // The empty-result message shows when no data set comes back or its first table has no
            // rows.
            if (dataset == null || dataset.Tables[0].Rows.Count == 0)
                Msg.Visible = true;
            else
                Msg.Visible = false;

            this.grdBusLine.DataSource = dataset;
            this.grdBusLine.DataBind();

            // A zero or negative count both give the pager a RecordCount of 0.
            if (count > 0)
                TPager1.RecordCount = count;
            else
                TPager1.RecordCount = 0;
            
        }


        private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
        {
            this.PageDataGrid();
        }
        /// <summary>
        /// Sets every IsSelected box on the rows currently in the grid, that is the current page
        /// only, to match the header box.
        /// </summary>
        private void SelectAll_CheckedChanged(object sender, EventArgs e)
        {
            HtmlInputCheckBox willCheck;

            if (SelectAll.Checked)
            {
                foreach (DataGridItem ItemX in grdBusLine.Items)
                {
                    willCheck = new HtmlInputCheckBox();
                    willCheck = (HtmlInputCheckBox)ItemX.FindControl("IsSelected");
                    willCheck.Checked = true;
                }
            }
            else
            {
                foreach (DataGridItem ItemX in grdBusLine.Items)
                {
                    willCheck = new HtmlInputCheckBox();
                    willCheck = (HtmlInputCheckBox)ItemX.FindControl("IsSelected");
                    willCheck.Checked = false;
                }
            }
        }
        /// <summary>
        /// Deletes each ticked row on the current page by its data key; any exception shows the
        /// failure alert instead of the success one, and the grid is reloaded in both cases.
        /// </summary>
        private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            int successCout = 0;
            try
            {

                DataAccess.DAOWeb_TB_Title daoTitle = new DataAccess.DAOWeb_TB_Title();
                HtmlInputCheckBox willDelete;
                int DataKey;
                foreach (DataGridItem ItemX in grdBusLine.Items)
                {

                    willDelete = new HtmlInputCheckBox();
                    // DataKeys is indexed by the row's ItemIndex, giving the key stored for that
                    // row at the last bind.
                    DataKey = Convert.ToInt32(this.grdBusLine.DataKeys[ItemX.ItemIndex]);
                    willDelete = (HtmlInputCheckBox)ItemX.FindControl("IsSelected");
                    if (willDelete.Checked)
                        successCout = daoqzztc.Delete(DataKey);
                }
                if (successCout == 1)
                    Response.Write("<script language=javascript>alert('删除成功！');</script>");
            }
            catch (Exception ex1)
            {
                this.Response.Write("<script language=javascript>alert('删除失败！');</script>");
            }
            // Reloading after the try block lets the grid show the rows that remain, whether
            // deletion succeeded or failed.
            PageDataGrid();
        }

        #endregion

        /// <summary>
        /// Header, footer and other item types are skipped by the type check; only data rows get
        /// links and status text.
        /// </summary>
        private void grdBusLine_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {


            //判断列是否是绑定模板。
            if ((e.Item.ItemType == ListItemType.AlternatingItem) || (e.Item.ItemType == ListItemType.Item))
            {
                DataRow dr = ((DataRowView)e.Item.DataItem).Row;

                // qt_id goes into the query string of both view links below.
                string ss = dr["qt_id"].ToString();
                string stats = dr["qt_status"].ToString();
              
                Label lab=(Label)e.Item.FindControl("labstaues");
                lab.Text = stats;
                // Status "1" shows the success text; any other value, including empty, shows the
                // failure text, replacing the raw value set just above.
                if (stats == "1")
                    lab.Text = "成功";
                else
                    lab.Text = "失败";

                HtmlImage editBtn;
                editBtn = (HtmlImage)e.Item.FindControl("EditButton");
                editBtn.Src = "../" + SkinPath + "/images/icon3.gif";
                editBtn.Attributes["style"] = "cursor:hand";
                // The edit icon opens lookQzztc.aspx with email=close, while the congfa label
                // below opens the same page with email=open.
                editBtn.Attributes["onclick"] = "javascript:window.location='lookQzztc.aspx?qt_id="+ss.ToString()+"&email=close'";

                Label congfa;
                congfa = (Label)e.Item.FindControl("congfa");                
                congfa.Attributes["style"] = "cursor:hand";
                congfa.Attributes["onclick"] = "javascript:window.location='lookQzztc.aspx?qt_id=" + ss.ToString()+"&email=open'";    
                // Keeps newly bound rows ticked while the header box is checked, for example after
                // moving to another page with select-all on.
                if (SelectAll.Checked)
                {
                    HtmlInputCheckBox willCheck;
                    willCheck = new HtmlInputCheckBox();
                    willCheck = (HtmlInputCheckBox)e.Item.FindControl("IsSelected");
                    willCheck.Checked = true;
                }

            }
        }
	}
}
