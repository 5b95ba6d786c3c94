/*
 * Shows one user's subscriptions and profile, using the user key passed as US_UID in the query
 * string, on first load only. Subscription names come from QueryUserOrder and the name, nickname
 * and registration time from QueryUserinfo.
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
	/// Information 的摘要说明。
	/// </summary>
	public class Information : ParentPage
	{
		protected System.Web.UI.WebControls.Literal EmailOrder;
		protected System.Web.UI.WebControls.Label tbUS_NICKNAME;
		protected System.Web.UI.WebControls.Label tbUS_REGTIME;
		protected System.Web.UI.WebControls.Label tbUS_Name;

		#region 皮肤
		/// <summary>
		/// 皮肤路径设置。由BasePage进行初始化。
		/// </summary>
		protected string SkinPath 
		{
			get{return this.Skin;}
			set{this.Skin = value;}
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
			{
				// A missing or empty US_UID leaves every label blank.
				if(Request.QueryString["US_UID"]!=null&&Request.QueryString["US_UID"].ToString()!="")
				{
					string names=Request.QueryString["US_UID"];

						DataAccess.DAOWeb_subscibe daoSubscibe=new DataAccess.DAOWeb_subscibe();
						DataSet dsOrder=new DataSet();
						dsOrder=daoSubscibe.QueryUserOrder(names);
						
						// No subscription rows leaves EmailOrder empty.
						if(dsOrder.Tables[0].Rows.Count==0)
						{
						}
						else 
						{	
							string orderinfo="";
							for(int i=0;i<dsOrder.Tables[0].Rows.Count;i++)
							{
								string type=dsOrder.Tables[0].Rows[i]["type"].ToString();							
								orderinfo=dsOrder.Tables[0].Rows[i]["name"].ToString();
								// Names are appended in row order, each followed by two
								// non-breaking spaces, so two rows "A" and "B" render as "A  B  ".
								EmailOrder.Text+=orderinfo+"&nbsp;&nbsp;";
							}
						}
					
						DataSet dsUserinfo=new DataSet();
						dsUserinfo=daoSubscibe.QueryUserinfo(names);
						// Only the first profile row is shown; with no rows the three labels stay
						// blank.
						if(dsUserinfo.Tables[0].Rows.Count==0)
						{
							
						}
						else 
						{
							tbUS_Name.Text=dsUserinfo.Tables[0].Rows[0]["US_NAME"].ToString();
							tbUS_NICKNAME.Text=dsUserinfo.Tables[0].Rows[0]["US_NICKNAME"].ToString();
							tbUS_REGTIME.Text=dsUserinfo.Tables[0].Rows[0]["US_REGTIME"].ToString();
						}
						
					
				}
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
