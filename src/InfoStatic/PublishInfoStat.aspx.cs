/*
 * Shows a grid of submission statistics for a date range. On the first request Page_Load reads
 * StartDateTime and EndDateTime from the query string, falling back to one month ago and today. It
 * stores them in hidden inputs, builds the title and binds; postbacks do nothing. DataGridBind
 * fetches the rows through Busi_InfoStatic and shows Msg instead of binding when none come back.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Common;
namespace Admin.InfoStatic
{
	/// <summary>
	/// PublishinfoStat 的摘要说明。
	/// </summary>
	public class PublishinfoStat : ParentPage
	{
		protected System.Web.UI.HtmlControls.HtmlInputHidden StartDateTime;
		protected System.Web.UI.HtmlControls.HtmlInputHidden EndDateTime;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label Msg;
		#region 界面属性
		protected string SkinPath
		{
			get
			{
				return Skin;
			}
			set
			{
				Skin = value;
			}
		}
		protected string _Title;
		public string Title
		{
			get
			{
				return _Title;
			}
			set
			{
				_Title = value;
			}
		}
		#endregion
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				// A blank or whitespace-only value counts as missing. The defaults come from
				// ToShortDateString, so their format follows the server culture, and AddMonths
				// uses the last day of the earlier month when the current day does not exist in
				// it.
				if(Request.QueryString["StartDateTime"] == null || Request.QueryString["StartDateTime"].ToString().Trim() == "")
					StartDateTime.Value = DateTime.Now.AddMonths(-1).ToShortDateString();
				else
					StartDateTime.Value = Request.QueryString["StartDateTime"].ToString();
				if(Request.QueryString["EndDateTime"] == null || Request.QueryString["EndDateTime"].ToString().Trim() == "")
					EndDateTime.Value = DateTime.Now.ToShortDateString();
				else
					EndDateTime.Value = Request.QueryString["EndDateTime"].ToString();
				Title = "信息报送积分统计 " + StartDateTime.Value + " 至 " + EndDateTime.Value;
				DataGridBind();
			}
		}
		//获得数据
		public DataSet GetPublishInfoData(string startdatetime,string enddatetime)
		{
			Busi_InfoStatic bll = new Busi_InfoStatic();
			DataSet ds = bll.GetPublishInfoStat(startdatetime,enddatetime);
			return ds;
		}
		//绑定数据
		public void DataGridBind()
		{
			DataSet ds = GetPublishInfoData(StartDateTime.Value, EndDateTime.Value);
			// When the result is empty the grid is not rebound, so only Msg signals that no rows
			// matched.
			if(ds ==null || ds.Tables[0].Rows.Count == 0)
			{
				Msg.Visible = true;
			}
			else
			{
				Msg.Visible = false;
				DataGrid1.DataSource = ds;
				DataGrid1.DataBind();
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
