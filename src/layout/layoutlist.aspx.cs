/*
 * Lists title records in a paged grid with select-all, bulk delete, saving of sort numbers and an
 * add button. Delete, sort-save and pager changes all rebind through PageDataGrid. The page
 * requires Session["orgDn"]. For the values "1" and "40", records are selected by the sort ID kept
 * in ViewState["title"], which is set to "4" on first load. For any other value, they are selected
 * by the literal "guihualei", the org value and 1. Each bound row gets an edit link and up to five
 * labels, each shown only when a DAOWeb_TB_TITLEMODEL lookup for the row's tm_id finds exactly one
 * row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using Beyondbit.CService;
using Beyondbit.CService.WebControls;
using System.Web.UI;

namespace Admin.layout
{
	public class layoutlist : ParentPage
	{
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.WebControls.ImageButton ImageButton2;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;		
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.DataGrid grdBusLine;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
  
		/// <summary>
		/// tbt serves listing and counting; the daowebtitle field below serves sort-order updates.
		/// </summary>
		public DAOWeb_TB_Title tbt=new DAOWeb_TB_Title();
		private DAOWeb_TB_Title daowebtitle = new  DataAccess.DAOWeb_TB_Title();
		protected System.Web.UI.WebControls.ImageButton butAdd;
		private DataAccess.DAOWeb_TB_TITLEMODEL daotbmodel=new DAOWeb_TB_TITLEMODEL();
		/// <summary>
		/// Shared between PageDataGrid and grdBusLine_ItemDataBound. The row lookups overwrite it
		/// during DataBind, so afterwards it holds the last lookup's result rather than the page
		/// data.
		/// </summary>
		private DataSet dataset= new DataSet();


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

		#region Web 窗体设计器生成的代码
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

		private void Page_Load(object sender, System.EventArgs e)
		{
            // Response.Redirect ends the response, so PageDataGrid, which reads this session
            // value, is not reached without it.
            if (Session["orgDn"] == null)
            {
                Response.Redirect("../index.aspx");
            }
			// 在此处放置用户代码以初始化页面
			if (!IsPostBack)
			{
               

                TPager1.PageSize = 20;
            
				this.SubjectDelete.ImageUrl="../" + SkinPath + "/images/delete.gif";	
				this.ImageButton2.ImageUrl="../" + SkinPath + "/images/sort.gif";
				this.butAdd.ImageUrl="../" + SkinPath + "/images/new.gif";
				// The image button posts back only if the client-side del() does not return false.
				SubjectDelete.Attributes["onClick"]="javascript:return del();";
				
				// This sort ID is parsed with int.Parse by PageDataGrid, by the sort-order save
				// and by each row's edit link. View state carries it across postbacks.
				this.ViewState["title"]="4";
			
				PageDataGrid();

			}
			
		}
        public void PageDataGrid()
        {
            string orgname = Session["orgDn"].ToString ();
            int count = 0;

            // A non-empty Search query value is HTML-decoded and handed to tbt through Searchto
            // before either query runs.
            string strCondition = Request.QueryString["Search"] == null ? "" : Request.QueryString["Search"].ToString();
            if (strCondition != "")
                tbt.Searchto = Server.HtmlDecode(strCondition).ToString();
            if (orgname == "1" ||orgname=="40")
            {
                // CurrentPageIndex is zero-based and the DAO page is one-based, so index 2 with
                // PageSize 20 asks for page 3.
                dataset = tbt.SelectViewBySortID(TPager1.PageSize, TPager1.CurrentPageIndex + 1,int.Parse (this.ViewState["title"].ToString ()));
                 count = tbt.GetAllCount( int.Parse(this.ViewState["title"].ToString ()));
            }
            else
            {
                dataset = tbt.SelectViewBySortID(TPager1.PageSize, TPager1.CurrentPageIndex + 1,"guihualei", orgname,1);
                 count = tbt.GetAllCount("guihualei", orgname,1);
            }
            if (dataset == null || dataset.Tables[0].Rows.Count == 0)
                Msg.Visible = true;
            else
                Msg.Visible = false;

            grdBusLine.DataSource = dataset;
            grdBusLine.DataBind();
            // A count of zero or less sets RecordCount to 0.
            if (count > 0)
                TPager1.RecordCount = count;
            else
                TPager1.RecordCount = 0;
        }
		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			PageDataGrid();	
		}

		/// <summary>
		/// Saves the sequence text of every row on the current page, keyed by the row's DataKey and
		/// the sort ID from view state. It then rebinds so the grid shows the new order.
		/// </summary>
		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			for ( int i=0; i<grdBusLine.Items.Count; i++)
			{
				string str_ID = grdBusLine.DataKeys[i].ToString();
				// Cells[7] ties this lookup to the grid's column layout; moving the txtSequence
				// column means changing this index.
				TextBox txtSequence = grdBusLine.Items[i].Cells[7].FindControl("txtSequence") as TextBox;

                    daowebtitle.UpdateOrder(str_ID, txtSequence.Text, int.Parse(this.ViewState["title"].ToString()));
			}
			PageDataGrid();

		}

		/// <summary>
		/// Sets every IsSelected checkbox to the state of SelectAll. Only rows on the current page
		/// are touched.
		/// </summary>
		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			HtmlInputCheckBox checkBox;
			if( SelectAll.Checked == true)
			{
				foreach (DataGridItem item in grdBusLine.Items)
				{
					checkBox = new HtmlInputCheckBox();
					checkBox = item.FindControl("IsSelected") as HtmlInputCheckBox;
					checkBox.Checked = true;
				}
			}
			else
			{
				foreach (DataGridItem item in grdBusLine.Items)
				{
					checkBox = new HtmlInputCheckBox();
					checkBox = item.FindControl("IsSelected") as HtmlInputCheckBox;
					checkBox.Checked = false;
				}
			}
		}

        /// <summary>
        /// Deletes each checked row by its integer DataKey. num keeps only the last DeleteTitle
        /// result, and the success alert is written when that equals 1. An exception stops the loop
        /// and writes the failure alert, while rows already deleted stay removed. The grid is
        /// rebound either way.
        /// </summary>
        private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)

        {
            int num = 0;
            try
            {
                DAOWeb_TB_Title daowebtitle = new DAOWeb_TB_Title();
                foreach (DataGridItem item in this.grdBusLine.Items)
                {
                    HtmlInputCheckBox checkBox = new HtmlInputCheckBox();
                    int key = Convert.ToInt32(this.grdBusLine.DataKeys[item.ItemIndex]);
                    checkBox = item.FindControl("IsSelected") as HtmlInputCheckBox;
                    if (checkBox.Checked)
                    {
                         num = daowebtitle.DeleteTitle(key);
                    }
                }
                if (num == 1)
                    Response.Write("<script language=javascript>alert('用户信息删除成功！');</script>");

            }
            catch (Exception)
            {
                Response.Write("<script language=javascript>alert('用户信息删除失败！');</script>");
            }

            PageDataGrid();
        }
		


		private void grdBusLine_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			string tmid="";
			if (e.Item.ItemType == ListItemType.Item | e.Item.ItemType == ListItemType.AlternatingItem)
			{
				System.Data.DataRow row = ((DataRowView)e.Item.DataItem).Row;
				int ti_id=0,tm_id=0;
				// A null id falls back to 0, which then goes into the links as is.
				if (row.IsNull( "ti_id")==false )
				{
					ti_id = Convert.ToInt32(row["ti_id"]);
				}
				if (row.IsNull( "tm_id")==false )
				{
					tm_id = Convert.ToInt32(row["tm_id"]);
				}
				HtmlImage lblEdit = new HtmlImage();
				lblEdit = e.Item.FindControl("EditButton") as HtmlImage;
				lblEdit.Src = "../"+this.SkinPath+"/images/icon3.gif";
				
				lblEdit.Attributes["style"] ="cursor:hand";
           
                // The edit link passes the row's ti_id and the current sort ID as upperid.
                lblEdit.Attributes["onclick"] = "javascript:window.location='LayoutEdit.aspx?str=" + ti_id.ToString() + "&upperid=" + this.ViewState["title"].ToString() + "'";
				
				// Each of the five lookups below passes the row's tm_id and a literal key. A label
				// becomes visible with its link only when exactly one row comes back, and that
				// row's tm_id goes into the link. The first three links open ../proclaim/tz.aspx
				// with opp=layout.
				dataset=daotbmodel.GetTMID(tm_id,"guihuafujian");
				if(dataset.Tables[0].Rows.Count==1)
				{
				tmid=dataset.Tables[0].Rows[0]["tm_id"].ToString();
				Label lblfujian=e.Item.FindControl("fujian") as Label;
				lblfujian.Visible = true;
				lblfujian.Attributes["style"] ="cursor:hand";
     			lblfujian.Attributes["onclick"]="javascript:window.location='../proclaim/tz.aspx?ti_id="+ti_id.ToString()+"&tm_id="+tmid.ToString()+"&opp=layout'";

				}
				dataset=daotbmodel.GetTMID(tm_id,"guihualianjie");
				if(dataset.Tables[0].Rows.Count==1)
				{
				tmid=dataset.Tables[0].Rows[0]["tm_id"].ToString();
				Label lbllianjie=e.Item.FindControl("lianjie") as Label;
				lbllianjie.Visible = true;
				lbllianjie.Attributes["style"] ="cursor:hand";
				lbllianjie.Attributes["onclick"]="javascript:window.location='../proclaim/tz.aspx?ti_id="+ti_id.ToString()+"&tm_id="+tmid.ToString()+"&opp=layout'";
				}

				dataset=daotbmodel.GetTMID(tm_id,"guihuatupian");
				if(dataset.Tables[0].Rows.Count==1)
				{
				tmid=dataset.Tables[0].Rows[0]["tm_id"].ToString();
				Label lbltupian=e.Item.FindControl("tupian") as Label;
				lbltupian.Visible = true;
				lbltupian.Attributes["style"] ="cursor:hand";
				lbltupian.Attributes["onclick"]="javascript:window.location='../proclaim/tz.aspx?ti_id="+ti_id.ToString()+"&tm_id="+tmid.ToString()+"&opp=layout'";
				}
	
				// This link and the next open layouttextList.aspx, which reads ti_id and tm_id
				// from the query string.
				dataset=daotbmodel.GetTMID(tm_id,"jinzhanyuwancheng");
				if(dataset.Tables[0].Rows.Count==1)
				{
				tmid=dataset.Tables[0].Rows[0]["tm_id"].ToString();
				Label lbljinzhan=e.Item.FindControl("jinzhan") as Label;
				lbljinzhan.Visible = true;
				lbljinzhan.Attributes["style"] ="cursor:hand";
				lbljinzhan.Attributes["onclick"]="javascript:window.location='layouttextList.aspx?ti_id="+ti_id.ToString()+"&tm_id="+tmid.ToString()+"'";
				}
				
				dataset=daotbmodel.GetTMID(tm_id,"guihuazhengwen");
				if(dataset.Tables[0].Rows.Count==1)
				{
				tmid=dataset.Tables[0].Rows[0]["tm_id"].ToString();
				Label lblguihua=e.Item.FindControl("guihua") as Label;
				lblguihua.Visible = true;
				lblguihua.Attributes["style"] ="cursor:hand";
				lblguihua.Attributes["onclick"]="javascript:window.location='layouttextList.aspx?ti_id="+ti_id.ToString()+"&tm_id="+tmid.ToString()+"'";
				}
				
				// A rebind recreates the checkboxes, so rows are checked again here while
				// SelectAll is checked.
				if (SelectAll.Checked == true)
				{
					HtmlInputCheckBox chkTest = new HtmlInputCheckBox();
					chkTest=e.Item.FindControl("IsSelected") as HtmlInputCheckBox;
					chkTest.Checked =true;
				}
			}
		}

		private void grdBusLine_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

        private void butAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
                Response.Redirect("LayoutInfo.aspx");
        }

         
	}
}
