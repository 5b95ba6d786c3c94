/*
 * Shows a paged grid of mail matching search criteria that MailQueryCondition stores in Session
 * under the keys tbStartTime, tbEndTIME, sbMailCategory, tbName and tbKey. Page_Load copies those
 * five values into fields on every request, so the paging and delete handlers, which run after
 * Load, query with the same criteria. DataGridBind runs two queries: an unpaged one whose row
 * count feeds TPager1, and one that returns only the current page. Rows are chosen with per-row
 * IsSelected boxes or SelectAll and deleted in bulk.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;

namespace Admin.VindicateAffair
{
	/// <summary>
	/// MailQuery 的摘要说明。
	/// </summary>
	public class MailQuery : AbstractPage
	{
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker dateFrom;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton sbMailCategory;
		protected System.Web.UI.WebControls.TextBox tbName;
		protected System.Web.UI.WebControls.TextBox tbKey;
		protected System.Web.UI.WebControls.Button btnOK;
		protected System.Web.UI.WebControls.TextBox tbStartTIME;
		protected System.Web.UI.WebControls.TextBox tbEndTIME;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.WebControls.Button btnReset;
		private string key =string.Empty; 
		private string endTime = string.Empty;
		private string name = string.Empty;
		private string mailCategory = string.Empty;
		private string beginTime = string.Empty;
		/// <summary>
		/// Shared by every bind and delete in the request; it is created anew each time the page
		/// object is built.
		/// </summary>
		private DAOWeb_Mail mailDao = new DAOWeb_Mail();
		protected System.Web.UI.WebControls.ImageButton SubjectSequence;

		#region 页面初始化事件
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				Initialize();
			}
			else
			{
				// Postbacks must reload the criteria because the fields start empty on each
				// request; without this, paging would query with empty strings.
				beginTime = Convert.ToString(Session["tbStartTime"]);
				endTime = Convert.ToString(Session["tbEndTIME"]);
				mailCategory = Convert.ToString(Session["sbMailCategory"]);
				name = Convert.ToString(Session["tbName"]);
				key = Convert.ToString(Session["tbKey"]);
			}
			// Set on every request so the delete button keeps its skin image and its client-side
			// prompt; a false return from del() cancels the postback.
			SubjectDelete.ImageUrl      = "../"+SkinPath+"/images/delete.gif";
			SubjectDelete.Attributes["onClick"] = "javascript:return del();";
		}
		#endregion

		#region 页面初始化
		private void Initialize()
		{
			beginTime = Convert.ToString(Session["tbStartTime"]);
			endTime = Convert.ToString(Session["tbEndTIME"]);
			mailCategory = Convert.ToString(Session["sbMailCategory"]);
			name = Convert.ToString(Session["tbName"]);
			key = Convert.ToString(Session["tbKey"]);
			DataGridBind(beginTime,endTime,mailCategory,name,key);
		}
		#endregion

		#region 向DataGridBind中填充数据
		/// <summary>
		/// The parameters are the fields read from Session, so each caller passes the same criteria
		/// the grid was first bound with.
		/// </summary>
		private  void DataGridBind(string beginTime,string endTime,string mailCategory,string name,string key)
		{
			DataSet dsAll = mailDao.Query(beginTime,endTime,mailCategory,name,key);
			// CurrentPageIndex is zero-based and the paged query takes a one-based page, so index
			// 0 asks for page 1 and index 2 asks for page 3.
			DataSet ds = mailDao.Query(TPager1.PageSize,TPager1.CurrentPageIndex+1,beginTime,endTime,mailCategory,name,key);
			// Msg is shown when the page query returns null or a first table with no rows, and
			// hidden otherwise.
			if(ds == null || ds.Tables[0].Rows.Count==0)
				Msg.Visible = true;
			else
				Msg.Visible = false;
			DataGrid1.DataSource = ds;
			DataGrid1.DataBind();
			// The total is the unpaged row count: 57 matching mails give RecordCount 57. A null or
			// empty result gives 0.
			if (dsAll != null && dsAll.Tables[0].Rows.Count >0) 
			{
				TPager1.RecordCount = dsAll.Tables[0].Rows.Count;
			}
			else
			{
				TPager1.RecordCount = 0;
			}
		}
		#endregion 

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
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.TPager1.PagerChanged +=new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region 翻页按钮事件
		private void TPager1_PagerChanged(object sender,Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			try
			{
				DataGridBind(beginTime,endTime,mailCategory,name,key);
			}
			catch (Exception )
			{
				// Any error while rebinding is reported with a script alert written into the
				// response instead of propagating.
				Response.Write("<script language=javascript>alert('信件查询失败！');</script>");
			}
		}
		#endregion

		#region DataGrid ItemDataBound
		private void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.AlternatingItem ||e.Item.ItemType == ListItemType.Item)
			{
				// Keeps new rows checked when the grid is rebound while SelectAll is on, for
				// example after paging.
				if (SelectAll.Checked)
				{
					HtmlInputCheckBox chk=(HtmlInputCheckBox)e.Item.FindControl("IsSelected");
					chk.Checked = true;
				}
			}

		}
		#endregion

		#region 点击全选事件
		/// <summary>
		/// Sets every IsSelected box on the current page to match SelectAll, without rebinding or
		/// touching the database.
		/// </summary>
		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			if (SelectAll.Checked)
			{
				foreach(DataGridItem item in DataGrid1.Items)
				{
					HtmlInputCheckBox chk = (HtmlInputCheckBox)item.FindControl("IsSelected");
					chk.Checked = true;
				}
			} 
			else
			{
				foreach(DataGridItem item in DataGrid1.Items)
				{
					HtmlInputCheckBox chk = (HtmlInputCheckBox)item.FindControl("IsSelected");
					chk.Checked = false;
				}
			}
		}
		#endregion

		#region 删除按钮事件
		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			try
			{
				foreach(DataGridItem item in DataGrid1.Items)
				{
					
			
					HtmlInputCheckBox chk = (HtmlInputCheckBox)item.FindControl("IsSelected");
					
					
					// Unchecked rows are skipped; each checked row is deleted through its own
					// Delete call.
					if(!chk.Checked)
					{

						continue;
					}
				
					// DataKeys is indexed by ItemIndex, so the grid's key field must hold a value
					// that converts to an integer mail id.
					int ct_id = Convert.ToInt32( DataGrid1.DataKeys[item.ItemIndex]);
					mailDao.Delete(ct_id);
				}
				// Rebinds so the deleted rows disappear and the pager's record count drops.
				DataGridBind(beginTime,endTime,mailCategory,name,key);
			}
			catch(Exception)
			{
				// An exception stops the loop; rows deleted before it stay deleted.
				Response.Write("<script language=javascript>alert('信件删除失败！');</script>");
			}

		}
		#endregion
	}
}
