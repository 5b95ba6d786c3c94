/*
 * Shows the fee statistics rows for one author name taken from the query string, limited by begin
 * and end times kept in session, in a paged grid. On each load the page reads these inputs, sets
 * the title label and binds the grid. The grid and the pager are filled by two queries, and
 * changing the pager page binds again.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Common;

namespace Admin.InfoStatic
{
	/// <summary>
	/// FeeStatDetail 的摘要说明。
	/// </summary>
	public class FeeStatDetail : ParentPage
	{
		string authorName = string.Empty;
		string beginTime = string.Empty;
		string  endTime = string.Empty;
		FeeStatDao feeDao = new FeeStatDao();
		protected System.Web.UI.WebControls.Label lblTitle;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		#region 界面属性
		protected string SkinPath
		{
			get
			{
				return Skin;
			}
			set
			{
				Skin = value;
			}
		}
		protected string _Title;
		public string Title
		{
			get
			{
				return _Title;
			}
			set
			{
				_Title = value;
			}
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			authorName = Request.QueryString["authorName"];
			if(Session["beginTime"] != null)
				beginTime = Session["beginTime"].ToString();
			if(Session["endTime"] != null)
				endTime = Session["endTime"].ToString();
			// The author name comes straight from the query string, so it is HTML-encoded before
			// it goes into the label.
			lblTitle.Text = "用户姓名：" + HttpUtility.HtmlEncode(authorName);
			BindData();
		}

		private void BindData()
		{
			// This query is not paged, and its row count becomes the pager's RecordCount.
			DataSet ds = feeDao.SelectByAuthorName(authorName,beginTime,endTime);
			// The pager index is zero-based, so index 0 asks for page 1.
			DataSet ds1 = feeDao.SelectByAuthorName(authorName,beginTime,endTime,TPager1.PageSize,TPager1.CurrentPageIndex+1);
			// The empty-result message shows when there is no paged data or its first table has no
			// rows.
			if(ds1 ==null || ds1.Tables[0].Rows.Count == 0)
				Msg.Visible = true;
			else
				Msg.Visible = false;
			DataGrid1.DataSource = ds1;
			DataGrid1.DataBind();
			//设置pager中参数
			if(ds != null && ds.Tables[0].Rows.Count > 0)
				TPager1.RecordCount = ds.Tables[0].Rows.Count;
			else
				TPager1.RecordCount = 0;
		}
		/// <summary>
		/// The pager has already changed its current page index, so binding again loads the newly
		/// chosen page.
		/// </summary>
		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			BindData();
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
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
