/*
 * Sends one attachment looked up by numeric id, either inline or as a download depending on
 * isDownLoad. It reads the row through DAOWeb_TB_InfoAttach, takes the content type from the last
 * three characters of the file name and writes the stored bytes before ending the response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.ShowFile
{
	/// <summary>
	/// DownLoadFile 的摘要说明。
	/// </summary>
	public class DownLoadFile : System.Web.UI.Page
	{
		public string id = "";
		public string tableType = "";
		public string Url = "";

		protected System.Web.UI.WebControls.Panel PanelTrack;

        #region 页面构造
        private void Page_Load(object sender, System.EventArgs e)
		{
			// Clears buffered output so the file bytes are the only body content.
			Response.Clear();  //清空Response中的输出
			Url = "http://"+Request.ServerVariables["LOCAL_ADDR"]+Request.ApplicationPath+"/Common";
			tableType=Request["tableType"]==null?"":Request["tableType"];
            string PubAttachTableName = tableType + "_pubAttach";
            id = Request["id"] == null ? "" : Request["id"];	//附件表中的ID
            string isDownLoad = Request["isDownLoad"] == null ? "" : Request["isDownLoad"];
			// Without an id the response ends with a message; otherwise Convert.ToInt32 below must
			// be able to parse it.
			if (id=="")
			{
				Response.Write("没有记录！") ;
				Response.End();
			}
			if (tableType!=null&&tableType!=""&&tableType!="undefined")
				PubAttachTableName = tableType + "_pubAttach";
			else
				PubAttachTableName="Pubattach";
			// "1" selects the attachment disposition; any other value is put into the header as
			// given.
			if(isDownLoad=="1")isDownLoad="attachment";

            DataAccess.DAOWeb_TB_InfoAttach InfoAttach = new DataAccess.DAOWeb_TB_InfoAttach();			//从附件表中获取附件信息
            DataSet ds = InfoAttach.selectIA_ID(Convert.ToInt32(id));
			if(ds!=null && ds.Tables[0].Rows.Count>0)
			{
				DataRow filedr=ds.Tables[0].Rows[0];    				//附件器根据ID查询出的一条数据记录
				string filename=filedr["IA_FILENAME"].ToString();		//取文件名
				// For example, report.pdf yields "pdf", which is set as the ContentType unchanged.
				string contentType=filename.Substring(filename.Length-3,3); //取出文件名的后三位名作为ContentType
				byte[] fileContent=(byte[])filedr["IA_CONTENT"];			
				// The file name is URL-encoded with the default UTF-8 encoding before it goes into
				// the header.
				this.Page.Response.AddHeader("Content-Disposition",isDownLoad+";filename="+System.Web.HttpUtility.UrlEncode(filename));
				this.Page.Response.ContentType=contentType;
				this.Page.Response.BinaryWrite(fileContent);
				// Ends the response so no page markup follows the file bytes.
				Response.End();
			}
		}
        #endregion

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
