/*
 * Shows per-department content counts for a date range and can export the grid as an Excel
 * download. On the first request, Page_Load reads the range from the StartTime and EndTime session
 * values, defaulting each to today's short date, and stores it on the shared DAOWeb_JK object. It
 * shows the range in labmsg and then binds the department list. As each row binds, the handler
 * asks that object for two counts, writes them into the row's labels and adds them to running
 * totals. The footer binds last and displays those totals.
 */
using System; 
using System.Configuration; 
using System.Data; 
using System.Web; 
using System.Web.UI; 
using System.Web.UI.WebControls; 
using System.Web.UI.HtmlControls; 
using System.IO; 
using System.Text; 


	namespace Admin.monitor
	{
		/// <summary>
		/// ZfOpenList 的摘要说明。
		/// </summary>
		public class ZfOpenList : ParentPage
		{
			protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
			protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
			protected System.Web.UI.WebControls.LinkButton lbtnExcel;
			protected System.Web.UI.WebControls.HyperLink HyperLink1;
			protected System.Web.UI.WebControls.DataGrid grdZFOpenList;
			protected System.Web.UI.WebControls.Label labmsg;

			protected string logintime_start="";
			protected string logintime_end="";
			/// <summary>
			/// Holds the date range set in Page_Load and is queried for every row during binding,
			/// so the range must be set before PageDataGrid.
			/// </summary>
			DataAccess.DAOWeb_JK daojk = new DataAccess.DAOWeb_JK();
			protected String SkinPath {
				get{
					return Skin;
				}
				set{
					Skin = value;
				}
			}

			/// <summary>
			/// Running totals are filled during item binding and read by the footer. They start at
			/// 0 on each request because each request gets a new page object.
			/// </summary>
			protected int content_CountSize_Size=0;
			protected int content_Count_Size=0;
			
			
			private void Page_Load(object sender, System.EventArgs e)
			{
				if(!IsPostBack)
				{
					if(Session["StartTime"]!=null)
						daojk.Start_Time=Session["StartTime"].ToString();
					else
						daojk.Start_Time=System.DateTime.Now.ToShortDateString();
					if(Session["EndTime"]!=null)
						daojk.End_Time=Session["EndTime"].ToString();
					else
						daojk.End_Time=System.DateTime.Now.ToShortDateString();
	
					labmsg.Text="("+daojk.Start_Time+"至"+daojk.End_Time+")";
					
					PageDataGrid();
				}
			}
			/// <summary>
			/// Calls getLowerOrg("1", false) on the org service at the URL in the OrgServiceUrlNew
			/// app setting and turns the returned XML into a DataSet.
			/// </summary>
			System.Data.DataSet GetNEWDeptDs()
			{
				System.Xml.XmlDocument xmlDoc=new System.Xml.XmlDocument();
				obdeza.OrgService2.OrgService2 orgService=new obdeza.OrgService2.OrgService2();
				orgService.Url = System.Configuration.ConfigurationSettings.AppSettings["OrgServiceUrlNew"].ToString();
				xmlDoc.LoadXml( orgService.getLowerOrg("1",false).OuterXml);
				System.Data.DataSet ds=Common.PublicMethod.GetDsFromXml(xmlDoc.InnerXml);
				return ds;
			}
			/// <summary>
			/// Filters the first table's DefaultView to four parentOrgDn values and returns the
			/// same DataSet. Binding that DataSet goes through the view and shows only those rows,
			/// while Rows still holds them all.
			/// </summary>
			System.Data.DataSet EditedDataView(System.Data.DataSet ds)
			{
				System.Data.DataView dv=ds.Tables[0].DefaultView;
				dv.RowStateFilter=DataViewRowState.CurrentRows;
				dv.RowFilter="parentOrgDn =192 or  parentOrgDn =193 or parentOrgDn =194 or parentOrgDn =195";
				return ds;
			}
			
			public void PageDataGrid()
			{
				DataAccess.DAOWeb_Subject dao=new DataAccess.DAOWeb_Subject();
				// Each returned row needs a dn column, which is read during item binding.
				System.Data.DataSet FilledDS=dao.GetAllDept();
				grdZFOpenList.DataSource=FilledDS;
				grdZFOpenList.DataBind();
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
				this.grdZFOpenList.ItemDataBound += new DataGridItemEventHandler(grdZFOpenList_ItemDataBound);
				this.Load += new System.EventHandler(this.Page_Load);

			}
			#endregion
			private void grdZFOpenList_ItemDataBound(object sender,DataGridItemEventArgs e)
			{
				if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
				{
					DataRow dr =((DataRowView)e.Item.DataItem).Row;	
					string dept_code = dr["dn"].ToString();
					Label Content_CountSizeLabel = new Label();
					Content_CountSizeLabel = (Label)e.Item.FindControl("Content_CountSize");
					Content_CountSizeLabel.Text = daojk.GetContent_CountSize(dept_code);
					// int.Parse needs a plain integer string: "12" adds 12 to the total, while an
					// empty string throws FormatException.
					content_CountSize_Size +=  int.Parse(Content_CountSizeLabel.Text);

					Label Content_CountLabel = new Label();
					Content_CountLabel = (Label)e.Item.FindControl("Content_Count");
					Content_CountLabel.Text = daojk.GetContent_Count(dept_code);
					content_Count_Size +=  int.Parse(Content_CountLabel.Text);
				}
				// The footer binds after every item row, so both totals are final here. Cell 4
				// shows the Content_Count total and cell 5 the Content_CountSize total.
				if(e.Item.ItemType == ListItemType.Footer)
				{
					Label labdn=
						e.Item.Cells[4].FindControl("labContent_count_size") as Label;
					Label labcc= 
						e.Item.Cells[5].FindControl("labContent_countsize_size") as Label;
					labcc.Text = content_CountSize_Size.ToString();
					labdn.Text = content_Count_Size.ToString();
				}
			}

			/// <summary>
			/// Sends the rendered grid as an attachment labelled as an Excel file in GB2312. Clear
			/// drops anything already buffered, and Response.End stops the rest of the page from
			/// rendering into the file.
			/// </summary>
			private void lbtnExcel_Click(object sender, System.EventArgs e)
			{
				Response.Clear();
				Response.Buffer = true;
				Response.Charset = "GB2312";
				Response.AppendHeader("Content-Disposition","attachment;filename=FileName.xls");//默认名
				Response.ContentEncoding = System.Text.Encoding.GetEncoding("GB2312");
				Response.ContentType = "application/ms-excel"; //IE Plugin
				
				this.EnableViewState = false;
				System.Globalization.CultureInfo myCultureInfo = new System.Globalization.CultureInfo("ZH-CN",true);
				System.IO.StringWriter stringWrite = new System.IO.StringWriter(myCultureInfo); 
				HtmlTextWriter htmlWrite = new HtmlTextWriter(stringWrite);				
				// Renders only the grid. On this postback no new query runs, so the rows come from
				// the grid's view state.
				grdZFOpenList.RenderControl(htmlWrite);
				Response.Write(stringWrite.ToString());
				Response.End(); 
			}
		}
	}
