/*
 * Streams one stored file back to the browser. The id query value selects a row through
 * DAOWeb_TB_InfoCommunuique.GetList. The row's IC_ATTACH bytes are then written under a
 * Content-Disposition header built from IC_FILENAME, and isDownLoad chooses whether that header
 * asks the browser to save the file.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.Communique
{
	/// <summary>
	/// DownLoad 的摘要说明。
	/// </summary>
	public class DownLoad : System.Web.UI.Page
	{
		public string id="";
		public string tableType="";
		public string Url="";
		protected System.Web.UI.WebControls.Panel PanelTrack;

		private void Page_Load(object sender, System.EventArgs e)
		{

			Response.Clear();
			
			Url = "http://"+Request.ServerVariables["LOCAL_ADDR"]+Request.ApplicationPath+"/Common";
			tableType=Request["tableType"]==null?"":Request["tableType"];
			string tableName=tableType+"_pubAttach";
			id=Request["id"]==null?"":Request["id"];
			string isdownload=Request["isDownLoad"]==null?"":Request["isDownLoad"];
			
			// An empty id writes a message and Response.End ends the request, so the lookup below
			// never runs without an id.
			if(id=="")
			{
				Response.Write("没有记录！");
				Response.End();
			}
			if(tableType!=null&&tableType!=""&&tableType!="undefined")
				tableName=tableType+"_pubAttach";
			else
				tableName="Pubattach";
			if(isdownload=="1")
				isdownload="attachment";
			DataAccess.DAOWeb_TB_InfoCommunuique dao=new DataAccess.DAOWeb_TB_InfoCommunuique();
			
			// Convert.ToInt32 throws on a non-numeric id; when no row comes back, nothing follows
			// the cleared response.
			DataSet ds=dao.GetList(Convert.ToInt32(id));
			if(ds!=null&&ds.Tables[0].Rows.Count>0)
			{
				DataRow dr = ds.Tables[0].Rows[0];
				string filename=dr["IC_FILENAME"].ToString();
				// The last three characters of the name become the content type, e.g. "notes.pdf"
				// gives "pdf"; a name shorter than three characters throws.
				string str1=filename.Substring(filename.Length-3,3);
				byte[] content=(byte[])dr["IC_ATTACH"];
				// When isDownLoad was "1" the header starts "attachment;"; any other value is
				// placed before the semicolon unchanged.
				Page.Response.AddHeader("Content-Disposition", isdownload+";filename="+System.Web.HttpUtility.UrlEncode(filename));
				Page.Response.ContentType=str1;
				Page.Response.BinaryWrite(content);
				Response.End();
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}

}
