/*
 * Produces the same per-department four-column count report and Excel download as the browse page,
 * but every count here comes from daojk. Button1_Click binds grdTitle to the department list. For
 * each data row, grdTitle_ItemDataBound passes the picker dates to daojk, asks it for one count
 * per category key and the row's "dn", and accumulates the results. The footer, bound after the
 * data rows, shows the sums, and lbtnExcel_Click streams the rendered grid as an .xls attachment.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using Admin;
using System.Text;
using Lucene.Net.Index;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Documents;
using Beyondbit.CService.WebControls;
using DataAccess;
namespace Admin.GovMsg
{
	/// <summary>
	/// GovMessageList 的摘要说明。
	/// </summary>
	public class GovMessageList : ParentPage
	{
		DataAccess.DAOWeb_Subject daosubject=new DAOWeb_Subject();
		DataAccess.DAOWeb_JK daojk=new DAOWeb_JK();
		DataAccess.DAOWeb_TB_Info daoinfo=new DAOWeb_TB_Info();
		public string stime = string.Empty;
		public string etime = string.Empty;
		protected System.Web.UI.WebControls.LinkButton lbtnExcel;
		protected System.Web.UI.WebControls.DataGrid grdTitle;
		protected string SkinPath
		{
			get{return this.Skin;}
			set{this.Skin=value;}
		}
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker dpBegin;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker dpEnd;
		protected System.Web.UI.WebControls.Button Button1;
		/// <summary>
		/// Sums for the four columns. They are reset only by the creation of a new page instance
		/// per request, so the footer totals cover just the rows bound in this request.
		/// </summary>
		public int contnt1=0,contnt2=0,contnt3=0,contnt4=0;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
			}
		}
		public void PageDataGrid()
		{
			DataSet  ds=daosubject.GetAllDept();
			grdTitle.DataSource =ds;
			grdTitle.DataBind();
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.lbtnExcel.Click += new System.EventHandler(this.lbtnExcel_Click);
			this.grdTitle.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdTitle_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void lbtnExcel_Click(object sender, System.EventArgs e)
		{
			Response.Clear();
			Response.Buffer = true;
			Response.Charset = "GB2312";
			// The attachment header makes the browser offer the HTML table as a download named
			// FileName.xls, and the body is encoded as GB2312 to match the declared charset.
			Response.AppendHeader("Content-Disposition", "attachment;filename=FileName.xls");
			Response.ContentEncoding = System.Text.Encoding.GetEncoding("GB2312");// 设置输出流为简体中文
			Response.ContentType = "application/ms-excel";//设置输出文件类型为excel文件。
			this.EnableViewState = false;
			System.Globalization.CultureInfo objCultureInfo = new System.Globalization.CultureInfo("ZH-CN", true);
			System.IO.StringWriter objStringWriter = new System.IO.StringWriter(objCultureInfo);
			System.Web.UI.HtmlTextWriter objHtmlTextWriter = new System.Web.UI.HtmlTextWriter(objStringWriter);
			grdTitle.RenderControl(objHtmlTextWriter);
			Response.Write(objStringWriter.ToString());
			Response.End(); 
		}

		private void grdTitle_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				string stime3=dpBegin.Text;
				string etime3=dpEnd.Text;
				DataRow Row=((DataRowView)e.Item.DataItem).Row;
				string dn =Row["dn"].ToString();
				Label labgonggao=(Label)e.Item.FindControl("labgonggao");
				// GetAllCount receives only a category key and dn, so the date range is placed on
				// daojk's Start_Time and End_Time before every call; each block below repeats this
				// step.
				daojk.Start_Time=stime3;
				daojk.End_Time=etime3;
				labgonggao.Text=daojk.GetAllCount("gonggaolei",dn).ToString();
				// Summing goes through the label text, so a count of 4 in one row and 6 in the
				// next leaves contnt1 at 10; int.Parse throws on text that is not an integer.
				contnt1+=int.Parse(labgonggao.Text);
				Label labguihua=(Label)e.Item.FindControl("labguihua");
				daojk.Start_Time=stime3;
				daojk.End_Time=etime3;
				labguihua.Text=daojk.GetAllCount("guihualei",dn).ToString();
				contnt2+=int.Parse(labguihua.Text);
				Label labservice=(Label)e.Item.FindControl("labservice");
				daojk.Start_Time=stime3;
				daojk.End_Time=etime3;
				labservice.Text=daojk.GetAllCount("gongzhongfuwu",dn).ToString();
				contnt3+=int.Parse(labservice.Text);
				Label labgovfile=(Label)e.Item.FindControl("labgovfile");
				daoinfo.Dt_ID=dn;
				daojk.Start_Time=stime3;
				daojk.End_Time=etime3;
				labgovfile.Text=daojk.GetAllCount_file("xuhuizhengfuwenjian",dn).ToString();
				contnt4+=int.Parse(labgovfile.Text);
			}
			
			// The footer is bound after all items, which is why the totals are complete by the
			// time they are written here.
			if(e.Item.ItemType == ListItemType.Footer)
			{
				e.Item.Cells[1].Text=contnt1.ToString();
				e.Item.Cells[2].Text=contnt2.ToString();
				e.Item.Cells[3].Text=contnt3.ToString();
				e.Item.Cells[4].Text=contnt4.ToString();
			}
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			string stime5=dpBegin.Text;
			string etime5=dpEnd.Text;
			dpBegin.Text=stime5;
			dpEnd.Text=etime5;
			// Rebinding runs grdTitle_ItemDataBound for each department, using the dates just read
			// from the pickers.
			PageDataGrid();
		}
	}
}
