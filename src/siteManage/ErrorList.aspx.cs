/*
 * Pages through URL records whose state is not the registered value and lets a user queue them for
 * registration again. The filter clause stored in ViewState on the first request is passed to
 * GetList on every rebind, and GetList fills the total count by ref for the pager. Rows in the
 * failed state get a visible lbReg link carrying their HtmlPath; clicking it resets that path to
 * the pending state. Button1 instead calls the parameterless UpdateState, and both actions rebind
 * afterwards.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;
using Beyondbit.CService.WebControls;
using DataAccess;

namespace Admin.siteManage
{
	/// <summary>
	/// ErrorList 的摘要说明。
	/// </summary>
	public class ErrorList : ParentPage
	{

		protected System.Web.UI.WebControls.DataGrid grdBusLine;

		protected  System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		private DataAccess.DAOWeb_urlMain _dao_urlMain = new DataAccess.DAOWeb_urlMain();
		public string _weburl
		{
			get
			{
				// Read from AppSettings on each access; when the WebUrl key is missing this is
				// null, and string concatenation then builds links from HtmlPath alone.
				return ConfigurationSettings.AppSettings["WebUrl"];
			}
		}
		protected System.Web.UI.WebControls.Button Button1;
		#region GET & SET
		protected string SkinPath
		{
			get
			{
				return this.Skin;
			}
			set{this.Skin = value;}
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			//在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				// The clause starts with " and" and is handed to GetList as text; ViewState keeps
				// it across postbacks, and PageDataGrid throws on ToString if it is missing.
				ViewState["where"]=" and state<>'已注册'";
				PageDataGrid();
			}
		}

		public void PageDataGrid()
		{
			int count=0;
			// CurrentPageIndex is zero-based, so +1 gives the page number; GetList sets count to
			// the total number of matching rows.
			DataSet dataset = _dao_urlMain.GetList(TPager1.PageSize,TPager1.CurrentPageIndex+1,ref count,ViewState["where"].ToString());
			//判断是否有信息，没有给出提示
			if(dataset==null || dataset.Tables[0].Rows.Count==0)
			{
				Msg.Visible=true;
			}
			else
			{
				Msg.Visible=false;
			}
			//设置数据源，并绑定
			grdBusLine.DataSource = dataset;
			grdBusLine.DataBind();
			//或取全部条的数量
			if(count>0)
			{
				TPager1.RecordCount=count;
			}
			else
			{
				TPager1.RecordCount=0;
			}
		}

		private void grdBusLine_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
			{
				DataRow dr = ((DataRowView)e.Item.DataItem).Row;
				string urlmainID = dr["um_id"].ToString();
				string htmlPath = dr["HtmlPath"].ToString();
				string state = dr["state"].ToString();
				
				System.Web.UI.WebControls.LinkButton lbRegTemp = (LinkButton)e.Item.FindControl("lbReg");
				// Only the exact failed-state value ("registration failed") shows the link; for
				// other states lbReg keeps whatever visibility the markup gives it.
				if(state=="注册失败")
				{
					lbRegTemp.Visible=true;
					// CommandArgument carries HtmlPath to grdBusLine_ItemCommand, which reads it
					// back from the same link.
					lbRegTemp.CommandArgument=htmlPath;
				}
				// Replaces the first cell with a link to WebUrl followed by HtmlPath, opening in a
				// new window and showing the same text.
				e.Item.Cells[0].Text="<a href="+_weburl+htmlPath+" target=\"_blank\">"+_weburl+htmlPath+"</a>"; 

			}
		}

		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			PageDataGrid();
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 該呼叫是 ASP.NET Web 窗體設計工具所必須的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 設計工具支援所需的方法 - 不要使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			this.grdBusLine.ItemCommand+=new DataGridCommandEventHandler(grdBusLine_ItemCommand);
			this.grdBusLine.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdBusLine_ItemDataBound);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void grdBusLine_ItemCommand(Object source,DataGridCommandEventArgs e)
		{
			// Only commands named zc are handled; any other command does nothing.
			if(e.CommandName=="zc")
			{
				System.Web.UI.WebControls.LinkButton lb = e.Item.FindControl("lbReg") as LinkButton;
				string path=lb.CommandArgument;
				// Sets the record with that path to the pending-registration state, then rebinds
				// so the list shows the new state.
				_dao_urlMain.UpdateState(path,"待注册");
				this.PageDataGrid();
                
			}
			


		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// The parameterless overload is called with no filter, and the grid is rebound to show
			// its effect.
			_dao_urlMain.UpdateState();
			this.PageDataGrid();
		}
	}
}
