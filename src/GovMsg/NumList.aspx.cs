/*
 * Lists catalogue entries with a publication count per entry, filtered by query-string values. The
 * first request builds bracketed date text from stime and etime and binds grdTitle to all titles.
 * grdTitle_ItemDataBound then asks dao_title for each row's count using ti_id, did and the date
 * range, summing into AllCoundt for the footer. lbtnExcel_Click copies the displayed names and
 * counts into a DataSet in session and transfers to a shared Excel page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Lucene.Net.Index;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Documents;

namespace Admin.GovMsg
{
	/// <summary>
	/// NumList 的摘要说明。
	/// </summary>
	public class NumList : ParentPage 
	{
		protected System.Data.DataSet ds = null;
		protected DataAccess.DAOWeb_TB_Title dao_title  = new DataAccess.DAOWeb_TB_Title();
		protected DataCommon.DTOWeb_TB_TITLE dto_title = new DataCommon.DTOWeb_TB_TITLE();
		protected string stime = null;
		protected string etime = null;
		protected int count = 1;
		protected int AllCoundt = 0;

		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.WebControls.DropDownList ddlApName;
		protected System.Web.UI.WebControls.DataGrid grdTitle;
		protected System.Web.UI.WebControls.LinkButton lbtnExcel;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected string SkinPath
		{
			get{return this.Skin;}
			set{this.Skin=value;}
		}
		protected System.Web.UI.WebControls.Label Msg;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!IsPostBack)
			{
				// Builds display text such as "(" + start + "至" and end + ")", or an empty string
				// when the parameter is absent. The binding below then overwrites both fields with
				// the raw dates.
				stime = (Request["stime"]==null)?"":"(" + Request["stime"].ToString() + "至";
				etime = (Request["etime"]==null)?"":Request["etime"].ToString()+ ")";
				PageDataGrid();
			}
		}
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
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
			this.grdTitle.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdTitle_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		public void PageDataGrid()
		{
			DataSet  ds=dao_title.GetAllTitle();
			grdTitle.DataSource =ds;
			grdTitle.DataBind();
		}
		private void lbtnExcel_Click(object sender, System.EventArgs e)
		{
			DataTable dt=new DataTable();
			dt.Columns.Add("目录");
			dt.Columns.Add("发布数");
			foreach(DataGridItem item in grdTitle.Items)
				dt.Rows.Add(new object[]{item.Cells[1].Text,((System.Web.UI.WebControls.Label)item.FindControl("labCount")).Text});
			DataSet ds=new DataSet();
			ds.Tables.Add(dt);
			// The DataSet is stored in session under "ExcelInfo" before the transfer, because
			// Server.Transfer ends this page's own processing.
			Session["ExcelInfo"]=ds;
			Server.Transfer("../monitor/ExcelList.aspx");
		}

		private void grdTitle_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				DataRow Row=((DataRowView)e.Item.DataItem).Row;
				int ti_id=0;
				if(!Row.IsNull("ti_id"))ti_id = Convert.ToInt32(Row["ti_id"]);
				Label labCount=(Label)e.Item.FindControl("labCount");
                string did = Request["did"]==null?"0":Request["did"];
				// Missing parameters fall back to "1900-01-01", today's short date and a did of
				// "0", so an unfiltered request counts from that fixed start up to today.
				stime = (Request["stime"]==null)?"1900-01-01":Request["stime"];
				etime = (Request["etime"]==null)?DateTime.Now.ToShortDateString():Request["etime"];
				labCount.Text=dao_title.GetTitleCount(ti_id,did,stime,etime) ;
				AllCoundt+=int.Parse(labCount.Text);
			}
			if(e.Item.ItemType == ListItemType.Footer)
			{
				// Only cell 2 receives the sum; for example, three rows counted 2, 0 and 5 give 7.
				e.Item.Cells[2].Text=AllCoundt.ToString();
			}
		}
	}
}
