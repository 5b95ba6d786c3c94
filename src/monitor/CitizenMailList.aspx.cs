/*
 * Builds a per-department table of citizen mail statistics and can export it as an Excel download.
 * Clicking the statistics button binds all departments. For each row the ItemDataBound handler
 * asks LDXX for nine counts, three mail categories each split into total, unanswered and answered.
 * It fills the row's labels and adds each count to a running total that the footer prints. LDXX
 * reuses one search object kept in ViewState and reads the count from it after the query; the
 * export renders the bound grid to HTML and sends it as an attachment.
 */
namespace Admin.monitor
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    using System.IO;
 
	public class CitizenMailList : ParentPage
	{
		#region 控件声明
		protected System.Web.UI.WebControls.LinkButton lbtnExcel;
		protected System.Web.UI.WebControls.DataGrid grdZFOpenList;
		protected System.Web.UI.WebControls.Label labmsg;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker dpBegin;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker dpEnd;
		protected System.Web.UI.WebControls.Button butTongji;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		#endregion

	
		
		protected string logintime_start="";
		protected string logintime_end="";
		
		private DataAccess.DAOWeb_JK daojk = new DataAccess.DAOWeb_JK();
		private DataAccess.DAOWeb_TB_Info daoinfo = new DataAccess.DAOWeb_TB_Info();
		private DataAccess.DAOWeb_TB_Title daotitle = new DataAccess.DAOWeb_TB_Title();
		private DataAccess.DAOWeb_TB_CONNWORK daoWeb_ConnWork= new DataAccess.DAOWeb_TB_CONNWORK();

		/// <summary>
		/// 需要页面皮肤
		/// </summary>
		protected string SkinPath
		{
			get
			{
				return Skin;
			}
			set
			{
				Skin=value;
			}
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				
			}
		}
        /// <summary>
        /// 获取新组织机构部门信息
        /// </summary>
        /// <returns></returns>
        private DataSet GetNEWDeptDs()
        {
            // Fetches the organisation list from the service at the OrgServiceUrlNew app setting,
            // asking for the organisations below "1", and converts the returned XML into a
            // DataSet.
            System.Xml.XmlDocument xmlDoc2 = new System.Xml.XmlDocument();
            mh.OrgService2.OrgService2 myOrgService2 = new mh.OrgService2.OrgService2();
            myOrgService2.Url = System.Configuration.ConfigurationSettings.AppSettings["OrgServiceUrlNew"].ToString();
            xmlDoc2.LoadXml(myOrgService2.getLowerOrg("1", false).OuterXml);
            DataSet dsXml = Common.PublicMethod.GetDsFromXml(xmlDoc2.InnerXml);
            return dsXml;
        }

		//形成只留下市直属单位信息集
        private DataSet EditedDataView(DataSet ds)
		{
			// The filter keeps only rows whose parentOrgDn is one of the four listed values; it is
			// set on the first table's DefaultView, and the DataSet itself is returned as is.
			DataView dv=ds.Tables [0].DefaultView;
			dv.RowStateFilter=DataViewRowState.CurrentRows;
            dv.RowFilter = "parentOrgDn =192 or  parentOrgDn =193 or parentOrgDn =194 or parentOrgDn =195";
			return ds;
		}


		/// <summary>
		/// Binding raises grdZFOpenList_ItemDataBound once per row, which is where all the counts
		/// are computed.
		/// </summary>
		public void PageDataGrid()
		{
			DataAccess.DAOWeb_Subject myDAOSubject = new DataAccess.DAOWeb_Subject();
            DataSet ds = myDAOSubject.GetAllDept();
			grdZFOpenList.DataSource=ds;
			grdZFOpenList.DataBind();
		}
		

		private void lbtnExcel_Click(object sender, System.EventArgs e)
		{
            // Clearing and buffering the response lets the grid's HTML replace the page output;
            // Response.End stops the page so nothing else is written after it.
            Response.Clear();
            Response.Buffer = true;
            Response.Charset = "GB2312";
            Response.AppendHeader("Content-Disposition", "attachment;filename=市民来信统计.xls");
            Response.ContentEncoding = System.Text.Encoding.GetEncoding("GB2312");
            Response.ContentType = "application/ms-excel";
            this.EnableViewState = false;
            // Only the grid is rendered, to a string, and written as GB2312 text that the browser
            // saves under an .xls name.
            System.Globalization.CultureInfo myCItrad = new System.Globalization.CultureInfo("ZH-CN", true);
            System.IO.StringWriter oStringWriter = new System.IO.StringWriter(myCItrad);
            System.Web.UI.HtmlTextWriter oHtmlTextWriter = new System.Web.UI.HtmlTextWriter(oStringWriter);
            this.grdZFOpenList.RenderControl(oHtmlTextWriter);
            Response.Write(oStringWriter.ToString());
            Response.End();   		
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
			this.butTongji.Click += new System.EventHandler(this.butTongji_Click);
			this.lbtnExcel.Click += new System.EventHandler(this.lbtnExcel_Click);
			this.grdZFOpenList.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdZFOpenList_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Running totals for the nine count columns, matching footer cells 1 to 9; they start at 0
		/// on each request because the page object is new each time, so they sum only rows bound in
		/// that request.
		/// </summary>
		public int contnt1=0;
		public int contnt2=0;
		public int contnt3=0;
		public int contnt4=0;
		public int contnt5=0;
		public int contnt6=0;
		public int contnt7=0;
		public int contnt8=0;
		public int contnt9=0;

		private void grdZFOpenList_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
			{
				// The date pickers' text is passed straight through as the date range, empty text
				// included.
				string stzt1=dpBegin.Text;
				string stzt2=dpEnd.Text;
 
				DataRow myDataRow = ((DataRowView) e.Item.DataItem).Row;
                string dt_id = myDataRow["dn"].ToString();
				//留言信箱来信数
				Label labldxxcount = (Label)e.Item.FindControl("labldxxcount");
				// Status -1 asks for all mails of the category in the date range, 0 for the
				// unanswered ones, 1 for the answered ones.
				labldxxcount.Text=LDXX("LDXX",-1,dt_id,stzt1,stzt2);
				// int.Parse succeeds because LDXX returns an int's ToString.
				contnt1+=int.Parse(labldxxcount.Text);

				//留言信箱未回复数
				Label labldxxwhfcount = (Label)e.Item.FindControl("labldxxwhfcount");
				// Unanswered counts are queried with empty dates instead of the picker range.
				labldxxwhfcount.Text=LDXX("LDXX",0,dt_id,"","");
				contnt2+=int.Parse(labldxxwhfcount.Text);
				//留言信箱已回复数
				Label labldxxyhfcount = (Label)e.Item.FindControl("labldxxyhfcount");
				labldxxyhfcount.Text=LDXX("LDXX",1,dt_id,stzt1,stzt2);
				contnt3+=int.Parse(labldxxyhfcount.Text);


				//便民电话数
				Label labdeptcount = (Label)e.Item.FindControl("labdeptcount");
				labdeptcount.Text=LDXX("BMXFSL",-1,dt_id,stzt1,stzt2);
				contnt4+=int.Parse(labdeptcount.Text);

				//便民电话未回复数
				Label labdeptwhfcount = (Label)e.Item.FindControl("labdeptwhfcount");
				labdeptwhfcount.Text=LDXX("BMXFSL",0,dt_id,"","");
				contnt5+=int.Parse(labdeptwhfcount.Text);

				//便民电话已回复数
				Label labdeptyhfcount = (Label)e.Item.FindControl("labdeptyhfcount");
				labdeptyhfcount.Text=LDXX("BMXFSL",1,dt_id,stzt1,stzt2);
				contnt6+=int.Parse(labdeptyhfcount.Text);

				//投诉电话
				Label labtscount = (Label)e.Item.FindControl("labtscount");
				labtscount.Text=LDXX("BMTSSL",-1,dt_id,stzt1,stzt2);
				contnt7+=int.Parse(labtscount.Text);

				//投诉电话未回复数
				Label labtswhfcount = (Label)e.Item.FindControl("labtswhfcount");
				labtswhfcount.Text=LDXX("BMTSSL",0,dt_id,"","");
				contnt8+=int.Parse(labtswhfcount.Text);

				//投诉电话已回复数
				Label labtsyhfcount = (Label)e.Item.FindControl("labtsyhfcount");
				labtsyhfcount.Text=LDXX("BMTSSL",1,dt_id,stzt1,stzt2);
				contnt9+=int.Parse(labtsyhfcount.Text);
			}

			

			// The footer is bound after all rows, so the totals are complete here; cell 0 is left
			// to the markup.
			if(e.Item.ItemType == ListItemType.Footer)
			{
				e.Item.Cells[1].Text=contnt1.ToString();
				e.Item.Cells[2].Text=contnt2.ToString();
				e.Item.Cells[3].Text=contnt3.ToString();
				e.Item.Cells[4].Text=contnt4.ToString();
				e.Item.Cells[5].Text=contnt5.ToString();
				e.Item.Cells[6].Text=contnt6.ToString();
				e.Item.Cells[7].Text=contnt7.ToString();
				e.Item.Cells[8].Text=contnt8.ToString();
				e.Item.Cells[9].Text=contnt9.ToString();
			}
		}

		/// <summary>
		/// Created on first use and stored in ViewState, so the same object is reused across all
		/// LDXX calls and kept across postbacks; as a ViewState value its type must be
		/// serializable.
		/// </summary>
		private DataCommon.SearchModel.SearchConnwork search
		{
			get
			{
				if (this.ViewState["search"] == null)
				{
					DataCommon.SearchModel.SearchConnwork CSearch=new DataCommon.SearchModel.SearchConnwork();
					this.ViewState["search"]=CSearch;
					return CSearch;
				}
				else return this.ViewState["search"] as DataCommon.SearchModel.SearchConnwork;
			}
			set
			{
				this.ViewState["search"] = value;
			}
		}

		/// <summary>
		/// Sets the six search fields below on every call so none carry over from the previous row
		/// or category, asks SelectViewByAdmin for page 1 with 20 rows, ignores the returned rows
		/// and returns search.RecordCount, read from the search object after the call, as a string.
		/// </summary>
		public string LDXX(string MailSortCode,decimal CW_STATUS,string dt_id,string begintime,string endtime)
		{
			search.IsGetRecordCount=true;
			search.MailSortCode=MailSortCode;
			search.CW_STATUS=CW_STATUS;
			search.commonWorkIDs = dt_id;
			search.CW_APPLYTIME.BeginDate=begintime;
			search.CW_APPLYTIME.EndDate=endtime;

			DataSet ds = daoWeb_ConnWork.SelectViewByAdmin(20,1,search);
			return search.RecordCount.ToString();
		}

		private void butTongji_Click(object sender, System.EventArgs e)
		{
			PageDataGrid();
		}
	}
}
