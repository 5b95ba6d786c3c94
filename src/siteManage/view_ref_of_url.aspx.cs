/*
 * Shows a paged list of URL records, filtered either by a numeric u parameter or by a url
 * substring. The filter is built once on first load as a SQL fragment and kept in ViewState so
 * that pager postbacks reuse it. PageDataGrid passes that fragment, the page size and a one-based
 * page number to GetList. GetList also returns the total count through a ref argument, which sizes
 * the pager.
 */
using System;
using System.Data;
using System.Web;
using System.Configuration;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using DataCommon;

namespace Admin.siteManage
{
	/// <summary>
	/// view_ref_of_url 的摘要说明。
	/// </summary>
	public class view_ref_of_url : ParentPage
	{
		protected System.Web.UI.WebControls.DataGrid grdBusLine;
		protected System.Web.UI.WebControls.Label Msg;    
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID; 
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name; 

		DAOWeb_urlMain _dao_urlMain = new DAOWeb_urlMain();
 
		/// <summary>
		/// 选择的频道ID
		/// </summary>
		public string _um_id
		{
			get 
			{
				// Request[...] searches the query string, form, cookies and server variables in
				// turn. An absent key yields an empty string here.
				return Request["u"]==null?"":Request["u"].ToString(); 
			}
		}

		
		
		/// <summary>
		/// 选择的地址
		/// </summary>
		public string _url
		{
			get 
			{
				return Request["url"]==null?"":Request["url"].ToString(); 
			}
		}
		
	
		/// <summary>
		/// 返回配置文件中weburl值
		/// </summary>
		public string _weburl
		{
			get 
			{
				// AppSettings returns null for a missing key. A null value adds nothing before the
				// HtmlPath in the grid links.
				return System.Configuration.ConfigurationSettings.AppSettings["WebUrl"];
			}
		} 
		
		
		protected string SkinPath
		{
			get {return Skin;}
			set {Skin=value;}
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面  
			if (!IsPostBack)
			{   
				int _um_value;
				// u takes precedence over url. A u value that is not an integer becomes 0, e.g.
				// u=abc gives " and um_id =0". Single quotes in url are doubled before the value
				// goes inside the LIKE pattern, but % and _ still act as wildcards.
				if(_um_id != "") ViewState["where"] = " and um_id =" + (int.TryParse(_um_id, out _um_value) ? _um_value : 0);
				else if (_url !="")
				ViewState["where"] = "and um_id in (select DISTINCT um_id from urllinks where url like '%"+_url.Replace("'", "''")+"%')";
				else
				ViewState["where"] ="";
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
		
		// <summary>
		// 设计器支持所需的方法 - 不要使用代码编辑器修改
		// 此方法的内容。
		// </summary>
		private void InitializeComponent()
		{    
			this.grdBusLine.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdBusLine_ItemDataBound);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		
		/// <summary> 	
		/// grdBusLine_ItemDataBound 的摘要说明。
		/// 设置序号和链接
		/// </summary>
		private void grdBusLine_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			if((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
			{
				DataRow dr=((DataRowView)e.Item.DataItem).Row;
				string _um_id = dr["um_id"].ToString();
				string _HtmlPath =dr["HtmlPath"].ToString();

				// Numbering restarts at 1 on every page, because ItemIndex counts only the rows
				// bound on that page.
				e.Item.Cells[0].Text =  Convert.ToString(e.Item.ItemIndex+1);
				e.Item.Cells[1].Text = "<a href="+_weburl + _HtmlPath + " target=\"_blank\">" +_weburl + _HtmlPath+"</a>";

			}
		}

		/// <summary>
		/// 重载/数据库数据/项目页
		/// </summary>
		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			PageDataGrid(); 
		}
		 
		
		/// <summary>
		/// 绑定项目信息到网页显示
		/// </summary>
		public void PageDataGrid()
		{
			int _count=0;
			// The first load always sets ViewState["where"], and ViewState carries it through
			// pager postbacks.
			DataSet ds = _dao_urlMain.GetList(TPager1.PageSize, TPager1.CurrentPageIndex+1,ref _count,ViewState["where"].ToString());
			if((null==ds)||(ds.Tables[0].Rows.Count==0))
			{       
				this.Msg.Visible=true;
			}
			else
			{        
				this.Msg.Visible=false;
			}     
			this.grdBusLine.DataSource =ds  ;
			this.grdBusLine.DataBind();
			// A count of 0 or less from GetList sets the pager to no records.
			if (_count>0)
				this.TPager1.RecordCount =_count;
			else
				this.TPager1.RecordCount =0;
		}
	}
}
