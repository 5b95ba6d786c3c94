/*
 * Sends one stored attachment to the browser, looked up by the numeric id in the request.
 * Page_Load reads the id and the download flag and loads the row through the data access class. It
 * then writes the row's bytes with its content type and a Content-Disposition header. If the
 * BINARY column does not cast to a byte array, it reads the bytes from a file path resolved by the
 * upload helper instead. A Word document with the flag "noUse" shows PanelTrack rather than file
 * content.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using Common;
using DataAccess;
using Microsoft.Web.UI.WebControls;

namespace Admin.ShowFile
{
	/// <summary>
	/// showFile 的摘要说明。
	/// </summary>
	public class showFile : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Panel PanelTrack;

		private void Page_Load(object sender, System.EventArgs e)
		{
			//清空缓存区流信息,会失去此刻缓存区中任何存在的 HTML 输出
			Response.Clear();

			Url = "http://"+Request.ServerVariables["LOCAL_ADDR"]+ Request.ApplicationPath+"/Common";

			//获得传递过来的信息

			tableType = (Request["tableType"] == null) ? "" : Request["tableType"];
			string tableName = tableType + "_pubAttach";
			id = (Request["id"] == null) ? "" : Request["id"];
			string isDownLoad = (Request["isDownLoad"] == null) ? "" : Request["isDownLoad"];
	

			//如果传递过来的id值为空,则直接退出
			
			if(id=="")
			{
				// Response.End ends the request here, so the Convert.ToInt32 call below never sees
				// an empty id.
				Response.Write("没有记录！");
				Response.End();
			}

			//为了兼容以前只有一个附件表的情况下默认设置的情况
			if(tableType!=null && tableType!="" && tableType!="undefined")
				tableName = tableType+"_pubAttach";
			else
				tableName = "Pubattach";		
			//为了兼容以前的是打开还是下载,此是专门为下载而设置的
			if(isDownLoad=="1")
				isDownLoad="attachment";
		
			DAOWeb_Pubattach pubAttach = new DAOWeb_Pubattach();
			DataSet ds = pubAttach.GetPubattachBypubattachID(Convert.ToInt32(id));

			//如果数据集决对不为空
			if(ds != null && ds.Tables[0].Rows.Count>0)
			{
				DataRow dr = ds.Tables[0].Rows[0];
				string contentType = dr["CONTENTTYPE"].ToString().Trim().ToUpper();
				string fileName = dr["FILENAME"].ToString();
				
				
				// The type was upper-cased above, so a value such as "TEXT/PLAIN; CHARSET=GBK"
				// becomes plain "text/plain". The ToLower test below therefore matches any casing
				// of the Word type.
				if(contentType.IndexOf("TEXT/PLAIN") >=0)
					contentType = "text/plain";
				//如果是word文档然后又指出不能使用则不允许使用控件生成
				if(contentType.ToLower() == "application/msword" && isDownLoad.Trim() == "noUse")
				{
					PanelTrack.Visible = true;
				}
				else
				{
					//如果能够通过Response.BinaryWrite(二进制写)方式进行写操作
					try
					{
						// When BINARY holds DBNull, this cast throws InvalidCastException, which
						// sends control to the file-path branch.
						byte[] binary = (byte[])dr["BINARY"];
						// UrlEncode turns non-ASCII file names into %-escapes so the header stays
						// ASCII. The disposition token is "attachment" when the flag was "1",
						// otherwise the raw flag text.
						this.Page.Response.AddHeader("Content-Disposition",isDownLoad+";filename="+HttpUtility.UrlEncode(fileName));
			
						this.Page.Response.ContentType = contentType;
						this.Page.Response.BinaryWrite(binary);
					}
			
					catch(InvalidCastException) 
					{
						System.IO.Stream fs = null;
						try
						{
							// 实例化帮助类
							Busi_UploadHelp help = new Busi_UploadHelp();
							string filePath = dr["filePath"].ToString();
							filePath = help.GetFilePath(filePath);

							//使用只读模式打开文件
							fs = System.IO.File.OpenRead(filePath);
							int len = Convert.ToInt32(fs.Length);//文件长度
							byte[] binary = new byte[len];
							fs.Read(binary,0,len);
							fs.Close();
							this.Page.Response.AddHeader("Content-Disposition",isDownLoad+";filename="+HttpUtility.UrlEncode(fileName));
							this.Page.Response.ContentType = contentType;
							this.Page.Response.BinaryWrite(binary);
						}
						catch(System.IO.DirectoryNotFoundException)//路径：没有找到有关路径。
						{
							if(fs != null)
								fs.Close();
							// Only DirectoryNotFoundException is caught. The script alert goes to
							// the browser in place of file content.
							this.Page.Response.Write("<script>alert('此文件已经被物理的删除了！')</script>");
							Response.End();
							return;
						}
					}
				//停止该页的执行并引发 EndRequest 事件。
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
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		/// <summary>
		/// The id and tableType fields are filled from the request in Page_Load.
		/// </summary>
		public string id="";//接受主题id
		public string tableType = "";//附件表类型
		public string Url = "";
	}
}
