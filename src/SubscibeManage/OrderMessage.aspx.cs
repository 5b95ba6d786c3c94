/*
 * Lists registered users, optionally filtered by name and registration date range taken from the
 * query string that QuerySubscibe builds. BuildCondition turns those values into an SQL fragment
 * stored in condition. A filtered request is paged through PageDataGridBycondition and an
 * unfiltered one through PageDataGrid. Because condition is a plain field and not kept across
 * requests, the pager handler rebuilds it before paging. Each row links to Information.aspx for
 * that user.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.SubscibeManage
{
	/// <summary>
	/// OrderMessage 的摘要说明。
	/// </summary>
	public class OrderMessage : ParentPage
	{
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.WebControls.DataGrid grdUser;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;

		/// <summary>
		/// Overwritten for every bound row, so after binding it holds the last row's nickname.
		/// </summary>
		public string  username;
		/// <summary>
		/// Empty means no filter; set in Page_Load and again in the pager handler.
		/// </summary>
		public string  condition;
		#region 皮肤
		/// <summary>
		/// 皮肤路径设置。由BasePage进行初始化。
		/// </summary>
		protected string SkinPath 
		{
			get{return this.Skin;}
			set{this.Skin = value;}
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
			{
				condition=BuildCondition();
				// Both branches bind the grid twice; the second, paged bind replaces the first.
				if(condition!="")
				{
					DataAccess.DAOWeb_subscibe daowebsubscibe=new DataAccess.DAOWeb_subscibe();
					DataSet ds=new DataSet();
					ds=daowebsubscibe.SelectBycondition(condition);
					grdUser.DataSource=ds;
					grdUser.DataBind();
					PageDataGridBycondition(condition);
				}
				else
				{
				grdUserDataBinder();
				PageDataGrid();
				}
			}
		}

		/// <summary>
		/// Each non-empty parameter adds one " and ..." clause. Single quotes in the name are
		/// doubled, so "ab'c" gives " and US_Name  like '%ab''c%'". Dates are parsed with the
		/// current culture and rewritten as yyyy-MM-dd. The start is given 0:0:0 and the end
		/// 23:59:59 so the whole end day is included. A date Convert.ToDateTime cannot parse throws
		/// FormatException.
		/// </summary>
		private string BuildCondition()
		{
			string strUserName=Request.QueryString["tbUser"];
			string strDataTimeStart=Request.QueryString["tbDataTimeStart"];
			string strDataTimeEnd=Request.QueryString["tbDataTimeEnd"];
			string result="";
			if(strUserName!="" && strUserName!= null)
				result=" and US_Name  like '%" + strUserName.Replace("'","''") + "%'";
			if(strDataTimeStart!="" && strDataTimeStart!= null)
				result+=" and US_REGTIME>= '" + Convert.ToDateTime(strDataTimeStart).ToString("yyyy-MM-dd",System.Globalization.CultureInfo.InvariantCulture)+" 0:0:0'";
			if(strDataTimeEnd!="" && strDataTimeEnd!= null)
				result+=" and US_REGTIME <='" + Convert.ToDateTime(strDataTimeEnd).ToString("yyyy-MM-dd",System.Globalization.CultureInfo.InvariantCulture)+" 23:59:59'";
			return result;
		}
		
		public void grdUserDataBinder()
		{
			DataAccess.DAOWeb_subscibe daowebsubscibe=new DataAccess.DAOWeb_subscibe();
			DataSet ds=new DataSet();
			
			ds=daowebsubscibe.QueryUser();
			grdUser.DataSource=ds;
			grdUser.DataBind();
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
			this.grdUser.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdUser_ItemDataBound);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		public void PageDataGridBycondition(string condition)
		{
			DataAccess.DAOWeb_subscibe daoWeb_sendInfoN=new DataAccess.DAOWeb_subscibe();
			// The page index is shifted by one, as the data layer counts pages from 1.
			DataSet dsn=daoWeb_sendInfoN.paginationBycondition(condition,TPager1.PageSize,TPager1.CurrentPageIndex+1);
			DataSet ds=daoWeb_sendInfoN.SelectBycondition(condition);
			if(dsn==null || dsn.Tables[0].Rows.Count==0)
				Msg.Visible=true;
			else
				Msg.Visible=false;
			grdUser.DataSource=dsn;
			grdUser.DataBind();
			if(ds!=null && ds.Tables[0].Rows.Count>0){
				// The total comes from the unpaged filtered set, so the pager counts every match
				// and not only the rows on this page.
				TPager1.RecordCount = ds.Tables[0].Rows.Count;
			}
			else
			{
				TPager1.RecordCount=0;
			}
		}
		public void PageDataGrid()
		{
			// A null or empty condition selects the unfiltered query.
			if(condition!="" && condition!=null)
				PageDataGridBycondition(condition);
			else
			{
				DataAccess.DAOWeb_subscibe daoWeb_sendInfoN=new DataAccess.DAOWeb_subscibe();
				DataSet dsn=daoWeb_sendInfoN.pagination(TPager1.PageSize,TPager1.CurrentPageIndex+1);
				DataSet ds=daoWeb_sendInfoN.QueryUser();
				if(dsn==null || dsn.Tables[0].Rows.Count==0)
					Msg.Visible=true;
				else
					Msg.Visible=false;
				grdUser.DataSource=dsn;
				grdUser.DataBind();
				if(ds!=null && ds.Tables[0].Rows.Count>0){
					TPager1.RecordCount = ds.Tables[0].Rows.Count;
				}
				else
				{
					TPager1.RecordCount=0;
				}
			}
		}
		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			// Without this rebuild the field would be null on postback and paging would drop the
			// filter.
			condition=BuildCondition();
			PageDataGrid();
		}

		private void grdUser_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if (e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.AlternatingItem)
			{
				DataRow row = ((System.Data.DataRowView)e.Item.DataItem).Row;
				HyperLink NickName =(e.Item.FindControl("hplk") as HyperLink);
				// The nickname becomes the US_UID value that Information.aspx uses to look up the
				// user.
				username=row["US_NickName"].ToString();//用户登录名
				NickName.Text="定制情况";
				NickName.NavigateUrl="Information.aspx?US_UID="+username;
			}
		}
	}
}
