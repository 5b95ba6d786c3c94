/*
 * On first load, sends the raw bytes of one attachment chosen by the numeric id query value.
 * Nothing is written for postbacks or a missing id.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
namespace WebUI.Common
{
	/// <summary>
	/// Showimgex 的摘要说明。
	/// </summary>
	public class showimgex : System.Web.UI.Page
	{
		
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


        #region 首席例题课程数据存取查看附件图片

        /// <summary>

        /// 主页面显示图片

        /// </summary>

        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                //编辑时查看附件内容

                string strResourceId = Request.QueryString["id"];
                if (strResourceId != null && strResourceId != "")
                {
                    int pubattachID = Convert.ToInt32(strResourceId);
                    DAOWeb_Pubattach dao = new DAOWeb_Pubattach();
                    DataSet dsBinary = new DataSet();
                    // Only the first row's BINARY column is sent, and an id with no matching row
                    // makes the Rows[0] lookup throw.
                    dsBinary = dao.GetPubattachID(pubattachID);
                    // Generic binary type, so the response carries no hint of the image format.
                    Response.ContentType = "application/octet-stream";

                    Response.BinaryWrite((byte[])dsBinary.Tables[0].Rows[0]["BINARY"]);
                    Response.End();
                }

            }
        }

#endregion
    }
}
