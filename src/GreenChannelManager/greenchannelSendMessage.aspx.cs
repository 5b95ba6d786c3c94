/*
 * Lets staff send a message about one work record to that record's applicant, chosen by the wo_id
 * query string. Page_Load passes wo_id to greenchannelInfo.CheckOwnWork and attaches a client-side
 * check to the send button. On the first request it shows today's date and the applicant's name.
 * Button1_Click builds a message from session values, the form text and the work record, then
 * saves it through the message DAO. On success it alerts, reloads the opener window and closes the
 * popup. Button2_Click only closes the popup.
 */
using System;
using System.Text;
using System.Web.UI.HtmlControls;
using DataCommon;
using DataAccess;

namespace Admin.GreenChannelManager
{
	/// <summary>
	/// WebForm5 的摘要说明。
	/// </summary>
	public class greenchannelSendMessage : ParentPage
	{
        protected System.Web.UI.WebControls.Label lblSendMan;
        protected System.Web.UI.WebControls.Label lblSendDate;
        protected System.Web.UI.WebControls.TextBox txtTitle;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.TextBox txtContent;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.Label Label1;

        /// <summary>
        /// Shared by the first-load display and the send handler; each request gets a new page
        /// instance and thus a fresh DAO.
        /// </summary>
        private DataAccess.DAOWeb_TB_WORK workDAO = new DataAccess.DAOWeb_TB_WORK();

        /// <summary>
        /// Reads and writes the inherited Skin value under another name.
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
        #region Web 窗体设计器生成的代码


        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 此调用是 ASP.NET Web 窗体设计器所必需的。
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
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.Button2.Click += new System.EventHandler(this.Button2_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        private void Page_Load(object sender, System.EventArgs e)
        {
            greenchannelInfo.CheckOwnWork(this, Request.QueryString["wo_id"]);
            // The browser's return value from checkMessage decides whether the send postback
            // happens; false cancels it.
            Button1.Attributes.Add("onclick", "return checkMessage();");
            // Labels are filled only on the first request; on postbacks their text comes back from
            // view state.
            if (!IsPostBack)
            {
                if (Request.QueryString["wo_id"] != null && Request.QueryString["wo_id"].ToString() != "")
                {
                    InintgreenchannelSendMessage();
                }
            }
        }

        
        private void InintgreenchannelSendMessage()
        {
            string WO_ID = Request.QueryString["wo_id"].ToString();
            DTOWeb_TB_WORK workDTO = workDAO.GetModel(int.Parse(WO_ID));
            // Formatted with the server's current culture and the server's clock.
            lblSendDate.Text = DateTime.Now.ToShortDateString();
            lblSendMan.Text = workDTO.WO_APPLYPEOPLE;

        }

        private void Button1_Click(object sender, System.EventArgs e)
        {
            DataCommon.DTOWeb_TB_MESSAGE msgDTO = new DataCommon.DTOWeb_TB_MESSAGE();
            // Parsed outside the try, so a missing or non-numeric wo_id is not turned into an
            // alert here.
            string wo_id = Request.QueryString["wo_id"].ToString();
            DataCommon.DTOWeb_TB_WORK workDTO = workDAO.GetModel(int.Parse(wo_id));
            // A missing orgDn or username session entry makes ToString throw; the catch shows its
            // message and returns before anything is saved.
            try
            {
                msgDTO.MA_SENDERID = Session["orgDn"].ToString();
                msgDTO.MA_SENDERNAME = Session["username"].ToString();
                msgDTO.MA_SENDTIME = DateTime.Now;

                msgDTO.MA_TITLE = txtTitle.Text;
                msgDTO.MA_CONTENT = txtContent.Text;

                // The receiver is the user who owns the work record, so the reply goes to the
                // applicant.
                msgDTO.MA_RECEIVERID = workDTO.US_ID;
                msgDTO.MA_RECEIVERNAME = workDTO.WO_APPLYPEOPLE;
                msgDTO.MA_RECEIVETIME = DateTime.Now;
                msgDTO.MA_TYPE = "1";
                msgDTO.MA_ISNEW = "0";
                // String concatenation of a null session value gives an empty piece rather than an
                // exception, e.g. ",dn" when DeptName is absent.
                msgDTO.MA_SENDERDESC = Session["DeptName"] + "," + Session["orgDn"];
                // The primary id and table name together point the message back at this work row.
                msgDTO.MA_PRIMARYID = wo_id;
                msgDTO.MA_TABLE = "TB_WORK";

            }
            catch (Exception ex)
            {
                AlertMessage(ex.Message);
                return;
            }

            DataAccess.DAOWeb_TB_MESSAGE msgDAO = new DataAccess.DAOWeb_TB_MESSAGE();
            int count = msgDAO.Add(msgDTO);
            // Success requires exactly one inserted row; any other count is reported as a failure.
            if (count == 1)
            {
                StringBuilder js = new StringBuilder();

                js.Append("<script>");
                js.Append("alert('发送成功');");
                // Assigning the opener's own URL back to it reloads the parent page so it shows
                // the new message.
                js.Append("window.opener.location.href=window.opener.location.href;");//刷新父窗口
                js.Append("window.close();");
                js.Append("</script>");
                RegisterClientScriptBlock("a", js.ToString());
            }
            else
            {
                AlertMessage("发送失败！");
            }

        }

        private void Button2_Click(object sender, System.EventArgs e)
        {
            StringBuilder js = new StringBuilder();
            js.Append("<script>");
            js.Append("window.close();");
            js.Append("</script>");
            RegisterClientScriptBlock("a", js.ToString());


        }
	}
}
