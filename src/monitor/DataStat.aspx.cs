/*
 * Builds a per-department statistics table for a date range picked by the user and lets the table
 * be downloaded as an Excel file. Clicking butTongji binds the department list from
 * DAOWeb_Subject.GetAllDept to grdZFOpenList. For each item row, the ItemDataBound handler reads
 * the two date pickers, runs a series of counts for the row's dn through DAOWeb_JK and the
 * connected-work search, writes them into template labels and adds them to the contnt running
 * totals. The footer row then shows those totals. The DAO objects are page fields whose time and
 * status properties are set before the calls, and the search model lives in ViewState.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DataAccess;
using Lucene.Net.Analysis.Standard;
using System.Text;
using System.Globalization;
using System.IO;
using System.Configuration;
using System.Web.Security;
using Common;

namespace Admin.monitor
{
	/// <summary>
	/// The controls declared below are bound to the markup by their IDs, and SkinPath forwards to
	/// the Skin member inherited from ParentPage.
	/// </summary>
	public class DataStat : ParentPage
	{
		protected System.Web.UI.WebControls.LinkButton lbtnExcel;
		protected System.Web.UI.WebControls.DataGrid grdZFOpenList;
		protected System.Web.UI.WebControls.Label labmsg;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker dpBegin;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker dpEnd;
		protected System.Web.UI.WebControls.Button butTongji;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected string logintime_start="";
		protected string logintime_end="";
		/// <summary>
		/// A single DAOWeb_JK instance serves every row in a request, so its Start_Time, End_Time
		/// and Wo_Status are set right before the calls that use them.
		/// </summary>
		DataAccess.DAOWeb_JK daojk =new DataAccess.DAOWeb_JK();
		DataAccess.DAOWeb_TB_Info daoinfo = new DataAccess.DAOWeb_TB_Info();
		DataAccess.DAOWeb_TB_Title daotitle = new DataAccess.DAOWeb_TB_Title();
		DataAccess.DAOWeb_TB_CONNWORK daoWeb_ConnWork=new DataAccess.DAOWeb_TB_CONNWORK();
		/// <summary>
		/// Running totals, one per summed column, accumulated over item rows by
		/// grdZFOpenList_ItemDataBound and printed in the footer; each request gets a new page
		/// instance, so they start at zero.
		/// </summary>
		public int contnt1=0;
		public int contnt3=0;
		public int contnt4=0;
		public int contnt5=0;
		public int contnt6=0;
		public int contnt7=0;
		public int contnt8=0;
		public int contnt9=0;
		public int contnt10=0;
		public int contnt11=0;
		public int contnt12=0;
		public int contnt13=0;
		public int contnt14=0;
		public int contnt15=0;
		public int contnt16=0;
		public int contnt17=0;
		 private void Page_Load(object sender, System.EventArgs e)
		 {
			// Nothing is bound on first load; the grid stays empty until butTongji posts back with
			// the chosen dates.
			if(!IsPostBack)
			{
			}
		 }
		#region WebӦع㷽#
		protected string SkinPath
		{
			get {return Skin;}
			set { Skin=value; }
		}
		#endregion
		#region  
		/// <summary>
		/// Asks the organisation web service, at the URL in the OrgServiceUrlNew app setting, for
		/// the units below "1" and converts the returned XML into a DataSet; a missing setting
		/// makes ToString throw a NullReferenceException.
		/// </summary>
		private DataSet GetNEWDeptDs()
		{
				XmlDocument xmlDoc = new XmlDocument();
				obdeza.OrgService2.OrgService2 org = new obdeza.OrgService2.OrgService2();
				org.Url = System.Configuration.ConfigurationSettings.AppSettings["OrgServiceUrlNew"].ToString();

				xmlDoc.LoadXml(org.getLowerOrg("1",false).OuterXml);
				DataSet ds=PublicMethod.GetDsFromXml(xmlDoc.InnerXml);
				return ds;
		}
		/// <summary>
		/// Sets row-state and row filters on the first table's DefaultView and returns the same
		/// DataSet, so a grid bound to it sees only rows whose parentOrgDn is one of the four
		/// listed values, while the table itself keeps every row.
		/// </summary>
		private DataSet EditedDataView(DataSet ds)
		{
			DataView dsView=ds.Tables[0].DefaultView;
			dsView.RowStateFilter=DataViewRowState.Added|DataViewRowState.CurrentRows;
			dsView.RowFilter="parentOrgDn =192 or  parentOrgDn =193 or parentOrgDn =194 or parentOrgDn =195";
			return ds;
		}
		#endregion
		#region ʾ
		/// <summary>
		/// DataBind raises ItemDataBound once per department row and then once for the footer,
		/// which is where every count is computed.
		/// </summary>
		public void PageDataGrid()
		{
			DataAccess.DAOWeb_Subject dao=new DataAccess.DAOWeb_Subject();
			DataSet ds=dao.GetAllDept();
			this.grdZFOpenList.DataSource = ds;
			this.grdZFOpenList.DataBind();
		}
		#endregion
		#region Excelļ
		/// <summary>
		/// Replaces the page output with the grid's rendered HTML, sent as a GB2312-encoded .xls
		/// attachment; the grid is rendered as it stands in this request.
		/// </summary>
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

			// Response.End stops page processing so that no further page markup is appended to the
			// file.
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
			// InitializeComponent runs before base.OnInit so the Click, ItemDataBound and Load
			// handlers are attached before those events can fire.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.butTongji.Click += new EventHandler(this.butTongji_Click);		
			this.lbtnExcel.Click += new System.EventHandler(this.lbtnExcel_Click);
			this.grdZFOpenList.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdZFOpenList_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Only item rows and the footer are handled; header and separator rows pass through
		/// untouched.
		/// </summary>
		private void grdZFOpenList_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
					// The picker texts are passed on as typed strings; an empty picker becomes an
					// empty string in every dated count below.
					string begintime=dpBegin.Text;
					string endtime=dpEnd.Text;

					DataRow dr= ((DataRowView) e.Item.DataItem).Row;
					string dn=dr["dn"].ToString();

					Label lbbumendongtai = new Label();
					lbbumendongtai = (Label)e.Item.FindControl("DeptDongTai");
					daojk.Start_Time=begintime;
					daojk.End_Time=endtime;
					// Each count comes back as text and is parsed for the total; an empty or
					// non-numeric result makes int.Parse throw a FormatException, which aborts the
					// binding.
					lbbumendongtai.Text = daojk.GetDTCountByDept( dn);
					contnt1=contnt1+int.Parse(lbbumendongtai.Text);

					Label labtime= (Label)e.Item.FindControl("deptDTEditTime");
					// The edit time is only displayed and is not added to any total.
					labtime.Text=daojk.GetEtidTimeByDept(dn,"bumendongtai");

					Label lbzhaopian = (Label)e.Item.FindControl("photoEditTime");
					daojk.Start_Time=begintime;
					daojk.End_Time=endtime;
					lbzhaopian.Text = daojk.GetCountBYDeptID( dn);
					contnt3=contnt3+int.Parse(lbzhaopian.Text);

					Label lbfagui = new Label();
					lbfagui = (Label)e.Item.FindControl("FaLvFaGui");
					daojk.Start_Time=begintime;
					daojk.End_Time=endtime;
					lbfagui.Text = daojk.GetPolicyByDept(dn);
					contnt4=contnt4+int.Parse(lbfagui.Text);

					Label labbssxcount = (Label)e.Item.FindControl("labbssxcount");
					daojk.Start_Time=begintime;
					daojk.End_Time=endtime;
					labbssxcount.Text=daojk.GetBSSXCount(dn);
					contnt5=contnt5+int.Parse(labbssxcount.Text);					

					Label labbsbgcount = (Label)e.Item.FindControl("labbsbgcount");
					daojk.Start_Time=begintime;
					daojk.End_Time=endtime;
					labbsbgcount.Text=daojk.GetBSBGCount(dn);
					contnt6=contnt6+int.Parse(labbsbgcount.Text);

					Label greencount = (Label)e.Item.FindControl("GreenAlleywayCount");
					// Wo_Status is set to "5" here and never reset, so it stays "5" on daojk for
					// the later calls in this row and in every following row.
					daojk.Wo_Status="5";
					daojk.Start_Time=begintime;
					daojk.End_Time=endtime;
					greencount.Text = daojk.GetWorkCountByDept(dn);		
					contnt7=contnt7+int.Parse(greencount.Text);

					Label labgonggao = (Label)e.Item.FindControl("labgonggao");
					daojk.Start_Time=begintime;
					daojk.End_Time=endtime;
					// GetAllCount yields a value that is turned into text and then parsed back for
					// the running total.
					labgonggao.Text=daojk.GetAllCount("gonggaolei",dn).ToString();
					contnt8=contnt8+int.Parse(labgonggao.Text);

					Label labguihua = (Label)e.Item.FindControl("labguihua");
					daojk.Start_Time=begintime;
					daojk.End_Time=endtime;
					labguihua.Text= daojk.GetAllCount("guihualei",dn).ToString();
					contnt9=contnt9+int.Parse(labguihua.Text);

					Label labservice = (Label)e.Item.FindControl("labservice");
					daojk.Start_Time=begintime;
					daojk.End_Time=endtime;
					labservice.Text=daojk.GetAllCount("gongzhongfuwu",dn).ToString();
					contnt10=contnt10+int.Parse(labservice.Text);

					Label labgovfile = (Label)e.Item.FindControl("labgovfile");
					daoinfo.Dt_ID=dn;
					daojk.Start_Time=begintime;
					daojk.End_Time=endtime;
					labgovfile.Text=daojk.GetAllCount_file("xuhuizhengfuwenjian",dn).ToString();
					contnt11=contnt11+int.Parse(labgovfile.Text);

					Label labldxx = (Label)e.Item.FindControl("labldxxcount");
					// Each LDXX category is counted twice: once with status -1 inside the picked
					// dates, and once with status 0 and empty dates so the range is not applied.
					labldxx.Text=LDXX("LDXX",-1,dn,begintime,endtime);
					contnt12=contnt12+int.Parse(labldxx.Text);
					Label labldxxwhf = (Label)e.Item.FindControl("labldxxwhfcount");
					labldxxwhf.Text=LDXX("LDXX",0,dn,"","");
					contnt13=contnt13+int.Parse(labldxxwhf.Text);

					Label labdept = (Label)e.Item.FindControl("labdeptcount");
					labdept.Text=LDXX("BMXFSL",-1,dn,begintime,endtime);
					contnt14=contnt14+int.Parse(labdept.Text);

					Label labdeptwhf = (Label)e.Item.FindControl("labdeptwhfcount");
					labdeptwhf.Text=LDXX("BMXFSL",0,dn,"","");
					contnt15=contnt15+int.Parse(labdeptwhf.Text);

					Label labts = (Label)e.Item.FindControl("labtscount");
					labts.Text=LDXX("BMTSSL",-1,dn,begintime,endtime);
					contnt16=contnt16+int.Parse(labts.Text);
					Label labtswhf = (Label)e.Item.FindControl("labtswhfcount");
					labtswhf.Text=LDXX("BMTSSL",0,dn,"","");
					contnt17=contnt17+int.Parse(labtswhf.Text);
			}
			// The footer is bound after all item rows, so the contnt fields hold complete sums
			// here; cells 1 and 3 to 17 receive them by position.
			if (e.Item.ItemType==ListItemType.Footer)
			{
				((TableRow)e.Item).Cells[1].Text=contnt1.ToString();
				((TableRow)e.Item).Cells[3].Text=contnt3.ToString();
				((TableRow)e.Item).Cells[4].Text=contnt4.ToString();
				((TableRow)e.Item).Cells[5].Text=contnt5.ToString();
				((TableRow)e.Item).Cells[6].Text=contnt6.ToString();
				((TableRow)e.Item).Cells[7].Text=contnt7.ToString();
				((TableRow)e.Item).Cells[8].Text=contnt8.ToString();
				((TableRow)e.Item).Cells[9].Text=contnt9.ToString();
				((TableRow)e.Item).Cells[10].Text=contnt10.ToString();
				((TableRow)e.Item).Cells[11].Text=contnt11.ToString();
				((TableRow)e.Item).Cells[12].Text=contnt12.ToString();
				((TableRow)e.Item).Cells[13].Text=contnt13.ToString();
				((TableRow)e.Item).Cells[14].Text=contnt14.ToString();
				((TableRow)e.Item).Cells[15].Text=contnt15.ToString();
				((TableRow)e.Item).Cells[16].Text=contnt16.ToString();
				((TableRow)e.Item).Cells[17].Text=contnt17.ToString();
			}
		}
		/// <summary>
		/// Loads the category, status, department and date range into the ViewState-held search
		/// model, runs SelectViewByAdmin with 20 and 1, and returns the model's RecordCount as
		/// text. Example: LDXX("BMXFSL",0,dn,"","") counts status-0 records for dn with no date
		/// bounds.
		/// </summary>
		public string LDXX(string MailSortCode,decimal CW_STATUS,string dt_id,string begintime, string endtime)
		{
			// RecordCount is read only after the query, with IsGetRecordCount set on the same
			// search object that is passed in.
			search.IsGetRecordCount = true;
			search.MailSortCode = MailSortCode;
			search.CW_STATUS = CW_STATUS;
			search.commonWorkIDs = dt_id;
			search.CW_APPLYTIME.BeginDate = begintime;
			search.CW_APPLYTIME.EndDate = endtime;
			System.Data.DataSet ds=daoWeb_ConnWork.SelectViewByAdmin(20,1,search);
			return search.RecordCount.ToString();
		}


		/// <summary>
		/// Rebinding the grid is the only action; every count is recomputed during the bind from
		/// the current picker values.
		/// </summary>
		private void butTongji_Click(object sender, EventArgs e)
		{
			PageDataGrid();
		}


		/// <summary>
		/// Creates the search model on first access and keeps it in ViewState, so every LDXX call
		/// in a request shares one object and overwrites its fields; storing it this way requires
		/// the type to be serializable.
		/// </summary>
		private DataCommon.SearchModel.SearchConnwork search
		{
			get
			{
				// The first call stores a new instance, and later calls read it back as the same
				// reference during the request.
				if (this.ViewState["search"]==null)
				{
					DataCommon.SearchModel.SearchConnwork searchConnwork=new DataCommon.SearchModel.SearchConnwork();
					this.ViewState["search"] = searchConnwork;
					return searchConnwork;

				}
				else
				{
					return this.ViewState["search"] as DataCommon.SearchModel.SearchConnwork;
				}
			}

			set
			{
				this.ViewState["search"]= value;

			}
		}

	}
}
