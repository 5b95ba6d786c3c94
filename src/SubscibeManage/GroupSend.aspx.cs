/*
 * Sends mail to subscribers once when the page is first requested and writes a success notice. The
 * two buttons run the mail or SMS send again through the same data-access instance. The send log
 * grid is filled one page at a time by PageDataGrid when the pager changes. Its row handler turns
 * the stored send-type and result codes into readable text and looks up each content title.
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
	/// GroupSend 的摘要说明。
	/// </summary>
	public class GroupSend : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.WebControls.DataGrid grdsubscibeLog;
		/// <summary>
		/// Created fresh with each page instance, so each request gets its own instance, shared by
		/// the load and button handlers.
		/// </summary>
		DataAccess.DAOWeb_SendInfo daoWeb_sendInfo=new DataAccess.DAOWeb_SendInfo();
		protected System.Web.UI.WebControls.Button SendEmail;
		protected System.Web.UI.WebControls.Button SendMobile;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
	

		private void Page_Load(object sender, System.EventArgs e)
		{
			// A button postback skips this block, so a click on SendMobile runs only the SMS send
			// and not the mail send as well.
			if(!Page.IsPostBack)
			{
				daoWeb_sendInfo.SendMail();
				Response.Write("<br><br><br><center>信息群发成功！<br><br><br>");
			}
		}
		
		public void GridDataBinder()
		{
			DataAccess.DAOWeb_subscibeLog daowebsubscibe=new DataAccess.DAOWeb_subscibeLog();
			DataSet ds=new DataSet();
			ds=daowebsubscibe.SelectALLSubscibeLog();
			grdsubscibeLog.DataSource= ds;
			grdsubscibeLog.DataBind();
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
			this.SendEmail.Click += new System.EventHandler(this.SendEmail_Click);
			this.SendMobile.Click += new System.EventHandler(this.SendMobile_Click);
			this.grdsubscibeLog.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdsubscibeLog_ItemDataBound);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		private void SendEmail_Click(object sender, System.EventArgs e)
		{
			daoWeb_sendInfo.SendMail();

			
		}

		private void SendMobile_Click(object sender, System.EventArgs e)
		{
			daoWeb_sendInfo.SendSms();



		}

		private void grdsubscibeLog_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Header, footer and pager rows have no DataRowView behind them, so only data rows are
			// handled.
			if (e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.AlternatingItem)
			{
				DataRow row = ((System.Data.DataRowView)e.Item.DataItem).Row;
				// Column 2 of the log row is the content ID used to fetch the content record.
				int idtwo=System.Convert.ToInt32(row.ItemArray[2]);
						
				DataAccess.DAOWeb_Content daoWeb_Content=new DataAccess.DAOWeb_Content();
				DataSet ds=new DataSet();
				ds=daoWeb_Content.GetContentBycontentID(idtwo);
				Label lblContentTitle =(e.Item.FindControl("ContentTitle") as Label);
				// With no matching content the title label keeps its markup text; otherwise column
				// 1 of the content row is shown as the title.
				if(ds.Tables[0].Rows.Count!=0)
					lblContentTitle.Text=ds.Tables[0].Rows[0].ItemArray[1].ToString();
				
				Label lblSendType =(e.Item.FindControl("SendType") as Label);
				Label lblIsSend=(e.Item.FindControl("IsSend") as Label);
				
				string SendType=row.ItemArray[6].ToString();
				string istosend=row.ItemArray[7].ToString();
							
				// "1" shows mail, "2" shows SMS, and any other code shows an empty label.
				if(SendType=="1")
					lblSendType.Text="邮件";
				else if(SendType=="2")
					lblSendType.Text="手机短信";
				else
					lblSendType.Text="";		

				// Only "0" counts as failed; any other value, including an empty one, shows
				// success.
				if(istosend=="0")
					lblIsSend.Text="未成功";
				else
					lblIsSend.Text="已成功";
						
			}
		}

		public void PageDataGrid()
		{
			DataAccess.DAOWeb_subscibeLog daowebsubscibeLogN=new DataAccess.DAOWeb_subscibeLog();
			// The pager index starts at 0 and the data layer's page number at 1, so index 0 asks
			// for page 1.
			DataSet dsn=daowebsubscibeLogN.pagination(TPager1.PageSize,TPager1.CurrentPageIndex+1);
			DataSet ds=daowebsubscibeLogN.SelectALLSubscibeLog();
			if(dsn==null || dsn.Tables[0].Rows.Count==0)
				Msg.Visible=true;
			else
				Msg.Visible=false;
			grdsubscibeLog.DataSource=dsn;
			grdsubscibeLog.DataBind();
			// The pager total is the full log row count, so 45 rows with a page size of 20 gives
			// three pages.
			if(ds!=null && ds.Tables[0].Rows.Count>0){
				TPager1.RecordCount = ds.Tables[0].Rows.Count;
			}
			else
			{
				TPager1.RecordCount=0;
			}
		}
		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			PageDataGrid();
		}
	}
}
