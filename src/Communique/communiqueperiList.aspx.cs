/*
 * Lists all issues in a grid paged by TPager1, loading every page through PageDataGrid with no
 * issue filter. Each row's edit image opens communiqueperiInfo.aspx in edit mode, and its year
 * link opens communiqueList.aspx for that issue's entries. The toolbar deletes checked issues,
 * saves typed sequence numbers, or opens the add form.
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
	/// communiqueperiList 的摘要说明。
	/// </summary>
	public class communiqueperiList : ParentPage
	{
		protected Quanoto.CService.WebControls.TPager TPager1;
		protected System.Web.UI.WebControls.ImageButton ImageButton2;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		
		/// <summary>
		/// One data-access object serves listing, counting, reordering and deleting.
		/// </summary>
		DataAccess.DAOWeb_TB_InfoCommunuique daoInfoCommunuique = new DataAccess.DAOWeb_TB_InfoCommunuique();
		private System.Data.DataSet dataset = new DataSet();
		protected System.Web.UI.WebControls.DataGrid grdBusLine;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.ImageButton butAdd;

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
				// Setup runs only on the first request; the client del() can cancel the delete
				// postback by returning false.
				TPager1.PageSize=20;
				SubjectDelete.ImageUrl="../"+SkinPath+"/images/delete.gif";
				ImageButton2.ImageUrl="../"+SkinPath+"/images/sort.gif";
				butAdd.ImageUrl="../"+SkinPath+"/images/new.gif";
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
			this.grdBusLine.SelectedIndexChanged += new System.EventHandler(this.grdBusLine_SelectedIndexChanged);
			this.TPager1.PagerChanged+=new Quanoto.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		public void PageDataGrid()
		{
			// No ic_id is needed here; the pager's zero-based index is sent one-based, e.g. the
			// first page as 1, and GetAllCount gives the total for the pager.
			DataSet ds =daoInfoCommunuique.SelectViewBySortID(this.TPager1.PageSize,this.TPager1.CurrentPageIndex+1);
			int count = daoInfoCommunuique.GetAllCount();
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

		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Rows and DataKeys are matched by position; the sequence box sits in the third cell
			// here, and its text goes to UpdateOrder unparsed before the grid is reloaded.
			for(int i=0;i<grdBusLine.Items.Count;i++)
			{
				string webSiteID=grdBusLine.DataKeys[i].ToString();
				TextBox txtSequence=grdBusLine.Items[i].Cells[2].FindControl("txtSequence") as TextBox;			
				daoInfoCommunuique.UpdateOrder(webSiteID,txtSequence.Text);			
			}
			PageDataGrid();
		}

		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			// Applies SelectAll to the visible rows; grdBusLine_ItemDataBound does the same for
			// rows bound later.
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
				DataAccess.DAOWeb_TB_Title daowebtb=new DataAccess.DAOWeb_TB_Title();
				foreach(DataGridItem Itms in grdBusLine.Items)
				{
					HtmlInputCheckBox selectCheckBox=new HtmlInputCheckBox();
					int webSiteID=Convert.ToInt32(grdBusLine.DataKeys[Itms.ItemIndex]);
					selectCheckBox=(HtmlInputCheckBox)Itms.FindControl("IsSelected");
					// Only checked rows are deleted, one Delete call each; flag ends as the last
					// call's result, which alone decides the success alert.
					if( selectCheckBox.Checked)
						flag=daoInfoCommunuique.Delete(webSiteID);
				}
				if(flag==1)
					Response.Write("<script language=javascript>alert('删除成功！');</script>");
			}
			catch(System.Exception)
			{
				// An exception stops the loop with earlier deletions kept; the grid reloads in
				// either case.
				Response.Write("<script language=javascript>alert('删除失败！');</script>");
			}			
			PageDataGrid();
		}
		
		private void grdBusLine_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Item||e.Item.ItemType==ListItemType.AlternatingItem)
			{
				DataRow dr=((DataRowView)e.Item.DataItem).Row;
				int webSiteID=0;
				// A null ic_id leaves 0 in both the edit and year links.
				if(!dr.IsNull("ic_id"))
					webSiteID=Convert.ToInt32(dr["ic_id"]);
				HtmlImage EditButton=new HtmlImage();
				EditButton=(HtmlImage)e.Item.FindControl("EditButton");
				EditButton.Src="../"+SkinPath+"/images/icon3.gif";
				EditButton.Attributes["style"]="cursor:hand";
				// opp=edit is what makes communiqueperiInfo load the record and update it on save.
				EditButton.Attributes["onclick"]="javascript:window.location='communiqueperiInfo.aspx?ic_id="+webSiteID+"&opp=edit'";
				HyperLink labyear;
				labyear=(HyperLink)e.Item.FindControl("labyear");
				labyear.Attributes["style"]="cursor:hand";
				// communiqueList needs ic_id in its query string to load, page and link its
				// entries.
				labyear.NavigateUrl = "communiqueList.aspx?ic_id="+webSiteID.ToString()+"";
				if(SelectAll.Checked)
				{				
					HtmlInputCheckBox selectCheckBox=new HtmlInputCheckBox();
					selectCheckBox=(HtmlInputCheckBox)e.Item.FindControl("IsSelected");
					selectCheckBox.Checked=true;
				}
			}				

		}

		private void grdBusLine_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		private void butAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// opp=add puts communiqueperiInfo in add mode; without opp that page throws.
			Response.Redirect("communiqueperiInfo.aspx?opp=add");
		}

	}
}
