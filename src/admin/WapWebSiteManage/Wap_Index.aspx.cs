/*
 * Regenerates the static WML pages of a WAP site from database content. Each button runs one
 * DataBind_* routine, and btn_All runs seven in sequence; each routine queries
 * DataAccess.DAOWeb_WapWebSite and writes index, list and content pages as gb2312 files, mostly
 * into folders named in appSettings. Every page builder first calls TempPage to load template.wml
 * into strModelPage, then puts its markup in place of the "$content$" placeholder. Long content
 * goes into strHtml, where PageLengthCount and rtni_Page cut it into chunks that end just after a
 * "<br/>" and PageUpAndDown adds pager links, so content files are named "<id>-<page>.wml". Much
 * of the text being built is kept in instance fields shared by a section's routines, so the order
 * of calls within one request decides what each page contains.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;
using System.IO;
using System.Text;
using System.Data.SqlClient;

namespace Admin.admin.WapWebSiteManage
{
	/// <summary>
	/// Wap_Index 的摘要说明。
	/// </summary>
	public class Wap_Index : Admin.ParentPage
	{
		/// <summary>
		/// Data-access object behind every query on this page; each DataBind_* routine reads its
		/// rows through it and uses only Tables[0] of each returned DataSet.
		/// </summary>
		DataAccess.DAOWeb_WapWebSite WapWebSite=new DataAccess.DAOWeb_WapWebSite();

		protected System.Web.UI.WebControls.Button btn_xhbl;
		protected System.Web.UI.WebControls.Button btn_Qzzc;
		protected System.Web.UI.WebControls.CheckBox chb_qzzc; 

		/// <summary>
		/// Shared reader and writer fields: TempPage assigns sr, and FileWrite plus the list and
		/// index writers assign sw. Each method closes the stream in its own finally block, so no
		/// stream stays open between calls.
		/// </summary>
		StreamReader sr = null;
		StreamWriter sw = null;
		/// <summary>
		/// Text of template.wml as last loaded by TempPage. Page builders call Replace on it, which
		/// returns a new string and leaves this text unchanged, so TempPage must run before the
		/// first Replace in each builder.
		/// </summary>
		public string strModelPage = null;
		/// <summary>
		/// Every template read and every page write uses this gb2312 encoding, so the template and
		/// the generated files share one character set.
		/// </summary>
		Encoding code = Encoding.GetEncoding("gb2312");
		public string strSubPage = string.Empty;
		/// <summary>
		/// Number of characters a content page holds before the splitter looks for the next
		/// "&lt;br/&gt;". It is read once when the page object is created; a missing or non-numeric
		/// Split_PageCount setting makes construction throw, and 0 would make the page-count
		/// divisions fail.
		/// </summary>
		private int iwords = System.Convert.ToInt32(ConfigurationSettings.AppSettings["Split_PageCount"].ToString());
		public string getTitle_Xhbl = string.Empty;
		public string getContent_Xhbl = string.Empty;
		public string getCode_Xhbl = string.Empty;
		private DataSet ds_Xhbl = null;
		protected System.Web.UI.WebControls.Button btn_Xhnews;
		protected System.Web.UI.WebControls.CheckBox chb_news;
		protected System.Web.UI.WebControls.Button btn_Zfgb;
		protected System.Web.UI.WebControls.CheckBox chb_zfgb;
		protected System.Web.UI.WebControls.Button btn_Bszn;
		protected System.Web.UI.WebControls.CheckBox chb_bszn;
		protected System.Web.UI.WebControls.Button btn_Jgjs;
		protected System.Web.UI.WebControls.CheckBox chb_jgjs;
		protected System.Web.UI.WebControls.Button btn_Xhb;
		protected System.Web.UI.WebControls.CheckBox chb_xhb;
		protected System.Web.UI.WebControls.Button btn_All;
		protected System.Web.UI.WebControls.CheckBox chb_Xhbl;
		/// <summary>
		/// Working copy of the content being paginated. Each paginating builder sets it before
		/// calling PageLengthCount, which reads this field rather than taking a parameter.
		/// </summary>
		public string strHtml;
		protected System.Web.UI.WebControls.CheckBox chb_all;
		private string getTitle_Xhnews = string.Empty;
		private string getContent_Xhnews = string.Empty;
		private string getCode_Xhnews = string.Empty;
		private string getName_Xhnews = string.Empty;
		private string getTitleList_Xhnews = string.Empty;
		private string getWmlTitle = string.Empty;
		private string getTitleSum = string.Empty;
		private string getString = "";
		private DataSet ds_Xhnews = null;
		private string getTitleSum1 = string.Empty;
		private string getMonth = string.Empty;
		private DataSet ds_getDay = null;
		private string getDay = string.Empty;
		public string getTypeID_Bszn = string.Empty;
		public string getTypeName_Bszm = string.Empty;
		public string getCode_Bszn = string.Empty;
		/// <summary>
		/// Running counts of personal ("o1") and business entries in DataBind_Bszn. They decide
		/// where line breaks go in the index and start at 0 for each request because the page
		/// object is created anew each time.
		/// </summary>
		public int Bszn_CountQY = 0;
		public int Bszn_CountGR = 0;
		public string getTitle_Bszn_GR = string.Empty;
		public string getTitle_Bszn_QY = string.Empty;
		public string getInfoTitleList = string.Empty;
		/// <summary>
		/// Reads and writes the base page's Skin member under another name.
		/// </summary>
		protected string SkinPath
		{
			get { return Skin;}      
			set { Skin = value;}  
		}

		/// <summary>
		/// File name of the guide's single index page; DataBind_Bszn uses it both for the existence
		/// check and as the write target.
		/// </summary>
		public string Name_Bszn = "bszn_index.wml";
		private DataSet ds_Bszn = null;
		private DataSet ds_BsznList = null;
		private DataSet ds_QzzcContent = null;
		private DataSet ds_QzzcPic = null;
		private DataSet ds_Qzzc = null;
		public string getQzCode = string.Empty;
		public string getQzName = string.Empty;
		public string getContent_Qzzc = string.Empty;
		public string getPic_Qzzc = string.Empty;
		private DataSet ds_Zfgb = null;
		private string getTitle_Zfgb = string.Empty;
		private string getSum_Zfgb = string.Empty;
		private string getID_Zfgb = string.Empty;
		private string getCodeZfgb = string.Empty;
		private DataSet ds_Zfgb_List = null;
		private string getZfgbSum = string.Empty;
		private string getTitleZfgb_List = string.Empty;
		private string getNameCode_Zfgb = string.Empty;
		private string getStringZfgb = string.Empty;
		private string getID_ListZfgb = string.Empty;
		private DataSet ds_Zfgb_List_Info = null;
		private string getContent_Zfgb_ListInfo = string.Empty;
		private DataSet ds_Zfgb_Year = null;

		private DataSet ds_Jgjs = null;
		private string getName_Jgjs = string.Empty;
		private string getCode_Jgjs = string.Empty;

		private DataSet ds_Jgjs_List = null;
		private string getStringJgjs = string.Empty;
		private DataSet ds_Jgjs_List_Info = null;
		private string getJgjsSum_List = string.Empty;
		private string getID_ListJgjs = string.Empty;
		private string getCodeJgjs = string.Empty;
		private string getTitleJgjs_List = string.Empty;
		private string getNameCode_Jgjs = string.Empty;
		private string getJgjsSum = string.Empty;
		private string getStringJgjs_ListInfo = string.Empty;
		private DataSet ds_PicJgjs = null;

        private DataSet ds_Xhb = null;
        private string getTitle_Xhb = string.Empty;
        private string getSum_Xhb = string.Empty;
        private string getId_Xhb = string.Empty;
        private string getStringXhb = string.Empty;
        private DataSet ds_Xhb_List = null;
        private string getTitle_List_Xhb = string.Empty;
        private string getContent_Xhb = string.Empty;
        private string getSumList_Xhbl = string.Empty;
        private string getId_Xhb_List = string.Empty;
        private string getStringXhb_Top = string.Empty;
        private DataSet ds_Xhb_Year = null;
        protected System.Web.UI.WebControls.Button Button1;
		/// <summary>
		/// Adds a client onclick to the select-all box that returns the result of check_chkall, so
		/// a false return cancels the click in the browser.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			this.chb_all.Attributes.Add("onclick", "return check_chkall();");
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent attaches the button and Load handlers before base.OnInit runs, so
		/// they are in place before the page raises any later event.
		/// </summary>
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
			this.btn_xhbl.Click += new System.EventHandler(this.btn_xhbl_Click);
			this.btn_Qzzc.Click += new System.EventHandler(this.btn_Qzzc_Click);
			this.btn_Xhnews.Click += new System.EventHandler(this.btn_Xhnews_Click);
			this.btn_Zfgb.Click += new System.EventHandler(this.btn_Zfgb_Click);
			this.btn_Bszn.Click += new System.EventHandler(this.btn_Bszn_Click);
			this.btn_Jgjs.Click += new System.EventHandler(this.btn_Jgjs_Click);
			this.btn_Xhb.Click += new System.EventHandler(this.btn_Xhb_Click);
			this.btn_All.Click += new System.EventHandler(this.btn_All_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region 新闻能力
		/// <summary>
		/// Regenerates the pages for one category code: it fetches the rows, makes sure the target
		/// folder exists, then writes each row's content as paginated files named
		/// "&lt;code&gt;-&lt;n&gt;.wml".
		/// </summary>
		private void DataBind_Xhbl(string getCode)
		{
			ds_Xhbl=WapWebSite.GetSelInfoByXhbl(getCode);
			if(ds_Xhbl.Tables[0].Rows.Count>0)
			{
                // Directory_Exists returns true when the folder is absent, so this branch creates
                // the folder only when it is missing.
                if (Directory_Exists(ConfigurationSettings.AppSettings["Xhbl_FilePath"].ToString()))
                {
                    System.IO.Directory.CreateDirectory(Server.MapPath(ConfigurationSettings.AppSettings["Xhbl_FilePath"].ToString()));
                }
                for (int i=0;i<ds_Xhbl.Tables[0].Rows.Count;i++)
				{
					getTitle_Xhbl=ds_Xhbl.Tables[0].Rows[i]["title"].ToString();
					getContent_Xhbl=ds_Xhbl.Tables[0].Rows[i]["content"].ToString();
					getCode_Xhbl=ds_Xhbl.Tables[0].Rows[i]["code"].ToString();
                    // Overwrite rule used in every section: with the box unchecked, a row is
                    // written only when its first page "<code>-1.wml" is absent, so existing pages
                    // are kept. With it checked, every row is rewritten. Only page 1 is checked,
                    // even for content that spans several pages.
                    if (!this.chb_Xhbl.Checked)
                    {
                        if(File_Exists(ConfigurationSettings.AppSettings["Xhbl_FilePath"].ToString(), getCode_Xhbl + "-1.wml"))
                        {
                            DataBindToWml_Xhbl(getTitle_Xhbl, getContent_Xhbl, getCode_Xhbl);								
                        }
                    }
                    else
                    {
                        DataBindToWml_Xhbl(getTitle_Xhbl, getContent_Xhbl, getCode_Xhbl);							
					}
				}    
			}
            // The script key "ex" is the same in every section. ASP.NET registers a startup script
            // key only once per request, so btn_All shows a single alert.
            this.Page.RegisterStartupScript("ex", "<script>alert('生成完毕');</script>");							
		}
		/// <summary>
		/// Splits one article into pages and writes each page with a pager, a breadcrumb (home,
		/// section link, title) and a WML back anchor.
		/// </summary>
		private void DataBindToWml_Xhbl(string getInfoTitle,string getInfoContent,string getInfoCode)
		{
            string strTemp = string.Empty;
            string getSubInfo = string.Empty;

            int intHtml = 0;
            string getContentInfo1 = RegularExp_Str(getInfoContent);
            TempPage();
            this.strHtml = getContentInfo1;
			// PageLengthCount returns the page count plus one, hence the decrement. Empty content
			// gives 0 pages, the loop does not run and no file is written.
			int intPageTemp = PageLengthCount(iwords);
			intPageTemp = intPageTemp - 1;
			intHtml = 0;
			for (int i = 1; i <= intPageTemp ; i++)
			{
				if (intHtml >= strHtml.Length)
				{
					return;
				}
				// The chunk ends just past the first "<br/>" found at or after iwords characters
				// from the chunk start, or at the end of the text. With iwords 100 and a break at
				// 110, page 1 covers characters 0 to 114.
				int intHtml1 = this.rtni_Page(intHtml + this.iwords, strHtml, "<br/>");
				strTemp = this.strHtml.Substring(intHtml, (intHtml1 - intHtml));
                intHtml = intHtml1;
				strTemp = this.PageUpAndDown(intHtml, strTemp, intPageTemp, i, getInfoCode);

                System.Text.StringBuilder sb = new System.Text.StringBuilder(strTemp);
                
                sb.Append("<br/><br/>");
                sb.Append("<br/><br/><br/>");
                sb.Append("<a href ='" + ConfigurationSettings.AppSettings["WapUrl"].ToString() + "'>首页</a>>");
                sb.Append("<a href ='" + ConfigurationSettings.AppSettings["Xhbl_Url"].ToString() + "'>" + ConfigurationSettings.AppSettings["Xhbl_Name"].ToString() + "</a>>" + getInfoTitle);
                sb.Append("><anchor><prev/>后退</anchor>");
                // The article title is wrapped as a bold heading above the page body, and the
                // whole block takes the place of "$content$" in the template.
                getSubInfo = strModelPage.Replace("$content$", "<br/><b>【" + getInfoTitle + "】</b><br/><br/>" + sb.ToString());
                this.FileWrite(ConfigurationSettings.AppSettings["Xhbl_FilePath"].ToString(), getInfoCode + "-" + i.ToString() + ".wml", getSubInfo);
            }
		}
		#endregion
		
		#region 新闻中心
		
		/// <summary>
		/// Picks a neighbouring date from dayArr. "prov" scans from the end and returns the first
		/// entry not later than theDay; "next" scans from the start and returns the first entry not
		/// earlier. It returns DateTime.MinValue when nothing matches or theChr is neither value.
		/// Example: dayArr [5 Jan, 10 Feb, 3 Mar] with theDay 3 Feb gives 5 Jan for "prov".
		/// </summary>
		private System.DateTime getArrDay(System.DateTime[] dayArr,System.DateTime theDay,string theChr)
		{
           if (theChr == "prov")
            {
                for (int i = dayArr.Length-1; i >=0; i--)
                {
                    if (theDay >= dayArr[i])
                    {
                        return dayArr[i];
                    }
                }
            }
            if (theChr == "next")
            {
                for (int i = 0; i < dayArr.Length; i++)
                {
                    if (theDay <= dayArr[i])
                    {
                        return dayArr[i];
                    }
                }
            }
            return System.DateTime.MinValue;
        }
		
		/// <summary>
		/// Builds the news pages for the year of getCode: one list page per publishing day with
		/// links to that day's articles, plus each article's paginated content pages.
		/// </summary>
		private void DataBind_Xhnews(string getCode)
		{
			System.DateTime getDayOB = System.DateTime.MinValue;
			System.DateTime getDayOA = System.DateTime.MinValue;
			System.DateTime getMonOB = System.DateTime.MinValue;
			System.DateTime getMonOA = System.DateTime.MinValue;
			
            if(Directory_Exists(ConfigurationSettings.AppSettings["Xhnews_FilePath"].ToString()))
			{
                System.IO.Directory.CreateDirectory(Server.MapPath(ConfigurationSettings.AppSettings["Xhnews_FilePath"].ToString()));
			}
			// getCode must parse as a date; only its year is used to fetch the days that have
			// news. The same setting also chooses which day becomes the index page.
			ds_getDay=WapWebSite.GetSelInfoByXhnews_getDay(System.Convert.ToDateTime(getCode).Year.ToString());
            System.DateTime[] dayArr = new System.DateTime[ds_getDay.Tables[0].Rows.Count];
            for (int i = 0; i < ds_getDay.Tables[0].Rows.Count; i++)
            {
                dayArr[i] = System.Convert.ToDateTime(ds_getDay.Tables[0].Rows[i]["CREATETIME"]);
            }
            for (int i = 0; i < ds_getDay.Tables[0].Rows.Count; i++)
            {
                // getDayOA is the nearest listed day on or before one month earlier, and getDayOB
                // the nearest on or after one month later. These feed the previous-month and
                // next-month links, in that order.
                getDayOA = getArrDay(dayArr, System.Convert.ToDateTime(ds_getDay.Tables[0].Rows[i]["CREATETIME"]).AddMonths(-1), "prov");
                getDayOB = getArrDay(dayArr, System.Convert.ToDateTime(ds_getDay.Tables[0].Rows[i]["CREATETIME"]).AddMonths(1), "next");
                // getMonOB and getMonOA take the dates of the adjacent rows and are passed as the
                // previous-day and next-day links. Each is set only when that neighbour row
                // exists.
                if(i>0)
				getMonOB=System.Convert.ToDateTime(ds_getDay.Tables[0].Rows[i-1]["CREATETIME"]);
                if (i < ds_getDay.Tables[0].Rows.Count - 1)
				getMonOA=System.Convert.ToDateTime(ds_getDay.Tables[0].Rows[i+1]["CREATETIME"]);
                this.getMonth = ds_getDay.Tables[0].Rows[i]["CREATETIME"].ToString();
                ds_Xhnews = WapWebSite.GetSelInfoByXhnews(dayArr[i].ToShortDateString().ToString());
                this.getTitleSum1 = "";
                string strUnit=string.Empty;
                if(ds_Xhnews.Tables[0].Rows.Count>0)
				{
					for(int j=0;j<ds_Xhnews.Tables[0].Rows.Count;j++)
					{
						this.getName_Xhnews=ds_Xhnews.Tables[0].Rows[j]["name"].ToString();
						this.getCode_Xhnews=ds_Xhnews.Tables[0].Rows[j]["code"].ToString();
						this.getTitle_Xhnews=ds_Xhnews.Tables[0].Rows[j]["title"].ToString();
						this.getContent_Xhnews=ds_Xhnews.Tables[0].Rows[j]["content"].ToString();
						// The article link carries the category code, the day and the row index j,
						// so two articles on one day get distinct file names such as
						// "<code>-<date>-0-1.wml" and "<code>-<date>-1-1.wml".
						this.getTitleList_Xhnews="◆ <a href='xhnews_info/"+this.getCode_Xhnews + "-" + dayArr[i].ToShortDateString().ToString()+"-"+j+"-"+"1"+ ".wml'>" + ds_Xhnews.Tables[0].Rows[j]["title"].ToString() + "</a>";
						
						// If the content has no absolute '<img src="http:' image, every relative
						// 'src=".."' is replaced with a fixed absolute site prefix. Content that
						// already has one absolute image is left unchanged, even if it also has
						// relative ones.
						if(this.getContent_Xhnews.IndexOf("<img src=\"http:")<=-1)
						{		
							this.getContent_Xhnews = this.getContent_Xhnews.Replace("src=\"..","src=\"http://www.portal.example/website2007").ToString();
						}
                        if (!this.chb_news.Checked)
                        {
                            if (this.File_Exists(ConfigurationSettings.AppSettings["Xhnews_FilePath"].ToString(), this.getCode_Xhnews + "-" + j + "-1.wml"))
                            {
                                DataBindToWmlPage_Xhnews(this.getTitle_Xhnews, this.getContent_Xhnews, this.getCode_Xhnews + "-" + dayArr[i].ToShortDateString().ToString() + "-" + j, this.getMonth);								
                            }
                        }
                        else
                        {
                            DataBindToWmlPage_Xhnews(this.getTitle_Xhnews, this.getContent_Xhnews, this.getCode_Xhnews + "-" + dayArr[i].ToShortDateString().ToString() + "-" + j, this.getMonth);							
						}
						
						// A bold category header is added whenever the code differs from the
						// previous row's, so only runs of adjacent rows are grouped. Codes A, A,
						// B, A give three headers: A, B, A.
						if(strUnit!=getCode_Xhnews)
						{
							strUnit=getCode_Xhnews;
							this.getTitleSum1=this.getTitleSum1+"<br/><b>【"+getName_Xhnews+"】</b><br/><br/><br/>";
						}
						this.getTitleSum1=this.getTitleSum1+this.getTitleList_Xhnews+"<br/>";
					}
                    // After all of a day's articles are listed, that day's list page "<date>.wml"
                    // is written under the same overwrite rule.
                    if (!this.chb_news.Checked)
                    {
                        if (this.File_Exists(ConfigurationSettings.AppSettings["Xhnews_ListPath"].ToString(), dayArr[i].ToShortDateString().ToString() + ".wml"))
                        {
                            DataBindToWml_Xhnews(this.getTitleSum1, this.getCode_Xhnews, this.getName_Xhnews, dayArr[i].ToShortDateString().ToString(), getDayOA, getDayOB, getMonOB, getMonOA);								
                        }
                    }
                    else
                    {
                        DataBindToWml_Xhnews(this.getTitleSum1, this.getCode_Xhnews, this.getName_Xhnews, dayArr[i].ToShortDateString().ToString(), getDayOA, getDayOB, getMonOB, getMonOA);							
					}
				}
            }
            this.Page.RegisterStartupScript("ex", "<script>alert('生成完毕');</script>");
		}
		
		/// <summary>
		/// 新闻中心
		/// </summary>
        /// <param name="getInfoTitle">栏目名称</param>
        /// <param name="getCode">栏目编号</param>
        /// <param name="getName">栏目名称</param>
        /// <param name="getFileName">文件名称</param>
        /// <param name="pM">上个月的日子</param>
        /// <param name="nM">下个月的日子</param>
        /// <param name="pD">上一天</param>
        /// <param name="nD">下一天</param>
		private void DataBindToWml_Xhnews(string getInfoTitle,string getCode,string getName,string getFileName,System.DateTime pM,System.DateTime nM, System.DateTime pD,System.DateTime nD)
		{
            // pM and nM receive the month neighbours and pD and nD the adjacent-day neighbours
            // from DataBind_Xhnews. Each one that is not MinValue becomes a link to "<date>.wml"
            // in the same folder.
            string strTemp = string.Empty;
            TempPage();

            getString = getInfoTitle;		
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			try{
                // The file name is parsed back into a date and formatted again, so file names and
                // links use the same short-date text.
                getFileName = Convert.ToDateTime(getFileName).ToShortDateString().ToString();
				sb.Append("<br/><br/><br/><br/><br/>&nbsp;&nbsp;&nbsp;");
                // A missing neighbour arrives as DateTime.MinValue and is recognised by its
                // short-date text "0001-1-1". When the current culture formats it that way, a
                // plain label is written instead of a link.
                if (pM.ToShortDateString().ToString() == "0001-1-1")
					sb.Append("上一月 ");					
				else
					sb.Append("<a href='"+pM.ToShortDateString().ToString()+".wml'>上一月</a> ");

                if (nM.ToShortDateString().ToString() == "0001-1-1")
					sb.Append("下一月 ");					
				else
					sb.Append("<a href='"+nM.ToShortDateString().ToString()+".wml'>下一月</a> ");
								

                if (pD.ToShortDateString().ToString() == "0001-1-1")
					sb.Append("上一天 ");
				else
					sb.Append("<a href='"+pD.ToShortDateString().ToString()+".wml'>上一天</a> ");			
				

                if (nD.ToShortDateString().ToString() == "0001-1-1")
					sb.Append("下一天 ");
				else
					sb.Append("<a href='"+nD.ToShortDateString().ToString()+".wml'>下一天</a> ");

				sb.Append("<br/><br/><br/>");
				sb.Append("<a href ='"+ConfigurationSettings.AppSettings["Xhnews_UrlTop"].ToString()+"'>首页</a>>");
				sb.Append(ConfigurationSettings.AppSettings["Xhnews_Name"].ToString());
				sb.Append(" <anchor><prev/>后退</anchor>");	
				strSubPage=this.strModelPage.Replace("$content$","<br/><big><b>"+ConfigurationSettings.AppSettings["Xhnews_Name"].ToString()+"("+getFileName+")</b></big><br/><br/><br/><br/>"+ getString +"<br/><br/>"+ sb.ToString());
				// The list file goes into Xhnews_ListPath under its date name and replaces any
				// existing file.
				sw=new StreamWriter(Server.MapPath(ConfigurationSettings.AppSettings["Xhnews_ListPath"].ToString())+getFileName+".wml",false,code);
				sw.Write(strSubPage);
				sw.Flush();
				string getWmlHomePath=Server.MapPath(ConfigurationSettings.AppSettings["Xhnews_ListPath"].ToString()+"xhnews_index.wml");
				string getWmlPath=Server.MapPath(ConfigurationSettings.AppSettings["Xhnews_ListPath"].ToString())+getFileName+".wml";
                // When the day equals the Xhnews_TestTime setting (an exact string match against
                // the short-date text), that day's list is also copied over xhnews_index.wml in
                // the same folder.
                if (getFileName == ConfigurationSettings.AppSettings["Xhnews_TestTime"].ToString())
                {
                    System.IO.File.Copy(getWmlPath, getWmlHomePath, true);
                }
			}
			catch(Exception err)
			{
				throw err;
			}
			finally
			{
				sw.Close();
			}
		}
		/// <summary>
		/// Writes one news article's content as pages "&lt;getInfoCode&gt;-&lt;n&gt;.wml".
		/// getFileTimeName is accepted but plays no part in the output.
		/// </summary>
		private void DataBindToWmlPage_Xhnews(string getInfoTitle,string getInfoContent,string getInfoCode,string getFileTimeName)
		{
			//新闻标题
			string strTemp = string.Empty;
			string getContentInfo = RegularExp_Str(getInfoContent);			
			TempPage();
			
			this.strHtml = getContentInfo;
			int intHtml = 0;
			// This pager counts pages itself instead of calling PageLengthCount. Empty text gives
			// intPageCount 0, the loop is skipped, and intPageTemp keeps its initial
			// 1.
			int intPageCount = (this.strHtml.Length + this.iwords - 1)/this.iwords;
			int intPageTemp = 1;
			// First pass: counts chunks directly instead of using PageLengthCount. Each step moves
			// at least iwords characters, so the count never exceeds intPageCount and ends with
			// the real number of pages.
			for(int i=1 ;i<=intPageCount;i++)
			{
				if(intHtml>=this.strHtml.Length)
				{
					intPageTemp=i-1;
					break;
				}
				int intHtml1=this.rtni_Page(intHtml+this.iwords,strHtml,"<br/>");
				intHtml=intHtml1;
				intPageTemp=i;
			}

			intHtml=0;
			// Second pass: repeats the same cutting to get each chunk's text. It must match the
			// first pass so the page totals shown by PageUpAndDown are right.
			for(int i=1 ;i <= intPageTemp; i++)
			{
				if(intHtml >= this.strHtml.Length)
					return;
				// This re-reads Split_PageCount rather than using iwords; both come from the same
				// setting, so the chunks match the first pass.
				int intHtml1 = this.rtni_Page(intHtml + System.Convert.ToInt32(ConfigurationSettings.AppSettings["Split_PageCount"].ToString()),strHtml,"<br/>");
				strTemp=this.strHtml.Substring(intHtml,(intHtml1-intHtml));
				intHtml=intHtml1;
				strTemp=this.PageUpAndDown(intHtml , strTemp,intPageTemp,i,getInfoCode);

                System.Text.StringBuilder sb = new System.Text.StringBuilder(strTemp);
				sb.Append("<br/><br/><br/><br/><br/>");
				sb.Append("<a href ='"+ConfigurationSettings.AppSettings["WapUrl"].ToString()+"'>首页</a>>");
				sb.Append("<a href ='"+ConfigurationSettings.AppSettings["Xhnews_Url"].ToString()+"'>" + ConfigurationSettings.AppSettings["Xhnews_Name"].ToString()+"</a>>");
				sb.Append(" <anchor><prev/>后退</anchor>");	
				strSubPage=strModelPage.Replace("$content$","<b>【"+getInfoTitle+"】</b><br/><br/>"+sb.ToString());
				FileWrite(ConfigurationSettings.AppSettings["Xhnews_FilePath"].ToString(),getInfoCode+"-"+i.ToString()+".wml",strSubPage);
			}		
		}
		
		#endregion
		
		#region 便市指南
        /// <summary>
        /// Builds the guide: for each category, its list and content pages through
        /// BindInfoList_Bszn, then one index page split into personal and business sections.
        /// </summary>
        private void DataBind_Bszn()
        {
            ds_Bszn = WapWebSite.GetSelInfoByBszn();
            if (ds_Bszn.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds_Bszn.Tables[0].Rows.Count; i++)
                {
                    getTypeID_Bszn = ds_Bszn.Tables[0].Rows[i]["CW_ID"].ToString();
                    getTypeName_Bszm = ds_Bszn.Tables[0].Rows[i]["CW_NAME"].ToString();
                    // The category's pages are generated before getTypeName_Bszm is turned into a
                    // link below, so BindInfoList_Bszn receives the plain name. The category ID
                    // serves both as the list file name and as the back-link target.
                    BindInfoList_Bszn(getTypeID_Bszn, getTypeName_Bszm, getTypeID_Bszn);
                    getCode_Bszn = ds_Bszn.Tables[0].Rows[i]["UK_ID"].ToString();
                    this.getTypeName_Bszm = "<a href='bszn_info/" + getTypeID_Bszn + ".wml'>" + ds_Bszn.Tables[0].Rows[i]["CW_NAME"].ToString() + "</a>";

                    // UK_ID "o1" puts a category in the personal section, separated by spaces with
                    // a line break after every fifth entry; any other value puts it in the
                    // business section.
                    if (getCode_Bszn == "o1")
                    {
                        Bszn_CountGR += 1;
                        getTitle_Bszn_GR = getTitle_Bszn_GR + getTypeName_Bszm + " ";
                        if (Bszn_CountGR % 5 == 0)
                            getTitle_Bszn_GR += "<br/>";
                    }
                    else
                    {
                        Bszn_CountQY += 1;
                        getTitle_Bszn_QY = getTitle_Bszn_QY + getTypeName_Bszm + "|";
                        // Business entries are joined with "|". After every third entry the
                        // trailing "|" is removed and a break added: entries a, b, c give
                        // "a|b|c<br/>".
                        if(Bszn_CountQY % 3 == 0)
                        {
                            getTitle_Bszn_QY = getTitle_Bszn_QY.TrimEnd('|') + "<br/>";
                        }
                    }

                }
                // The index file named by Name_Bszn is written once, after all categories, and
                // holds both sections.
                if (!this.chb_bszn.Checked)
                {
                    if (this.File_Exists(ConfigurationSettings.AppSettings["Bszn_FilePath"].ToString(), this.Name_Bszn))
                    {
                        this.DataBindToWml_Bszn(getTypeID_Bszn, "<br/><b>【个人办事】</b><br/><br/><br/><br/><br/><br/><br/><br/><br/>" + getTitle_Bszn_GR + "<br/><br/><b>【企业办事】</b><br/><br/><br/><br/><br/><br/><br/><br/><br/>" + getTitle_Bszn_QY);							
                    }
                }
                else
                {
                    this.DataBindToWml_Bszn(getTypeID_Bszn, "<br/><b>【个人办事】</b><br/><br/><br/><br/><br/><br/><br/><br/><br/>" + getTitle_Bszn_GR + "<br/><br/><b>【企业办事】</b><br/><br/><br/><br/><br/><br/><br/><br/><br/>" + getTitle_Bszn_QY);						
				}
            }
            this.Page.RegisterStartupScript("ex", "<script>alert('生成完毕');</script>");			
		}
        /// <summary>
        /// 绑定便市指南面板及页面
        /// </summary>
        /// <param name="getID">面板编号</param>
        /// <param name="getName">面板名称</param>
        /// <param name="getListName">列表名称</param>
        private void BindInfoList_Bszn(string getID, string getName, string getListName)
        {
            try
            {
                // For one category: each item gets a link "bszn_content/<pr_id>-1.wml" added to
                // getInfoTitleList and its content pages written; then the category list
                // "<id>.wml" is written from the collected links.
                this.ds_BsznList = this.WapWebSite.GetSelInfoByBszn_List(getID);
                if (this.ds_BsznList.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i <= this.ds_BsznList.Tables[0].Rows.Count - 1; i++)
                    {
                        string getInfoID = this.ds_BsznList.Tables[0].Rows[i]["pr_id"].ToString();
                        string getInfoTitle = "◆ <a href='bszn_content/" + getInfoID + "-1.wml'>" + this.ds_BsznList.Tables[0].Rows[i]["pr_name"].ToString() + "</a><br/><br/>";
                        // getInfoTitleList is a field that collects links across the loop; it is
                        // cleared only after the list page is written.
                        getInfoTitleList += getInfoTitle + "<br/>";
                        this.BindInfoContent_Bszn(getInfoID, getName, getListName);
                    }
                    if (!this.chb_bszn.Checked)
                    {
                        if (this.File_Exists(ConfigurationSettings.AppSettings["Bszn_ListFilePath"].ToString(), getID + ".wml"))
                        {
                            this.DataBindToWmlList(getName, this.getInfoTitleList, getID);							
                        }
                    }
                    else
                    {
                        this.DataBindToWmlList(getName, this.getInfoTitleList, getID);						
					}
					// Clearing here keeps the next category's list from repeating this one's
					// links. A category with no items leaves the field untouched, and so still
					// empty.
					this.getInfoTitleList = "";
					this.ds_BsznList.Clear();    
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 将便市指南面板生成WML文件
        /// </summary>
        /// <param name="getInfoTitle"></param>
        private void DataBindToWml_Bszn(string getInfoID, string getInfoTitle)
        {
            // Writes the guide index page; the caller has already built the markup for both
            // sections in getInfoTitle.
            string strTitleID=getInfoID;
            string strTitle=getInfoTitle;
            TempPage();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<br/><br/><br/>");
			sb.Append("<a href='"+ConfigurationSettings.AppSettings["Bszn_UrlTop"].ToString()+"'>首页</a>>");
            sb.Append(ConfigurationSettings.AppSettings["Bszn_Name"].ToString());
            sb.Append("><anchor><prev/>后退</anchor>");	
            strSubPage = this.strModelPage.Replace("$content$", strTitle + "<br/><br/>" + sb.ToString());
            this.FileWrite(ConfigurationSettings.AppSettings["Bszn_FilePath"].ToString(), this.Name_Bszn, this.strSubPage);
        }
        /// <summary>
        /// 将便市指南列表生成WML文件
        /// </summary>
        /// <param name="getName"></param>
        /// <param name="getInfoTitleList"></param>
        /// <param name="getId"></param>
        private void DataBindToWmlList(string getName, string getInfoTitleList, string getId)
        {
            // Writes one category's list page "<getId>.wml" with a breadcrumb back to home and to
            // the guide.
            string strBszn_List=getName;
            string strBszn=getInfoTitleList;
            TempPage();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<br/><br/><br/>");
			sb.Append("<a href='"+ConfigurationSettings.AppSettings["WapUrl"].ToString()+"'>首页</a>>");
            sb.Append("<a href ='" + ConfigurationSettings.AppSettings["Bszn_Url"].ToString() + "'>" + ConfigurationSettings.AppSettings["Bszn_Name"].ToString() + "</a>");
            sb.Append("><anchor><prev/>后退</anchor>");	
            strSubPage = this.strModelPage.Replace("$content$", "<br/><b>【" + strBszn_List + "】</b><br/><br/><br/><br/><br/><br/>" + strBszn + "<br/><br/>" + sb.ToString());
            string getFileName=getId + ".wml";
            this.FileWrite(ConfigurationSettings.AppSettings["Bszn_ListFilePath"].ToString(), getFileName, this.strSubPage);
        }
        /// <summary>
        /// 绑定便市指南页面内容
        /// </summary>
        /// <param name="getId">页面ID</param>
        /// <param name="getName">面板名称</param>
        /// <param name="getListName">列表名称</param>
        private void BindInfoContent_Bszn(string getId, string getName,string getListName)
        {
            try
            {
                DataSet ds = null;
                // Only the first content row for the item is used. With the box unchecked, pages
                // are written only when "<pr_id>-1.wml" is missing.
                ds = this.WapWebSite.GetSelInfoByBszn_Content(getId);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    string getInfoTitle = ds.Tables[0].Rows[0]["pr_name"].ToString();
                    string getInfoContent = ds.Tables[0].Rows[0]["dt_content"].ToString();
                    string getInfoCode = ds.Tables[0].Rows[0]["pr_id"].ToString();
                    if (!this.chb_bszn.Checked)
                    {
                        if (this.File_Exists(ConfigurationSettings.AppSettings["Bszn_ContentFilePath"].ToString(), getInfoCode + "-1.wml"))
                        {
                            this.DataBindToWml_Bszn_Content(getInfoTitle, getInfoContent, getInfoCode, getName,getListName);							
                        }
                    }
                    else
                    {
                        this.DataBindToWml_Bszn_Content(getInfoTitle, getInfoContent, getInfoCode, getName,getListName);						
					}
				}
				ds.Clear();
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 将便市指南内容生产到WML文件
        /// </summary>
        /// <param name="getInfoTitle"></param>
        /// <param name="getInfoContent"></param>
        /// <param name="getInfoCode"></param>
        private void DataBindToWml_Bszn_Content(string getInfoTitle, string getInfoContent, string getInfoCode,string getName,string getListName)
        {
            string strTemp = string.Empty;
            string getSubInfo = string.Empty;
            // Same pagination as the other content writers; for empty content PageLengthCount
            // yields 0 pages and no file is written.
            string getContentInfo = RegularExp_Str(getInfoContent);
            TempPage();
            strHtml = getContentInfo;
            int intHtml = 0;
            int intPageTemp = PageLengthCount(iwords);
            intPageTemp = intPageTemp - 1;
            intHtml = 0;
            for (int i = 1; i <= intPageTemp; i++)
            {
                if (intHtml >= strHtml.Length)
                {
                    return;
                }
                int intHtml1 = this.rtni_Page(intHtml + this.iwords, this.strHtml, "<br/>");
                strTemp = strHtml.Substring(intHtml, intHtml1 - intHtml);
                intHtml = intHtml1;
                strTemp = this.PageUpAndDown(intHtml, strTemp, intPageTemp, i, getInfoCode);

                System.Text.StringBuilder sb = new System.Text.StringBuilder(strTemp);

                sb.Append("<br/><br/><br/><br/><br/><br/>");
                sb.Append("<a href ='" + ConfigurationSettings.AppSettings["Bszn_UrlTopList"].ToString() + "'>首页</a>>");
                sb.Append("<a href ='" + ConfigurationSettings.AppSettings["Bszn_UrlTopContent"].ToString() + "'>" + ConfigurationSettings.AppSettings["Bszn_Name"].ToString() + "</a>>"); 
                // The back link goes one folder up to "<getListName>.wml", which matches the
                // "<id>.wml" that DataBindToWmlList writes for the same category.
                sb.Append("<a href ='../"+getListName+".wml'>" + getName + "</a>");
                sb.Append("><anchor><prev/>后退</anchor>");	
                getSubInfo = this.strModelPage.Replace("$content$", "<br/><b>【" + getInfoTitle + "】</b><br/><br/>" + sb.ToString());
                FileWrite(ConfigurationSettings.AppSettings["Bszn_ContentFilePath"].ToString(), getInfoCode + "-" + i.ToString() + ".wml", getSubInfo);
            }
        }
		#endregion
		
		#region 区政概况

		///绑定区政概况
		///
		private void DataBind_Qzzc(string getCode_Qzzc)
		{
			// For each district entry: its content is taken from the first content row, entries
			// with no row or with empty content are skipped, the first picture (if any) is added,
			// and one page is written.
			ds_Qzzc=WapWebSite.GetQzInfo(getCode_Qzzc);
			if(ds_Qzzc.Tables[0].Rows.Count>0)
			{	
				for(int i=0;i<=ds_Qzzc.Tables[0].Rows.Count-1;i++)
				{
					getQzName=ds_Qzzc.Tables[0].Rows[i]["name"].ToString();
					getQzCode=ds_Qzzc.Tables[0].Rows[i]["code"].ToString();
					ds_QzzcContent=WapWebSite.GetSelInfoByQzzc_Content(getQzCode);
					if(ds_QzzcContent.Tables[0].Rows.Count>0)
					{
						getContent_Qzzc=ds_QzzcContent.Tables[0].Rows[0]["content"].ToString();
						if(getContent_Qzzc=="")
						{
							continue;
						}
					}
					else
					{
						continue;
					}
					// Reset on every entry so that an entry without a picture does not reuse the
					// previous entry's image path.
					getPic_Qzzc="";
					ds_QzzcPic=WapWebSite.GetSelInfoByQzzc_Pic(getQzCode);
					// The picture URL is the WebXhUrl setting followed by the stored FILEPATH.
					if(ds_QzzcPic.Tables[0].Rows.Count>0)
						getPic_Qzzc=ConfigurationSettings.AppSettings["WebXhUrl"].ToString()+ds_QzzcPic.Tables[0].Rows[0]["FILEPATH"].ToString();
					if (!this.chb_qzzc.Checked)
                    {
                        if(File_Exists(ConfigurationSettings.AppSettings["Qzzc_FileListPath"].ToString(), getQzCode + "-1.wml"))
                        {
                            DataBindToWml_Qzzc(this.getQzName, this.getQzCode, this.getContent_Qzzc, this.getPic_Qzzc);								
                        }
                    }
                    else
                    {
                        DataBindToWml_Qzzc(this.getQzName,this.getQzCode, this.getContent_Qzzc, this.getPic_Qzzc);							
					}
					
				}
            }
            this.Page.RegisterStartupScript("ex", "<script>alert('生成完毕');</script>");
		}
		///生成文件
		///
		private void DataBindToWml_Qzzc(string getQz_Name,string getQz_Code,string getQz_Content,string getQz_Pic)
		{

			// District content is not paginated: the whole text goes onto one page named
			// "<code>-1.wml", however long it is.
			string strQz_Content=RegularExp_Str(getQz_Content);
			TempPage();
           System.Text.StringBuilder sbReturn = new System.Text.StringBuilder();
           string getInfo = string.Empty;
           sbReturn.Append(strQz_Content);
           sbReturn.Append("<br/><br/>");
           sbReturn.Append("<br/><br/><br/>");
           sbReturn.Append("<a href ='" + ConfigurationSettings.AppSettings["WapUrl"].ToString() + "'>首页</a>>");
           sbReturn.Append("<a href ='" + ConfigurationSettings.AppSettings["Qzzc_Url"].ToString() + "'>" + ConfigurationSettings.AppSettings["Qzzc_Name"].ToString() + "</a>");
           sbReturn.Append(">" + getQz_Name);
           sbReturn.Append("><anchor><prev/>后退</anchor>");	
           // The image element is placed under the heading with getQz_Pic as its source, whether
           // or not a picture was found.
           getInfo = strModelPage.Replace("$content$", "<br/><b>【" + getQz_Name + "】</b><br/><br/><br/><br/><img src='" + getQz_Pic + "' alt = '图片' /><br/>" + sbReturn.ToString());
           FileWrite(ConfigurationSettings.AppSettings["Qzzc_FileListPath"].ToString(), getQz_Code + "-1.wml", getInfo);
		}

		#endregion

		#region 政府公报
		
		///绑定政府公报
		///
		private void DataBind_Zfgb()
		{
			// Builds the gazette pages by year: each year page lists its issues, each issue page
			// lists its articles grouped by type, and each article gets paginated content pages.
			string strZf="";
			ds_Zfgb_Year=WapWebSite.GetSelInfoByZfgb_Year();
            int getNY = 0;
            int getPY = 0;
            
			if(ds_Zfgb_Year.Tables[0].Rows.Count>0)
			{
            for (int i = 0; i < ds_Zfgb_Year.Tables[0].Rows.Count; i++)
            {
                getNY = 0;
                getPY = 0;
                // getPY and getNY are set only when the adjacent row holds the exact previous or
                // next year, otherwise they stay 0. For rows 2005, 2006 and 2008, year 2006 gets
                // previous 2005 and next 0.
                if (i > 0)
                {
                    if (System.Convert.ToInt32(ds_Zfgb_Year.Tables[0].Rows[i]["Nian"]) - 1 == System.Convert.ToInt32(ds_Zfgb_Year.Tables[0].Rows[i - 1]["Nian"]))
                    {
                        getPY = System.Convert.ToInt32(ds_Zfgb_Year.Tables[0].Rows[i]["Nian"]) - 1;
                    }
                }
                if (i < ds_Zfgb_Year.Tables[0].Rows.Count - 1)
                {
                    if (System.Convert.ToInt32(ds_Zfgb_Year.Tables[0].Rows[i]["Nian"]) + 1 == System.Convert.ToInt32(ds_Zfgb_Year.Tables[0].Rows[i + 1]["Nian"]))
                    {
                        getNY = System.Convert.ToInt32(ds_Zfgb_Year.Tables[0].Rows[i]["Nian"]) + 1;
                    }
                }
                    ds_Zfgb=WapWebSite.GetSelInfoByZfgb(ds_Zfgb_Year.Tables[0].Rows[i]["Nian"].ToString());
					if(ds_Zfgb.Tables[0].Rows.Count>0)
					{
						getSum_Zfgb = "";
						for(int j=0;j<ds_Zfgb.Tables[0].Rows.Count;j++)
                        {
                            getID_Zfgb=ds_Zfgb.Tables[0].Rows[j]["ic_id"].ToString();
							getTitle_Zfgb=ds_Zfgb.Tables[0].Rows[j]["qikan"].ToString();
                            // Issue links point to "zfgb_info/<ic_id>-<year>.wml", the same name
                            // DataBindToWml_Zfgb_List uses for the issue page.
                            strZf = "<a href = 'zfgb_info/" + ds_Zfgb.Tables[0].Rows[j]["ic_id"].ToString() + "-"+ds_Zfgb_Year.Tables[0].Rows[i]["Nian"].ToString()+".wml'>" + getTitle_Zfgb + "</a>";
							getSum_Zfgb = getSum_Zfgb+ "◆ "+strZf+"<br/><br/>";						
							
                                ds_Zfgb_List = WapWebSite.GetSelInfoByZfgb_List(getID_Zfgb);								
							getZfgbSum="";	
							if(ds_Zfgb_List.Tables[0].Rows.Count>0)
							{
								string getCode="";
								for(int strZfList_i=0;strZfList_i<ds_Zfgb_List.Tables[0].Rows.Count;strZfList_i++)
								{
									// A bold TI_NAME header is written whenever TI_CODE changes
									// from the previous article, so only adjacent articles of one
									// type share a header.
									if(getCode!=ds_Zfgb_List.Tables[0].Rows[strZfList_i]["TI_CODE"].ToString())
									{
										getCode = ds_Zfgb_List.Tables[0].Rows[strZfList_i]["TI_CODE"].ToString() ;
										getZfgbSum=getZfgbSum+"<br/><b>"+ds_Zfgb_List.Tables[0].Rows[strZfList_i]["TI_NAME"].ToString()+"</b><br/><br/><br/>";	
									}  
									getID_ListZfgb=ds_Zfgb_List.Tables[0].Rows[strZfList_i]["IN_ID"].ToString();
									getCodeZfgb=ds_Zfgb_List.Tables[0].Rows[strZfList_i]["TI_CODE"].ToString();
									getTitleZfgb_List="<a href = 'info/" + getID_ListZfgb + "-1.wml'>" + ds_Zfgb_List.Tables[0].Rows[strZfList_i]["IN_TITLE"].ToString()+"</a>";
									
									// An article's content pages are written only when its info
									// query returns a row, and only that first row's IN_CONTENT is
									// used. The list link is added either way.
									ds_Zfgb_List_Info=WapWebSite.GetSelInfoByZfgb_List_Info(getID_ListZfgb);
                                    if (ds_Zfgb_List_Info.Tables[0].Rows.Count > 0)
                                    {
                                        getContent_Zfgb_ListInfo=ds_Zfgb_List_Info.Tables[0].Rows[0]["IN_CONTENT"].ToString();
                                        if (!this.chb_zfgb.Checked)
                                        {
                                            if(File_Exists(ConfigurationSettings.AppSettings["Zfgb_ContentFilePath"].ToString(), getID_ListZfgb + "-1.wml"))
                                            {
                                                DataBindToWml_Zfgb_Page(getContent_Zfgb_ListInfo, getID_ListZfgb, getTitle_Zfgb, getID_Zfgb, ds_Zfgb_Year.Tables[0].Rows[i]["Nian"].ToString());							
                                            }
                                        }
                                        else
                                        {
                                            DataBindToWml_Zfgb_Page(getContent_Zfgb_ListInfo, getID_ListZfgb, getTitle_Zfgb, getID_Zfgb, ds_Zfgb_Year.Tables[0].Rows[i]["Nian"].ToString());						
                                        }
                                    }
                                    getNameCode_Zfgb=ds_Zfgb_List.Tables[0].Rows[strZfList_i]["TI_NAME"].ToString();
									getZfgbSum=getZfgbSum+"◆ "+getTitleZfgb_List+"<br/>";
								}
								
								// Each issue's list page is written after all its articles, and
								// only when the issue has at least one article row.
								if(!this.chb_zfgb.Checked)
								{
									if(File_Exists(ConfigurationSettings.AppSettings["Zfgb_ListFilePath"].ToString(),getID_Zfgb+"-"+ds_Zfgb_Year.Tables[0].Rows[i]["Nian"].ToString()+".wml"))
									{
										DataBindToWml_Zfgb_List(getZfgbSum,getNameCode_Zfgb,getCodeZfgb,getID_Zfgb,getTitle_Zfgb,ds_Zfgb_Year.Tables[0].Rows[i]["Nian"].ToString());								
									}
								}
								else
								{
									DataBindToWml_Zfgb_List(getZfgbSum,getNameCode_Zfgb,getCodeZfgb,getID_Zfgb,getTitle_Zfgb,ds_Zfgb_Year.Tables[0].Rows[i]["Nian"].ToString());						
								}
							}
						}
						// The year page is written after all its issues are processed, and only
						// for years that have at least one issue row.
						if(!this.chb_zfgb.Checked)
						{
							if(File_Exists(ConfigurationSettings.AppSettings["Zfgb_FilePath"].ToString(),ds_Zfgb_Year.Tables[0].Rows[i]["Nian"].ToString()+".wml"))
							{
								DataBindToWml_Zfgb(getSum_Zfgb,getPY,getNY,ds_Zfgb_Year.Tables[0].Rows[i]["Nian"].ToString());									
							}
						}
						else
						{
							DataBindToWml_Zfgb(getSum_Zfgb,getPY,getNY,ds_Zfgb_Year.Tables[0].Rows[i]["Nian"].ToString());						
						}
					}
				}
			}
            this.Page.RegisterStartupScript("ex", "<script>alert('生成完毕');</script>");
		}
      
		///列表目录
		///
		private void DataBindToWml_Zfgb(string getZf_Title,int pY,int nY,string getYear)
		{
			// Writes "<year>.wml" with the issue list and previous-year and next-year links. A
			// value of 0 for pY or nY gives a plain label instead of a link.
			string strbba = getZf_Title;
			TempPage();
			string strzbbb="";
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append(strbba);
			sb.Append("<br/><br/><br/><br/>");
			if(pY==0)
				sb.Append("上一年 ");					
			else
				sb.Append("<a href='"+pY.ToString()+".wml'>上一年</a> ");
			if(nY==0)
				sb.Append("下一年 ");					
			else
				sb.Append("<a href='"+nY.ToString()+".wml'>下一年</a> ");

			sb.Append("<br/><br/><br/><br/><br/>");
			sb.Append("<a href ='"+ConfigurationSettings.AppSettings["ZfgbWeb_Url"].ToString()+"'>首页</a>>");
			sb.Append(ConfigurationSettings.AppSettings["Zfgb_Name"].ToString());
			sb.Append("><anchor><prev/>后退</anchor>");
			strzbbb=strModelPage.Replace("$content$","<b>【"+ConfigurationSettings.AppSettings["Zfgb_Name"].ToString()+"("+getYear+")】</b><br/><br/><br/>"+sb.ToString());
			string getWmlHomePath=Server.MapPath(ConfigurationSettings.AppSettings["Zfgb_FilePath"].ToString()+"zfgb_index.wml");
			string getWmlPath=Server.MapPath(ConfigurationSettings.AppSettings["Zfgb_FilePath"].ToString())+getYear+".wml";
			FileWrite(ConfigurationSettings.AppSettings["Zfgb_FilePath"].ToString(),getYear+".wml",strzbbb);
            // Only the year that matches the server's current year is copied over zfgb_index.wml;
            // if that year has no issues, the index is not refreshed.
            if (getYear == DateTime.Now.Year.ToString())
            {
                System.IO.File.Copy(getWmlPath, getWmlHomePath, true);
            }
		}
	

		///绑定详细信息
		///
		private void DataBindToWml_Zfgb_Page(string getInfoContent,string getInfoCode,string getInfoTitle,string getFileName,string getYear)
		{
			//信息内容
			string strTemp = string.Empty;
			// Writes one gazette article as pages "<IN_ID>-<n>.wml". The breadcrumb prefixes the
			// home and list URLs with "../" and links back to the issue page "<ic_id>-<year>.wml".
			string getSubInfo = string.Empty;
			string getContentInfo = RegularExp_Str(getInfoContent);			
			TempPage();
			
			this.strHtml = getContentInfo;
			int intHtml = 0;
			int intPageTemp = PageLengthCount(iwords);
            intPageTemp = intPageTemp - 1;
            intHtml = 0;
			for(int i=1 ; i <= intPageTemp; i++)
			{
				if (intHtml >= this.strHtml.Length)
				{
					return;
				}
				int intHtml1 = this.rtni_Page(intHtml + iwords,this.strHtml,"<br/>");
				strTemp = this.strHtml.Substring(intHtml, intHtml1 - intHtml);
				intHtml = intHtml1;
				strTemp = this.PageUpAndDown(intHtml , strTemp,intPageTemp,i , getInfoCode);

                System.Text.StringBuilder sb = new System.Text.StringBuilder(strTemp);
				sb.Append("<br/><br/><br/><br/><br/>");
				sb.Append("<a href ='../"+ConfigurationSettings.AppSettings["WapUrl"].ToString()+"'>首页</a>>");
				sb.Append("<a href ='../"+ConfigurationSettings.AppSettings["Zfgb_UrlList"].ToString()+"'>"+ConfigurationSettings.AppSettings["Zfgb_Name"].ToString()+"</a>>");
				sb.Append("<a href='../"+getFileName +"-"+getYear+".wml'>"+getInfoTitle+"</a>");
				sb.Append("><anchor><prev/>后退</anchor>");	
				getSubInfo=strModelPage.Replace("$content$","<br/><b>【"+getInfoTitle+"】</b><br/><br/>"+sb.ToString());
				FileWrite(ConfigurationSettings.AppSettings["Zfgb_ContentFilePath"].ToString(),getInfoCode+"-"+i.ToString()+".wml",getSubInfo);
			}
		}

		
		///绑定详细信息
		///
		private void DataBindToWml_Zfgb_List(string getTitleList,string getName,string getCode,string getFileName,string getTitle,string getYear)
		{

			// Writes one issue page "<ic_id>-<year>.wml" in Zfgb_ListFilePath, with the article
			// list between a heading showing the issue title and a breadcrumb.
			string getOutHtml = string.Empty;			

			//信息内容
           System.Text.StringBuilder sb = new System.Text.StringBuilder();
            TempPage();
		 
			getStringZfgb="<br/><br/>" + getTitleList + "<br/><br/>";

			try
			{
				sb.Append("<br/><br/><br/><br/><br/><br/>");
				sb.Append("<a href ='"+ConfigurationSettings.AppSettings["WapUrl"].ToString()+"'>首页</a>>");
				sb.Append("<a href ='"+ConfigurationSettings.AppSettings["Zfgb_UrlList"].ToString()+"'>"+ConfigurationSettings.AppSettings["Zfgb_Name"].ToString()+"</a>");
				sb.Append(">" + getTitle);
				sb.Append("><anchor><prev/>后退</anchor>");	
				strSubPage=strModelPage.Replace("$content$","<b>【"+ConfigurationSettings.AppSettings["Zfgb_Name"].ToString()+"("+getTitle+")】</b><br/><br/><br/>"+getStringZfgb+"<br/><br/>"+sb.ToString());
				// Opened with append false and the shared encoding, so this writer replaces the
				// file just as FileWrite does.
				sw=new StreamWriter(Server.MapPath(ConfigurationSettings.AppSettings["Zfgb_ListFilePath"].ToString())+getFileName+"-"+getYear+".wml",false,code);
				sw.Write(strSubPage);
				sw.Flush();
			}
			catch(Exception err)
			{
				throw err;
			}
			finally
			{
				sw.Close();
			}
		}

		#endregion
	
        #region 机构介绍

		private void DataBind_Jgjs(string getCode1,string getCode2,string getCode3,string getCode4)
		{
			// Builds the agency directory. For each group from the four-code query, a unit list is
			// built and, for each unit, its content pages and list page are written; then the
			// group's block is appended to the index.
			ds_Jgjs=WapWebSite.GetSelInfoByJgjs(getCode1,getCode2,getCode3,getCode4);
			if(ds_Jgjs.Tables[0].Rows.Count>0)
			{
				for(int j=0;j<ds_Jgjs.Tables[0].Rows.Count;j++)
				{
					getName_Jgjs=ds_Jgjs.Tables[0].Rows[j]["name"].ToString();
					getCode_Jgjs=ds_Jgjs.Tables[0].Rows[j]["code"].ToString();
					ds_Jgjs_List=WapWebSite.GetSelInfoByJgjs_List(getCode_Jgjs);
					if(ds_Jgjs_List.Tables[0].Rows.Count>0)
					{
                        string getDataBindOut = string.Empty;
                        for (int i=1;i<=ds_Jgjs_List.Tables[0].Rows.Count;i++)
						{
							string strJg="";
							// i % 1 is 0 for every i, so each unit link "jgjs_info/<id>.wml" ends
							// with two line breaks.
							if(i%1==0)
							{
                                strJg = "<a href = 'jgjs_info/" + ds_Jgjs_List.Tables[0].Rows[i - 1]["id"].ToString() + ".wml'>" + ds_Jgjs_List.Tables[0].Rows[i - 1]["name"].ToString() + "</a><br/><br/>";
								getDataBindOut+=strJg;
							}
							else
							{
                                strJg += "<a href = 'jgjs_info/" + ds_Jgjs_List.Tables[0].Rows[i - 1]["id"].ToString() + ".wml'>" + ds_Jgjs_List.Tables[0].Rows[i - 1]["name"].ToString() + "</a> ";
								getDataBindOut+=strJg;
							}
							
							// A unit's content rows are found through its BindDeptId; the summary
							// strings are reset for each unit so lists do not mix.
							ds_Jgjs_List_Info=WapWebSite.GetSelInfoByJgjs_List_Info(ds_Jgjs_List.Tables[0].Rows[i-1]["BindDeptId"].ToString());
							getJgjsSum="";
							getJgjsSum_List="";
							string getCode="";
							if(ds_Jgjs_List_Info.Tables[0].Rows.Count>0)
							{
								for(int strJgjs_List_i=0;strJgjs_List_i<ds_Jgjs_List_Info.Tables[0].Rows.Count;strJgjs_List_i++)
								{
									getID_ListJgjs=ds_Jgjs_List_Info.Tables[0].Rows[strJgjs_List_i]["contentID"].ToString();
									getCodeJgjs=ds_Jgjs_List_Info.Tables[0].Rows[strJgjs_List_i]["code"].ToString();
									this.getTitleJgjs_List="<a href = 'info/" + getID_ListJgjs + "-1.wml'>" + ds_Jgjs_List_Info.Tables[0].Rows[strJgjs_List_i]["title"].ToString()+"</a>";
									getNameCode_Jgjs=ds_Jgjs_List_Info.Tables[0].Rows[strJgjs_List_i]["NAME"].ToString();
									// A bold "name" header is added whenever "code" changes from
									// the previous content row, as in the other grouped lists.
									if(getCode!=ds_Jgjs_List_Info.Tables[0].Rows[strJgjs_List_i]["code"].ToString())
									{
										getCode=ds_Jgjs_List_Info.Tables[0].Rows[strJgjs_List_i]["code"].ToString();
                                        getJgjsSum = getJgjsSum + "<br/><b>【" + ds_Jgjs_List_Info.Tables[0].Rows[strJgjs_List_i]["name"].ToString() + "】</b><br/><br/><br/><br/><br/>";
									}
									getJgjsSum=getJgjsSum+"◆ "+getTitleJgjs_List+"<br/>";
									// When the unit has a picture, each content row's pages show
									// that picture (160 by 240) instead of the row's own text.
									// Without a picture, the row's "content" column is used.
									ds_PicJgjs=WapWebSite.GetSelInfoByJgjs_Pic(ds_Jgjs_List.Tables[0].Rows[i - 1]["BindDeptId"].ToString());
									if(ds_PicJgjs.Tables[0].Rows.Count>0)
									{
                                        string getInfoContentPic = "<img src='http://www.portal.example/website2007/" + ds_PicJgjs.Tables[0].Rows[0]["filepath"].ToString() + "' width='160' height='240'/>";
                                        if (!this.chb_jgjs.Checked)
                                        {
                                            if(File_Exists(ConfigurationSettings.AppSettings["Jgjs_ContentFilePath"].ToString(),getID_ListJgjs+"-1.wml"))
                                            {
                                                DataBindToWml_Jgjs_InfoContent(getID_ListJgjs, getInfoContentPic, ds_Jgjs_List.Tables[0].Rows[i - 1]["name"].ToString(), ds_Jgjs_List.Tables[0].Rows[i - 1]["id"].ToString());
                                            }
                                        }
                                        else
                                        {
                                            DataBindToWml_Jgjs_InfoContent(getID_ListJgjs, getInfoContentPic, ds_Jgjs_List.Tables[0].Rows[i - 1]["name"].ToString(), ds_Jgjs_List.Tables[0].Rows[i - 1]["id"].ToString());							
                                        }
										
									}
									// Runs for content rows without a picture and writes under the
									// same "<contentID>-<n>.wml" names, following the overwrite box.
									else if (!this.chb_jgjs.Checked)
									{
										if(File_Exists(ConfigurationSettings.AppSettings["Jgjs_ContentFilePath"].ToString(),getID_ListJgjs+"-1.wml"))
										{
											DataBindToWml_Jgjs_InfoContent(getID_ListJgjs, ds_Jgjs_List_Info.Tables[0].Rows[strJgjs_List_i]["content"].ToString(), ds_Jgjs_List.Tables[0].Rows[i-1]["name"].ToString(), ds_Jgjs_List.Tables[0].Rows[i-1]["id"].ToString());
										}
									}
									else
									{
										DataBindToWml_Jgjs_InfoContent(getID_ListJgjs, ds_Jgjs_List_Info.Tables[0].Rows[strJgjs_List_i]["content"].ToString(), ds_Jgjs_List.Tables[0].Rows[i-1]["name"].ToString(), ds_Jgjs_List.Tables[0].Rows[i-1]["id"].ToString());
									}
								}
								
                                // A unit's list page "<id>.wml" is written only when the unit has
                                // content rows; its body is the grouped link list in getJgjsSum.
                                if (!this.chb_jgjs.Checked)
                                {
                                    if (File_Exists(ConfigurationSettings.AppSettings["Jgjs_ListFilePath"].ToString(), ds_Jgjs_List.Tables[0].Rows[i - 1]["id"].ToString() + ".wml"))
                                    {
                                        DataBindToWml_Jgjs_ListInfo(getJgjsSum_List, getJgjsSum, ds_Jgjs_List.Tables[0].Rows[i - 1]["id"].ToString(),ds_Jgjs_List.Tables[0].Rows[i-1]["name"].ToString());
                                    }
                                }
                                else
                                {
                                    DataBindToWml_Jgjs_ListInfo(getJgjsSum_List, getJgjsSum, ds_Jgjs_List.Tables[0].Rows[i - 1]["id"].ToString(), ds_Jgjs_List.Tables[0].Rows[i - 1]["name"].ToString());							
								}
							}
						}
						// The group's name is put before its unit links; a group with no units
						// writes nothing here.
						getDataBindOut="<b>"+getName_Jgjs+"</b><br/><br/><br/><br/>"+getDataBindOut;
						DataBindToWml_Jgjs(getDataBindOut,getName_Jgjs);
					}
				}
			}
            this.Page.RegisterStartupScript("ex", "<script>alert('生成完毕');</script>");
		}
		///绑定详细信息
		///
		private void DataBindToWml_Jgjs(string getTitle, string getName)
		{
			//信息内容
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
           TempPage();
		 
			// getStringJgjs keeps growing across groups and jgjs_index.wml is rewritten after each
			// one, so the last write holds every group. This page is written whatever the state of
			// the overwrite box.
			getStringJgjs=getStringJgjs + "<br/><br/>" + getTitle + "<br/><br/>";

			try
			{
				sb.Append("<br/><br/><br/><br/><br/><br/>");
				sb.Append("<a href ='"+ConfigurationSettings.AppSettings["JgjsWeb_Url"].ToString()+"'>首页</a>>");
                sb.Append(ConfigurationSettings.AppSettings["Jgjs_Name"].ToString());
				sb.Append("><anchor><prev/>后退</anchor>");	
				strSubPage=strModelPage.Replace("$content$","<b>【"+ConfigurationSettings.AppSettings["Jgjs_Name"].ToString()+"】</b><br/><br/><br/><br/><br/>"+getStringJgjs+"<br/><br/>"+sb.ToString());
				sw=new StreamWriter(Server.MapPath(ConfigurationSettings.AppSettings["Jgjs_FilePath"].ToString())+"jgjs_index.wml",false,code);
				sw.Write(strSubPage);
				sw.Flush();
			}
			catch(Exception err)
			{
				throw err;
			}
			finally
			{
				sw.Close();
			}
		}

		private void DataBindToWml_Jgjs_ListInfo(string getName, string getTitleList,string getID_List, string getTitleName)
		{
			//信息内容
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            TempPage();
			// Writes a unit's list page; the home link is prefixed with "../" but the directory
			// list link is not.
			getStringJgjs_ListInfo = "<br/><br/>" + getTitleList + "<br/><br/>";                             
			try
			{
				sb.Append("<br/><br/><br/><br/><br/><br/>");
                sb.Append("<a href ='../" + ConfigurationSettings.AppSettings["JgjsWeb_Url"].ToString() + "'>首页</a>>");
                sb.Append("<a href ='" + ConfigurationSettings.AppSettings["Jgjs_UrlList"].ToString() + "'>" + ConfigurationSettings.AppSettings["Jgjs_Name"].ToString() + "</a>");
				sb.Append(">"+getTitleName);
				sb.Append("><anchor><prev/>后退</anchor>");	
				strSubPage=strModelPage.Replace("$content$","<br/><b>【"+getTitleName+"】</b><br/><br/><br/>"+getStringJgjs_ListInfo+"<br/><br/>"+sb.ToString());
                sw = new StreamWriter(Server.MapPath(ConfigurationSettings.AppSettings["Jgjs_ListFilePath"].ToString()) + getID_List + ".wml", false, code);
				sw.Write(strSubPage);
				sw.Flush();

			}
			catch(Exception err)
			{
				throw err;
			}
			finally
			{
				sw.Close();
			}
		}

		private void DataBindToWml_Jgjs_InfoContent(string getInfoID,string getInfoContent,string getTitleName,string getID)
		{
			string getOutHtml = string.Empty;			

			//信息内容
			string strTemp="";
			
			// Paginated like the other content writers; getInfoContent may be the picture markup
			// chosen by DataBind_Jgjs rather than text.
			string getContentInfo=RegularExp_Str(getInfoContent);
			TempPage();
			
			// This local copy shadows the field but is read from the same Split_PageCount setting,
			// so page sizes match.
			int iwords = Convert.ToInt32(ConfigurationSettings.AppSettings["Split_PageCount"].ToString());
			this.strHtml=getContentInfo;
			int intHtml=0;
			int intPageTemp=PageLengthCount(iwords);
			intPageTemp = intPageTemp - 1;
			intHtml=0;
			for(int i=1 ;i <= intPageTemp; i++)
			{
				
				if(intHtml >= this.strHtml.Length)
				{
					return;
				}
				int intHtml1=this.rtni_Page(intHtml+iwords,strHtml,"<br/>");
				strTemp=this.strHtml.Substring(intHtml,(intHtml1-intHtml));
				intHtml=intHtml1;
				strTemp=this.PageUpAndDown(intHtml , strTemp,intPageTemp,i , getInfoID);

                System.Text.StringBuilder sb = new System.Text.StringBuilder(strTemp);
				sb.Append("<br/><br/><br/><br/><br/><br/>");
				sb.Append("<a href ='../"+ConfigurationSettings.AppSettings["WapUrl"].ToString()+"'>首页</a>>");
				sb.Append("<a href ='../"+ConfigurationSettings.AppSettings["Jgjs_UrlList"].ToString()+"'>" + ConfigurationSettings.AppSettings["Jgjs_Name"].ToString() + "</a>>");
                // The back link goes one folder up to the unit's list page "<id>.wml".
                sb.Append("<a href = '../" + getID + ".wml'>" + getTitleName + "</a>");
                sb.Append("><anchor><prev/>后退</anchor>");	
				getOutHtml=strModelPage.Replace("$content$","<br/><b>【"+getTitleName+"】</b><br/><br/><br/><br/>"+sb.ToString());
				FileWrite(ConfigurationSettings.AppSettings["Jgjs_ContentFilePath"].ToString(),getInfoID+"-"+i.ToString()+".wml",getOutHtml);
			}		
		}
        #endregion

		#region 新华博览
        private void DataBind_Xhb()
        {
            // Builds the gallery by year and month: month pages list their items, items get
            // paginated content pages, and each year page lists its months with year navigation.
            int getNY = 0;
            int getPY = 0;

            ds_Xhb_Year = WapWebSite.GetSelInfoXhb_Year();
            if (ds_Xhb_Year.Tables[0].Rows.Count > 0)
            {
                for (int j = 0; j < ds_Xhb_Year.Tables[0].Rows.Count; j++)
                {
                    getNY=0;
                    getPY=0;
                    // Same neighbour rule as the gazette: a link appears only for the exactly
                    // adjacent year found in the adjacent row; otherwise the value stays 0.
                    if(j>0)
                    {
                        if (System.Convert.ToInt32(ds_Xhb_Year.Tables[0].Rows[j]["Nian"]) - 1 == System.Convert.ToInt32(ds_Xhb_Year.Tables[0].Rows[j-1]["Nian"]))
						{
							getPY = System.Convert.ToInt32(ds_Xhb_Year.Tables[0].Rows[j]["Nian"]) - 1;
						}
                    }
                    if (j < ds_Xhb_Year.Tables[0].Rows.Count-1)
                    {
                        if (System.Convert.ToInt32(ds_Xhb_Year.Tables[0].Rows[j]["Nian"]) + 1 == System.Convert.ToInt32(ds_Xhb_Year.Tables[0].Rows[j+1]["Nian"]))
						{
							getNY = System.Convert.ToInt32(ds_Xhb_Year.Tables[0].Rows[j]["Nian"]) + 1;
                        }
						
                    }
                        ds_Xhb = WapWebSite.GetSelInfoXhb(ds_Xhb_Year.Tables[0].Rows[j]["Nian"].ToString());
                        if (ds_Xhb.Tables[0].Rows.Count > 0)
                        {
                            this.getSum_Xhb = "";
                            for (int i = 0; i < ds_Xhb.Tables[0].Rows.Count; i++)
                            {
                                this.getId_Xhb = ds_Xhb.Tables[0].Rows[i]["yue"].ToString();
                                this.getTitle_Xhb = ds_Xhb.Tables[0].Rows[i]["qikan"].ToString();
                                this.getSum_Xhb = this.getSum_Xhb + "◆ <a href = 'xhb_info/" + ds_Xhb.Tables[0].Rows[i]["yue"].ToString() + "-" + ds_Xhb_Year.Tables[0].Rows[j]["Nian"].ToString() + ".wml'>" + this.getTitle_Xhb + "</a><br/>";

                                // Items are fetched by month ("yue") and year together; months
                                // with no items get neither content pages nor a month page.
                                ds_Xhb_List = this.WapWebSite.GetSelInfoXhb_List(this.getId_Xhb, ds_Xhb_Year.Tables[0].Rows[j]["Nian"].ToString());
                                if (ds_Xhb_List.Tables[0].Rows.Count > 0)
                                {
                                    this.getSumList_Xhbl = "";
                                    for (int k = 0; k < ds_Xhb_List.Tables[0].Rows.Count; k++)
                                    {
                                        this.getId_Xhb_List = ds_Xhb_List.Tables[0].Rows[k]["contentID"].ToString();
                                        this.getTitle_List_Xhb = ds_Xhb_List.Tables[0].Rows[k]["title"].ToString();
                                        this.getContent_Xhb = ds_Xhb_List.Tables[0].Rows[k]["content"].ToString();

                                        // Same image rewrite as the news section: relative sources
                                        // are made absolute only if the content has no absolute
                                        // image already.
                                        if (getContent_Xhb.IndexOf("<img src=\"http:") <= -1)
                                        {
                                            this.getContent_Xhb = this.getContent_Xhb.Replace("src=\"..", "src=\"http://www.portal.example/website2007").ToString();
                                        }

                                        this.getSumList_Xhbl = this.getSumList_Xhbl + "◆ <a href = 'info/" + this.getId_Xhb_List + "-1.wml'>" + this.getTitle_List_Xhb + "</a><br/>";

                                        if (!this.chb_xhb.Checked)
                                        {
                                            if (this.File_Exists(ConfigurationSettings.AppSettings["Xhb_FileInfoPath"].ToString(), this.getId_Xhb_List + "-1.wml"))
                                            {
                                                // "<yue>-<year>" is passed so the content pages can
                                                // link back to their month page of that name.
                                                this.DataBindToWml_ContentXhb(this.getContent_Xhb, this.getId_Xhb_List, this.getId_Xhb + "-" + ds_Xhb_Year.Tables[0].Rows[j]["Nian"].ToString(), this.getTitle_Xhb);								
                                            }
                                        }
                                        else
                                        {
                                            this.DataBindToWml_ContentXhb(this.getContent_Xhb, this.getId_Xhb_List, this.getId_Xhb + "-" + ds_Xhb_Year.Tables[0].Rows[j]["Nian"].ToString(), this.getTitle_Xhb);							
                                        }
                                    }
                                    // The month page "<yue>-<year>.wml" goes into Xhb_FileListPath
                                    // under the overwrite rule.
                                    if (!this.chb_xhb.Checked)
                                    {
                                        if (this.File_Exists(ConfigurationSettings.AppSettings["Xhb_FileListPath"].ToString(), this.getId_Xhb + "-" + ds_Xhb_Year.Tables[0].Rows[j]["Nian"].ToString() + ".wml"))
                                        {
                                            this.DataBindToWml_ListXhb(this.getSumList_Xhbl, this.getId_Xhb, this.getTitle_Xhb, ds_Xhb_Year.Tables[0].Rows[j]["Nian"].ToString());								
                                        }
                                    }
                                    else
                                    {
                                        this.DataBindToWml_ListXhb(this.getSumList_Xhbl, this.getId_Xhb, this.getTitle_Xhb, ds_Xhb_Year.Tables[0].Rows[j]["Nian"].ToString());							
                                    }
                                }
                            }
                            // The year page passes the last month's ID as getTitleID_Top, which
                            // DataBindToWml_Xhb does not use in its output.
                            if (!this.chb_xhb.Checked)
                            {
                                if (this.File_Exists(ConfigurationSettings.AppSettings["Xhb_FilePath"].ToString(), ds_Xhb_Year.Tables[0].Rows[j]["Nian"].ToString() + ".wml"))
                                {
                                    this.DataBindToWml_Xhb(this.getSum_Xhb, this.getId_Xhb, ds_Xhb_Year.Tables[0].Rows[j]["Nian"].ToString(), getPY, getNY);										
                                }
                            }
                            else
                            {
                                this.DataBindToWml_Xhb(this.getSum_Xhb, this.getId_Xhb, ds_Xhb_Year.Tables[0].Rows[j]["Nian"].ToString(), getPY, getNY);							
                            }
                        }
                    }
                }
            this.Page.RegisterStartupScript("ex", "<script>alert('生成完毕');</script>");
		}
        /// <summary>
        /// 用于生成新华博览列表目录
        /// </summary>
        /// <param name="getTitleList_Top">新华博览列表</param>
		/// <param name="getTitleID_Top">新华博览列表ID</param>
        /// <param name="getYear">新华博览年限</param>
        /// <param name="pY">上一年</param>
        /// <param name="nY">下一年</param>
		private void DataBindToWml_Xhb(string getTitleList_Top,string getTitleID_Top,string getYear,int pY,int nY)
		{
			// Writes "<year>.wml" with the month links and previous-year and next-year links,
			// where 0 means a plain label.
			System.Text.StringBuilder sbReturn = new System.Text.StringBuilder();
            getStringXhb_Top = "<br/><br/><br/>" + getTitleList_Top+"<br/><br/>";                              
			TempPage();
			try
			{
				sbReturn.Append("<br/><br/><br/><br/>");
                if (pY == 0)
					sbReturn.Append("上一年 ");					
				else
					sbReturn.Append("<a href='"+pY.ToString()+".wml'>上一年</a> ");
                if (nY == 0)
					sbReturn.Append("下一年 ");					
				else
					sbReturn.Append("<a href='"+nY.ToString()+".wml'>下一年</a> ");

				
				sbReturn.Append("<br/><br/><br/><br/><br/>");
				sbReturn.Append("<a href ='"+ConfigurationSettings.AppSettings["XhbWeb_Url"].ToString()+"'>首页</a>>");
				sbReturn.Append(ConfigurationSettings.AppSettings["Xhb_Name"].ToString());
				
				sbReturn.Append("><anchor><prev/>后退</anchor>");	
				this.strSubPage=this.strModelPage.Replace("$content$","<b>【"+ConfigurationSettings.AppSettings["Xhb_Name"].ToString()+"】</b><br/><br/>"+getStringXhb_Top+"<br/><br/>"+sbReturn.ToString());
				sw=new StreamWriter(Server.MapPath(ConfigurationSettings.AppSettings["Xhb_FilePath"].ToString())+getYear+".wml",false,code);
				sw.Write(strSubPage);
				sw.Flush();

				string getWmlHomePath=Server.MapPath(ConfigurationSettings.AppSettings["Xhb_FilePath"].ToString()+"xhb_index.wml");
				string getWmlPath=Server.MapPath(ConfigurationSettings.AppSettings["Xhb_FilePath"].ToString())+getYear+".wml";
                // As with the gazette, only the page for the server's current year is copied over
                // xhb_index.wml.
                if (getYear == DateTime.Now.Year.ToString())
                {
                    System.IO.File.Copy(getWmlPath, getWmlHomePath, true);
                }
			}
			catch(Exception err)
			{
				throw err;
			}
			finally
			{
				sw.Close();
			}
		}
		private void DataBindToWml_ListXhb(string getTitleList,string getTitleID,string getName_Xhb,string getYear)
		{
			// Writes a month page named "<getTitleID>-<getYear>.wml", with the month title as a
			// bold heading above its item links.
			System.Text.StringBuilder sbReturn = new System.Text.StringBuilder();
			TempPage();
			getStringXhb="<br/><b>"+getName_Xhb+"</b><br/><br/>" + getTitleList+"<br/><br/>";     
			try
			{
				sbReturn.Append("<br/><br/><br/><br/><br/><br/>");
				
                sbReturn.Append("<a href ='" + ConfigurationSettings.AppSettings["WapUrl"].ToString() + "'>首页</a>>");
				sbReturn.Append("<a href ='" + ConfigurationSettings.AppSettings["Xhb_UrlList"].ToString() + "'>" + ConfigurationSettings.AppSettings["Xhb_Name"].ToString() + "</a>");
				sbReturn.Append("><anchor><prev/>后退</anchor>");	
				this.strSubPage=this.strModelPage.Replace("$content$","<b>【"+ConfigurationSettings.AppSettings["Xhb_Name"].ToString()+"】</b><br/><br/><br/>"+this.getStringXhb+"<br/><br/>"+sbReturn.ToString());
				sw=new StreamWriter(Server.MapPath(ConfigurationSettings.AppSettings["Xhb_FileListPath"].ToString())+getTitleID+"-"+getYear+".wml",false,code);
				sw.Write(strSubPage);
				sw.Flush();

			}
			catch(Exception err)
			{
				throw err;
			}
			finally
			{
				sw.Close();
			}
		}
        private void DataBindToWml_ContentXhb(string getContent, string getInfoCode,string getID,string xhb_list_name)
		{
			string strTemp = string.Empty;
			string getSubInfo = string.Empty;
			// Writes one item's pages "<contentID>-<n>.wml" with a heading made of the section
			// name and the month title.
			string getContentInfo = RegularExp_Str(getContent);			
			TempPage();
			
			this.strHtml = getContentInfo;
			int intHtml = 0;
			int intPageTemp=PageLengthCount(iwords);
			intPageTemp=intPageTemp-1;
			intHtml=0;
			for(int i=1 ;i <= intPageTemp ; i++)
			{
				if(intHtml>=this.strHtml.Length)
				{
					return;
				}
				int intHtml1=this.rtni_Page(intHtml+this.iwords,strHtml,"<br/>");
				strTemp=this.strHtml.Substring(intHtml,(intHtml1-intHtml));
				intHtml=intHtml1;
								
				strTemp=this.PageUpAndDown(intHtml , strTemp,intPageTemp,i , getInfoCode);

                System.Text.StringBuilder sb = new System.Text.StringBuilder(strTemp);
					sb.Append("<br/><br/><br/><br/><br/><br/>");
					sb.Append("<a href ='../"+ConfigurationSettings.AppSettings["WapUrl"].ToString()+"'>首页</a>>");
					sb.Append("<a href ='../"+ConfigurationSettings.AppSettings["Xhb_UrlList"].ToString()+"'>" + ConfigurationSettings.AppSettings["Xhb_Name"].ToString() + "</a>>");
                    sb.Append("<a href = '../" + getID + ".wml'>" + xhb_list_name + "</a>");
                    sb.Append("><anchor><prev/>后退</anchor>");	
				getSubInfo=this.strModelPage.Replace("$content$","<br/><b>【"+ConfigurationSettings.AppSettings["Xhb_Name"].ToString()+"("+xhb_list_name+")"+"】</b><br/><br/><br/><br/><br/>"+sb.ToString());
				FileWrite(ConfigurationSettings.AppSettings["Xhb_FileInfoPath"].ToString(),getInfoCode+"-"+i.ToString()+".wml",getSubInfo);
			}		
		}
		
		#endregion

        #region 网页投诉
        private void DataBind_Wyts(string getCode1, string getCode2, string getCode3, string getCode4)
        {
            // Reads the same group and unit data as DataBind_Jgjs but writes only a complaint
            // index whose unit links point to "wyts_info.asp?getid=<id>", with no content pages
            // and no alert.
            ds_Jgjs = WapWebSite.GetSelInfoByJgjs(getCode1, getCode2, getCode3, getCode4);
            if (ds_Jgjs.Tables[0].Rows.Count > 0)
            {
                for (int j = 0; j < ds_Jgjs.Tables[0].Rows.Count; j++)
                {
                    getName_Jgjs = ds_Jgjs.Tables[0].Rows[j]["name"].ToString();
                    getCode_Jgjs = ds_Jgjs.Tables[0].Rows[j]["code"].ToString();
                    ds_Jgjs_List = WapWebSite.GetSelInfoByJgjs_List(getCode_Jgjs);
                    if (ds_Jgjs_List.Tables[0].Rows.Count > 0)
                    {
                        string getDataBindOut = string.Empty;
                        for (int i = 1; i <= ds_Jgjs_List.Tables[0].Rows.Count; i++)
                        {
                            string strJg = string.Empty;
                            // Here every third unit link is followed by two line breaks and the
                            // others by a space, giving three units per line.
                            if (i % 3 == 0)
                            {
                                strJg = "<a href = 'wyts_info.asp?getid=" + ds_Jgjs_List.Tables[0].Rows[i - 1]["id"].ToString() + "'>" + ds_Jgjs_List.Tables[0].Rows[i - 1]["name"].ToString() + "</a><br/><br/>";
                                getDataBindOut += strJg;
                            }
                            else
                            {
                                strJg = "<a href = 'wyts_info.asp?getid=" + ds_Jgjs_List.Tables[0].Rows[i - 1]["id"].ToString() + "'>" + ds_Jgjs_List.Tables[0].Rows[i - 1]["name"].ToString() + "</a> ";
                                getDataBindOut += strJg;
                            }

                            // The content rows are fetched and turned into getJgjsSum for each
                            // unit, but nothing from them reaches the index written below.
                            ds_Jgjs_List_Info = WapWebSite.GetSelInfoByJgjs_List_Info(ds_Jgjs_List.Tables[0].Rows[i - 1]["BindDeptId"].ToString());
                            getJgjsSum = "";
                            getJgjsSum_List = "";
                            if (ds_Jgjs_List_Info.Tables[0].Rows.Count > 0)
                            {
                                for (int strJgjs_List_i = 0; strJgjs_List_i < ds_Jgjs_List_Info.Tables[0].Rows.Count; strJgjs_List_i++)
                                {
                                    getID_ListJgjs = ds_Jgjs_List_Info.Tables[0].Rows[strJgjs_List_i]["contentID"].ToString();
                                    getCodeJgjs = ds_Jgjs_List_Info.Tables[0].Rows[strJgjs_List_i]["code"].ToString();
                                    getTitleJgjs_List = "<a href = 'info/" + getID_ListJgjs + "-1.wml'>" + ds_Jgjs_List_Info.Tables[0].Rows[strJgjs_List_i]["title"].ToString() + "</a>";
                                    getJgjsSum = getJgjsSum + "◆ " + getTitleJgjs_List + "<br/>";
                                }
                            }
                        }
                        DataBindToWml_Wyts(getDataBindOut, getName_Jgjs);
                    }
                }
            }
        }

        private void DataBindToWml_Wyts(string getTitle, string getName)
        {
            string strJg = string.Empty;
            TempPage();
            // This appends to the same getStringJgjs field as DataBindToWml_Jgjs, so the index
            // collects every group processed in the request.
            getStringJgjs = getStringJgjs + "<br/><br/>" + getTitle + "<br/><br/>";
            try
            {
                strJg += "<br/><br/>";
                strJg += "<br/><br/><br/>";
                strJg += "<a href ='" + ConfigurationSettings.AppSettings["JgjsWeb_Url"].ToString() + "'>首页</a>>";
                strJg += "监督投诉";
                strJg += "><anchor><prev/>后退</anchor>";
                strSubPage = strModelPage.Replace("$content$", "<big><b>监督投诉</b></big><br/><br/><br/><br/><br/>您想要给那个机构写信？<br/><br/><br/><br/><br/>" + getStringJgjs + "<br/><br/>" + strJg);

                // The output folder "waptest/wyts/" is fixed and resolved relative to this page,
                // not read from appSettings.
                sw = new StreamWriter(Server.MapPath("waptest/wyts/") + "wyts_index.wml", false, code);
                sw.Write(strSubPage);
                sw.Flush();
            }
            catch (Exception err)
            {
                throw err;
            }
            finally
            {
                sw.Close();
            }
        }
        #endregion
		
		#region 公共方法
		
		///表达式函数
		///
		private string RegularExp_Str(string getInfoContent)
		{
			// Passes the content through WapWebSite.getFirstNchar and uses the result, falling
			// back to the original text when the result is empty.
			string returnStr = "";
			returnStr=WapWebSite.getFirstNchar(getInfoContent,true);
			if(returnStr.Length>0)
				return returnStr.ToString();
			else
				return getInfoContent;			
		}
		
		///计算分页数
		///
		private int PageLengthCount(int getiwords)
		{
			// Returns the number of content pages plus one, which is why every caller subtracts 1.
			// Empty strHtml gives 1, and so 0 pages.
			int intHtml=0;
			// Rounded-up division: empty text gives 0, which is raised to 1 so the
			// loop runs at least once.
			int intPageTemp = (this.strHtml.Length + getiwords - 1)/getiwords;
			if(intPageTemp==0)
				intPageTemp=1;  
			int getiPageLength=0;
            // Each step moves intHtml at least getiwords characters, so the loop never runs out
            // before the text ends. Text of 250 characters with iwords 100 and breaks at 110 and
            // 215 takes three steps and returns 4. If the first break is at 240, it takes two
            // steps and returns 3.
            for (int i = 1; i <= intPageTemp; i++)
            {
                if (intHtml >= this.strHtml.Length)
                {
                    getiPageLength = i;
                    break;
                }
				
                int intHtml1 = this.rtni_Page(intHtml + getiwords, strHtml, "<br/>");
				intHtml=intHtml1;
                getiPageLength = i + 1;
                if (getiPageLength == 1)
                    getiPageLength = 2;
            }
			return getiPageLength-0;	
		}

		///计算换行符
		///
		private int rtni_Page(int i , string str , string mark)
		{
			// Scans from index i and returns the position just after the first mark found there or
			// later; it returns str.Length if i is already at or past the end or no full mark
			// fits. For "abc<br/>def" and i = 2 it returns 8.
			for (;; i++)
			{
			if(i >= str.Length)
				return str.Length;
			else if(i + mark.Length > str.Length)
				return str.Length;
			else if (str.Substring(i,mark.Length) == mark)
				return i+ mark.Length;		
			}
		}

		///生成上一页，下一页
		///
		private string PageUpAndDown(int getItemp, string getstrTemp,int getpageTs , int geti,string getInfoCode)
		{
            // Adds the page total and current number, then a next link, numbered links with the
            // current page in bold, and a previous link. All links point to
            // "<getInfoCode>-<n>.wml" in the same folder. getItemp does not affect the output.
            System.Text.StringBuilder sb = new System.Text.StringBuilder(getstrTemp);
            sb.Append("<br/><br/><br/><br/><br/><br/><br/><br/><br/><br/><br/>" + "共" + getpageTs.ToString() + "页 " + "本页第" + geti.ToString() + "页 <br/>");
			// On the last page "下一页" is plain text; on page 2 of 3 for code 123 it links to
			// 123-3.wml.
			if(geti==getpageTs)
				sb.Append("下一页 ");					
			else
				sb.Append("<a href='"+getInfoCode+"-"+(geti+1).ToString()+".wml'>下一页</a> ");
             
            for(int j=1;j<=getpageTs;j++)
			{
				if(geti==j)
					sb.Append("<b>"+j.ToString()+"</b> ");
				else
					sb.Append("<a href='"+getInfoCode+"-"+j.ToString()+".wml'>["+j.ToString()+"]</a> ");
			}
			
			// Page 1 shows a plain previous label; on any later page the label links to the page
			// before it.
			if(geti==1)
				sb.Append("上一页 ");
			else
				sb.Append("<a href='"+getInfoCode+"-"+(geti-1).ToString()+".wml'>上一页</a> ");
			
            return sb.ToString();
		}

		///绑定模板页面
		///
		private void TempPage()
		{
			//模版页面
			string a=Server.MapPath("template.wml");
			// template.wml is resolved relative to the current page and read whole into
			// strModelPage with the shared encoding.
			try
			{
				sr=new StreamReader(a,code);
				this.strModelPage=sr.ReadToEnd();
				
			}
			catch(Exception err)
			{
				throw err;
			}
			finally
			{
				sr.Close();
			}
		}

		/// <summary>
		/// 生成文件
		/// </summary>
		/// <param name="getFilePath"></param>
		/// <param name="getFileName"></param>
		/// <param name="getFileWirte"></param>
		private void FileWrite(string getFilePath,string getFileName,string getFileWirte)
		{
			// Overwrites getFileName in the mapped folder getFilePath using the shared encoding
			// and the sw field.
			string a=getFilePath;
			string b=getFileName;
			string strResponse=getFileWirte;
			try
			{
				string bbb=Server.MapPath(a);
				// The mapped folder and file name are joined by plain concatenation, so the
				// configured path must end with a folder separator for the file to land inside it.
				sw=new StreamWriter(bbb+b,false,code);
				sw.Write(strResponse);
				sw.Flush();
				sw.Close();
			}
			catch(Exception err)
			{
				throw err;
			}
			finally
			{
				sw.Close();
			}
		}
		

		///进度条
		///
		private void Press(int aa)
		{
			// Sends ProgressBar.htm from the page's folder to the response, waits aa milliseconds,
			// then sends 100 script calls SetPorgressBar("A" + aa, percent) at 5 ms intervals and
			// finally SetCompleted. The functions it calls are expected in the page it sent. The
			// request thread is blocked for about aa + 500 ms.
			string strFile = System.IO.Path.Combine(Server.MapPath("."), "ProgressBar.htm"); 
			System.IO.StreamReader objStreamReader = new System.IO.StreamReader(strFile, System.Text.Encoding.GetEncoding("gb2312")); 
			string strTemp = objStreamReader.ReadToEnd(); 
			objStreamReader.Close(); 
			Response.Write(strTemp); 
			Response.Flush(); 
			System.Threading.Thread.Sleep(aa); 
			for(int i=1;i<=100;i++) 
			{ 
				System.Threading.Thread.Sleep(5); 
				strTemp = "<script>SetPorgressBar('A" + System.Convert.ToString(aa) + "','" + i + "'); </script>"; 
				Response.Write(strTemp); 
				Response.Flush(); 
			} 
			strTemp = "<script>SetCompleted('处理完成。'); </script>"; 
			Response.Write(strTemp); 
			Response.Flush(); 
		}
		private bool File_Exists(string FilePath,string FileName)
		{			//判断文件是否存在,存在返回false,不存在返回true
			// Returns the reverse of its name: false when the mapped file exists and true when it
			// is missing, which is how the overwrite checks read it.
			if(System.IO.File.Exists(Server.MapPath(FilePath + FileName)))
			{
				return false;
			}
			else
			{
				return true;
			}
		}
        private bool Directory_Exists(string DirFilePath)
        {			//判断目录是否存在,存在返回false,不存在返回true
            // Like File_Exists, returns true only when the mapped folder is missing.
            if (System.IO.Directory.Exists(Server.MapPath(DirFilePath)))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion
        private void btn_xhbl_Click(object sender, System.EventArgs e)
        {
            // The category code for the news-capability section comes from the Xhbl_Code setting.
            this.DataBind_Xhbl(ConfigurationSettings.AppSettings["Xhbl_Code"].ToString());
        }
		private void btn_Xhnews_Click(object sender, System.EventArgs e)
		{
			// Xhnews_TestTime chooses both the year to regenerate and the day whose list becomes
			// xhnews_index.wml.
			this.DataBind_Xhnews(ConfigurationSettings.AppSettings["Xhnews_TestTime"].ToString());
		}
		private void btn_Bszn_Click(object sender, System.EventArgs e)
        {
            this.DataBind_Bszn();
        }
        private void btn_Qzzc_Click(object sender, System.EventArgs e)
        {
            this.DataBind_Qzzc(ConfigurationSettings.AppSettings["Qzzc_Code"].ToString());
        }
        private void btn_Zfgb_Click(object sender, System.EventArgs e)
        {
            this.DataBind_Zfgb();
        }
        private void btn_Jgjs_Click(object sender, System.EventArgs e)
        {
            // The directory's group query takes the four Jqjs_Code settings in order.
            this.DataBind_Jgjs(ConfigurationSettings.AppSettings["Jqjs_Code1"].ToString(), ConfigurationSettings.AppSettings["Jqjs_Code2"].ToString(), ConfigurationSettings.AppSettings["Jqjs_Code3"].ToString(), ConfigurationSettings.AppSettings["Jqjs_Code4"].ToString());
        }
        private void btn_Xhb_Click(object sender, System.EventArgs e)
        {
            this.DataBind_Xhb();
        }
        private void btn_All_Click(object sender, System.EventArgs e)
        {
            // Runs the seven sections in this fixed order within one request; an exception in one
            // section stops the ones after it.
            this.DataBind_Xhbl(ConfigurationSettings.AppSettings["Xhbl_Code"].ToString());
            this.DataBind_Xhnews(ConfigurationSettings.AppSettings["Xhnews_TestTime"].ToString());
            this.DataBind_Bszn();
            this.DataBind_Qzzc(ConfigurationSettings.AppSettings["Qzzc_Code"].ToString());
            this.DataBind_Zfgb();
            this.DataBind_Jgjs(ConfigurationSettings.AppSettings["Jqjs_Code1"].ToString(), ConfigurationSettings.AppSettings["Jqjs_Code2"].ToString(), ConfigurationSettings.AppSettings["Jqjs_Code3"].ToString(), ConfigurationSettings.AppSettings["Jqjs_Code4"].ToString());
            this.DataBind_Xhb();
        }
        private void Button1_Click(object sender, System.EventArgs e)
        {
            // Builds the complaint index from the same four group codes as the agency directory.
            this.DataBind_Wyts(ConfigurationSettings.AppSettings["Jqjs_Code1"].ToString(), ConfigurationSettings.AppSettings["Jqjs_Code2"].ToString(), ConfigurationSettings.AppSettings["Jqjs_Code3"].ToString(), ConfigurationSettings.AppSettings["Jqjs_Code4"].ToString());
        }
    }
}
