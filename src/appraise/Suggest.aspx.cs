/*
 * Shows a paged list of appraisals, twenty rows per page, for one department and date range. The
 * department and the range come from the ad_id, begin and end query values. PageDataGrid reads
 * those values again on every call, so paging keeps the same filter as long as the query string
 * stays the same.
 */
using System;
using System.Web; 
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using Microsoft.Web.UI.WebControls;
using DataAccess;
using DataCommon;
namespace Admin.appraise
{
	/// <summary>
	/// Suggest 的摘要说明。
	/// </summary>
	public class Suggest : ParentPage
	{
		protected System.Web.UI.WebControls.DataGrid grdBusLine;
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected string SkinPath
		{
			get { return this.Skin;} 
			set { this.Skin=value;}
		}

		DAOWeb_TB_APPRAISEDEPT daoappraisedept=new DAOWeb_TB_APPRAISEDEPT();
		DAOWeb_TB_APPRAISE daoappraise=new DAOWeb_TB_APPRAISE();
		protected System.Web.UI.WebControls.DropDownList DropDownList1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The grid is filled on first load; later fills come from TPager1_PagerChanged.
			if(!IsPostBack)
			{
				TPager1.PageSize=20;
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
		public  void PageDataGrid()
		{
			// A missing ad_id, begin or end makes ToString throw; the values go to the DAO as raw
			// strings and are not parsed here.
			string gid=Request.QueryString["ad_id"].ToString();
			string stime=Request.QueryString["begin"].ToString();
			string etime=Request.QueryString["end"].ToString();
			int count=0;
			DataSet objDs = daoappraise.GetLlistByDTID(TPager1.PageSize,TPager1.CurrentPageIndex+1,out count,gid,stime,etime);
			if (objDs.Tables[0].Rows.Count == 0)
				Msg.Visible = true;
			else
				Msg.Visible = false;
			grdBusLine.DataSource = objDs;
			grdBusLine.DataBind();
			// A count of zero or below sets the pager to 0 records, and an empty page shows Msg.
			if (count > 0)
				TPager1.RecordCount =count;
			else
				TPager1.RecordCount =0;			
		}

		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			PageDataGrid(); 
		}

}
}
