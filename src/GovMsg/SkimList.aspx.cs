/*
 * Lists every title with a count for one department and date range read from the query string, and
 * can pass the table on to an export page. On the first load, PageDataGrid binds the rows from
 * GetAllTitle. During that bind, grdTitle_ItemDataBound asks GetTitleNumCount for each row's
 * count, writes it into the labCount label and adds it to AllCoundt. The footer then shows
 * AllCoundt as the total. lbtnExcel_Click reads the rendered grid back into a DataSet, stores it
 * in Session["ExcelInfo"] and transfers to the export page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using DataAccess;
using Common;
using DataCommon;
using AjaxPro;

using Lucene.Net.Analysis;
using System.Xml.Serialization;
using System.Security.Cryptography;



namespace Admin.GovMsg
{
	public class SkimList : ParentPage
	{
		protected System.Web.UI.WebControls.Label Msg;
		
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected System.Web.UI.WebControls.DropDownList ddlApName;

		protected DataAccess.DAOWeb_TB_Title dao_title = new DataAccess.DAOWeb_TB_Title();
		protected DataCommon.DTOWeb_TB_TITLE dto_title = new DataCommon.DTOWeb_TB_TITLE();
		protected System.Data.DataSet ds = null;
		
		protected string ti_ownerdtid = null;
		protected string etime = null;
		protected string stime = null;
		protected int count = 1;
		/// <summary>
		/// Running total built during a single data bind. It is only correct because item rows bind
		/// before the footer, and it starts at zero on every request.
		/// </summary>
		protected int AllCoundt = 0;
		protected string logintime_start; 
		
		
		protected string logintime_end; 
		

		#region 页面事件
	protected string SkinPath
		{
			get
			{
				return Skin ;
			}
			set
			{
				this.Skin = value ;
			}
		}
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.LinkButton lbtnExcel;
		protected System.Web.UI.WebControls.DataGrid grdTitle;
		#endregion

		/// <summary>
		/// Counts are queried only on the first request. Postbacks such as the export click rely on
		/// the grid rebuilt from view state, so GetTitleNumCount runs again only when the page is
		/// reopened.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			//是否已经从数据库读出数据
			if( !IsPostBack )
			{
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
			this.lbtnExcel.Click += new System.EventHandler(this.lbtnExcel_Click);
			this.grdTitle.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdTitle_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region 绑定DateGrid
		public void PageDataGrid()
		{
			System.Data.DataSet ds=dao_title.GetAllTitle();
			this.grdTitle.DataSource=ds;
			this.grdTitle.DataBind();
		}
		#endregion

		#region 转到导出类別委托显示页面
		private void lbtnExcel_Click(object sender, System.EventArgs e)
		{
			DataTable dt=new DataTable();
			dt.Columns.Add("目录");
			dt.Columns.Add("浏览数");
			// Each export row takes the text of cell 1 and the labCount label. This reads what the
			// grid rendered, so the export matches the counts on screen without querying again.
			foreach(DataGridItem item in grdTitle.Items)
				dt.Rows.Add(new object[]{item.Cells[1].Text,((System.Web.UI.WebControls.Label)item.FindControl("labCount")).Text});
			DataSet ds=new DataSet();
			ds.Tables.Add(dt);
			// The DataSet travels in Session, and Server.Transfer hands over within the same
			// request, so the export page reads it from Session["ExcelInfo"].
			Session["ExcelInfo"]=ds;
			Server.Transfer("../monitor/ExcelList.aspx");
		}
		#endregion

		private void grdTitle_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{			
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				DataRow drc=((System.Data.DataRowView)e.Item.DataItem).Row;
				System.Web.UI.WebControls.Label labCount=(System.Web.UI.WebControls.Label)e.Item.FindControl("labCount");
				int id=0;
				if (!drc.IsNull("ti_id"))
				{
					id=System.Convert.ToInt32(drc["ti_id"]);
				}
				// An absent parameter falls back to department "0", start "1900-01-01" and today's
				// short date as the end. Opening the page with no query string therefore counts
				// from 1900 to today. An empty but present value is passed on unchanged.
				string ownerDeptId= Request["did"]==null	?	"0"	:Request["did"];
				stime=Request["stime"]==null				?	"1900-01-01"	:	Request["stime"];
				etime=Request["etime"]==null				?	System.DateTime.Now.ToShortDateString()	:	Request["etime"];

				labCount.Text = dao_title.GetTitleNumCount(id,ownerDeptId,stime,etime);
				// The count string must parse as an int or binding throws. For example, rows with
				// counts "3", "5" and "0" leave AllCoundt at 8.
				AllCoundt = AllCoundt + int.Parse(labCount.Text);
			}
			if (e.Item.ItemType==	ListItemType.Footer)
			{
				// The total goes into cell 2 of the footer, the same column position where the
				// counts appear.
				e.Item.Cells[2].Text =AllCoundt.ToString();
			}
		}

   
	}
}
