/*
 * Generates the site's static output on demand. A button click starts a background thread that
 * writes an XML feed of content items and then renders a fixed list of site pages to HTML files.
 * The thread handle and the FinisFlg status code are static, so every request to this page in the
 * application shares them. Later page loads read the flag to show progress, report completion
 * through a hidden field, or reset to idle. Button1 runs the same work on the request thread
 * instead.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Threading;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using DataCommon;
using System.Configuration;



namespace Admin.HtmlGenerate
{
    public class CreateWebSubject : ParentPage
    {
        protected System.Web.UI.WebControls.Button btnStart;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidCreateStatus;  //生成状态
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Button Button1;

        #region 页面设计器代码
        //创建静态页面

        private static Thread _threadWebSubject = null;     //线程
        /// <summary>
        /// Wraps the static _threadWebSubject, so every page instance sees the same generation
        /// thread; a null or dead thread means no run is in progress.
        /// </summary>
        public Thread ThreadWebSubject                      //线程属性
        {
            get { return _threadWebSubject; }
            set { _threadWebSubject = value; }
        }


        /// <summary>
        /// Status shared across requests: set to 1 before the thread starts, then to 3 or 4 by fun2
        /// when it ends, and back to 0 by Page_Load.
        /// </summary>
        private static int FinisFlg = 0; //标记 0为空闲,1为开始线程,3为线程结束,4为线程出错
        /// <summary>
        /// Receives the exception message when fun2 fails, alongside FinisFlg = 4.
        /// </summary>
        private static string  _error = ""; 

        private DataAccess.DAOWeb_Subject daoSubjet = new DataAccess.DAOWeb_Subject();
        private Common.Busi_UploadHelp busUploadHelp = new Common.Busi_UploadHelp();

        //***********************************窗体载入处理线程***********************************
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Status is only evaluated on a fresh GET; postbacks go straight to the click
            // handlers.
            if (!IsPostBack)
            {
                // A finished run (3) is reported once: the thread reference is dropped, the flag
                // returns to idle, and the hidden field tells the client script the work is done
                // ("2").
                if (FinisFlg == 3)
                {
                    ThreadWebSubject = null;
                    FinisFlg = 0;
                    hidCreateStatus.Value = "2";
                }
                else if (FinisFlg == 1)
                {
                    Label1.Text = "<center><b>系统正在生成中，请您稍后...</b></center>";
                    btnStart.Visible = false;
                    hidCreateStatus.Value = "1";
                }

                // Runs after the branch above, so any state left by a thread that is no longer
                // alive, including the error state 4, is returned to idle before the next click.
                if (ThreadWebSubject == null || (!ThreadWebSubject.IsAlive))
                    FinisFlg = 0;
                // The browser posts back only when the client-side Check() returns true; returning
                // false cancels the click.
                btnStart.Attributes.Add("OnClick", "return Check();");
                Button1.Attributes.Add("OnClick", "return Check();");
            }
        }

        #endregion

        protected string SkinPath
        {
            get { return Skin; }
            set { Skin = value; }
        }
        protected override void OnInit(EventArgs e)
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
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }

        #region    前台JavaScript方法
        /// <summary>
        /// Rewrites each row in place before serialising: the caption becomes a link to the item's
        /// video, and the small-image column becomes a thumbnail path.
        /// </summary>
        private string GetXml(System.Data.DataSet ds)
        {
            foreach (System.Data.DataRow row in ds.Tables[0].Rows)
            {
                // The caption is cut with a limit of 90 by CutReplaceStrTrim before it is wrapped
                // in an anchor.
                row["caption"] = GetCaptionString(Common.PublicMethod.CutReplaceStrTrim(row["caption"].ToString(), 90), row["video"].ToString());
                row["smallimage"] = busUploadHelp.GetSmallPicFilePath(row["smallimage"].ToString());
            }
            ds.DataSetName = "document";
            ds.Tables[0].TableName = "item";

            // DataSet.GetXml escapes the anchor markup in captions as entities; WriteFile decodes
            // them again before saving.
            string xmlString = "<?xml version=\"1.0\" encoding=\"gb2312\"?>\n" + ds.GetXml();
            return xmlString;
        }
        /// <summary>
        /// Prefixes the relative video path with the WebUrl setting and collapses doubled slashes,
        /// which appear when both parts contribute a slash.
        /// </summary>
        private string GetCaptionString(string oldCaption, string strUrl)
        {
            //显示标题
            strUrl = ConfigurationSettings.AppSettings["WebUrl"] + strUrl;
            strUrl = Common.PublicMethod.ReplaceDoubleSlash(strUrl);
            string strCaption = string.Format("<a href=\"{0}\" target=\"_blank\">{1}</a>", strUrl, oldCaption);
            return strCaption;
        }
        /// <summary>
        /// Turns the entity-escaped anchors from GetXml back into markup, then overwrites
        /// xml/img.xml under the WebDirPath setting in GB2312, matching the encoding the XML
        /// declaration announces.
        /// </summary>
        public void WriteFile(String strXML)
        {
            strXML = Server.HtmlDecode(strXML);
            // Write 
            string strDir = ConfigurationSettings.AppSettings["WebDirPath"];
            StreamWriter objWrite = null;
            try
            {
                string xmlFilePath = strDir + "\\xml\\img.xml";
                // First collapses doubled backslashes (for example when WebDirPath already ends in
                // one), then converts all backslashes to forward slashes.
                xmlFilePath = xmlFilePath.Replace("\\\\", "\\").Replace("\\", "/");
                // Append is false, so each run replaces the previous file completely.
                objWrite = new StreamWriter(xmlFilePath, false, System.Text.Encoding.GetEncoding("GB2312"));
                objWrite.Write(strXML);
            }
            catch (Exception e)
            {
                // The exception goes back to the caller; the finally block still closes the
                // writer.
                throw e;
            }
            finally
            {
                if (objWrite != null)
                    objWrite.Close();
            }
        }
        /// <summary>
        /// Feed step of the generation run: loads the content rows, serialises them with GetXml,
        /// and writes them with WriteFile, in that order.
        /// </summary>
        private void CreateFlashXML()
        {
            DataAccess.DAOWeb_Content dao = new DataAccess.DAOWeb_Content();
            System.Data.DataSet objDataset = dao.GetContentPubattch_CreateXML("5");
            string strXml = GetXml(objDataset);
            WriteFile(strXml);
        }
        #endregion

        /// <summary>
        /// Because the thread reference is static, a click from any session is refused while
        /// another run is still alive.
        /// </summary>
        private void btnStart_Click(object sender, System.EventArgs e)
        {
            if (ThreadWebSubject != null && ThreadWebSubject.IsAlive)
            {
                AlertMessage("正在生成静态页面当中！！");
                return;
            }
            else
            {
                // The flag is set before Start so that a page load arriving while the thread runs
                // already sees status 1.
                FinisFlg = 1;
                ThreadWebSubject = new Thread(new ThreadStart(fun2));
                ThreadWebSubject.Start();
                hidCreateStatus.Value = "1";
                btnStart.Visible = false;
                Label1.Text = "<center><b>系统正在生成中，请您稍后...</b></center>";
            }
        }

        //执行线程
        private void fun2()
        {
            // Thread body. It runs the XML feed, then renders each listed page to its named HTML
            // file. The first exception stops the remaining pages and records status 4 with its
            // message. Status 3 is only reached after every page has been written.
            try
            {
                string strUrl = ConfigurationSettings.AppSettings["WebUrl"];
                CreateFlashXML();
                Common.HtmlGenerate.CreateIndexHtml.ConvertToHtml(strUrl + "govopen/Index.aspx", "xhGovOpen.html");
                Common.HtmlGenerate.CreateIndexHtml.ConvertToHtml(strUrl + "Portal/index.aspx", "xhProIndex.html");
                Common.HtmlGenerate.CreateIndexHtml.ConvertToHtml(strUrl + "overview/overview.aspx", "xhOverview.html");
                Common.HtmlGenerate.CreateIndexHtml.ConvertToHtml(strUrl + "news/NewsIndex.aspx", "default.html");
                Common.HtmlGenerate.CreateIndexHtml.ConvertToHtml(strUrl + "infoopen/Index.aspx", "xhInfoOpen.html");
                Common.HtmlGenerate.CreateIndexHtml.ConvertToHtml(strUrl + "service/NewIndex.aspx", "xhSNews.html");
                                Common.HtmlGenerate.CreateIndexHtml.ConvertToHtml(strUrl + "service/covPublic.aspx", "xhScovPublic.html");

                Common.HtmlGenerate.CreateIndexHtml.ConvertToHtml(strUrl + "supervision/supervision.aspx", "xhSupervision.html");
                Common.HtmlGenerate.CreateIndexHtml.ConvertToHtml(strUrl + "public/public.aspx", "xhPublick.html");
                Common.HtmlGenerate.CreateIndexHtml.ConvertToHtml(strUrl + "ztzl/Index.aspx", "xhZtzl.html");
                FinisFlg = 3;
            }
            catch (Exception e)
            {
                FinisFlg = 4;	//在线程中运行出错后设置线程状态
                _error = e.Message;	//保存错误信息
            }
            finally
            {
                // The comparison only holds when this runs on the started background thread, which
                // then aborts itself. When Button1_Click calls fun2 on the request thread, nothing
                // is aborted.
                if (ThreadWebSubject == Thread.CurrentThread)
                    ThreadWebSubject.Abort();
            }
        }
        //执行函数
        private void fun1()
        {
        }
        /// <summary>
        /// Runs the whole generation synchronously, so the request waits for every page. FinisFlg
        /// is still set to 3 or 4, and the next GET reads it.
        /// </summary>
        private void Button1_Click(object sender, System.EventArgs e)
        {
            fun2();
        }
        private void timer1_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
        }


    }
}
