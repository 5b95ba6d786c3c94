/*
 * Shows one grid row per department, with counts for each department, for a date range passed from
 * TimeQuery through Session["StartTime"] and Session["EndTime"]. Page_Load copies the range into
 * daojk, shows it as a caption and binds the department list. The grid's ItemDataBound handler
 * then fills each row's labels by querying daojk and by three record counts obtained through LDXX.
 * LDXX works through a single search object kept in ViewState. The Excel link renders the grid as
 * it stands and sends it as a download.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml;
using System.Configuration;
using System.IO;
using System.Text;
using DataAccess;
using DataCommon;
using System.Globalization;
namespace Admin.monitor
{
	/// <summary>
	/// WeekList 的摘要说明。
	/// </summary>
	public class WeekList : ParentPage
	{
		#region Private Elements
		private DataAccess.DAOWeb_JK daojk = new DAOWeb_JK();
        private DataAccess.DAOWeb_TB_CONNWORK daoWeb_ConnWork = new DataAccess.DAOWeb_TB_CONNWORK();

		protected int content_CountSize_Size;
		protected int content_Count_Size;
		Common.PublicMethod pm=new Common.PublicMethod();


		/// <summary>
		/// Counts for one row. Each bound row overwrites them, so after binding they hold the
		/// values of the last row.
		/// </summary>
		public int iLDXX=0;
		public int iBMXFSL=0;
		public int iBMTSSL=0;
		private DataAccess.DAOWeb_Subject daosubject = new DAOWeb_Subject();


		
		#endregion

		#region Other Functions

		
		protected string logintime_start="";
		protected string logintime_end="";

        protected System.Web.UI.WebControls.LinkButton lbtnExcel;
        protected System.Web.UI.WebControls.HyperLink HyperLink1;

		protected string SkinPath
		{
			set{Skin=value;}
			get{ return Skin;}
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				// Runs only on first load, and only when a non-empty start time was passed in;
				// otherwise the grid stays unbound. EndTime is read on the expectation that it was
				// set together with StartTime, as TimeQuery does.
				if(Session["StartTime"] != null && Session["StartTime"].ToString() != "")
				{	
					// The dates are set on daojk before PageDataGrid, so they are already in place
					// when ItemDataBound queries daojk for each row.
					daojk.Start_Time = Session["StartTime"].ToString();
					daojk.End_Time= Session["EndTime"].ToString();
					logintime_start = daojk.Start_Time;
					logintime_end= daojk.End_Time;
					// The dates come from form input and are HTML-encoded before being put into
					// the label text.
					labmsg.Text = "(" + HttpUtility.HtmlEncode(daojk.Start_Time) + "至" + HttpUtility.HtmlEncode(daojk.End_Time) +")";
					PageDataGrid();
                    // The keys are cleared after binding, so a refresh or a later visit without a
                    // new query shows an empty page.
                    Session["StartTime"] =null;
                    Session["EndTime"]=null;
				}
			}
		}
        private DataSet GetNEWDeptDs()
        {
            // Fetches the organisation list from a web service whose URL comes from the
            // OrgServiceUrlNew app setting. The returned XML node is loaded into an XmlDocument
            // and its XML is converted into a DataSet.
            XmlDocument xd = new XmlDocument();
            obdeza.OrgService2.OrgService2 os = new obdeza.OrgService2.OrgService2();
            os.Url = System.Configuration.ConfigurationSettings.AppSettings["OrgServiceUrlNew"].ToString();
            xd.LoadXml(os.getLowerOrg("1", false).OuterXml);
            
            DataSet ds = Common.PublicMethod.GetDsFromXml(xd.InnerXml);
           
            return ds;
        }
        private DataSet EditedDataView(DataSet ds)
        {
            // The filter is set on the first table's DefaultView. The DataSet itself is returned
            // with its rows unchanged.
            DataView dv = ds.Tables[0].DefaultView;
            dv.RowStateFilter = System.Data.DataViewRowState.CurrentRows;
            dv.RowFilter = "parentOrgDn =192 or  parentOrgDn =193 or parentOrgDn =194 or parentOrgDn =195";
            return ds;
        }
        public void PageDataGrid()
        {
            // No dates are passed here; the department rows come from GetAllDept alone.
            DataSet dsp = daosubject.GetAllDept();
            grdZFOpenList.DataSource = dsp;
            grdZFOpenList.DataBind();
        }
        private void lbtnExcel_Click(object sender, System.EventArgs e)
        {
            // Clears anything already buffered so the download contains only the rendered grid.
            Response.Clear();
            //设置该页无缓冲   
            Response.Buffer = true;
            //设置输出流为简体中文   
            Response.Charset = "GB2312";
            //定义输出文件名   
            Response.AppendHeader("Content-Disposition", "attachment;filename=FileName.xls");
            Response.ContentEncoding = System.Text.Encoding.GetEncoding("GB2312");
            //设置输出格式。   
            Response.ContentType = "application/ms-excel";
            this.EnableViewState = false;
            // The StringWriter uses the zh-CN culture for any culture-sensitive formatting during
            // rendering.
            System.Globalization.CultureInfo myCItrad = new System.Globalization.CultureInfo("ZH-CN", true);
            System.IO.StringWriter tw = new System.IO.StringWriter(myCItrad);
            //HTML 编写
            System.Web.UI.HtmlTextWriter hw = new System.Web.UI.HtmlTextWriter(tw);
            // Renders the grid as it was restored on this postback; nothing is rebound first.
            grdZFOpenList.RenderControl(hw);
            //写出内容。   
            Response.Write(tw.ToString());
            // Response.End stops the page here, so no further page markup follows the grid in the
            // file.
            Response.End();
        }


		#endregion
        #region Web 窗体设计器生成的代码
        protected Label labmsg;
        protected DataGrid grdZFOpenList;
        protected HtmlInputHidden Subject_ID;
        protected HtmlInputHidden Subject_Name;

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
            this.grdZFOpenList.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdZFOpenList_ItemDataBound);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        private void grdZFOpenList_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Header, footer and separator items are skipped, because only data rows carry a
            // DataRowView.
            if (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item || e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem)
            {
                DataRow dr = ((DataRowView)e.Item.DataItem).Row;

                // The department key is the row's dn column, and it is passed to every lookup
                // below.
                string deptId = dr["dn"].ToString();
                Label DeptDTCount = new Label();
                DeptDTCount = (Label)e.Item.FindControl("DeptDTCount");
                DeptDTCount.Text = daojk.GetDTCountByDept(deptId);

                Label DeptWHTime = (Label)e.Item.FindControl("DeptWHTime");
                DeptWHTime.Text = daojk.GetEtidTimeByDept(deptId,"bumendongtai");

                Label Content_CountSize = new Label();
                Content_CountSize = (Label)e.Item.FindControl("Content_CountSize");
                // Each count uses status 0 and empty begin and end dates, so none of the three is
                // limited by the chosen range. The three are summed: 4 + 1 + 2 gives 7 in
                // Content_CountSize. int.Parse expects LDXX to return plain integer text.
                iLDXX=int.Parse(LDXX("LDXX",(decimal)0.00,deptId,"",""));
                iBMXFSL=int.Parse(LDXX("BMXFSL",(decimal)0.00,deptId,"",""));
                iBMTSSL=int.Parse(LDXX("BMTSSL",(decimal)0.00,deptId,"",""));
               content_Count_Size= iLDXX+iBMXFSL+iBMTSSL;
                Content_CountSize.Text =content_Count_Size.ToString();
            }
        }
     		public string LDXX(string MailSortCode, decimal CW_STATUS,string dt_id,string begintime,string endtime)
		{
            // With IsGetRecordCount set, the rows returned for page 1 (page size 20) are not used.
            // The result is read back from search.RecordCount after the call.
            search.IsGetRecordCount = true;
			search.MailSortCode = MailSortCode;
			search.CW_STATUS = CW_STATUS;
			search.commonWorkIDs = dt_id;
			search.CW_APPLYTIME.BeginDate = begintime;
			search.CW_APPLYTIME.EndDate = endtime;
            DataSet dsp = daoWeb_ConnWork.SelectViewByAdmin(20, 1, search);

			return search.RecordCount.ToString();
			
		}


        #region
        private DataCommon.SearchModel.SearchConnwork search
        {
            get
            {
                // The search object is created on first use and stored in ViewState, so later LDXX
                // calls in the request and on postbacks reuse it. Each call overwrites every field
                // it sets. ViewState can only hold serializable objects.
                if (this.ViewState["search"] == null)
                {
                    DataCommon.SearchModel.SearchConnwork newSearch = new DataCommon.SearchModel.SearchConnwork();
                    this.ViewState["search"] = newSearch;

                    return newSearch;
                }
                else
                    return this.ViewState["search"] as DataCommon.SearchModel.SearchConnwork;
            }
            set
            {
                this.ViewState["search"] = value;
            }
        }

        #endregion
    }
	}
