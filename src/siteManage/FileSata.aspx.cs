/*
 * Computes and stores statistics for the V7 folder under WebDirPath when the button is pressed,
 * and on first load shows the first row that GetList returns. ReadFiles walks the tree
 * recursively, counting folders in j and files in i and tallying files per extension in hs. These
 * instance fields are created fresh for each request, so every click counts from zero. The totals,
 * the folder size and the drive's free space are saved through _dao_fileSata.Add, and then
 * initBind refreshes the labels.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using Common;
namespace Admin.siteManage
{
	/// <summary>
	/// FileSata 的摘要说明。
	/// </summary>
	public class FileSata : ParentPage
	{

		DAOWeb_fileSata _dao_fileSata = new DAOWeb_fileSata();
		DataCommon.DTOWeb_fileSata _dto_fileSata = new DataCommon.DTOWeb_fileSata();
		int i=0;
		int j=0;
		string _WebDirPath = System.Configuration.ConfigurationSettings.AppSettings["WebDirPath"];
		Hashtable hs = new Hashtable();
		protected System.Web.UI.WebControls.Button bntOK;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected string SkinPath
		{
			get { return Skin; }
			set { Skin = value; }
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				initBind();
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
			this.bntOK.Click += new System.EventHandler(this.bntOK_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		
		
		public void initBind()
		{
			DataSet ds = _dao_fileSata.GetList("");
			if(ds.Tables[0].Rows.Count>0)
			{
				Label1.Text = ds.Tables[0].Rows[0]["impropriateDiskSpace"].ToString()  + "MB"  ;
				Label2.Text = ds.Tables[0].Rows[0]["freeDiskSpace"].ToString()   + "MB"  ;
				Label3.Text = ds.Tables[0].Rows[0]["htmlCount"].ToString() ;
				// Extension counts are stored '|'-separated and shown one per line.
				Label4.Text = ds.Tables[0].Rows[0]["htmlTypeCount"].ToString().Replace("|","<br>") ;

			}
		}

		private void bntOK_Click(object sender, System.EventArgs e)
		{
			_WebDirPath=_WebDirPath+Path.DirectorySeparatorChar+"V7"+Path.DirectorySeparatorChar;
			ReadFiles(_WebDirPath);
			//文件和文件夹个数
			string _HtmlCount =  i.ToString()+"个文件;   "+ j.ToString()+ "个文件夹";
			//文件类型和个数
			string _htmlTypeCount = string.Empty;
			foreach(DictionaryEntry ht in hs)
			{
				// Each extension adds one '|'-terminated entry with its count. Hashtable
				// enumeration order is not defined, so the order of entries can vary.
				_htmlTypeCount = _htmlTypeCount + ht.Key +"文件 : "+ ht.Value +"个|";
			}
			//文件夹占用空间
			long imp =  Common.FileOperate.GetDirectoryLength(_WebDirPath);

			//磁盘剩余空间
			long fissCost = 0;
			if(System.IO.Directory.Exists(_WebDirPath))
			{
				DirectoryInfo di = new DirectoryInfo(_WebDirPath);
				string dirRoot = di.Root.ToString();
				// The first two characters of the root, for example "C:" from "C:\", are passed as
				// the drive name.
				fissCost =  Common.FileOperate.GetFreeDiskSpace(dirRoot.Substring(0,Math.Min(2,dirRoot.Length)));
			}
			// Bytes become whole megabytes by integer division, so 5,500,000 bytes gives 5.
			_dto_fileSata.impropriateDiskSpace = Convert.ToString(imp/1024/1024);
			_dto_fileSata.freeDiskSpace	= fissCost.ToString();
			_dto_fileSata.htmlCount =_HtmlCount; 
			_dto_fileSata.htmlTypeCount=_htmlTypeCount;
			
			_dao_fileSata.Add(_dto_fileSata);
			initBind();
		}

		public void ReadFiles(string path)
		{
			if (System.IO.Directory.Exists(path))
			{
				
				string[] dirs = System.IO.Directory.GetDirectories(path);
				foreach (string sdir in dirs)
				{
					j++;
					DirectoryInfo di = new DirectoryInfo(sdir);
					ReadFiles(di.FullName);
				}
				// Files are counted after the subfolders. getfiles returns the running total,
				// which this caller ignores.
				getfiles(path);
			}
		}

		public int getfiles(string path)
		{
			string[] files = System.IO.Directory.GetFiles(path);
			foreach (string strfile in files)
			{
				FileInfo fi = new FileInfo(strfile);
				if(hs.Contains(fi.Extension))
				{
					int k = (int)hs[fi.Extension]	+ 1;
					hs[fi.Extension]	= k;
				}
				else
				{
					hs.Add(fi.Extension,1);
				}
				i++;
			}
			return i;
		}
	}
}
