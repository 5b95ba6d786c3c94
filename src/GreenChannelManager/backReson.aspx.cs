/*
 * Records the return of an application: on load, the wo_id query value is copied into a text box.
 * On submit, greenchannelInfo.CheckOwnWork runs first, then the work record gets status "3", is
 * marked finished and takes the typed reason as its opinion. A message is then added for the
 * applicant. The popup closes and reloads its opener's list only when both the update and the
 * message insert return 1.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using DataCommon;

namespace Admin.GreenChannelManager
{
	/// <summary>
	/// backReson 的摘要说明。
	/// </summary>
	public class backReson : ParentPage
	{
		private DAOWeb_TB_WORK workDAO = new DAOWeb_TB_WORK();
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit2;
		protected System.Web.UI.WebControls.TextBox txtWo_id;
		protected System.Web.UI.WebControls.TextBox txtContent;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Request.QueryString["wo_id"] != null && Request.QueryString["wo_id"].ToString()!="")
				txtWo_id.Text = Request.QueryString["wo_id"].ToString();

		}
		/// <summary>
		/// Builds a message from the session's orgDn and username to the work's applicant (US_ID,
		/// WO_APPLYPEOPLE). The work is re-read with GetModel, so it carries what is stored now. A
		/// state other than "1" to "3" leaves title and content unset. Returns the result of
		/// DAOWeb_TB_MESSAGE.Add.
		/// </summary>
		private int SendMessage(int id,string state)
		{
			DTOWeb_TB_MESSAGE dto = new DTOWeb_TB_MESSAGE();
			DTOWeb_TB_WORK messageInfo = workDAO.GetModel(id);

			dto.MA_SENDERID = Session["orgDn"].ToString();
			dto.MA_SENDERNAME = Session["username"].ToString();
			dto.MA_SENDTIME = DateTime.Now ;

			switch(state)
			{
				case "1":
					dto.MA_TITLE = messageInfo.WO_PROJECTNAME+"的申请已收到";
					dto.MA_CONTENT = messageInfo.WO_PROJECTNAME+"的申请已收到";
					break;
				case "2":
					dto.MA_TITLE = messageInfo.WO_PROJECTNAME+"的申请已处理";
					dto.MA_CONTENT = messageInfo.WO_OPINION+System.Environment.NewLine+"（处理日期："+DateTime.Now+"）";
					break;
				case "3":
					dto.MA_TITLE = messageInfo.WO_PROJECTNAME+"的申请已退件";
					dto.MA_CONTENT = messageInfo.WO_OPINION+System.Environment.NewLine+"（处理日期："+DateTime.Now+"）";
					break;
				default:
					break;
			}

			dto.MA_RECEIVERID = messageInfo.US_ID;
			dto.MA_RECEIVERNAME = messageInfo.WO_APPLYPEOPLE;

			dto.MA_RECEIVETIME = DateTime.Now ;
			dto.MA_TYPE = "1";
			dto.MA_ISNEW = "0";
			dto.MA_SENDERDESC = Session["DeptName"]+ "," + Session["orgDn"];
			dto.MA_PRIMARYID = id.ToString();
			dto.MA_TABLE = "TB_WORK";

			DAOWeb_TB_MESSAGE daoMessage = new DAOWeb_TB_MESSAGE();

			int retValue = daoMessage.Add(dto);

			return retValue;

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
			this.Submit2.ServerClick += new System.EventHandler(this.Submit2_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Submit2_ServerClick(object sender, System.EventArgs e)
		{
			// For a non-admin whose department does not own the work, CheckOwnWork ends the
			// response, so nothing below runs; int.Parse throws on non-numeric text.
			greenchannelInfo.CheckOwnWork(this, txtWo_id.Text);
			int wo_id_m=int.Parse(txtWo_id.Text);
			DataCommon.DTOWeb_TB_WORK work=workDAO.GetModel(wo_id_m);
			work.WO_STATUS = "3";
			work.WO_ISFINISH = "1";
			work.WO_FINISHTIME = System.DateTime.Now;
			work.WO_OPINION = txtContent.Text.Trim();
			// Arguments are evaluated left to right, so the update is stored before SendMessage
			// re-reads the record, and the message content carries the reason just saved.
			alert(workDAO.UpdateStatuesTB_WORK(work),SendMessage(Convert.ToInt32(txtWo_id.Text),"3"));

		}
	
		private void alert(int result,int msg)
		{
			// Both calls must return exactly 1. For example, update 1 and Add 0 still show the
			// failure alert, although the status was already written.
			if(result == 1 && msg == 1)
				Response.Write("<script language=javascript> opener.location.href='greenchannelList.aspx'; window.close();</script>");
			else
				AlertMessage("操作失败！");
		}
	}
}
