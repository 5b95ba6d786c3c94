/*
 * Sets up the info-management page header: on the first request it reads the Module and Menu query
 * values, using an empty string for each one that is missing, and passes them to the head control
 * to set its title.
 */
using System;using System.Collections;using System.ComponentModel;using System.Data;using System.Drawing;using System.Web;using System.Web.SessionState;using System.Web.UI;using System.Web.UI.WebControls;using System.Web.UI.HtmlControls;using System.Configuration;

namespace Admin.InfoMrg
{
	public class InfoAdmin : ParentPage
	{
		public head Head1;

		/// <summary>
		/// Both accessors map straight onto the base page's Skin, so setting SkinPath changes Skin
		/// for the whole page.
		/// </summary>
		protected string SkinPath
		{
			set
			{
				Skin = value;
			}
			get
			{
				return
					Skin;								
			}
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				string strModule = String.Empty;
				string strMenu = String.Empty;
				string strRoot = String.Empty;
				
				strModule = (Request.QueryString["Module"] == null) ? "" : Request.QueryString["Module"].ToString();
				strMenu = (Request.QueryString["Menu"] == null) ? "" : Request.QueryString["Menu"].ToString();
				strRoot = (Request.QueryString["root"] == null) ? "" : Request.QueryString["root"].ToString();
				
				this.Head1.SetTitle(strModule, strMenu);
				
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
