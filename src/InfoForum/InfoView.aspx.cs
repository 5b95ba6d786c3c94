/*
 * Shows one forum comment for moderation and lets a moderator approve or reject it. Page_Load
 * reads the record id and a display name from the query string, loads the record through
 * DAOWeb_InfoForum and fills the labels, hiding the button that matches the current status.
 * Page_Load also runs on postback before the click handlers, so ForumID and StatusID are set again
 * by the time success_Click or cancel_Click writes the new status through UpdateInfoForum.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;


using DataAccess;

namespace Admin.InfoForum
{
	public class InfoForum : ParentPage
	{

		#region 属性
		protected System.Web.UI.HtmlControls.HtmlInputHidden SHOW_TYPE;

		protected string SkinPath 
		{
			get{return Skin;}
			set{Skin=value;}
		}
		#endregion

		public int ForumID;
		public int StatusID;
		protected System.Web.UI.WebControls.Label tbMemo;
		protected System.Web.UI.WebControls.Label tbContentName;
		protected System.Web.UI.WebControls.Label tbAddTime;
		protected System.Web.UI.WebControls.Label tbUser;
		protected System.Web.UI.WebControls.Label tbIP;
		protected System.Web.UI.WebControls.Label tbStatus;
		public string ContentName;
		protected System.Web.UI.WebControls.Button cancel;
		protected System.Web.UI.WebControls.Button success;


		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			success.Attributes["onClick"]="javascript:return Auditing();";
			// Without an id, ForumID stays 0 and that value is passed to SelectByid.
			if(Request.QueryString["id"] != null && Request.QueryString["id"].ToString() != "")
				ForumID = Convert.ToInt32(Request.QueryString["id"]);
			if(Request.QueryString["ContentName"] != null && Request.QueryString["ContentName"].ToString() != "")
				ContentName = Convert.ToString(Request.QueryString["ContentName"]);
			else 
				ContentName = "";
			DataSet ds = new DataSet();
			
			DAOWeb_InfoForum myInfoForum = new DAOWeb_InfoForum();

			DataSet InfoForumDataSet=new DataSet();

			InfoForumDataSet=myInfoForum.SelectByid(ForumID);

			// Values are read by column position from the first row, so the query must return at
			// least one row in that column order; the text values shown here are HTML-encoded, the
			// time and IP are not.
			tbMemo.Text = HttpUtility.HtmlEncode(InfoForumDataSet.Tables[0].Rows[0].ItemArray[2].ToString ());
			tbContentName.Text = HttpUtility.HtmlEncode(ContentName);
			tbAddTime.Text = InfoForumDataSet.Tables[0].Rows[0].ItemArray[6].ToString ();
			tbUser.Text = HttpUtility.HtmlEncode(InfoForumDataSet.Tables[0].Rows[0].ItemArray[4].ToString ());
			tbIP.Text = InfoForumDataSet.Tables[0].Rows[0].ItemArray[3].ToString ();
			
			StatusID=Convert.ToInt32(InfoForumDataSet.Tables[0].Rows[0].ItemArray[5]);
			
			// Status 0 hides the reject button and status 1 hides the approve button; any other
			// value leaves both buttons visible and tbStatus unset.
			if(StatusID ==0)
			{
				cancel.Visible =false ;
				tbStatus.Text = "未审核";
			}

			if(StatusID==1)
			{
				success.Visible=false ;
				tbStatus.Text = "审核";
			}

		}



		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent runs before base.OnInit so the Load and Click handlers are attached
		/// before those events fire.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    

			this.success.Click += new System.EventHandler(this.success_Click);
			this.cancel.Click += new System.EventHandler(this.cancel_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btnOk_Click(object sender, System.EventArgs e)
		{

		}

		private void success_Click(object sender, System.EventArgs e)
		{
			//信息审核会员审核通过
			try
			{
				DAOWeb_InfoForum myInfoForumDAO = new DAOWeb_InfoForum();
				
				// Only a return of 1 counts as success; any other value or an exception shows the
				// failure alert.
				int success= myInfoForumDAO.UpdateInfoForum(ForumID,1);
				
				if(success==1)
				{
					Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('评论信息审核通过！','ForumManage.aspx?operate=0');</script>");
				}
				else
					Response.Write("<script language=javascript>alert('评论信息审核失败！');</script>");
				
			}
			catch(Exception err)
			{
				
				Response.Write("<script language=javascript>alert('评论信息审核失败！');</script>");
			}
			
		}

		private void cancel_Click(object sender, System.EventArgs e)
		{
			//信息审核会员审核不通过
			try
			{
				DAOWeb_InfoForum myInfoForumDAO = new DAOWeb_InfoForum();
			
				int success= myInfoForumDAO.UpdateInfoForum(ForumID,0);
							
				if(success==1)
					Response.Write("<script language=javascript>alert('编号 "+ForumID+"评论信息审核不通过！');</script>");
								
			}
			catch(Exception err)
			{
				Response.Write("<script language=javascript>alert('评论信息审核失败！');</script>");
				return;
			}

			// StatusID still holds the status read in Page_Load before the update, so rejecting a
			// record that had status 1 redirects with operate=1; this also runs when the update
			// returned something other than 1.
			Response.Redirect("ForumManage.aspx?operate="+StatusID);
		}
	}
}
