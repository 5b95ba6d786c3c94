/*
 * Lists the entries that belong to one issue, chosen by the required ic_id query value, in a grid
 * paged by TPager1. PageDataGrid is the single path that loads a page and the total count from
 * DAOWeb_TB_InfoCommunuique and rebinds the grid; first load, paging, deletion and reordering all
 * end by calling it. ItemDataBound points each row's edit image and title link at
 * communiqueEdit.aspx. The toolbar buttons delete checked rows, save typed sequence numbers, or
 * open the add form for the same issue.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Quanoto.CService.WebControls;
using DataAccess;
namespace Admin.Communique
{
	/// <summary>
	/// communiqueList 的摘要说明。
	/// </summary>
	public class communiqueList : ParentPage
	{
		protected Quanoto.CService.WebControls.TPager TPager1;
		protected System.Web.UI.WebControls.ImageButton ImageButton2;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton butAdd;
		protected System.Web.UI.WebControls.DataGrid grdBusLine;
		protected System.Web.UI.WebControls.Label Msg;
		/// <summary>
		/// daoweb deletes and reorders entries by their grid key, and daoinfoattach is checked and
		/// cleared for each deleted key.
		/// </summary>
		private DataAccess.DAOWeb_TB_InfoAttach daoinfoattach=new DataAccess.DAOWeb_TB_InfoAttach();
		public DataAccess.DAOWeb_TB_Info daoweb = new DataAccess.DAOWeb_TB_Info();
		private DataAccess.DAOWeb_TB_InfoCommunuique daoInfoCommunuique = new DataAccess.DAOWeb_TB_InfoCommunuique();
	
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;

		/// <summary>
		/// Exposes the inherited Skin so image paths can be built as "../" + skin + "/images/...".
		/// </summary>
		protected string SkinPath
		{
			get { return Skin; }
			set { Skin = value; }
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				// Runs only on the first request; on postback the grid is restored from view state
				// and the event handlers rebind it when needed.
				TPager1.PageSize=20;
				SubjectDelete.ImageUrl="../"+SkinPath+"/images/delete.gif";
				ImageButton2.ImageUrl="../"+SkinPath+"/images/sort.gif";
				butAdd.ImageUrl="../"+SkinPath+"/images/new.gif";
				// The client del() runs before the postback; returning false from it cancels the
				// delete.
				SubjectDelete.Attributes["onClick"]="javascript:return del();" ;
				PageDataGrid();
			}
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
			this.TPager1.PagerChanged+=new Quanoto.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			// Sets every visible row's IsSelected box to match SelectAll; rows bound later pick up
			// the same state in grdBusLine_ItemDataBound.
			if(SelectAll.Checked)
			{
				foreach(DataGridItem Itms in grdBusLine.Items)
				{
					HtmlInputCheckBox selectCheckBox=new HtmlInputCheckBox();
					selectCheckBox=(HtmlInputCheckBox)Itms.FindControl("IsSelected");
					selectCheckBox.Checked=true;
				}
			}
			else
			{
				foreach(DataGridItem Itms in grdBusLine.Items)
				{
					HtmlInputCheckBox selectCheckBox=new HtmlInputCheckBox();
					selectCheckBox=(HtmlInputCheckBox)Itms.FindControl("IsSelected");
					selectCheckBox.Checked=false;
				}
			}
		}

		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			int flag=0;//返回1是删除结束
			try
			{
				foreach(DataGridItem Itms in grdBusLine.Items)
				{
					HtmlInputCheckBox selectCheckBox=new HtmlInputCheckBox();
					int webSiteID=Convert.ToInt32(grdBusLine.DataKeys[Itms.ItemIndex]);
					selectCheckBox=(HtmlInputCheckBox)Itms.FindControl("IsSelected");
                    if (selectCheckBox.Checked)
                    {
                        // flag keeps only the last Delete result, so the success alert depends on
                        // the last checked row and stays hidden when nothing is checked.
                        flag = daoweb.Delete(webSiteID);
                        if (daoinfoattach.Exists(webSiteID) != 0)
                            daoinfoattach.DeleteIN_ID(webSiteID);
                    }
				}
				if(flag==1)
					Response.Write("<script language=javascript>alert('删除成功！');</script>");
			}
			catch(System.Exception)
			{
				// Any exception stops the loop; rows deleted before it stay deleted, and the grid
				// is reloaded either way.
				Response.Write("<script language=javascript>alert('删除失败！');</script>");
			}			
			PageDataGrid();
		}

		public void PageDataGrid()
		{
			// ic_id must be present and numeric or parsing throws; the pager index is zero-based,
			// so the second page is requested as 2.
			int ic_id = int.Parse(Request.QueryString["ic_id"].ToString());
			DataSet ds =daoInfoCommunuique.SelectViewBySortID(this.TPager1.PageSize,this.TPager1.CurrentPageIndex+1,ic_id);
			int count = daoInfoCommunuique.GetAllCount(ic_id);
			if(ds==null||ds.Tables[0].Rows.Count==0)
				Msg.Visible=true;
			else
				Msg.Visible=false;
			grdBusLine.DataSource=ds;
			grdBusLine.DataBind();
			if (count >0)
				TPager1.RecordCount=count;	
			else
				TPager1.RecordCount=0;
		}

		private void TPager1_PagerChanged(object sender, Quanoto.CService.WebControls.PageChangedEventArgs e)
		{
			PageDataGrid();
		}

		private void grdBusLine_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Item||e.Item.ItemType==ListItemType.AlternatingItem)
			{
				DataRow dr=((DataRowView)e.Item.DataItem).Row;
				int webSiteID=0;
				// A null in_id leaves 0 in both links.
				if(!dr.IsNull("in_id"))
					webSiteID=Convert.ToInt32(dr["in_id"]);
				HtmlImage EditButton=new HtmlImage();
				EditButton=(HtmlImage)e.Item.FindControl("EditButton");			
				EditButton.Src="../"+SkinPath+"/images/icon3.gif";
				EditButton.Attributes["style"]="cursor:hand";
				// The link passes the entry key as str and carries the current ic_id along.
				EditButton.Attributes["onclick"]="javascript:window.location='communiqueEdit.aspx?str="+webSiteID.ToString()+"&&ic_id="+Request.QueryString["ic_id"].ToString()+"'";
				// Reapplying SelectAll while binding keeps rows checked after paging or a rebind.
				if(SelectAll.Checked)
				{				
					HtmlInputCheckBox selectCheckBox=new HtmlInputCheckBox();
					selectCheckBox=(HtmlInputCheckBox)e.Item.FindControl("IsSelected");
					selectCheckBox.Checked=true;
				}
				
				HyperLink hltitle=new HyperLink();
				hltitle=e.Item.FindControl("HyperLink1") as HyperLink;
				hltitle.Attributes["style"]="cursor:hand";
				hltitle.NavigateUrl = "communiqueEdit.aspx?str="+webSiteID.ToString()+"&&ic_id="+Request.QueryString["ic_id"].ToString()+"";
			}				

		}

		/// <summary>
		/// ImageButton2_Click事件处理函数，
		/// 对文章的排序号进行排序
		/// </summary>
		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Pairs each visible row with its data key by position, reads txtSequence from the
			// fourth cell and hands the raw text to UpdateOrder, then reloads so the new order
			// shows.
			for(int i=0;i<grdBusLine.Items.Count;i++)
			{
				string webSiteID=grdBusLine.DataKeys[i].ToString();
				TextBox txtSequence=grdBusLine.Items[i].Cells[3].FindControl("txtSequence") as TextBox;			
				daoweb.UpdateOrder(webSiteID,txtSequence.Text);			
			}
			PageDataGrid();
		}

		private void butAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Carries the current issue to the add form; a missing or non-numeric ic_id throws
			// here.
			int nsort_nid = int.Parse(Request.QueryString["ic_id"].ToString());
			Response.Redirect("communiqueInfo.aspx?ic_id="+nsort_nid+"");
		}
	}
}
