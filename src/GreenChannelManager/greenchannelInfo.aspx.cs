/*
 * Shows one application chosen by the wo_id query value and runs its workflow. Every request first
 * passes CheckOwnWork, which ends it for a non-admin outside the owning department. First load
 * fills labels, attachments and the sent and received message lists, and marks the record as seen.
 * The stored status decides which buttons are enabled. The four buttons share one command handler:
 * sign-in sets status "1", pass sets "2" and delete removes the record with its attachments.
 * Return is done in backReson.aspx, opened from the return button's client click.
 */
using System;
using System.ComponentModel;
using System.Data;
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
	/// greenchannelInfo 的摘要说明。
	/// </summary>
	public class greenchannelInfo : ParentPage
	{
		private DAOWeb_TB_WORK workDAO = new DAOWeb_TB_WORK();
		/// <summary>
		/// Holds the raw, unencoded applicant name read in initPage, for use by the page markup.
		/// </summary>
		protected string WO_APPLYPEOPLE = string.Empty;
		protected System.Web.UI.WebControls.Label lbl_WO_PROJECTNAME;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.Label lbl_WO_TEL;
		protected System.Web.UI.WebControls.Label lbl_WO_POSTCODE;
		protected System.Web.UI.WebControls.Label lbl_WO_ADDRESS;
		protected System.Web.UI.WebControls.Label lbl_WO_IDCARD;
		protected System.Web.UI.WebControls.Label lbl_againWO_PROJECTNAME;
		protected System.Web.UI.WebControls.Label lbl_deptName;
		protected System.Web.UI.WebControls.Label lbl_WO_ISOVERTIME;
		protected System.Web.UI.WebControls.Label datelist;
		protected System.Web.UI.WebControls.TextBox txt_WO_APPERTAIN;
		protected System.Web.UI.WebControls.TextBox txt_WO_OPINION;
		protected System.Web.UI.WebControls.TextBox Textbox1;
		protected System.Web.UI.WebControls.Label lbl_WO_FINISHTIME;
		protected System.Web.UI.WebControls.Label lbl_WO_ISFINISH;
		protected System.Web.UI.WebControls.TextBox Textbox2;
		protected System.Web.UI.WebControls.Label lbl_SIGNEDTIME;
		protected System.Web.UI.WebControls.Label lbl_seetime;
		protected System.Web.UI.WebControls.Label lbl_WO_APPLYPEOPLE;
		protected System.Web.UI.WebControls.Label lbl_WO_APPLYTIME;
		protected System.Web.UI.WebControls.Repeater rpList;
		protected System.Web.UI.WebControls.TextBox Textbox3;
		protected System.Web.UI.WebControls.Repeater rptSendMessage;
		protected System.Web.UI.WebControls.Label lbl_sendMessage;
		protected System.Web.UI.WebControls.Repeater rptRecevie;
		protected System.Web.UI.WebControls.Button btnzancun;
		protected System.Web.UI.WebControls.Button btntguo;
		protected System.Web.UI.WebControls.Button btnnotguo;
		protected System.Web.UI.WebControls.Button btndel;
		protected System.Web.UI.HtmlControls.HtmlTableRow imgVisble;
		protected System.Web.UI.HtmlControls.HtmlTableRow Info1;

		
	
		/// <summary>
		/// Passes straight through to the inherited Skin value, so the markup can read and write
		/// it.
		/// </summary>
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
		/// <summary>
		/// Sets the enabled state of all four command buttons at once.
		/// </summary>
		private void BtnEnable(bool f)
		{
			this.btnzancun.Enabled = f;
			this.btntguo.Enabled = f;
			this.btnnotguo.Enabled =f;
			this.btndel.Enabled = f;

		}		
		/// <summary>
		/// Shows or hides the two table rows that initPage's status switch controls.
		/// </summary>
		private void IsVisble(bool f)
		{
			this.imgVisble.Visible = f;
			this.Info1.Visible = f;
		}
		/// <summary>
		/// The value goes into a single-quoted JavaScript string inside an onclick attribute.
		/// HttpUtility.UrlEncode leaves apostrophes as they are, so they are replaced too, e.g.
		/// "1'2" becomes "1%272".
		/// </summary>
		private static string EncodeQueryValue(string value)
		{
			return HttpUtility.UrlEncode(value).Replace("'", "%27");
		}
		/// <summary>Ends the request of a user who is no administrator when application wo_id is not of his department, as greenchannelList lists them.</summary>
		internal static void CheckOwnWork(ParentPage page, string wo_id)
		{
			if (page.IsAdmin())
				return;
			// The first row's DT_ID must equal the session orgDn. A missing row counts as a
			// mismatch, and a missing session value compares as "".
			DataSet ds = new DAOWeb_TB_WORK().GetWorkByWO_IDFromTB_WORK(wo_id);
			if (!Common.PublicMethod.isDSExists(ds) || ds.Tables[0].Rows[0]["DT_ID"].ToString() != Convert.ToString(page.Session["orgDn"]))
			{
				page.Response.Write("<script language=javascript>alert('无权处理该申请！');</script>");
				// Ending the response stops the page, so no later event handler or rendering runs.
				page.Response.End();
			}
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Load runs before postback command handlers, so the check also guards every button
			// action, not only the first display.
			CheckOwnWork(this, Request.QueryString["wo_id"]);
//  客户端脚本控制
			btntguo.Attributes.Add("onclick"," return btnSubmit();");
			// The return button does not post a command that acts. It opens backReson.aspx with
			// the encoded wo_id.
			btnnotguo.Attributes.Add("onclick","javascript:winopen('backReson.aspx?wo_id="+EncodeQueryValue(Request.QueryString["wo_id"].ToString())+"')");
			btndel.Attributes.Add("onclick"," return confirm('是否确认删除？');");

			// Rows are hidden on every request. Only initPage shows them again, and it runs on
			// first load or after the sign-in command.
			IsVisble(false);
			if(!IsPostBack)
			{
				initPage();
				dgMessageBind();
				this.dgMessageBindReceive();
			}
		}
		/// <summary>
		/// Does nothing without a non-empty wo_id. Labels are filled only when the work row exists,
		/// but attachments are bound either way.
		/// </summary>
		private void initPage()
		{
			if(Request.QueryString["wo_id"] != null && Request.QueryString["wo_id"].ToString() != "")
			{
				string wo_id = Request.QueryString["wo_id"].ToString();
				// The delete button becomes visible only for administrators.
				if(IsAdmin())
					btndel.Visible = true;
				this.lbl_sendMessage.Attributes.Add("onclick","winopen('greenchannelSendMessage.aspx?wo_id="+EncodeQueryValue(wo_id)+"')");
				DataSet ds = workDAO.GetWorkByWO_IDFromTB_WORK(wo_id);
				if (Common.PublicMethod.isDSExists(ds))
				{
					#region 设置基本信息
					this.lbl_WO_PROJECTNAME.Text = HttpUtility.HtmlEncode(ds.Tables[0].Rows[0]["WO_PROJECTNAME"].ToString());
					this.lbl_WO_APPLYTIME.Text = ds.Tables[0].Rows[0]["WO_APPLYTIME"].ToString();
					this.lbl_WO_APPLYPEOPLE.Text = HttpUtility.HtmlEncode(ds.Tables[0].Rows[0]["WO_APPLYPEOPLE"].ToString());
					this.lbl_WO_TEL.Text=HttpUtility.HtmlEncode(ds.Tables[0].Rows[0]["WO_TEL"].ToString());
					this.lbl_WO_POSTCODE.Text=HttpUtility.HtmlEncode(ds.Tables[0].Rows[0]["WO_POSTCODE"].ToString());
					this.lbl_WO_ADDRESS.Text=HttpUtility.HtmlEncode(ds.Tables[0].Rows[0]["WO_ADDRESS"].ToString());
					this.lbl_WO_IDCARD.Text=HttpUtility.HtmlEncode(ds.Tables[0].Rows[0]["WO_IDCARD"].ToString());
					this.lbl_againWO_PROJECTNAME.Text=HttpUtility.HtmlEncode(ds.Tables[0].Rows[0]["WO_PROJECTNAME"].ToString());
					this.lbl_deptName.Text=ds.Tables[0].Rows[0]["dt_name"].ToString();
					// WO_ISOVERTIME "0" with wo_SPAREHOUR "-3" shows "未超时还剩余3天", because Replace
					// drops the minus sign. Any other flag shows the value unchanged, e.g. "2"
					// gives "已超时2天".
					this.lbl_WO_ISOVERTIME.Text=ds.Tables[0].Rows[0]["WO_ISOVERTIME"].ToString()=="0"?"未超时还剩余"+ds.Tables[0].Rows[0]["wo_SPAREHOUR"].ToString().Replace("-","")+"天":"已超时"+ds.Tables[0].Rows[0]["wo_SPAREHOUR"].ToString()+"天";

					this.txt_WO_APPERTAIN.Text=ds.Tables[0].Rows[0]["WO_APPERTAIN"].ToString();
					txt_WO_OPINION.Text=ds.Tables[0].Rows[0]["WO_OPINION"].ToString();
					lbl_seetime.Text = ds.Tables[0].Rows[0]["WO_SEETIME"].ToString();
					// An empty stored time keeps the label's existing text instead of blanking it.
					lbl_SIGNEDTIME.Text = ds.Tables[0].Rows[0]["WO_SIGNEDTIME"].ToString()==""?lbl_SIGNEDTIME.Text:ds.Tables[0].Rows[0]["WO_SIGNEDTIME"].ToString();
					lbl_WO_FINISHTIME.Text = ds.Tables[0].Rows[0]["WO_FINISHTIME"].ToString()==""?lbl_WO_FINISHTIME.Text:ds.Tables[0].Rows[0]["WO_FINISHTIME"].ToString();

					this.WO_APPLYPEOPLE = ds.Tables[0].Rows[0]["WO_APPLYPEOPLE"].ToString();
					#endregion

					#region 设置按钮
					// Status "0" enables sign-in and return. "1" enables only pass. "2", "3" and
					// any other value enable none and make the opinion read-only. Only "0" keeps
					// the two rows hidden.
					string status = ds.Tables[0].Rows[0]["wo_status"].ToString() ;
					switch(status)
					{
						case "0":
							lbl_WO_ISFINISH.Text = "未签收";
							btnzancun.Enabled = true;
							btntguo.Enabled = false;
							btnnotguo.Enabled = true;
							IsVisble(false);
							break;
						case "1":
							lbl_WO_ISFINISH.Text = "已签收";
							btnzancun.Enabled = false;
							btntguo.Enabled = true;
							btnnotguo.Enabled = false;
							IsVisble(true);
						
							break;
						case "2":
							lbl_WO_ISFINISH.Text = "已处理";
							btnzancun.Enabled = false;
							btntguo.Enabled = false;
							btnnotguo.Enabled = false;
							txt_WO_OPINION.ReadOnly = true;
							IsVisble(true);
							break;
						case "3":
							lbl_WO_ISFINISH.Text = "已退件";
							btnzancun.Enabled = false;
							btntguo.Enabled = false;
							btnnotguo.Enabled = false;
							txt_WO_OPINION.ReadOnly = true;
							IsVisble(true);
							break;
						default:
							lbl_WO_ISFINISH.Text= "未知";
							btnzancun.Enabled = false;
							btntguo.Enabled = false;
							btnnotguo.Enabled = false;
							txt_WO_OPINION.ReadOnly = true;
							IsVisble(true);
							break;
					}
					#endregion
						
					#region 处理是否已看状态
					// On the first view the record is marked seen, and the current time is stored
					// and shown. Later views keep the stored time.
					if(ds.Tables[0].Rows[0]["WO_ISSEE"].ToString() == "0")
					{
						DataCommon.DTOWeb_TB_WORK work=workDAO.GetModel(int.Parse(wo_id));
						work.WO_ISSEE  = "1";
						work.WO_SEETIME = System.DateTime.Now.ToString();
						lbl_seetime.Text = work.WO_SEETIME;
						workDAO.UpdateStatuesTB_WORK(work);
					}
					#endregion
				}

				#region 绑定附件
				DAOWeb_TB_WORKATTACH workAttach = new DAOWeb_TB_WORKATTACH();
				DataSet dsAttach = workAttach.GetWorkAttchByWO_IDFromTB_WORKATTACH(wo_id);
				if(Common.PublicMethod.isDSExists(dsAttach))
				{
					// Adds a "col" column numbered from 1 for the repeater, e.g. three attachments
					// get "1", "2", "3".
					dsAttach.Tables[0].Columns.Add("col");
					for (int i=0;i<dsAttach.Tables[0].Rows.Count;i++)
					{
						dsAttach.Tables[0].Rows[i]["col"]=(i+1).ToString();
					}
					this.rpList.DataSource=dsAttach;
					rpList.DataBind();
				}
				// The datelist label shows only when there are no attachments.
				if(dsAttach.Tables[0].Rows.Count == 0)
					this.datelist.Visible=true;
				else
					this.datelist.Visible = false;
				#endregion				
			
			}
		}
		/// <summary>
		/// 绑定留言信息GRID，发送方是用户时，只查看本人的信息
		/// </summary>
		private void dgMessageBind()
		{

			
			// Lists type "1" messages linked to this work. These are the kind that SendMessage
			// writes.
			if(Request.QueryString["wo_id"] != null && Request.QueryString["wo_id"].ToString()!="")
			{
				DataCommon.SearchModel.webMessAge myWebMessage = new DataCommon.SearchModel.webMessAge();	
				// Non-admins see only messages sent from their own orgDn. Administrators get every
				// sender.
				if(!IsAdmin())
	                myWebMessage.MA_SENDERID = Session["orgDn"].ToString();

				myWebMessage.MA_TYPE = "1";
				myWebMessage.MA_PRIMARYID = Request.QueryString["wo_id"].ToString();
				DataAccess.DAOWeb_TB_MESSAGE daomessage=new DataAccess.DAOWeb_TB_MESSAGE();
				DataSet	myDataSet =daomessage.GetMessageInfoByModel(myWebMessage);
				if (Common.PublicMethod.isDSExists(myDataSet))
				{	
					this.rptSendMessage.DataSource = myDataSet; 
					this.rptSendMessage.DataBind();
				}
			}
		}
		/// <summary>
		/// 绑定留言信息GRID，发送方是用户时，只查看本人的信息
		/// </summary>
		private void dgMessageBindReceive()
		{
			// Lists type "3" messages linked to this work. The repeater is bound only when rows
			// exist.
			if(Request.QueryString["wo_id"] != null && Request.QueryString["wo_id"].ToString()!="")
			{
				DataCommon.SearchModel.webMessAge myWebMessage = new DataCommon.SearchModel.webMessAge();	
				// Non-admins are filtered by receiver instead of sender.
				if(!IsAdmin())
					myWebMessage.MA_RECEIVERID = Session["orgDn"].ToString();

				myWebMessage.MA_PRIMARYID = Request.QueryString["wo_id"].ToString();
				myWebMessage.MA_TYPE = "3";
				DataAccess.DAOWeb_TB_MESSAGE daomessage=new DataAccess.DAOWeb_TB_MESSAGE();
				DataSet	myDataSet =daomessage.GetMessageInfoByModel(myWebMessage);
				if (Common.PublicMethod.isDSExists(myDataSet))
				{	
					this.rptRecevie.DataSource = myDataSet; 
					this.rptRecevie.DataBind();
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
			this.btnzancun.Command += new System.Web.UI.WebControls.CommandEventHandler(this.btnzancun_Command);
			this.btntguo.Command += new System.Web.UI.WebControls.CommandEventHandler(this.btnzancun_Command);
			this.btnnotguo.Command += new System.Web.UI.WebControls.CommandEventHandler(this.btnzancun_Command);
			this.btndel.Command += new System.Web.UI.WebControls.CommandEventHandler(this.btnzancun_Command);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		/// <summary>
		/// Same fields as the state overload, but with a fixed reply title and the bare opinion as
		/// content, with no date appended.
		/// </summary>
		private int SendMessage(int id)
		{
			DTOWeb_TB_MESSAGE dto = new DTOWeb_TB_MESSAGE();
			DTOWeb_TB_WORK messageInfo = workDAO.GetModel(id);

			dto.MA_SENDERID = Session["orgDn"].ToString();
			dto.MA_SENDERNAME = Session["username"].ToString();
			dto.MA_SENDTIME = DateTime.Now ;

			dto.MA_TITLE = messageInfo.WO_PROJECTNAME+"的申请已经回复";
			dto.MA_CONTENT = messageInfo.WO_OPINION;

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
		/// <summary>
		/// state "1" writes a received notice. "2" and "3" write the stored opinion plus the
		/// current date. Other values leave title and content unset. Returns the Add result.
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

		/// <summary>
		/// Handles all four buttons; CommandName picks the action. The record is loaded before the
		/// switch, so wo_id must parse as an integer for every command.
		/// </summary>
		private void btnzancun_Command(object sender, System.Web.UI.WebControls.CommandEventArgs e)
		{
			int wo_id = int.Parse(Request.QueryString["wo_id"]);
			DataCommon.DTOWeb_TB_WORK work=workDAO.GetModel(wo_id);
			switch(e.CommandName)
			{
				// Sign-in: the update and message results are not checked. The page then rebuilds
				// its labels, buttons and lists in place, because no redirect follows.
				case "zancun":
					work.WO_STATUS = "1";
					work.WO_ISFINISH = "0";
					work.WO_SIGNEDTIME = System.DateTime.Now;
					workDAO.UpdateStatuesTB_WORK(work);
					SendMessage(Convert.ToInt32(Request.QueryString["wo_id"]),"1");
					this.initPage();
					this.dgMessageBind();
					this.dgMessageBindReceive();
					break;
				case "tguo":
					work.WO_STATUS = "2";
					work.WO_ISFINISH = "1";
					work.WO_FINISHTIME = System.DateTime.Now;
					work.WO_OPINION = txt_WO_OPINION.Text;
					// The update is evaluated before SendMessage, so the message carries the
					// opinion just typed. Success needs both calls to return 1.
					alert(workDAO.UpdateStatuesTB_WORK(work),SendMessage(Convert.ToInt32(Request.QueryString["wo_id"]),"2"));

					break;
				// The return itself is saved by backReson.aspx, so a postback with this command
				// changes nothing.
				case "notguo":
					break;
				case "del":
					DelGreenInfo(wo_id);
					break;
				// An unknown command name shows the failure alert.
				default:
					AlertMessage("操作失败！");
					break;
			}
		}

		/// <summary>
		/// 用于删除
		/// </summary>
		/// <param name="wo_id"></param>
		private void DelGreenInfo(int wo_id)
		{
			DAOWeb_TB_WORKATTACH daoworkAttach = new DAOWeb_TB_WORKATTACH();
			// Attachment rows are removed first, and only the work delete result is reported. For
			// example, attachments may already be gone when the work delete returns 0.
			daoworkAttach.DeleteTB_WORKATTACH_ByWO_ID(wo_id);
			alert(workDAO.DeleteTB_WORKByWO_ID(wo_id));
		}
		/// <summary>
		/// Success needs both values to equal 1. The script then runs GoToNextPage on window load,
		/// back to the list.
		/// </summary>
		private void alert(int result,int msg)
		{
			if(result == 1 && msg == 1)
				Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('操作成功！','greenchannelList.aspx');</script>");
			else
				AlertMessage("操作失败！");
		}
		
		/// <summary>
		/// The single-result variant used by delete, with the same success script.
		/// </summary>
		private void alert(int result)
		{
			if(result == 1)
				Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('操作成功！','greenchannelList.aspx');</script>");
			else
				AlertMessage("操作失败！");
		}

	}
}
