/*
 * Shows a paged grid of title records for the session's column and lets the user reorder, delete,
 * add or open them. Page_Load sends users without Session["orgDn"] back to the index page. On
 * first load it sets the skin images and ViewState "title" and calls PageDataGrid. PageDataGrid
 * chooses the query by column id, binds the grid and passes the total to TPager1; paging, sort
 * saving and deleting all end by calling it again. grdBusLine_ItemDataBound builds each row's
 * edit, attachment and description links, running two template lookups per row.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.PublicService
{
	/// <summary>
	/// publicServiceList 的摘要说明。
	/// </summary>
	public class publicServiceList : ParentPage
	{
	

		protected Beyondbit.CService.WebControls.TPager TPager1;
        /// <summary>
        /// Used only to save sort order. tbt, below, serves the list queries and carries the search
        /// text.
        /// </summary>
        DataAccess.DAOWeb_TB_Title daowebtitle = new DataAccess.DAOWeb_TB_Title();
		DataAccess.DAOWeb_TB_TITLEMODEL daotbmodel = new DataAccess.DAOWeb_TB_TITLEMODEL();
		public DataAccess.DAOWeb_TB_Title tbt = new DataAccess.DAOWeb_TB_Title(); 
		/// <summary>
		/// Shared DataSet: PageDataGrid stores the page's rows here, and grdBusLine_ItemDataBound
		/// then overwrites it with each template lookup.
		/// </summary>
		private DataSet dataset = new DataSet();
		protected System.Web.UI.WebControls.ImageButton ImageButton2;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.DataGrid grdBusLine;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.ImageButton butAdd;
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
  
        //初始化
		private void Page_Load(object sender, System.EventArgs e)
		{
            // Redirect ends the response, so no code below runs for a user without a session
            // column.
            if (Session["orgDn"] == null)
                Response.Redirect("../index.aspx");
			if (!IsPostBack)
			{
                // Twenty rows per page.
                TPager1.PageSize = 20;
				((System.Web.UI.WebControls.Image) SubjectDelete).ImageUrl="../"+SkinPath+"/images/delete.gif";
				((System.Web.UI.WebControls.Image) ImageButton2).ImageUrl="../"+SkinPath+"/images/sort.gif";
                ((System.Web.UI.WebControls.Image)butAdd).ImageUrl = "../" + SkinPath + "/images/new.gif";
				// The client del() function runs first; if it returns false, the delete postback
				// is cancelled.
				SubjectDelete.Attributes["onClick"]="javascript:return del();";
                // ViewState "title" is set once to "1" and is then passed to the queries, the sort
                // update and the edit links.
                this.ViewState["title"] = "1";
                this.PageDataGrid();
			}
		}
        #region  分页2003-01-03更改
        //分页专用。

        //显示记录
        public void PageDataGrid()
        {
            string  deptdn=Session["orgDn"].ToString();
            int count = 0;//记录总数
            // A Search query value is HTML-decoded and stored on tbt before the queries run.
            string Search = Request.QueryString["Search"] == null ? "" : Request.QueryString["Search"].ToString();
            if (Search != "")
                tbt.Searchto = Server.HtmlDecode(Search).ToString();
            // Column ids "1" and "40" query by ViewState "title"; any other column gets only its
            // own rows through the filtered overloads.
            if (deptdn == "1" || deptdn=="40")
            {
                // The pager index is zero-based and the query takes a one-based page, so the first
                // page (index 0) is requested as 1.
                dataset = tbt.SelectViewBySortID(TPager1.PageSize, TPager1.CurrentPageIndex+1, int.Parse(this.ViewState["title"].ToString()));
                count = tbt.GetAllCount(int.Parse(this.ViewState["title"].ToString()));

            }
            else
            {

                dataset = tbt.SelectViewBySortID(TPager1.PageSize, TPager1.CurrentPageIndex + 1, "gongzhongfuwu", deptdn, 1);
                count = tbt.GetAllCount("gongzhongfuwu", deptdn, 1);

            }

            
            // Msg is shown when there is no result set or when it has no rows.
            if (dataset == null || dataset.Tables[0].Rows.Count == 0)            
                Msg.Visible = true; 
            else
                Msg.Visible = false;
         
            grdBusLine.DataSource = dataset;
            grdBusLine.DataBind();
            // A count below one is stored as 0.
            if (count > 0)           
                TPager1.RecordCount = count;
            else           
                TPager1.RecordCount = 0;

        }

        /// <summary>
        /// Paging only rebinds; PageDataGrid reads the new index from TPager1.
        /// </summary>
        private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
        {
            this.PageDataGrid();
        }
        #endregion

        //排序
        private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Rows and DataKeys share indexes, so each row's id pairs with the txtSequence box in
            // its fifth cell. Every visible row is saved, changed or not, and then the grid is
            // rebound.
            for(int i=0;i<grdBusLine.Items.Count;i++)
            {
                string str=grdBusLine.DataKeys[i].ToString();
                TextBox tt=grdBusLine.Items[i].Cells[4].FindControl("txtSequence") as TextBox;
                daowebtitle.UpdateOrder(str,tt.Text,int.Parse(this.ViewState["title"].ToString()));
            }
            this.PageDataGrid();
        
         
                       
        }
        //全选
		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			// Sets every row checkbox to match SelectAll; ItemDataBound repeats this when the grid
			// is rebound.
			if(SelectAll.Checked)
			{
				foreach(DataGridItem ItemX in grdBusLine.Items)
				{	
					HtmlInputCheckBox CheckBoxX = new HtmlInputCheckBox();
					CheckBoxX = (HtmlInputCheckBox) ItemX.FindControl("IsSelected");
					CheckBoxX.Checked = true;
				}
			}
			else
			{
				foreach(DataGridItem ItemX in grdBusLine.Items)
				{	
					HtmlInputCheckBox CheckBoxX = new HtmlInputCheckBox();
					CheckBoxX = (HtmlInputCheckBox) ItemX.FindControl("IsSelected");
					CheckBoxX.Checked = false;
				}
			}
		}
        //删除
		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			int count=0;
			try
			{
					DataAccess.DAOWeb_TB_Title daotbTitle=new DataAccess.DAOWeb_TB_Title();
					foreach(DataGridItem ItemX in grdBusLine.Items)
					{	
                       HtmlInputCheckBox CheckBoxX = new HtmlInputCheckBox();
						// The row's key is read whether or not it is checked, and only checked
						// rows are deleted.
						int deleteid=Convert.ToInt32(grdBusLine.DataKeys[ItemX.ItemIndex]);
						CheckBoxX = (HtmlInputCheckBox) ItemX.FindControl("IsSelected");
						if(CheckBoxX.Checked)												
                            count = daotbTitle.DeleteTitle(deleteid);							
					}
                    // count keeps only the result of the last DeleteTitle call, so the success
                    // alert depends on that last call returning 1. With nothing checked, no alert
                    // shows.
                    if (count == 1)
                        Response.Write("<script language=javascript>alert('删除成功！');</script>");
			

			}
			catch(Exception)
			{
				// Any exception shows a failure alert; rows already deleted earlier in the loop
				// are not restored here.
				Response.Write("<script language=javascript>alert('删除失败！');</script>");
			}
            // The grid is rebound in both cases.
            this.PageDataGrid();
		}
		
		//绑定
		private void grdBusLine_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
            string flg = "";
            // Header, footer and other item types get no links.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                DataRow row = ((DataRowView)e.Item.DataItem).Row;
                int iTi_ID = 0;
                int itm_id = 0;
                // Null ids become 0.
                if (!row.IsNull("ti_id")) iTi_ID = System.Convert.ToInt32(row["ti_id"]);
                if (!row.IsNull("tm_id")) itm_id = System.Convert.ToInt32(row["tm_id"]);
                //修改
                HtmlImage xx = new HtmlImage();
                xx = (HtmlImage)e.Item.FindControl("EditButton");
                xx.Src = "../" + SkinPath + "/images/icon3.gif";
                xx.Attributes["style"] = "cursor:hand";
                // The edit link passes the id as str and no opp, so the edit page opens in edit
                // mode.
                xx.Attributes["onclick"] = "javascript:window.location='publicServiceEdit.aspx?str=" + iTi_ID.ToString() + "&upperid=" + this.ViewState["title"].ToString() + "'";
                //附件
                dataset = daotbmodel.GetTMID(itm_id, "fuwufujian");
                // A link is shown only when the template lookup returns exactly one row, and that
                // row's tm_id is passed on to the linked page.
                if (dataset.Tables[0].Rows.Count == 1)
                {
                    flg = dataset.Tables[0].Rows[0]["tm_id"].ToString();
                    Label fujian = e.Item.FindControl("fujian") as Label;
                    fujian.Visible = true;
                    fujian.Attributes["style"] = "cursor:hand";
                    fujian.Attributes["onclick"] = "javascript:window.location='../proclaim/tz.aspx?ti_id=" + iTi_ID.ToString() + "&tm_id=" + flg.ToString() + "&opp=public'";
                }
                // The second lookup drives the description link to ProclaimTextList.aspx, under
                // the same one-row rule.
                dataset = daotbmodel.GetTMID(itm_id, "shishiqingkuang");
                //说明
                if (dataset.Tables[0].Rows.Count == 1)
                {
                    flg = dataset.Tables[0].Rows[0]["tm_id"].ToString();
                    Label qingkuang = e.Item.FindControl("qingkuang") as Label;
                    qingkuang.Visible = true;
                    qingkuang.Attributes["style"] = "cursor:hand";
                    qingkuang.Attributes["onclick"] = "javascript:window.location='../proclaim/ProclaimTextList.aspx?ti_id=" + iTi_ID.ToString() + "&tm_id=" + flg.ToString() + "&opp=public'";
                }

                // Keeps rows checked after a rebind, such as paging, while SelectAll is on.
                if (SelectAll.Checked)
                {
                    HtmlInputCheckBox CheckBoxX = new HtmlInputCheckBox();
                    CheckBoxX = (HtmlInputCheckBox)e.Item.FindControl("IsSelected");
                    CheckBoxX.Checked = true;
                }
            }
		}
		private void grdBusLine_SelectedIndexChanged(object sender, EventArgs e)
		{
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
			this.butAdd.Click += new System.Web.UI.ImageClickEventHandler(this.butAdd_Click);
			this.ImageButton2.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton2_Click);
			this.grdBusLine.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdBusLine_ItemDataBound);
			this.grdBusLine.SelectedIndexChanged += new System.EventHandler(this.grdBusLine_SelectedIndexChanged);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		
        //添加
		private void butAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{	
            // opp=add makes the edit page start a new record.
            Response.Redirect("publicServiceEdit.aspx?opp=add");
		}
		
	}
}
