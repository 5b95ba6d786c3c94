/*
 * Lists the templates of one category in pages of ten, keeping the search criteria in ViewState
 * across postbacks. Users can save new sequence numbers for the rows on the current page, delete
 * the checked rows together with their attachments, or check every row at once. The category comes
 * from the query string, or from Session["orgDn"] when the query string has none. Each row's edit
 * image opens TemplateInfo in edit mode with URL-encoded values.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataCommon;
using DataCommon.SearchModel;
using Admin.VindicateAffair;
using DataAccess;

namespace Admin.admin.SubWebGenerateTemplateManager
{
	/// <summary>
	/// TemplateList 的摘要说明。
	/// </summary>
	public class TemplateList : AbstractPage
	{
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectSequence;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.DataGrid grdBusLine;
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden TemplateSortId;
		protected System.Web.UI.HtmlControls.HtmlInputHidden TemplateSortName;
		protected System.Web.UI.HtmlControls.HtmlGenericControl divPublish;

		#region 私有字段
		DAOWeb_TB_SubWebSiteTemplate dao=new DAOWeb_TB_SubWebSiteTemplate();
		/// <summary>
		/// Owner table name used to remove the attachments of deleted templates.
		/// </summary>
		private string tablename = "TB_SubWebSiteTemplate";
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
				InitTemplate();
		}

		private void InitTemplate()
		{
			// Pager size matches search.PageSize set in PageDataGrid.
			TPager1.PageSize=10;
			string typeId=Request.QueryString["TemplateSortId"];
			string typeName=Request.QueryString["TemplateSortName"];
			// Without a TemplateSortId in the query, Session["orgDn"] is used as the category id.
			if(typeId!=null&&typeId.ToString()!="")
				TemplateSortId.Value=typeId;
			else
				TemplateSortId.Value=Session ["orgDn"].ToString();
			// Category "1" hides divPublish.
			if(typeId=="1")
				divPublish.Visible=false;
			if(typeName!=null&&typeName!=string.Empty)
				TemplateSortName.Value=typeName;
			else
				TemplateSortName.Value="示范区网站模板管理";
			// The client-side del() function decides whether the delete postback happens.
			SubjectDelete.Attributes["onClick"]="javascript:return del();";

			
			PageDataGrid();
		}

		private void PageDataGrid()
		{
			search.IsGetRecordCount=true;
			// The pager index is zero-based and the search page is one-based, e.g. pager index 2
			// requests page 3.
			search.CurrentPage=TPager1.CurrentPageIndex+1;
			search.IsPagination=true;
			search.PageSize=10;
			search.IsPublic="1";
			search.TemplateSortId=TemplateSortId.Value;
			DataSet ds=dao.GetTB_SubWebSiteTemplateListPage(search);
			// RecordCount is read from the search object after the list query has run.
			int i=(search as BaseSearch).RecordCount;
			Common.PublicMethod.DataBindGrid(grdBusLine,ds);
			// With no records the empty message is shown and the pager is reset to zero records.
			if(i>0)
			{
				Msg.Visible=false;
				TPager1.RecordCount=i;
			}
			else
			{
				Msg.Visible=true;
				TPager1.RecordCount=0;
			}
		}

		#region 页内变量
		/// <summary>
		/// Created on first use and stored in ViewState so the criteria survive postbacks.
		/// SearchTemplate must therefore be serializable for ViewState.
		/// </summary>
		private SearchTemplate search
		{
			set
			{
				ViewState["search"]=value;
			}
			get
			{
				if(ViewState["search"]==null)
				{
					SearchTemplate search=new SearchTemplate();
                    ViewState["search"]=search;
					return search;
				}
				else
                    return ViewState["search"] as SearchTemplate;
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
			this.SubjectSequence.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectSequence_Click);
			this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
			this.grdBusLine.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void SubjectSequence_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			DTOWeb_TB_SubWebSiteTemplate dto=new DTOWeb_TB_SubWebSiteTemplate();
			// All entries are validated before any update, so one bad entry such as "abc" stops
			// the save for every row.
			foreach(DataGridItem checkItem in grdBusLine.Items)
			{
				TextBox checkText=(TextBox)checkItem.FindControl("txtSequence");
				decimal checkValue;
				if(checkText!=null&&checkText.Text!=""&&!decimal.TryParse(checkText.Text,out checkValue))
				{
					AlertMessage("排序号格式不正确！");
					return;
				}
			}
			foreach(DataGridItem item in grdBusLine.Items)
			{
				int id=Convert.ToInt32(grdBusLine.DataKeys[item.ItemIndex]);
				dto.Templatid=id;
				TextBox thistext2=(TextBox)item.FindControl("txtSequence");
				// A single DTO is reused for each row; only the id and the sequence (blank becomes
				// 0) are set before each update.
				dto.SEQUENCE=(thistext2!=null&&thistext2.Text!="")?Convert.ToDecimal(thistext2.Text):0;
				dao.UpdateTB_SubWebSiteTemplateSequence(dto);
			}
			// Redirects with the category values encoded to reload the list.
			AlertMessage("","TemplateList.aspx?TemplateSortId="+EncodeUrlValue(TemplateSortId.Value)+"&TemplateSortName="+EncodeUrlValue(TemplateSortName.Value),false);
		}

		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
			{
				DataRow dr=((DataRowView)e.Item.DataItem).Row;
				string Templatid=string.Empty;
				if(!dr.IsNull("Templatid"))
					Templatid=dr["Templatid"].ToString();

				HtmlImage Image = new HtmlImage();
				Image=(HtmlImage)e.Item.FindControl("EditButton");
				Image.Attributes["style"]="cursor:hand";
				Image.Attributes["onclick"]="javascript:window.location='TemplateInfo.aspx?Templatid="+EncodeUrlValue(Templatid)+"&TemplateSortId="+EncodeUrlValue(TemplateSortId.Value)+"&type=2'";

				// After a rebind, for example a page change, the row boxes are checked again while
				// select-all is on.
				if(SelectAll.Checked)
				{
					HtmlInputCheckBox thistext=new HtmlInputCheckBox();
					thistext=(HtmlInputCheckBox)e.Item.FindControl("IsSelected");
					thistext.Checked=true;
				}
			}
		}

		/// <summary>
		/// Returns an empty string for null. After URL-encoding, any apostrophe left in the text
		/// becomes %27, so the value cannot end the single-quoted script string built for the edit
		/// image.
		/// </summary>
		private static string EncodeUrlValue(string value)
		{
			if(value==null)
				return string.Empty;
			return HttpUtility.UrlEncode(value).Replace("'","%27");
		}

		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			PageDataGrid();
		}

		/// <summary>
		/// For each checked row, deletes the template and every attachment row under its id and
		/// table name, then rebinds. An exception stops the loop; rows already deleted stay
		/// deleted.
		/// </summary>
		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			DAOWeb_Pubattach dao_Pubattach=new DAOWeb_Pubattach();
			try
			{
				foreach(DataGridItem item in grdBusLine.Items)
				{
					HtmlInputCheckBox IsSelected=(HtmlInputCheckBox)item.FindControl("IsSelected");
					if(!IsSelected.Checked)
						continue;
					int id=Convert.ToInt32(grdBusLine.DataKeys[item.ItemIndex]);
					dao.Delete(id);
					dao_Pubattach.DeletePubattachByTableID(id,tablename);
				}
				PageDataGrid();
			}
			catch(Exception ex)
			{
				AlertMessage("模板删除失败！");
			}
		}

		/// <summary>
		/// 全选按钮事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			// Sets every row box on the current page to match select-all.
			if(SelectAll.Checked)
			{
				foreach(DataGridItem dgi in grdBusLine.Items)
				{
					HtmlInputCheckBox thistext=new HtmlInputCheckBox();
					thistext=(HtmlInputCheckBox)dgi.FindControl("IsSelected");
					thistext.Checked=true;
				}
			}
			else
			{
				foreach(DataGridItem dgi in grdBusLine.Items)
				{
					HtmlInputCheckBox thistext=new HtmlInputCheckBox();
					thistext=(HtmlInputCheckBox)dgi.FindControl("IsSelected");
					thistext.Checked=false;
				}
			}
				
		}
	}
}
