/*
 * Lists dates, each with counts for several content codes, and a footer of totals. Page_Load takes
 * the date range from session, defaulting to one month ago through today, and hands it to the
 * shared DAOWeb_JK. It then binds rows from GetDate and clears the session range. Each bound row
 * is numbered and filled with counts for its createtime date, and the handler sums them into
 * fields that the footer row prints. The Excel link renders the grid as a download.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DataAccess;
using Lucene.Net.Analysis.Standard;
using System.Text;
using System.Globalization;
using System.IO;
using System.Web.Security;
using Common;

namespace Admin.monitor
{
	public class NewsList : ParentPage
	{
		protected System.Web.UI.WebControls.LinkButton lbtnExcel;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.DataGrid grdZFOpenList;
		protected System.Web.UI.WebControls.Label labmsg;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected string logintime_start="";
		protected string logintime_end="";
		DataAccess.DAOWeb_JK daojk =new DataAccess.DAOWeb_JK();
		protected int content_CountSize_Size=0;
		/// <summary>
		/// Row counter used to number item rows 1, 2, 3 and so on in bind order; it resets with
		/// each new page instance.
		/// </summary>
		protected int NO=0;
		/// <summary>
		/// Per-column totals summed across item rows and written into footer cells 2 to 8.
		/// </summary>
		protected int Count_Size=0;
		protected int MessageCount=0;
		protected int ZYBDCount=0;
		protected int SheQuCount=0;
		protected int QuYuCount=0;
		protected int BMLFCount=0;
		protected int ZTBDCount=0;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				if(Session["StartTime"]!=null)
				{
					logintime_start=Session["StartTime"].ToString();
				}
				else
				{
					// Without a session start date, the range begins one month before today.
					logintime_start=System.DateTime.Now.AddMonths(-1).ToShortDateString();
				}
				if(Session["EndTime"]!=null)
				{
					logintime_end=Session["EndTime"].ToString();
				}
				else
				{
					logintime_end=System.DateTime.Now.ToShortDateString();
				}
				// Guards against empty strings stored in session; when either is empty, daojk
				// keeps no range and labmsg stays blank.
				if(logintime_start!="" && logintime_end!="")
				{
					this.labmsg.Text="'"+logintime_start+"'至'"+logintime_end+"'";
					// The range must be on daojk before PageDataGrid, since GetDate is called on
					// the same instance.
					daojk.Start_Time=logintime_start;
					daojk.End_Time=logintime_end;
				}
				PageDataGrid();
				// Clearing both values after binding means the next visit without new values falls
				// back to the one-month default.
				Session["EndTime"]=null;
				Session["StartTime"]=null;

			}
		}
		#region WebӦع㷽#
		protected string SkinPath
		{
			get {return Skin;}
			set { Skin=value; }
		}
		#endregion
		#region ʾ
		public void PageDataGrid()
		{
			// DataBind fires ItemDataBound for every date row and then the footer.
			System.Data.DataSet ds = daojk.GetDate();
			grdZFOpenList.DataSource=ds;
			grdZFOpenList.DataBind();
		}
		#endregion

		#region Excelļ
		private void lbtnExcel_Click(object sender, System.EventArgs e)
		{
			Response.Clear();
			Response.Buffer = true;
			Response.Charset = "GB2312";
			Response.AppendHeader("Content-Disposition","attachment;filename=FileName.xls");
			Response.ContentEncoding = System.Text.Encoding.GetEncoding("GB2312");
			//The type of the file is excel
			Response.ContentType = "application/ms-excel" ;
			this.EnableViewState = false;
			System.Globalization.CultureInfo myCItrad = new System.Globalization.CultureInfo("ZH-CN", true);
			System.IO.StringWriter myWriter = new System.IO.StringWriter(myCItrad);
			HtmlTextWriter myOutputWriter = new HtmlTextWriter(myWriter);
			this.grdZFOpenList.RenderControl(myOutputWriter);
			Response.Write(myWriter.ToString());

			Response.End();
		}
		#endregion

		#region Web  Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.lbtnExcel.Click += new System.EventHandler(this.lbtnExcel_Click);
			this.grdZFOpenList.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdZFOpenList_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void grdZFOpenList_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{

				DataRow dr=((DataRowView)e.Item.DataItem).Row;
				// createtime is parsed with the current culture; a value that cannot be parsed
				// throws and stops the binding.
				DateTime title=DateTime.Parse(dr["createtime"].ToString());
				// Incremented before display, so the first row shows 1.
				NO++;
				Label labno= (Label)e.Item.FindControl("labNo");
				labno.Text=NO.ToString();
				Label labdate = (Label)e.Item.FindControl("labDate");
				labdate.Text= title.ToShortDateString();
				Label labcont= (Label)e.Item.FindControl("labPicNewsCount");
				
				    // Each count is keyed by a code and the row's date as a short date string, so
				    // the date format follows the server culture.
				    labcont.Text=daojk.GetCountByCode("picture",title.ToShortDateString());
				
				Count_Size=Count_Size+int.Parse(labcont.Text);
				Label lableditor= (Label)e.Item.FindControl("labMessagecount");
					lableditor.Text=  daojk.GetCountByCode("latestnews",title.ToShortDateString());
					MessageCount=MessageCount+int.Parse(lableditor.Text);
				
				Label labmodel= (Label)e.Item.FindControl("labZYBDCount");
				
					labmodel.Text=  daojk.GetCountByCode("impnews",title.ToShortDateString());
					ZYBDCount=ZYBDCount+int.Parse(labmodel.Text);
				
				Label labapprove= (Label)e.Item.FindControl("labSheQuCount");
				
					labapprove.Text= daojk.GetCountByCode("pickup",title.ToShortDateString());
					SheQuCount=SheQuCount+int.Parse(labapprove.Text);
				
				Label labsend= (Label)e.Item.FindControl("labQuYuCount");
				
					labsend.Text=daojk.GetCountByCode("viewair",title.ToShortDateString());
					QuYuCount=QuYuCount+int.Parse(labsend.Text);
				
				Label labrelease= (Label)e.Item.FindControl("labBMLFCount");
				
					labrelease.Text=daojk.GetCountByCode("tabloid",title.ToShortDateString());
					BMLFCount=BMLFCount+int.Parse(labrelease.Text);
				
				
				Label labdeldraft= (Label)e.Item.FindControl("labZTBDCount");
				
					// The special-topics column uses GetZTCountByCode instead of GetCountByCode.
					labdeldraft.Text=daojk.GetZTCountByCode("specialtopics",title.ToShortDateString());
					ZTBDCount=ZTBDCount+int.Parse(labdeldraft.Text);
				
			}
			// The footer comes after all item rows, so the totals are final; for example, picture
			// counts of 3 and 4 on two rows put 7 in cell 2.
			if(e.Item.ItemType == ListItemType.Footer)
			{
				((TableRow)(e.Item)).Cells[2].Text=Count_Size.ToString();
				((TableRow)(e.Item)).Cells[3].Text=MessageCount.ToString();
				((TableRow)(e.Item)).Cells[4].Text=ZYBDCount.ToString();
				((TableRow)(e.Item)).Cells[5].Text=SheQuCount.ToString();
				((TableRow)(e.Item)).Cells[6].Text=QuYuCount.ToString();
				((TableRow)(e.Item)).Cells[7].Text=BMLFCount.ToString();
				((TableRow)(e.Item)).Cells[8].Text=ZTBDCount.ToString();
			}

		}

	}
}
