/*
 * Shows one visit-statistics view by loading a user control into the _tdMain cell, chosen by the
 * Action request value. No Action, or tj_main, loads tj_main1.ascx. Every other recognised value
 * loads the .ascx of the same name, and an unrecognised value loads nothing.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace Admin.CounterInfo
{
	/// <summary>
	/// 网站访问统计页面CountPage 的摘要说明。
	/// </summary>
	public class CountPage : ParentPage
	{
        #region 属性
        protected string SkinPath
        {
            get { return base.Skin; }
            set { base.Skin = value; }
        }

        #endregion
        public head Head1;
		protected System.Web.UI.HtmlControls.HtmlTableCell _tdMain;
	

		/// <summary>
		/// The control is added on every request, postbacks included, because controls created in
		/// code must be re-added each time to keep their events and state. Request["Action"] also
		/// searches form, cookie and server variables, not just the query string.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (Request["Action"]==null || Request["Action"]=="tj_main")
				_tdMain.Controls.Add(LoadControl("tj_main1.ascx")); 
			else if (Request["Action"]=="tj_all")
				_tdMain.Controls.Add(LoadControl("tj_all.ascx")); 
			else if (Request["Action"]=="tj_hour")
				_tdMain.Controls.Add(LoadControl("tj_hour.ascx")); 
			else if (Request["Action"]=="tj_day")
				_tdMain.Controls.Add(LoadControl("tj_day.ascx")); 
			else if (Request["Action"]=="tj_week")
				_tdMain.Controls.Add(LoadControl("tj_week.ascx")); 
			else if (Request["Action"]=="tj_month")
				_tdMain.Controls.Add(LoadControl("tj_month.ascx")); 
			else if (Request["Action"]=="tj_come")
				_tdMain.Controls.Add(LoadControl("tj_come.ascx")); 
			else if (Request["Action"]=="tj_page")
				_tdMain.Controls.Add(LoadControl("tj_page.ascx")); 
			else if (Request["Action"]=="tj_ip")
				_tdMain.Controls.Add(LoadControl("tj_ip.ascx")); 
			else if (Request["Action"]=="tj_soft")
				_tdMain.Controls.Add(LoadControl("tj_soft.ascx")); 
			else if (Request["Action"]=="tj_where")
				_tdMain.Controls.Add(LoadControl("tj_where.ascx")); 
			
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
