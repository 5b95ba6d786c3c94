/*
 * Pop-up page with two modes. With an ma_id query value, it shows an existing TB_MESSAGE entry
 * read-only. Otherwise it prepares a new message to the applicant of the work order named by the
 * ConnworkSL query value. Button1_Click saves that message, then refreshes the opener page and
 * closes the window. Button2_Click only closes the window.
 */
#region

using System;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using Common;
using DataAccess;
using DataCommon;

#endregion

namespace Admin.ConnworkSL
{
    /// <summary>
    /// SendMessage 的摘要说明。
    /// </summary>
    public class SendMessage : ParentPage
    {
        protected Label lblSendMan;
        protected Label lblSendDate;
        protected TextBox txtTitle;
        protected Button Button1;
        protected TextBox txtContent;
        protected Button Button2;

        /// <summary>
        /// Set by ViewMessage or InintConnworkSL on the first request only. Button1_Click loads its
        /// own copy.
        /// </summary>
        private DTOWeb_TB_CONNWORK dtoConnwork;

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
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.Button2.Click += new System.EventHandler(this.Button2_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }

        #endregion

        private void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // A non-empty ma_id chooses view mode. Any other request needs a numeric
                // ConnworkSL value.
                if (Request.QueryString["ma_id"] != null && Request.QueryString["ma_id"].ToString() != "")
                {
                    String id = Request.QueryString["ma_id"].ToString();
                    ViewMessage(id);
                }
                else
                    InintConnworkSL();
            }
        }

        private void ViewMessage(String id)
        {
            string id1 = id;
            DAOWeb_TB_MESSAGE dao = new DAOWeb_TB_MESSAGE();
            DTOWeb_TB_MESSAGE dto = dao.GetModel(int.Parse(id1));
            txtContent.Text = dto.MA_CONTENT;
            txtTitle.Text = dto.MA_TITLE;
            lblSendDate.Text = dto.MA_SENDTIME.ToShortDateString();
            // When the stored receiver name is blank, the message's primary id is used as a work
            // order id. The sender shown then becomes the Dept of the mailbox linked to that
            // order's CP_ID.
            if (!dto.MA_RECEIVERNAME.Trim().Equals(""))
                lblSendMan.Text = HttpUtility.HtmlEncode(dto.MA_RECEIVERNAME);
            else
            {
                DAOWeb_Mailbox dmail = new DAOWeb_Mailbox();
                dtoConnwork = daoConnwork.GetModel(int.Parse(dto.MA_PRIMARYID));
                DTOWeb_Mailbox dmail1 = dmail.GetModel(int.Parse(dtoConnwork.CP_ID));
                lblSendMan.Text = HttpUtility.HtmlEncode(dmail1.Dept);
            }
            // Sending is disabled in view mode. Button1_Click also needs the ConnworkSL query
            // value, which a view-mode link does not supply.
            Button1.Enabled = false;
        }

        private DAOWeb_TB_CONNWORK daoConnwork = new DAOWeb_TB_CONNWORK();

        private void InintConnworkSL()
        {
            String id = Request.QueryString["ConnworkSL"].ToString();
            dtoConnwork = daoConnwork.GetModel(int.Parse(id));
            lblSendDate.Text = System.DateTime.Now.ToShortDateString();
            lblSendMan.Text = HttpUtility.HtmlEncode(dtoConnwork.CW_APPLYINGNAME);
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            try
            {
                DTOWeb_TB_MESSAGE dtoMess = new DTOWeb_TB_MESSAGE();
                // The receiver id and name come from the work order, so the message goes to
                // whoever applied for it.
                String id = Request.QueryString["ConnworkSL"].ToString();
                DTOWeb_TB_CONNWORK dtoConnwork = daoConnwork.GetModel(int.Parse(id));
                dtoMess.MA_SENDERID = Session["ldapStr"].ToString();
                dtoMess.MA_SENDERNAME = Session["username"].ToString();
                dtoMess.MA_SENDTIME = System.DateTime.Now;
                dtoMess.MA_TITLE = txtTitle.Text;
                dtoMess.MA_CONTENT = txtContent.Text;
                dtoMess.MA_RECEIVERID = dtoConnwork.US_ID;
                dtoMess.MA_RECEIVERNAME = dtoConnwork.CW_APPLYINGNAME;
                dtoMess.MA_RECEIVETIME = System.DateTime.Now;
                dtoMess.MA_TYPE = "1"; //1代表个人收件箱
                dtoMess.MA_ISNEW = "0";
                dtoMess.MA_SENDERDESC = Session["DeptName"] + "," + Session["orgDn"];
                dtoMess.MA_PRIMARYID = id;
                dtoMess.MA_TABLE = "TB_CONNWORK";
                DAOWeb_TB_MESSAGE dao1 = new DAOWeb_TB_MESSAGE();
                int number = dao1.Add(dtoMess);
                // Success requires Add to report exactly one inserted row. Any other count shows
                // the failure alert.
                if (number == 1)
                {
                    StringBuilder iisScript = new StringBuilder();
                    iisScript.Append("<script>");
                    iisScript.Append("alert('发送成功');");
                    // Setting the opener's href to itself reloads the list page, so the new
                    // message appears there before this pop-up closes.
                    iisScript.Append("window.opener.location.href=window.opener.location.href;");
                    iisScript.Append("window.close();");
                    iisScript.Append("</script>");
                    RegisterClientScriptBlock("a", iisScript.ToString());
                }
                else
                    Response.Write("<script language=javascript>alert('发送失败！');</script>");
            }
            catch (Exception ex)
            {
                AlertMessage(ex.Message);
            }
        }

        private void Button2_Click(object sender, EventArgs e)
        {
            // The script only closes the pop-up. Nothing is saved.
            StringBuilder iisScript = new StringBuilder();
            iisScript.Append("<script>");
            iisScript.Append("window.close();");
            iisScript.Append("</script>");
            RegisterClientScriptBlock("a", iisScript.ToString());
        }

        protected String SkinPath
        {
            get { return Skin; }
            set { Skin = value; }
        }
    }
}
