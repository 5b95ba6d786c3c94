/*
 * Streams one stored attachment to the browser. Page_Load reads id, tableType and isDownLoad from
 * the request, loads the attachment by its numeric id and writes its bytes with the stored content
 * type. When isDownLoad is 1 the disposition becomes attachment, and otherwise the raw value, or
 * empty, is used. A Word document requested with isDownLoad=noUse is not streamed, and PanelTrack
 * is shown instead.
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
	/// showFile 的摘要说明。
	/// </summary>
	public class showFile : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Panel PanelTrack;
		public string id = "";
		public string tableType = "";
		public string Url = "";
        private void Page_Load(object sender, System.EventArgs e)
        {
		
			Response.Clear();
			// Points at this application's Common folder on the server's local address.
			Url="http://"+Request.ServerVariables["LOCAL_ADDR"]+Request.ApplicationPath+ "/Common";
			tableType= Request["tableType"]==null?"":Request["tableType"];

			string strTable = tableType+"_pubAttach";
			id =Request["id"] == null ? "":Request["id"];
			string DisType =Request["isDownLoad"]==null ? "" : Request["isDownLoad"];
			
						
			// A missing id ends the response with a message, and Response.End stops further
			// processing.
			if(id=="")
			{
				this.Response.Write("没有记录！");
				this.Response.End();
			}
			
			if(tableType!=null && tableType!="" && tableType!="undefined")
            { 
		        strTable = tableType+"_pubAttach";
			}
			else
			{			
				strTable = "Pubattach";			
            }
		
		
			if(DisType == "1")DisType = "attachment";
			
			//根据文件排序号获取附件信息

			DAOWeb_Pubattach pubattachDAO = new DAOWeb_Pubattach();
            // id has to be numeric, otherwise Convert.ToInt32 throws.
            DataSet attachDS = pubattachDAO.GetPubattachBypubattachID(Convert.ToInt32(id));

			if(attachDS != null &&  attachDS.Tables[0].Rows.Count>0)
			{
				DataRow dr = attachDS.Tables[0].Rows[0];
			
				string strContentType = dr["CONTENTTYPE"].ToString().Trim().ToUpper();
                string strFileName = dr["FILENAME"].ToString();
				// Any content type containing TEXT/PLAIN, for example one with a charset suffix,
				// is reduced to text/plain.
				if(strContentType.IndexOf("TEXT/PLAIN")>=0)
				{
					
					strContentType = "text/plain"; 
				}
				if(strContentType.ToLower()== "application/msword" && DisType.Trim()=="noUse"){
					PanelTrack.Visible=true;
				}
				else
				{
					byte[] img=(byte[])dr["BINARY"];

					// The file name is URL-encoded. With an empty DisType the header starts with
					// ";filename=".
					this.Page.Response.AddHeader("Content-Disposition",DisType+";filename="+System.Web.HttpUtility.UrlEncode(strFileName));
                   
					this.Page.Response.ContentType = strContentType;						
					this.Page.Response.BinaryWrite(img);						
					Response.End();		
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
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);

        }

        #endregion
    }
}
