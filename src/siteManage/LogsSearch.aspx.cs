/*
 * Shows log records page by page. The filter clause in ViewState["where"] starts empty on first
 * load and is rebuilt by Button1_Click. PageDataGrid passes that clause, the pager's size and a
 * one-based page number to GetLogsList, which reports the total count through RecordCount. Paging
 * re-runs PageDataGrid with the same filter.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using System.Text;

namespace Admin.siteManage
{
	/// <summary>
	/// LogsSearch 的摘要说明。
	/// </summary>
	public class LogsSearch : ParentPage
	{
		protected string SkinPath
		{
			get { return Skin; }
			set { Skin = value; }
		}

		DAOWeb_logs _dao_logs = new DAOWeb_logs();
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.DataGrid grdBusLine;
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker dpBegin;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker dpEnd;
		protected System.Web.UI.WebControls.TextBox txtname, txtmiaosu;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack) 
			{
				this.ViewState["where"] ="";
				PageDataGrid();
			}
		}

		public void PageDataGrid()
		{
			int RecordCount = 0;
			
			// CurrentPageIndex is zero-based while GetLogsList takes a one-based page, so index 0
			// asks for page 1.
			DataSet ds = _dao_logs.GetLogsList(TPager1.PageSize,TPager1.CurrentPageIndex+1,this.ViewState["where"].ToString(),ref RecordCount);
			// Msg shows only when no rows come back. A null DataSet is still bound, leaving the
			// grid empty.
			if (ds==null || ds.Tables[0].Rows.Count==0) 
				Msg.Visible=true;
			else 
				Msg.Visible=false;

			grdBusLine.DataSource = ds;
			grdBusLine.DataBind();
			// A zero or negative count sets the pager to 0.
			if (RecordCount > 0)
				TPager1.RecordCount = RecordCount;
			else
				TPager1.RecordCount = 0;
		}

		/// <summary>
		/// Re-queries with the filter already kept in ViewState.
		/// </summary>
		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			PageDataGrid();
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Each filter adds an " and ..." clause with quotes doubled, and the string is passed to
		/// GetLogsList. Because of the leading "and", the DAO must supply its own base condition.
		/// The page index is reset, so a new filter is shown from the first page.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			StringBuilder strbuild = new StringBuilder();
			if(txtname.Text.Trim()!="")
				strbuild.Append(" and levnName  like '%"+txtname.Text.Replace("'","''")+"%'");
			if(txtmiaosu.Text.Trim()!="")
				strbuild.Append(" and description  like '%"+txtmiaosu.Text.Replace("'","''")+"%'");

			// A dropdown value of "0" means no filter on isSucceed.
			if(this.DropDownList1.SelectedValue!="0")
				strbuild.Append(" and isSucceed = '"+this.DropDownList1.SelectedValue.ToString().Replace("'","''")+"'");
			
			// Both date bounds are inclusive, and either may be left empty for an open range.
			if(dpBegin.Text.Trim()!="")
			strbuild.Append(" and updatetime  >= '"+dpBegin.Text.Replace("'","''")+"'");
			if(dpEnd.Text.Trim()!="")
			strbuild.Append(" and updatetime  <= '"+dpEnd.Text.Replace("'","''")+"'");

			this.ViewState["where"] = strbuild.ToString();

			TPager1.CurrentPageIndex = 0;
			this.PageDataGrid();
		}
	}
}
