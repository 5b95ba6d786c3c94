/*
 * Writes stored image bytes straight to the response on first load, chosen by query string. AA_ID
 * selects a record through DAOWeb_TB_ACCEPTSSPOTATTCH, and pubattachID selects a general
 * attachment. id selects a content record, and its first gif or jpg attachment is sent. Each
 * branch ends the response after writing, so at most one image goes out even when several
 * parameters are given.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using DataCommon;
namespace WebUI.Common
{
	/// <summary>
	/// showimg 的摘要说明。
	/// </summary>
	public class showimg : System.Web.UI.Page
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
            // Only the first request is handled, and postbacks send nothing.
            if (!Page.IsPostBack)
            {


                //首席例题课程查看附件图片


                if (Request.QueryString["AA_ID"] != null && Request.QueryString["AA_ID"].ToString().Trim() != "")
                    showImage(Convert.ToInt32(Request.QueryString["AA_ID"]));


                //编辑时查看附件内容

                if (Request.QueryString["pubattachID"] != null && Request.QueryString["pubattachID"].ToString().Trim() != "")
                    ShowSubjectImage(Convert.ToInt32(Request.QueryString["pubattachID"]));



                //导读数据不需要前面几张

                if (Request.QueryString["id"] != null && Request.QueryString["id"].ToString().Trim() != "")
                {

                    string strResourceId = Request.QueryString["id"].ToString();
                    if (strResourceId != null && strResourceId != "")
                    {
                        DAOWeb_Pubattach objPubattach = new DAOWeb_Pubattach();
                        DataSet dsAttach = new DataSet();
                        int tableID = Convert.ToInt32(strResourceId);
                        // Attachments are looked up by the content record id under the table name
                        // "Content".
                        dsAttach = objPubattach.GetPubattachByTABLEID(tableID, "Content");
                        //取出附件id

                        if (dsAttach.Tables[0].Rows.Count > 0)
                        {
                            for (int i = 0; i < dsAttach.Tables[0].Rows.Count; i++)
                            {
                                string filename = dsAttach.Tables[0].Rows[i]["FILENAME"].ToString();
                                // The type test uses the last three characters of the file name
                                // and is case-sensitive: "a.jpg" matches, but "a.JPG" and "a.jpeg"
                                // do not. A name shorter than three characters makes Substring
                                // throw.
                                string filename2 = filename.Substring(filename.Length - 3, 3);
                                if (filename2 == "gif" || filename2 == "jpg")
                                {
                                    int attachid = Convert.ToInt32(dsAttach.Tables[0].Rows[i]["pubattachID"]);
                                    DataSet dsBinary = new DataSet();
                                    dsBinary = objPubattach.GetPubattachID(attachid);
                                    // Sent as a generic binary stream. Response.End stops the loop
                                    // after the first matching file.
                                    Response.ContentType = "application/octet-stream";

                                    Response.BinaryWrite((byte[])dsBinary.Tables[0].Rows[0]["BINARY"]);
                                    Response.End();
                                }
                            }
                        }
                    }
                }
            }
        }


        private void showImage(int AA_ID)

        {

            //----------------------对加载到的图片作处理--------

            //加载数据

            DAOWeb_TB_ACCEPTSSPOTATTCH objspAttach = new DAOWeb_TB_ACCEPTSSPOTATTCH();

            DTOWeb_TB_ACCEPTSSPOTATTCH myspAttach = new DTOWeb_TB_ACCEPTSSPOTATTCH();

            // The content type and byte count come from the stored record, so AA_CONTENTSIZE must
            // not exceed the length of AA_ImageContent.
            myspAttach = objspAttach.GetModelTB_ACCEPTSSPOTATTCH(AA_ID);

            Response.ContentType = myspAttach.AA_ImageContentType;

            try
            {

                Response.OutputStream.Write(myspAttach.AA_ImageContent, 0, myspAttach.AA_CONTENTSIZE);

                Response.End();

            }

            catch (Exception err) when (!(err is System.Threading.ThreadAbortException))
            {

                // The filter lets the ThreadAbortException from Response.End pass unchanged. Any
                // other error is rethrown as a plain Exception carrying only its message.
                throw new Exception(err.Message);

            }

        }

        private void ShowSubjectImage(int pubattachID)
        {
            DAOWeb_Pubattach objPubattach = new DAOWeb_Pubattach();

            DTOWeb_Pubattach myPubattach = new DTOWeb_Pubattach();

            // Same pattern as showImage, with the byte count taken from CONTENTSIZE, which must
            // fit within BINARY.
            myPubattach = objPubattach.GetModelDTOWeb_Pubattach(pubattachID);

            Response.ContentType = myPubattach.CONTENTTYPE;

            try
            {

                Response.OutputStream.Write(myPubattach.BINARY, 0, myPubattach.CONTENTSIZE);

                Response.End();

            }

            catch (Exception err) when (!(err is System.Threading.ThreadAbortException))
            {

                throw new Exception(err.Message);

            }

        }
	#endregion
	
	
	
	}
}
