/*
 * Lists front-end user logins for a range passed from TimeQuery, twenty per page. The range
 * arrives as a DTO with DateTime fields in Session["LoginTime"]. It is then kept in ViewState and
 * the Session entry is removed, so paging postbacks reuse it and a fresh visit shows every login.
 * PageDataGrid binds one page, sets the pager total from the full set and leaves that set in
 * Session["ExcelInfo"] for the Excel transfer.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using DataCommon;
namespace Admin.monitor
{
	/// <summary>
	/// webLoginList 的摘要说明。
	/// </summary>
	public class webLoginList : ParentPage
	{
		protected DataSet ds=null;
		protected DataAccess.DAOWeb_JK_USERLOGIN dao_userLogin=new DAOWeb_JK_USERLOGIN();
		protected DataCommon.DTOWeb_JK_USERLOGIN dto_userLoginInfo=new DTOWeb_JK_USERLOGIN();
		protected string logintime_start="";
		protected string logintime_end="";

		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected System.Web.UI.WebControls.DataGrid grdAdInfo;
		protected System.Web.UI.WebControls.DropDownList ddlApName;
		protected System.Web.UI.WebControls.LinkButton lbtnExcel;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;

		protected string SkinPath
		{
			set{Skin=value;}
			get{ return Skin;}
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// When neither Session nor ViewState holds a range, empty strings stand for "no
			// range".
			if(Session["LoginTime"]==null)
				if(ViewState["LoginTimes"]==null)
				{
					logintime_start="";
					logintime_end="";
				}
				else
				{
					dto_userLoginInfo=(DTOWeb_JK_USERLOGIN)ViewState["LoginTimes"];
					// ToShortDateString drops the time of day and formats by the current culture,
					// so the DAO receives date-only text.
					logintime_start=dto_userLoginInfo.LOGINTIME.ToShortDateString();
					logintime_end=dto_userLoginInfo.LoginEndTIme.ToShortDateString();
				}
			else
			{
				dto_userLoginInfo=(DTOWeb_JK_USERLOGIN)Session["LoginTime"];
				logintime_start=dto_userLoginInfo.LOGINTIME.ToShortDateString();
				logintime_end=dto_userLoginInfo.LoginEndTIme.ToShortDateString();
				ViewState["LoginTimes"]=dto_userLoginInfo;
                Session.Remove("LoginTime");
			}
			// The full set is bound first, then PageDataGrid replaces it with one page, and both
			// store the full set for the Excel export.
			if(!IsPostBack)
			{
                TPager1.PageSize = 20;
                grdAdInfo.PageSize = 20;
                BinderwebLogin(logintime_start, logintime_end);
				PageDataGrid();
			}
		}
		public void BinderwebLogin(string logingStartime,string loginEndTime)
		{
			ds=dao_userLogin.GetJK_USERLOGINByLOGINTIME(logingStartime,loginEndTime);
            Common.DataBindDataGrid.BindDg(grdAdInfo, ds);
            Session["ExcelInfo"] = ds;
		}
		protected string CheckUK_Name(string ukId)
		{
			return dao_userLogin.CheckUK_NAME(ukId);
		}
		
		public void PageDataGrid()
		{
			// The pager index starts at zero and the DAO page number starts at one, so index 0
			// requests page 1.
			DataSet dsp=dao_userLogin.SelectByLOGINTIME(TPager1.PageSize,
				TPager1.CurrentPageIndex+1,logintime_start,logintime_end);
			DataSet dsC=dao_userLogin.GetJK_USERLOGINByLOGINTIME(logintime_start,logintime_end);
			Session["ExcelInfo"]=dsC;
			if(dsp==null || dsp.Tables[0].Rows.Count==0)
				Msg.Visible=true;
			else
				Msg.Visible=false;
			grdAdInfo.DataSource=dsp;
			grdAdInfo.DataBind();
			
			// The pager total comes from the full set; a null or empty set gives 0.
			if(dsC!=null && dsC.Tables[0].Rows.Count>0)
				TPager1.RecordCount=dsC.Tables[0].Rows.Count;
			else
				TPager1.RecordCount=0;
			
		}
		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			PageDataGrid();
		}

		private void lbtnExcel_Click(object sender, System.EventArgs e)
		{
			Server.Transfer("ExcelList.aspx");   
		}

		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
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
