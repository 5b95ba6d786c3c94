/*
 * Manages a paged list of info records for the organisation held in session. PageDataGrid is the
 * single refresh path: it scopes daoweb to Session["orgDn"], loads one page via TPager1, shows Msg
 * when nothing comes back and sets the pager's record count. It is called on first load and after
 * paging, deleting and reordering. Each row gets an edit icon linking to EditInfo.aspx and a
 * selection checkbox that SelectAll drives. Delete removes checked records and their attachments,
 * and the sort button saves each row's sequence box.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


namespace Admin.GovMsg
{
	/// <summary>
	/// publishList 的摘要说明。
	/// </summary>
	public class publishList : ParentPage
	{
		public DataAccess.DAOWeb_TB_Info daoweb = new DataAccess.DAOWeb_TB_Info();
		DataAccess.DAOWeb_TB_InfoAttach daoinfoattach=new DataAccess.DAOWeb_TB_InfoAttach();
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.ImageButton butAdd;
		protected System.Web.UI.WebControls.ImageButton ImageButton2;
		protected System.Web.UI.WebControls.DataGrid grdBusLine;
		protected string SkinPath
		{
			get{return this.Skin;}
			set{this.Skin=value;}
		}
		protected System.Web.UI.WebControls.Label Msg;

		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;

		private void Page_Load(object sender, System.EventArgs e)
		{
			IsSession();
		
			
			if(!IsPostBack)
			{
				this.TPager1.PageSize=20;
				this.SubjectDelete.ImageUrl = "../"+SkinPath+"/images/delete.gif";
				this.ImageButton2.ImageUrl = "../"+SkinPath+"/images/sort.gif";
				this.butAdd.ImageUrl = "../"+SkinPath+"/images/new.gif";
				// The return value of the client-side del() decides whether the postback happens,
				// because returning false from onclick cancels it.
				this.SubjectDelete.Attributes["onClick"]="javascript:return del();";
				PageDataGrid();
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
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
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			// Copies the header checkbox state onto each row's IsSelected box on the current page.
			if(SelectAll.Checked)
			{
				foreach(DataGridItem itemx in grdBusLine.Items)
				{
					System.Web.UI.HtmlControls.HtmlInputCheckBox IsSelected = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					IsSelected = (System.Web.UI.HtmlControls.HtmlInputCheckBox)itemx.FindControl("IsSelected");                    
					IsSelected.Checked = true;   
				}
			}
			else
			{
				foreach(DataGridItem itemx in grdBusLine.Items)
				{
					System.Web.UI.HtmlControls.HtmlInputCheckBox IsSelected = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					IsSelected = (System.Web.UI.HtmlControls.HtmlInputCheckBox)itemx.FindControl("IsSelected");                    
					IsSelected.Checked = false;                                                                 
				}
			}
		}

		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			int lint_Code = 0;
			try
			{
				foreach(DataGridItem itemx in grdBusLine.Items)
				{
					System.Web.UI.HtmlControls.HtmlInputCheckBox IsSelected = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					// The grid's DataKeys are indexed by item position, so ItemIndex maps each row
					// to its record id.
					int in_id = System.Convert.ToInt32(grdBusLine.DataKeys[itemx.ItemIndex]);
					IsSelected = (System.Web.UI.HtmlControls.HtmlInputCheckBox)itemx.FindControl("IsSelected");
					if(IsSelected.Checked)
					{
						// lint_Code keeps only the last deletion's result, so the success alert
						// depends on the final checked row. With nothing checked it stays 0 and no
						// alert appears.
						lint_Code = daoweb.Delete(in_id);
						//首先判断这条记录是否有附件
						if(daoinfoattach.Exists(in_id)!=0)
							daoinfoattach.DeleteIN_ID(in_id);
					}
				}
				// Rebinding before the alert makes the list reflect the deletions. Any exception
				// inside the loop skips this step and shows the failure alert instead.
				PageDataGrid();
				if(lint_Code == 1)
					Response.Write("<script language=javascript>alert('删除成功！');</script>");
			}
			catch(Exception)
			{
				Response.Write("<script language=javascript>alert('删除失败！');</script>");
			}
		}
		public void PageDataGrid()
		{
			// Session returns null when orgDn is absent, and calling ToString on that null throws
			// NullReferenceException.
			daoweb.Dt_ID=Session["orgDn"].ToString();
			// The pager index is zero-based while the page number passed here is one-based, so
			// index 0 requests page 1.
			DataSet  ds=daoweb.SelectViewBySortID(TPager1.PageSize,TPager1.CurrentPageIndex + 1);
			int icount=daoweb.GetAllCount();
			if(ds==null ||ds.Tables[0].Rows.Count==0)
				Msg.Visible=true;
			else
				Msg.Visible=false;
			grdBusLine.DataSource =ds;
			grdBusLine.DataBind();
			// A zero or negative total leaves the pager with zero records.
			if(icount>0)
				TPager1.RecordCount=icount;
			else
				TPager1.RecordCount=0;
			
		}
		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			PageDataGrid();
		}

		private void grdBusLine_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				DataRow Row=((DataRowView)e.Item.DataItem).Row;
				int in_id=0;
				if(!Row.IsNull("in_id"))in_id = Convert.ToInt32(Row["in_id"]);
				System.Web.UI.HtmlControls.HtmlImage EditButton = new System.Web.UI.HtmlControls.HtmlImage();
				EditButton = (System.Web.UI.HtmlControls.HtmlImage)e.Item.FindControl("EditButton");
				EditButton.Src = "../"+SkinPath+"/images/icon3.gif";
				EditButton.Attributes["style"]="cursor:hand";
				EditButton.Attributes["onclick"]="javascript:window.location='EditInfo.aspx?str="+in_id.ToString()+"&tm_id=&ti_id=&opp='"; 
				// Rows bound while SelectAll is checked, such as after paging, start out checked
				// as well.
				if(SelectAll.Checked)
				{
					System.Web.UI.HtmlControls.HtmlInputCheckBox IsSelected = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					IsSelected = (System.Web.UI.HtmlControls.HtmlInputCheckBox)e.Item.FindControl("IsSelected");
					IsSelected.Checked = true;
				}
			}
		}

		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			for( int i = 0; i < grdBusLine.Items.Count; i++ )
			{
				string SubjectID = grdBusLine.DataKeys[i].ToString();
				// DataKeys[i] and Items[i] share the same index, so each key pairs with the
				// sequence box in column 6 of its own row.
				TextBox order=this.grdBusLine.Items[i].Cells[6].FindControl("txtSequence") as TextBox;
				daoweb.UpdateOrder(SubjectID,order.Text);
			}
			// Rebinding afterwards reloads the current page from daoweb once all sequence values
			// are saved.
			PageDataGrid();
		}

		private void butAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("AddInfo.aspx");
		}
	}
}
