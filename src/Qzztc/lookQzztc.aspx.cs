/*
 * Shows one submitted message, chosen by the qt_id query value, in text boxes, and when email is
 * "open" lets the user send it out again as mail. Page_Load sets the heading and the resend button
 * from the email value, then calls bind, which copies the first matching row into the controls.
 * butcongfa_Click reads the boxes as posted, possibly edited, and passes them to SendEmail.
 * SendEmail builds the mail from AppSettings values, sets the record's status to "1" only when
 * sending succeeds, and returns to QzztcList.aspx either way.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
namespace Admin.Qzztc
{
    /// <summary>
    /// lookQzztc 的摘要说明。
    /// </summary>
    public class lookQzztc : ParentPage
    {
        protected System.Web.UI.HtmlControls.HtmlInputHidden SHOW_TYPE;
        protected System.Web.UI.WebControls.TextBox txtname;
        protected System.Web.UI.WebControls.TextBox txtdept;
        protected System.Web.UI.WebControls.TextBox txtaddress;
        protected System.Web.UI.WebControls.TextBox txttel;
        protected System.Web.UI.WebControls.TextBox txtemail;
        protected System.Web.UI.WebControls.TextBox txtsubject;
        protected System.Web.UI.WebControls.TextBox txtcontent;
        protected System.Web.UI.WebControls.Label labDateTime;
        protected System.Web.UI.HtmlControls.HtmlTableCell TD1;
        protected System.Web.UI.WebControls.Label labcongfa;
        protected System.Web.UI.WebControls.Button butcongfa;
        DAOWeb_TB_QZZTC daoqzztc = new DAOWeb_TB_QZZTC();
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
  

        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                string email = Request.QueryString["email"] == null ? "" : Request.QueryString["email"].ToString();
                // Only "open" makes the resend button visible here; any other value, or none,
                // shows the view heading.
                if (email != "")
                    if (email == "open")
                    {
                        labcongfa.Text = "邮件重发";
                        butcongfa.Visible = true;
                    }
                    else
                        labcongfa.Text = "信息查看";
                else
                    labcongfa.Text = "信息查看";
                string qt_id = Request.QueryString["qt_id"] == null ? "" : Request.QueryString["qt_id"].ToString();
                if (qt_id != "")
                    bind(qt_id);
            }
        }
        public void bind(string qt_id)
        {
            DataSet ds = daoqzztc.GetAllByQT_ID(qt_id);
            // Expects GetAllByQT_ID to return at least one row; Rows[0] throws otherwise.
            txtname.Text = ds.Tables[0].Rows[0]["qt_name"].ToString();
            txtdept.Text = ds.Tables[0].Rows[0]["qt_dept"].ToString();
            txtaddress.Text = ds.Tables[0].Rows[0]["qt_address"].ToString();
            txttel.Text = ds.Tables[0].Rows[0]["qt_phone"].ToString();
            txtemail.Text = ds.Tables[0].Rows[0]["qt_email"].ToString();
            txtsubject.Text = ds.Tables[0].Rows[0]["qt_subject"].ToString();
            string c = ds.Tables[0].Rows[0]["qt_content"].ToString();
            //换行显示
            txtcontent.Text = c.Replace("<br>", "\n");
            labDateTime.Text = ds.Tables[0].Rows[0]["qt_createtime"].ToString();
            // The values are already copied to the controls, so the DataSet's rows are no longer
            // needed.
            ds.Clear();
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
            this.butcongfa.Click += new System.EventHandler(this.butcongfa_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        private void butcongfa_Click(object sender, System.EventArgs e)
        {
            string qt_id = Request.QueryString["qt_id"] == null ? "" : Request.QueryString["qt_id"].ToString();
            // The recipient is whatever the email box holds when posted, so editing that box
            // changes who receives the mail.
            string str = txtemail.Text;
            string subject = txtsubject.Text;
            string content = txtcontent.Text.Replace("\n", "<br>");
            SendEmail(str, subject, content, qt_id);
        }
        private void SendEmail(string fromto, string subject, string content, string qi_id)
        {
            //邮件通知
            DataCommon.DTO_WebmailSend _dto = new DataCommon.DTO_WebmailSend();
            // The mail server, credentials and sender come from AppSettings; a missing key makes
            // ToString throw.
            _dto.SmtpServerAddress = System.Configuration.ConfigurationSettings.AppSettings["MailServer"].ToString();
            _dto.MailPassWord = System.Configuration.ConfigurationSettings.AppSettings["MailPass"].ToString();
            _dto.FromName = System.Configuration.ConfigurationSettings.AppSettings["MailUser"].ToString();
            _dto.MailFrom = System.Configuration.ConfigurationSettings.AppSettings["MailFrom"].ToString();
            // The body is wrapped in a meta tag declaring gb2312 and a centered div.
            _dto.MailBody = "<meta http-equiv=Content-Type content=text/html; charset=gb2312><div align=center>" + content + "</div>";
            _dto.MailTo = fromto;
            _dto.Subject = subject;
            // The status is changed only after a successful send; a failed send leaves the record
            // untouched.
            if (Common.PublicMethod.SendEmai(_dto))
            {
                //更改邮件状态为：回复
                int n = daoqzztc.UpdateStatus(qi_id, "1");
                //提示返回
                AlertMessage("发送成功!", "QzztcList.aspx", false);
            }
            else
                AlertMessage("发送失败!", "QzztcList.aspx", false);
        }
    }

    }
