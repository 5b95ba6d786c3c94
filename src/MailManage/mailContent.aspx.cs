/*
 * Shows one stored message, chosen by the ct_id query value, in read-only labels. Without ct_id,
 * the labels keep their markup defaults.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Common;
using DataCommon;
using DataAccess;

namespace Admin.MailManage
{
	public class mailContent : ParentPage
	{
		protected System.Web.UI.WebControls.Label lblname;
		protected System.Web.UI.WebControls.Label lblemail;
		protected System.Web.UI.WebControls.Label lblphone;
		protected System.Web.UI.WebControls.Label tbaddress;
		protected System.Web.UI.WebControls.Label lblpostcode;
		protected System.Web.UI.WebControls.Label lblcontent;
		protected System.Web.UI.WebControls.Label lbltitle;
		/// <summary>
		/// Exposes the base page's Skin value under the SkinPath name.
		/// </summary>
		protected string SkinPath { get { return Skin; } set { Skin=value; } }
		
		protected System.Web.UI.HtmlControls.HtmlInputHidden SHOW_TYPE;
	
	
		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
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

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面.
			if(Request.QueryString["ct_id"]!=null && Request.QueryString["ct_id"].ToString()!="")
			{
				// A non-numeric ct_id throws here.
				int ct_id=Convert.ToInt32(Request.QueryString["ct_id"]);
				DAOWeb_Mail tinfoRecvDAO=new DAOWeb_Mail();
				DataSet mailDS=new DataSet();
				// Only the first row of the first table is read.
				mailDS=tinfoRecvDAO.Select(ct_id);
				// Each field is HTML-encoded before it goes into a label, so stored text such as
				// "<b>" is shown as literal characters instead of being rendered as markup.
				lblname.Text=HttpUtility.HtmlEncode(mailDS.Tables[0].Rows[0]["name"].ToString());
				lblemail.Text=HttpUtility.HtmlEncode(mailDS.Tables[0].Rows[0]["email"].ToString());
				lblphone.Text=HttpUtility.HtmlEncode(mailDS.Tables[0].Rows[0]["phone"].ToString());
				tbaddress.Text=HttpUtility.HtmlEncode(mailDS.Tables[0].Rows[0]["address"].ToString());
				lblpostcode.Text=HttpUtility.HtmlEncode(mailDS.Tables[0].Rows[0]["postCode"].ToString());
				lbltitle.Text=HttpUtility.HtmlEncode(mailDS.Tables[0].Rows[0]["title"].ToString());
				lblcontent.Text=HttpUtility.HtmlEncode(mailDS.Tables[0].Rows[0]["content"].ToString());
				
			}
		
		}
		
	}
}
