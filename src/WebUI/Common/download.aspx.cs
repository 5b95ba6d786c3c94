/*
 * Sends a stored attachment to the browser. On first load it reads pa_id from the query string,
 * fetches the file row and writes its bytes as an octet-stream download named by pa_filename.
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
	/// download 的摘要说明。
	/// </summary>
	public class download : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!Page.IsPostBack)
			{
				string pa_id = Request.QueryString["pa_id"];
				// A missing or empty pa_id, or no matching row, writes nothing, so the page's own
				// markup renders.
				if(pa_id != null && pa_id != "")
				{
					DAOWeb_WorkCenter department = new DAOWeb_WorkCenter();
					DataSet ds = new DataSet();
					ds = department.GetDownloadFileByPA_id(pa_id);
					if(ds.Tables[0].Rows.Count > 0)
					{
						Response.ContentType = "application/octet-stream";
						Response.AddHeader("Content-Disposition","filename=" +ds.Tables[0].Rows[0]["pa_filename"]+ ";attachment;");
						// PA_CONTENT must hold a byte array. Response.End then stops the page so
						// no markup follows the file bytes.
						Response.BinaryWrite((System.Byte[])ds.Tables[0].Rows[0]["PA_CONTENT"]);
						Response.End();
					}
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
