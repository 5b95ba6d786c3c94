/*
 * Fills an admin home view with a grid of new content and a grid of visit statistics. Page_Load
 * gives ContentStat the WebUrl setting before its first query. It then picks one of three
 * statistics queries from the statId query value and records the chosen number in the statValue
 * hidden field.
 */
using System;
using System.Data;
using Common;

namespace obdeza.admin.skin.skin1
{
	/// <summary>
	/// Main 的摘要说明。
	/// </summary>
	public class main1 : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid dgLatestContent;
		protected System.Web.UI.WebControls.DataGrid dgStat;
		protected System.Web.UI.HtmlControls.HtmlInputHidden statValue;
		private ContentStat contentStat=new ContentStat();

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(IsPostBack)
				return;
			// This runs outside the try block, so a missing WebUrl setting makes the page fail.
			contentStat.WebUrl=System.Configuration.ConfigurationSettings.AppSettings["WebUrl"].ToString();
			//statistics for  new  content
			DataSet dstemp=contentStat.SelectForIndex();
			dgLatestContent.DataSource=dstemp;
			dgLatestContent.DataBind();

			try
			{
				string statId= Request.QueryString["statId"];

				// Convert.ToInt32 turns a missing statId (null) into 0, which shows the current
				// month. An unlisted number such as 5 falls to default. Text such as "x" throws
				// into the catch, which binds the current month but leaves statValue unset.
				switch(Convert.ToInt32(statId))
				{
					case 0:
						BindCurrentMonth();
						statValue.Value=0.ToString();
						break;
					case 1:
						BindLastMonth();
						statValue.Value=1.ToString();
						break;
					case 2:
						BindHistorical();
						statValue.Value=2.ToString();
						break;
					default:
						BindCurrentMonth();
						statValue.Value=0.ToString();
						break;
				}		
			}
			catch(Exception)
			{
				BindCurrentMonth();
			}

		}
		//绑定现在访问结果按钮
		private void BindCurrentMonth()
		{
			DataSet ds=contentStat.SelectCurrentMonthTopTen();
			dgStat.DataSource=ds;
			dgStat.DataBind();
		}
		//绑定上个月访问结果按钮
		private void BindLastMonth()
		{
			
			DataSet ds=contentStat.SelectLastMonthTopTen();
			dgStat.DataSource=ds;
			dgStat.DataBind();
			
		}
		//绑定历史访问结果按钮	
		private void BindHistorical()
		{
			DataSet ds=contentStat.SelectHistoricalTopTen();
			dgStat.DataSource=ds;
			dgStat.DataBind();
			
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
			this.dgLatestContent.SelectedIndexChanged += new System.EventHandler(this.dgLatestContent_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void dgLatestContent_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}
	}
}
