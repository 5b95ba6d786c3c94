/*
 * Shows a paged grid of title records for the session's orgDn, with add, edit, delete, select-all
 * and reorder actions. Page_Load sends requests without Session["orgDn"] to ../index.aspx. On
 * first load it sets the page size, the button images and ViewState["title"] before PageDataGrid
 * queries the DAO. PageDataGrid picks its query by orgDn and binds the grid, and
 * grdBusLine_ItemDataBound then adds per-row edit and maintenance links. The paging, reorder and
 * delete handlers end by calling PageDataGrid again, and the dataset field is shared between
 * PageDataGrid and the row handler.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Beyondbit.CService.WebControls;
using WebUI.Common;

namespace Admin.proclaim
{
	/// <summary>
	/// proclaimList 的摘要说明。
	/// </summary>
	public class ProclaimList : ParentPage
	{
		#region 控件声明

        protected TPager TPager1;
		protected System.Web.UI.WebControls.ImageButton ImageButton2;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.DataGrid grdBusLine;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.ImageButton butAdd;


		#endregion

        protected string SkinPath
        {
            get { return Skin; }
            set { Skin = value; }
        }
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Response.Redirect ends the response, so the rest of Page_Load doesn't run without an
			// orgDn.
			if(Session["orgDn"]==null)
			{
				Response.Redirect("../index.aspx");
			}

			if (!this.IsPostBack)
			{
				// PageDataGrid passes this size to the DAO as the page length.
				this.TPager1.PageSize = 20;
				this.SubjectDelete.ImageUrl="../"+SkinPath+"/images/delete.gif";
				this.ImageButton2.ImageUrl="../"+SkinPath+"/images/sort.gif";
				this.butAdd.ImageUrl="../"+SkinPath+"/images/new.gif";
				// The result of the client del() decides whether the postback happens; returning
				// false cancels SubjectDelete_Click.
				this.SubjectDelete.Attributes["onClick"] = "javascript:return del();";
				// Kept in ViewState so postbacks reuse it; PageDataGrid, the reorder handler and
				// the edit links all read it.
				ViewState["title"]="5";   //栏目ID
				PageDataGrid();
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
			this.grdBusLine.SelectedIndexChanged+=new EventHandler(grdBusLine_SelectedIndexChanged);
            this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

        /// <summary>
        /// tbt carries the Searchto filter into the list query; as a field initializer it starts
        /// fresh with each page instance.
        /// </summary>
        public DataAccess.DAOWeb_TB_Title tbt = new DataAccess.DAOWeb_TB_Title(); 
        public void PageDataGrid()
        {
            string orgDn = Session["orgDn"].ToString();
            int allSum = 0;
            // An absent Search key becomes an empty string and leaves Searchto untouched; a
            // present one is HTML-decoded first, e.g. "a&amp;b" becomes "a&b".
            string strSearchTo = Request.QueryString["Search"]==null?"":Request.QueryString["Search"].ToString();
            if (strSearchTo != "") tbt.Searchto = Server.HtmlDecode(strSearchTo).ToString();
            // orgDn "1" or "40" queries by the sort ID in ViewState; every other orgDn queries by
            // a fixed key with orgDn and 1. The pager index is zero-based and the DAO page number
            // one-based, so index 2 with size 20 requests page 3.
            if (orgDn == "1" ||orgDn=="40")   
            {               
                dataset = tbt.SelectViewBySortID(TPager1.PageSize, (TPager1.CurrentPageIndex + 1), int.Parse(ViewState["title"].ToString()));
                allSum = tbt.GetAllCount(int.Parse(ViewState["title"].ToString()));
            }
            else
            {
                dataset = tbt.SelectViewBySortID(TPager1.PageSize, (TPager1.CurrentPageIndex + 1), "gonggaolei", orgDn, 1);
                allSum = tbt.GetAllCount("gonggaolei", orgDn, 1);
            }

            // Msg shows for a null result or an empty first table; the grid is bound either way.
            if (dataset == null || dataset.Tables[0].Rows.Count == 0)
                Msg.Visible = true;
            else
                Msg.Visible = false;
            // DataBind raises grdBusLine_ItemDataBound for each row, and that handler reassigns
            // the dataset field. The binding already holds its own reference to this DataSet, so
            // it isn't affected. After this call, though, the field holds the last per-row lookup
            // rather than the list.
            grdBusLine.DataSource = dataset;
            grdBusLine.DataBind();
            // A zero or negative count both set RecordCount to 0.
            if (allSum > 0)
            {
                TPager1.RecordCount = allSum;
            }
            else
            {
                TPager1.RecordCount = 0;
            }
        }

        private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
        {
            PageDataGrid();
        }
		
		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Grid items and DataKeys share indexes, so row i's key pairs with its txtSequence box
			// in cell 6. Each row goes to UpdateOrder with the ViewState sort ID, and the grid
			// then rebinds to show the new order.
			for(int i=0;i<grdBusLine.Items.Count;i++)
			{
				string strKey= grdBusLine.DataKeys[i].ToString();
				TextBox txt=((TextBox)grdBusLine.Items[i].Cells[6].FindControl("txtSequence"));
				daowebtitle.UpdateOrder(strKey,txt.Text,int.Parse(ViewState["title"].ToString()));

			}  

			PageDataGrid();			
		
		}
		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			// Sets or clears IsSelected on every row now in the grid; rows bound later get the
			// checked state from grdBusLine_ItemDataBound.
			if(this.SelectAll.Checked==true)
			{			
				foreach (System.Web.UI.WebControls.DataGridItem Item in grdBusLine.Items)
				{
					System.Web.UI.HtmlControls.HtmlInputCheckBox txt = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					txt=(System.Web.UI.HtmlControls.HtmlInputCheckBox)Item.FindControl("IsSelected");
					txt.Checked=true;
				}


			}
			else
			{
				foreach (System.Web.UI.WebControls.DataGridItem Item1 in grdBusLine.Items)
				{
					System.Web.UI.HtmlControls.HtmlInputCheckBox txt1 = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					txt1=(System.Web.UI.HtmlControls.HtmlInputCheckBox)Item1.FindControl("IsSelected");
					txt1.Checked=false;
				}
	}
		}

		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
		
			// i keeps only the result of the last DeleteTitle call, so the success alert appears
			// when the last checked row returns 1, and never when no row is checked.
			int i=0;
			try
			{
				
				DataAccess.DAOWeb_TB_Title dao=new DataAccess.DAOWeb_TB_Title();
				foreach(System.Web.UI.WebControls.DataGridItem Item in grdBusLine.Items)
				{
					

					System.Web.UI.HtmlControls.HtmlInputCheckBox txt = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					// The key is read for every row, checked or not, by ItemIndex into DataKeys.
					int ti_id=System.Convert.ToInt32(grdBusLine.DataKeys[Item.ItemIndex]);
					txt=(System.Web.UI.HtmlControls.HtmlInputCheckBox)Item.FindControl("IsSelected");
					if(txt.Checked==true)
					{
						i=dao.DeleteTitle(ti_id);
					}
				}
                
				if(i==1)
					 Response.Write("<script language=javascript>alert('删除成功！');</script>");
			}
			catch(Exception)
			{
				Response.Write("<script language=javascript>alert('删除失败！');</script>");
			}
			PageDataGrid();
		}

		private void grdBusLine_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			string tm_Id="";
			// Only data rows are handled; header, footer and other item types are skipped.
			if(e.Item.ItemType==ListItemType.AlternatingItem||e.Item.ItemType==ListItemType.Item)
			{ 

				System.Data.DataRow row=((DataRowView)e.Item.DataItem).Row;
				int ti_id=0;
				int tmid=0;
				// A null ti_id or tm_id stays 0.
				if(!row.IsNull("ti_id"))
					ti_id=System.Convert.ToInt32(row["ti_id"]);
              
				if(!row.IsNull("tm_id"))
					tmid=System.Convert.ToInt32(row["tm_id"]);
                
				System.Web.UI.HtmlControls.HtmlImage img=new System.Web.UI.HtmlControls.HtmlImage();
				img=(System.Web.UI.HtmlControls.HtmlImage)e.Item.FindControl("EditButton");
				img.Src="../"+SkinPath+"/images/icon3.gif";
				img.Attributes["style"]="cursor:hand";
				// Links to the edit page, e.g. ti_id 37 with ViewState title "5" gives
				// proclaimEdit.aspx?str=37&upperid=5; the edit page loads the record named by str.
				img.Attributes["onclick"]="javascript:window.location='proclaimEdit.aspx?str="+ti_id.ToString()+"&upperid="+ViewState["title"].ToString()+"'";
				
				//.............莲接维护...................
				dataset=this.daotbmodel.GetTMID(tmid,"fujian");
				// Each of the four lookups checks the row's tm_id against one literal key and
				// shows its label only when exactly one row comes back; zero or several rows leave
				// the label as the markup set it. A 20-row page makes 80 such calls.
				if(dataset.Tables[0].Rows.Count==1)
				{
					tm_Id=dataset.Tables[0].Rows[0]["tm_id"].ToString();
					Label lblfujian=(Label)e.Item.FindControl("fujian");
					lblfujian.Visible=true;
					lblfujian.Attributes["style"]="cursor:hand";
					// This label and the next two link to tz.aspx with the looked-up tm_id and
					// opp=proc.
					lblfujian.Attributes["onclick"]="javascript:window.location='tz.aspx?ti_id="+ti_id.ToString()+"&tm_id="+tm_Id.ToString()+"&opp=proc'";
				}
				dataset=this.daotbmodel.GetTMID(tmid,"lianjie");
				if(dataset.Tables[0].Rows.Count==1)
				{
					tm_Id=dataset.Tables[0].Rows[0]["tm_id"].ToString();
				
					Label lbllianjie=(Label)e.Item.FindControl("lianjie");
					lbllianjie.Visible=true;
					lbllianjie.Attributes["style"]="cursor:hand";
					lbllianjie.Attributes["onclick"]="javascript:window.location='tz.aspx?ti_id="+ti_id.ToString()+"&tm_id="+tm_Id.ToString()+"&opp=proc'";
				}

				//..............图片维护............
				dataset=this.daotbmodel.GetTMID(tmid,"tupian");
				if(dataset.Tables[0].Rows.Count==1)
				{
					tm_Id=dataset.Tables[0].Rows[0]["tm_id"].ToString();
					Label lbltupian=(Label)e.Item.FindControl("tupian");
					lbltupian.Visible=true;
					lbltupian.Attributes["style"]="cursor:hand";
					lbltupian.Attributes["onclick"]="javascript:window.location='tz.aspx?ti_id="+ti_id.ToString()+"&tm_id="+tm_Id.ToString()+"&opp=proc'";
				}
				//.............正文维护...............
				dataset=this.daotbmodel.GetTMID(tmid,"zhengwen");
				if(dataset.Tables[0].Rows.Count==1)
				{
					tm_Id=dataset.Tables[0].Rows[0]["tm_id"].ToString();
					Label lblguihua=(Label)e.Item.FindControl("guihua");
					lblguihua.Visible=true;
					lblguihua.Attributes["style"]="cursor:hand";
					// This link goes to ProclaimTextList.aspx instead, with no opp parameter.
					lblguihua.Attributes["onclick"]="javascript:window.location='ProclaimTextList.aspx?ti_id="+ti_id.ToString()+"&tm_id="+tm_Id.ToString()+"'";
				}
				// Reapplies the select-all state to rows bound after paging, reordering or
				// deleting.
				if(this.SelectAll.Checked==true)
				{
					System.Web.UI.HtmlControls.HtmlInputCheckBox Check = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					Check=(System.Web.UI.HtmlControls.HtmlInputCheckBox)e.Item.FindControl("IsSelected");
					Check.Checked=true;
				}


			
			}
		
		
		}

		private void grdBusLine_SelectedIndexChanged(object sender, EventArgs e)
		{
           
		}


		private void butAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Response.Redirect ends the current response and opens the add page.
			Response.Redirect("proclaiminfo.aspx");
		}

		/// <summary>
		/// Used only by the reorder handler; SubjectDelete_Click creates its own DAO instance.
		/// </summary>
		DataAccess.DAOWeb_TB_Title daowebtitle=new DataAccess.DAOWeb_TB_Title();
		DataAccess.DAOWeb_TB_TITLEMODEL daotbmodel=new DataAccess.DAOWeb_TB_TITLEMODEL();
		DataSet dataset=new DataSet();
		
     
	}
}
