/*
 * Shows one message, chosen by the MA_ID query-string value, in read-only fields. On the first
 * request, UpdateIsNew runs first with the raw MA_ID string. Only if it reports exactly one
 * affected row does InitMesage load the message through the DAO and fill the sender, receiver,
 * date, title and content controls. Otherwise an alert is shown whose script closes the window.
 */
using System;
using System.Text;
using DataCommon;
namespace Admin.GreenChannelManager
{
    /// <summary>
    /// WebForm6 的摘要说明。
    /// </summary>
    public class MessageDetali : ParentPage
    {
        protected System.Web.UI.WebControls.Label lblSendDate;
        protected System.Web.UI.WebControls.TextBox txtTitle;
        protected System.Web.UI.WebControls.TextBox txtContent;
        protected System.Web.UI.WebControls.Label lblSendName;
        protected System.Web.UI.WebControls.Label lblReciveName;

        /// <summary>
        /// Page-level DAO that InitMesage uses to read the message; UpdateIsNew creates its own
        /// local instance instead.
        /// </summary>
        private DataAccess.DAOWeb_TB_MESSAGE msgDAO = new DataAccess.DAOWeb_TB_MESSAGE();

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
			this.Load += new System.EventHandler(this.Page_Load);

		}
        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                // With no MA_ID, or an empty one, nothing is updated or loaded, and the controls
                // keep their markup values.
                if (Request.QueryString["MA_ID"] != null && Request.QueryString["MA_ID"].ToString() != "")
                {
            
                    if (UpdateIsNew())
                        InitMesage();
                    else
                        AlertMessage("更新消息状态失败", "window.close();");
                }
            }
        }
		
		
        private void InitMesage()
        {

            // int.Parse throws on a non-numeric MA_ID; by this point UpdateIsNew has already
            // accepted the same value as a string.
            int iMA_ID = int.Parse(Request.QueryString["MA_ID"].ToString());

            DataCommon.DTOWeb_TB_MESSAGE msgDTO = msgDAO.GetModel(iMA_ID);

            lblSendName.Text = msgDTO.MA_SENDERNAME;

            // ToShortDateString drops the time of day and formats the date by the current culture.
            lblSendDate.Text = msgDTO.MA_SENDTIME.ToShortDateString();
            lblReciveName.Text = msgDTO.MA_RECEIVERNAME;
            txtTitle.Text = msgDTO.MA_TITLE;
            txtContent.Text = msgDTO.MA_CONTENT;

        }

        private bool UpdateIsNew()
        {
            bool ret = false;
            DataCommon.DTOWeb_TB_MESSAGE msgDTO = new DataCommon.DTOWeb_TB_MESSAGE();
            DataAccess.DAOWeb_TB_MESSAGE msgDAO = new DataAccess.DAOWeb_TB_MESSAGE();
            int count = msgDAO.UpdateIsNew(Request.QueryString["MA_ID"].ToString());
            // Only a count of exactly 1 counts as success; 0, meaning no matching message, or any
            // larger count returns false.
            if (count == 1)
            {
                ret = true;
            }
            return ret;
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
