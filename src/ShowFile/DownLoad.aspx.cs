/*
 * Streams a stored attachment to the browser as a download, choosing the lookup by query
 * parameter: id goes through DAOWeb_TB_PROCEEDINGATTACH and WA_ID through DAOWeb_TB_WORKATTACH.
 * Both paths take the first matching row and send its bytes with a generic binary content type and
 * a UTF-8 URL-encoded file name. They then end the response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.ShowFile
{
	/// <summary>
	/// DownLoad 的摘要说明。
	/// </summary>
	public class DownLoad : System.Web.UI.Page
	{
        #region 页面构造
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                // Request[...] searches the query string, form, cookies and server variables. When
                // id finds a row, that branch ends the response, so WA_ID is handled only when id
                // is absent or finds no row.
                if (Request["id"] != null && Request["id"] != "")
                    this.ProcessRequest();

                if (Request["WA_ID"] != null && Request["WA_ID"] != "")
                    GreenChannlProcess();
            }
        }
        #endregion

        private void ProcessRequest()
        {
            string id = Request["id"] == null ? "" : Request["id"].ToString();
            DataAccess.DAOWeb_TB_PROCEEDINGATTACH DAOWeb_TB_PROCEEDINGATTACH = new DataAccess.DAOWeb_TB_PROCEEDINGATTACH();
            DataSet ds = DAOWeb_TB_PROCEEDINGATTACH.ByPE_IDFromPROCEEDINGATTACHTable(id);
            // No data set or no rows writes nothing and lets the page render normally.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                DataCommon.DTOWeb_TB_PROCEEDINGATTACH DTOWeb_TB_PROCEEDINGATTACH = new DataCommon.DTOWeb_TB_PROCEEDINGATTACH();
                // Only the first row is used if several match.
                DTOWeb_TB_PROCEEDINGATTACH.PA_CONTENT = (byte[])ds.Tables[0].Rows[0]["PA_CONTENT"];
                DTOWeb_TB_PROCEEDINGATTACH.PA_FILENAME = ds.Tables[0].Rows[0]["PA_FILENAME"].ToString();

                Response.ContentType = "application/octet-stream";
                // Non-ASCII characters in the name become %-escaped UTF-8 bytes in the header, and
                // spaces become "+".
                DTOWeb_TB_PROCEEDINGATTACH.PA_FILENAME = System.Web.HttpUtility.UrlEncode(DTOWeb_TB_PROCEEDINGATTACH.PA_FILENAME, System.Text.Encoding.UTF8);
                Response.AppendHeader("Content-Disposition", "attachment;filename=\"" + DTOWeb_TB_PROCEEDINGATTACH.PA_FILENAME + "\"");
                // Empty content still sends the headers, giving a zero-length download.
                if (DTOWeb_TB_PROCEEDINGATTACH.PA_CONTENT != null && DTOWeb_TB_PROCEEDINGATTACH.PA_CONTENT.Length > 0)
                    Response.BinaryWrite(DTOWeb_TB_PROCEEDINGATTACH.PA_CONTENT);
                // End stops the page so no markup is appended after the file bytes.
                Response.End();
            }
        }
        /// <summary>
        /// 镇长工作日志 附件处理
        /// </summary>
        private void GreenChannlProcess()
        {
            // Same steps as ProcessRequest, applied to the WA_ columns.
            string id = Request["WA_ID"] == null ? "" : Request["WA_ID"].ToString();
            DataAccess.DAOWeb_TB_WORKATTACH DAOWeb_TB_WORKATTACH = new DataAccess.DAOWeb_TB_WORKATTACH();
            DataSet ds = DAOWeb_TB_WORKATTACH.ByWA_IDFromTB_WORKATTACH(id);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                DataCommon.DTOWeb_TB_WORKATTACH DTOWeb_TB_WORKATTACH = new DataCommon.DTOWeb_TB_WORKATTACH();
                DTOWeb_TB_WORKATTACH.WA_CONTENT = (byte[])ds.Tables[0].Rows[0]["WA_CONTENT"];
                DTOWeb_TB_WORKATTACH.WA_FILENAME = ds.Tables[0].Rows[0]["WA_FILENAME"].ToString();

                Response.ContentType = "application/octet-stream";
                DTOWeb_TB_WORKATTACH.WA_FILENAME = System.Web.HttpUtility.UrlEncode(DTOWeb_TB_WORKATTACH.WA_FILENAME, System.Text.Encoding.UTF8);
                Response.AppendHeader("Content-Disposition", "attachment;filename=\"" + DTOWeb_TB_WORKATTACH.WA_FILENAME + "\"");
                if (DTOWeb_TB_WORKATTACH.WA_CONTENT != null && DTOWeb_TB_WORKATTACH.WA_CONTENT.Length > 0)
                    Response.BinaryWrite(DTOWeb_TB_WORKATTACH.WA_CONTENT);
                // Ends the response here as well so page markup does not follow the bytes.
                Response.End();
            }
        }
        protected override void OnInit(EventArgs e)
        {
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
	}
}
