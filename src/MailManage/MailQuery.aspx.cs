/*
 * Lists mail records that match filter values put in Session by the condition page, and lets the
 * user page through them and delete selected ones. On the first request Initialize copies the five
 * values from Session into ViewState and binds the grid. Postbacks restore the values from
 * ViewState, so paging, select-all and delete use the same filter. DataGridBind runs two queries:
 * an unpaged one whose row count sizes the pager, and a paged one that fills DataGrid1. Deletion
 * walks the current page's rows, deletes each checked record by its data key, then rebinds.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;

namespace Admin.MailManage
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
		protected System.Web.UI.WebControls.ImageButton SubjectSequence;
		/// <summary>
		/// The filter values belong to this page and are kept in ViewState; paging and delete
		/// rebind with the values the first Initialize of this page stored.
		/// </summary>
		private string key=string.Empty;
		private string endTime=string.Empty;
		private string name=string.Empty;
		private string mailCategory=string.Empty;
		private string beginTime=string.Empty;
		DAOWeb_Mail mailDao = new DAOWeb_Mail();

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Only the first request reads Session. Later requests take the filter from ViewState,
			// so Session values written after this page first loaded do not change its results.
			if (!IsPostBack)
				Initialize();
			else
			{
				beginTime=(string)ViewState["beginTime"];
				endTime=(string)ViewState["endTime"];
				mailCategory=(string)ViewState["mailCategory"];
				name=(string)ViewState["name"];
				key=(string)ViewState["key"];
			}
			// 显示图片

			this.SubjectDelete.ImageUrl="../" + this.SkinPath + "/images/delete.gif"; 
			
			// 添加删除前，是否确定窗口

			SubjectDelete.Attributes["onClick"] = "javascript:return del();";
		}

		#region 初始化
		/// <summary>
		/// 初始化
		/// </summary>
		private void Initialize()
		{
			// Convert.ToString turns a missing Session entry into an empty string, so every filter
			// value is non-null when it is stored and queried.
			beginTime=Convert.ToString(Session["tbStartTime"]);
			endTime=Convert.ToString(Session["tbEndTIME"]);
			mailCategory=Convert.ToString(Session["sbMailCategory"]);
			name=Convert.ToString(Session["tbName"]);
			key=Convert.ToString(Session["tbKey"]);
			ViewState["beginTime"]=beginTime;
			ViewState["endTime"]=endTime;
			ViewState["mailCategory"]=mailCategory;
			ViewState["name"]=name;
			ViewState["key"]=key;
			DataGridBind(beginTime,endTime,mailCategory,name,key);
		}

		#endregion

		#region 邮件列表绑定
		/// <summary>
		/// 邮件列表绑定
		/// </summary>
		private void DataGridBind(string beginTime,string endTime,string mailCategory,string name,string key)
		{
			// The unpaged query is used only for its row count. The paged query gets the page size
			// and a 1-based page number, so with PageSize 20 and CurrentPageIndex 2 it asks for
			// page 3.
			DataSet  dsRecord = mailDao.Query(beginTime,endTime,mailCategory,name,key);
			DataSet  ds = mailDao.Query(TPager1.PageSize,TPager1.CurrentPageIndex+1,beginTime,endTime,mailCategory,name,key);
			// The null test comes first, so Tables is not touched on a null result. Msg shows only
			// when the current page has no rows.
			if(ds==null||ds.Tables[0].Rows.Count==0)
				Msg.Visible=true;
			else
				Msg.Visible=false;
			DataGrid1.DataSource=ds;
			DataGrid1.DataBind();
			// The pager's total comes from the unpaged result and falls to 0 when that result is
			// null or empty.
			if(dsRecord!=null&&dsRecord.Tables[0].Rows.Count>0)
				TPager1.RecordCount=dsRecord.Tables[0].Rows.Count;				
			else
				TPager1.RecordCount=0;
									
		}
		#endregion

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent runs before base.OnInit, so the Load and control handlers are
		/// attached before the page raises them.
		/// </summary>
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
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			try
			{
				// Rebinds with the stored filter values, not the form fields, so a page change
				// keeps the filter chosen on the condition page.
				DataGridBind(beginTime,endTime,mailCategory,name,key);
			}
			catch(Exception)
			{
				// Any exception during the rebind is swallowed. The user sees only an alert script
				// written into the response.
				Response.Write("<script language=javascript>alert('信件查询失败！');</script>");
			}
		}

		#region DataGrid1购选框全选处理
		/// <summary>
		/// DataGrid1购选框全选处理
		/// </summary>
		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Only Item and AlternatingItem rows are searched for the IsSelected checkbox; header
			// and footer rows are skipped.
			if(e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
				if(this.SelectAll.Checked)
			{  
				HtmlInputCheckBox aCheckBox = (HtmlInputCheckBox) e.Item.FindControl("IsSelected");
				aCheckBox.Checked = true;					
			}
		}
		#endregion 

		#region DataGrid1购选框全选处理
		/// <summary>
		/// DataGrid1购选框全选处理
		/// </summary>
		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.SelectAll.Checked)
			{
				// Only the rows of the page now bound are changed; other pages are not touched.
				foreach (DataGridItem aItem in this.DataGrid1.Items)
				{   
					HtmlInputCheckBox aCheckBox = (HtmlInputCheckBox) aItem.FindControl("IsSelected");
					aCheckBox.Checked = true;
				}
			} 
			else
			{   foreach (DataGridItem aItem in this.DataGrid1.Items)
				{   
					HtmlInputCheckBox aCheckBox = (HtmlInputCheckBox) aItem.FindControl("IsSelected");
					aCheckBox.Checked = false;
			}   }
		}
		#endregion 

		#region 信件删除处理
		/// <summary>
		/// 信件删除处理
		/// </summary>
		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			try
			{
				foreach (DataGridItem aItem in this.DataGrid1.Items)
				{   
					// The checked state comes from the posted form, so only boxes ticked in the
					// browser are deleted.
					HtmlInputCheckBox aCheckBox = (HtmlInputCheckBox) aItem.FindControl("IsSelected");
					if (!aCheckBox.Checked)
						continue;
					// The record id is the grid's data key at this row's ItemIndex.
					Int32  ma_ID= Convert.ToInt32 (DataGrid1.DataKeys[aItem.ItemIndex]);
					mailDao.Delete(ma_ID);					
				}
				// The rebind runs once after all deletes. If a Delete throws, earlier deletes stay
				// done and no rebind happens.
				DataGridBind(beginTime,endTime,mailCategory,name,key);
			}
			catch(Exception)
			{
				Response.Write("<script language=javascript>alert('信件删除失败！');</script>");
			}
		}
		#endregion
	}
}
