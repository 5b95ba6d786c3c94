/*
 * Lists the mailboxes of one category page by page and supports bulk delete, bulk sequence updates
 * and select-all. The "show invalid mailboxes" choice is kept in Session. Page_Load swaps in the
 * matching DAO before any event handler runs, so every query in a request uses the same view. Each
 * handler that changes data or paging ends by calling DataGridBind.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Beyondbit.CService.WebControls;
using Common;
using DataCommon;
using DataAccess;

namespace Admin.MailManage
{
	public class MailboxList : AbstractPage
	{
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		
		protected System.Web.UI.WebControls.ImageButton SubjectSequence;

		protected System.Web.UI.WebControls.ImageButton SubjectDelete;

		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		protected System.Web.UI.WebControls.Label Msg;

		protected Beyondbit.CService.WebControls.TPager TPager1;

		protected System.Web.UI.HtmlControls.HtmlInputHidden CategoryId;

		protected System.Web.UI.HtmlControls.HtmlInputHidden CategoryName;

		protected System.Web.UI.WebControls.CheckBox ShowInvalidMailbox;

		/// <summary>
		/// Recreated as the plain DAO on every request. Page_Load or
		/// ShowInvalidMailbox_CheckedChanged replaces it when invalid mailboxes are to be shown.
		/// </summary>
		private DAOWeb_Mailbox mailboxDao = new DAOWeb_Mailbox();
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// This check runs on postbacks too, because the field above is reset on each request
			// and handlers such as paging and delete must query the same set that is on screen.
			if(Session["ShowInvalidMailboxChecked"] != null && bool.Parse(Session["ShowInvalidMailboxChecked"].ToString()))
				mailboxDao = mailboxDao.CreateMailboxWithInvalidDao();
			if(!IsPostBack)
			{
				InitialCustomer();
				// Restores the checkbox from the session value so that it matches the DAO chosen
				// above.
				if(Session["ShowInvalidMailboxChecked"] != null )
					ShowInvalidMailbox.Checked = bool.Parse(Session["ShowInvalidMailboxChecked"].ToString());				
			}
		}

		#region 页面初始化
		/// <summary>
		/// 页面客户化初始化
		/// </summary>
		private void InitialCustomer()
		{
			ProcessRequestParams();
			SetDataGridImageUrl();
			DataGridBind();
		}

		private void SetDataGridImageUrl()
		{
			SubjectSequence.ImageUrl = "../"+SkinPath+"/images/sort.gif";
			SubjectDelete.ImageUrl="../" + SkinPath + "/images/delete.gif";
			SubjectDelete.Attributes["onClick"]="javascript:return del();";
		}
		
		/// <summary>
		/// Defaults to category 1 and the root display name, the same values as the tree's root
		/// node, when the query string leaves them empty.
		/// </summary>
		private void ProcessRequestParams()
		{
			string idt=Request.QueryString["categoryId"];
			string nm=Request.QueryString["categoryName"];
			if(idt!=null && idt.ToString()!="")
				CategoryId.Value=idt;
			else
				CategoryId.Value="1";
			if(nm!=null && nm!=string.Empty)	
				CategoryName.Value=nm;
			else
				CategoryName.Value="信箱管理";
		}
		#endregion

		
		#region DataGrid 绑定代码
		
		
		/// <summary>
		/// 功能：设置DataGrid的数据源，绑定数据
		/// </summary>
		private void DataGridBind()
		{
			// Two queries run: the full category result gives the pager's record count, and the
			// paged query fills the grid.
			DataSet ds= mailboxDao.SelectBySortId(Convert.ToInt32(CategoryId.Value));
			DataSet pagesDS = mailboxDao.SelectBySortId(Convert.ToInt32(CategoryId.Value), 
				TPager1.PageSize, TPager1.CurrentPageIndex + 1);
			// The "no records" message shows when the current page has no rows or no data set.
			if( pagesDS == null || pagesDS.Tables[0].Rows.Count==0)
				Msg.Visible=true;
			else
				Msg.Visible=false;

			DataGrid1.DataSource = pagesDS;
			DataGrid1.DataBind();
			if(ds !=null && ds.Tables[0].Rows.Count>0)
				TPager1.RecordCount = ds.Tables[0].Rows.Count;
			else
				TPager1.RecordCount = 0;
		}
		#endregion

		
		#region 注册事件
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}	
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{   
			this.ShowInvalidMailbox.CheckedChanged += new System.EventHandler(this.ShowInvalidMailbox_CheckedChanged);
			this.SelectAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);this.SubjectSequence.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectSequence_Click);this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region Event handler
		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{	
			// Only data rows are handled; the header, footer and pager items are skipped.
			if(e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.AlternatingItem)
			{
				DataRow dr=((DataRowView)e.Item.DataItem).Row;
				int id = 0;
				// A null ID gives 0 in the edit link.
				if(!dr.IsNull("ID"))
					id = Convert.ToInt32(dr["id"]);
				HtmlImage edit=(HtmlImage)e.Item.FindControl("EditButton");
				edit.Src="../"+SkinPath+"/images/icon3.gif";
				edit.Attributes["style"]="cursor:hand";
				// The category id is URL-encoded and its apostrophes are turned into %27 so that
				// it cannot end the single-quoted location string.
				edit.Attributes["onclick"]="javascript:window.location='EditMailbox.aspx?Id="+id.ToString()+"&categoryId="+HttpUtility.UrlEncode(CategoryId.Value==null ? string.Empty : CategoryId.Value).Replace("'", "%27")+"&type=2'";

				//单选框的初始化
				if(SelectAll.Checked)
				{
					HtmlInputCheckBox IsSelected=(HtmlInputCheckBox)e.Item.FindControl("IsSelected");
					IsSelected.Checked=true;	
				}
				
			}
		}

		/// <summary>
		/// Only changes the checkboxes of rows that are already in the grid. Rows bound later get
		/// the same state from DataGrid1_ItemDataBound.
		/// </summary>
		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			if(SelectAll.Checked)
			{
				foreach(DataGridItem dgItem in DataGrid1.Items)
				{
					HtmlInputCheckBox IsSelected=(HtmlInputCheckBox)dgItem.FindControl("IsSelected");
					IsSelected.Checked=true;	
				}
			}
			else
			{
				foreach(DataGridItem dgItem in DataGrid1.Items)
				{
					HtmlInputCheckBox IsSelected=(HtmlInputCheckBox)dgItem.FindControl("IsSelected");
					IsSelected.Checked=false;	
				}
			}
		}

		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			try
			{
				// Each row's id comes from the grid's data keys, in the same order as its items.
				// Only ticked rows are deleted.
				foreach(DataGridItem dgItem in DataGrid1.Items)
				{
					int id=Convert.ToInt32(DataGrid1.DataKeys[dgItem.ItemIndex]);
					HtmlInputCheckBox IsSelected=(HtmlInputCheckBox)dgItem.FindControl("IsSelected");
					if(!IsSelected.Checked)
						continue;
					else
						mailboxDao.Delete(id);
				}
				// Rebinding also updates the record count in the pager.
				DataGridBind();
			}
			catch(Exception exc)
			{
				Response.Write("<script language=javascript>alert('邮箱删除失败！');</script>");
			}
		}

		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			DataGridBind();
		}

		private void ShowInvalidMailbox_CheckedChanged(object sender, System.EventArgs e)
		{
			if(ShowInvalidMailbox.Checked)
			{
				// Hides the delete button and the row checkboxes while invalid mailboxes are
				// shown.
				SubjectDelete.Visible = false;
				foreach(DataGridItem dgItem in DataGrid1.Items)
				{
					HtmlInputCheckBox IsSelected=(HtmlInputCheckBox)dgItem.FindControl("IsSelected");
					IsSelected.Visible = false;	
				}

				mailboxDao=mailboxDao.CreateMailboxWithInvalidDao();
				// Storing the choice in Session lets Page_Load choose the same DAO on later
				// requests.
				Session["ShowInvalidMailboxChecked"] = true ;
			}
			else
			{
				mailboxDao=new DAOWeb_Mailbox();
				Session["ShowInvalidMailboxChecked"] = false ;
			}
			DataGridBind();
		}

		private void SubjectSequence_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			try
			{
				foreach(DataGridItem dgItem in DataGrid1.Items)
				{
					// Every row on the page is written, whether or not its sequence changed.
					int id=(int)DataGrid1.DataKeys[dgItem.ItemIndex];
					TextBox tbSequence = (TextBox)dgItem.FindControl("TXT_SEQUENCE");
					// A blank sequence is saved as 999, the same default EditMailbox uses. A
					// non-numeric entry throws, which stops the loop with rows already updated and
					// shows the failure alert.
					int sequence = (tbSequence!=null && tbSequence.Text!="") ? Convert.ToInt32(tbSequence.Text) : 999;
					mailboxDao.UpdateSequence(id, sequence);
				}
				
				DataGridBind();
				Response.Write("<script language=javascript>alert('排序更新成功！');</script>");
			}
			catch(Exception exc)
			{
				Response.Write("<script language=javascript>alert('排序更新失败！');</script>");
			}
		}
		#endregion

	}
}
