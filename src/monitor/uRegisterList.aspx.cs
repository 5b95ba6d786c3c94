/*
 * Lists user registrations for a range passed from TimeQuery, twenty per page. The range arrives
 * as a DTO in Session["LoginTime"]. On arrival it is moved into ViewState and the Session entry is
 * removed, so paging postbacks keep the range while a later visit starts with no range.
 * PageDataGrid fetches one page for the grid, and also the full set, which sets the pager total
 * and is left in Session["ExcelInfo"] before the Excel link transfers to ExcelList.aspx.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using DataCommon;
namespace Admin.monitor
{
	/// <summary>
	/// uRegisterList 的摘要说明。
	/// </summary>
	public class uRegisterList : ParentPage
	{
		protected DataSet ds=null;
        protected DataAccess.DAOWeb_JK_USERREGISTER dao_userRegister=new DataAccess.DAOWeb_JK_USERREGISTER();
		protected DataCommon.DTOWeb_JK_USERREGISTER dto_userRegister=new DTOWeb_JK_USERREGISTER();
		protected string logintime_start="";
		protected string logintime_end="";
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected System.Web.UI.WebControls.DropDownList ddlApName;
		protected System.Web.UI.WebControls.LinkButton lbtnExcel;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.DataGrid grduRegister;

		protected string SkinPath
		{
			set{Skin=value;}
			get{ return Skin;}
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// When neither Session nor ViewState holds a range, empty start and end strings stand
			// for "no range".
			if(Session["LoginTime"]==null)
				if(ViewState["LoginTimes"]==null)
				{
					logintime_start="";
					logintime_end="";
				}
				else
				{
					dto_userRegister=(DTOWeb_JK_USERREGISTER)ViewState["LoginTimes"];
					logintime_start=dto_userRegister.TIME;
					logintime_end=dto_userRegister.TIMEEND;
				}
			else
			{
				dto_userRegister=(DTOWeb_JK_USERREGISTER)Session["LoginTime"];
				logintime_start=dto_userRegister.TIME;
				logintime_end=dto_userRegister.TIMEEND;
				ViewState["LoginTimes"]=dto_userRegister;
                Session.Remove("LoginTime");
			}
			// BinderwebLogin binds the full set first, then PageDataGrid rebinds the grid with one
			// page. Both methods write Session["ExcelInfo"].
			if(!IsPostBack)
			{
                TPager1.PageSize = 20;
                grduRegister.PageSize = 20;
                BinderwebLogin(logintime_start, logintime_end);
				PageDataGrid();
			}
		}
		public void BinderwebLogin(string logingStartime,string loginEndTime)
		{
			ds=dao_userRegister.GetJK_USERREGISTERByTIME(logingStartime,loginEndTime);
            Common.DataBindDataGrid.BindDg(grduRegister, ds);
			
            Session["ExcelInfo"] = ds;
		}
		protected string CheckUK_Name(string ukId)
		{
			return dao_userRegister.CheckUK_NAME(ukId);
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
		public void PageDataGrid()
		{
			// The pager index starts at zero and the DAO page number starts at one, so
			// CurrentPageIndex 2 asks for page 3.
			DataSet dsp=dao_userRegister.SelectByLOGINTIME(TPager1.PageSize,
				TPager1.CurrentPageIndex+1,logintime_start,logintime_end);
			DataSet dsC=dao_userRegister.GetJK_USERREGISTERByTIME(logintime_start,logintime_end);
			Session["ExcelInfo"]=dsC;
			if(dsp==null || dsp.Tables[0].Rows.Count==0)
				Msg.Visible=true;
			else
				Msg.Visible=false;
			grduRegister.DataSource=dsp;
			grduRegister.DataBind();
			// The pager total is the full row count, for example 45. A null or empty full set
			// gives 0.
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

	}
	}
