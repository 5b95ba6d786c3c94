/*
 * Shows paged click statistics for a date range taken from session values and hands export off to
 * another page. PageDataGrid reads the range, fetches one page plus the total count, stores that
 * page in session under "ExcelInfo" and binds it; each pager change calls it again.
 */
namespace Admin.monitor
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	public class ClickList : ParentPage
	{
		#region 控件声明
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected System.Web.UI.WebControls.LinkButton lbtnExcel;
		protected System.Web.UI.WebControls.DataGrid grdChickList;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.Label labmsg;
		#endregion
		protected System.Data.DataSet ds=null;
		
		protected string logintime_start="";
		protected string logintime_end="";

		private DataAccess.DAOWeb_JK_COUNTCLICK dao_jk_countclick = new DataAccess.DAOWeb_JK_COUNTCLICK();
		/// <summary>
		/// 需要页面皮肤
		/// </summary>
		protected string SkinPath
		{
			get
			{
				return Skin;
			}
			set
			{
				Skin=value;
			}
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				// The page size is set before the first bind, so the first query asks for 20 rows.
				TPager1.PageSize = 20;
				PageDataGrid();
			}
		}

		public void Bindchick(string logingStartime,string loginEndTime)
		{
			
		}

		public void PageDataGrid()
		{
			// Without StartTime in session a fixed earliest date is used; without EndTime, today's
			// short date string.
			if(Session["StartTime"]==null)
				logintime_start="2003-01-01";
			else
				logintime_start=Session["StartTime"].ToString();
			
			if(Session["EndTime"]==null)
				logintime_end=System.DateTime.Now.ToShortDateString();
			else
			{
				logintime_end=Session["EndTime"].ToString();
				// The range label is written only when EndTime is present in session.
				labmsg.Text = logintime_start+'-'+logintime_end;
			}

            int recordcount = 0;
            // The page number is the zero-based pager index plus one, and recordcount receives the
            // total row count used by the pager.
            DataSet ds = dao_jk_countclick.SelectViewBySort(TPager1.PageSize, TPager1.CurrentPageIndex + 1,
                                                            logintime_start, logintime_end, out recordcount);
            // Only the current page's DataSet is kept in session, replacing the previous one on
            // each bind.
            Session["ExcelInfo"] = ds;
            if (ds == null || ds.Tables[0].Rows.Count == 0)
                Msg.Visible = true;
            else
                Msg.Visible = false;
            grdChickList.DataSource = ds;
            grdChickList.DataBind();
            // Both branches assign recordcount's value, so zero passes through as zero.
            if (recordcount != 0)
                TPager1.RecordCount = recordcount;
            else
                TPager1.RecordCount = 0;		
        }

		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			PageDataGrid();
		}

		private void lbtnExcel_Click(object sender, System.EventArgs e)
		{
           // Server.Transfer runs ExcelList.aspx within the same request and session.
           Server.Transfer("ExcelList.aspx");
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
			this.lbtnExcel.Click += new System.EventHandler(this.lbtnExcel_Click);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
