/*
 * Builds static HTML for chosen subjects and a date range, either on a background thread driven
 * through AjaxPro calls or on the request thread in btnStart_Click. The thread and its
 * ProcessEntity are static fields of this class, so all requests share one run; other page classes
 * keep their own fields. ExecteCreateHtmlThread hands the shared ProcessEntity to an HtmlThread
 * worker, and the progress methods read that object. btnStop_Click or StopHtmlThread aborts the
 * thread, and ClearSource empties both fields so a new run can start.
 */
namespace Admin.HtmlGenerate
{
    using System;
    using System.Data;
    using System.Web;
    using System.Threading;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Common.HtmlGenerate;
    using Common.HtmlGenerate.Entity;
    using DataAccess;
    using WebUI.Common;
    using AjaxPro;

    public class CreateHtmlByDateSubject : ParentPage
    {
        protected Beyondbit.CService.WebControls.TimeControl.DatePicker dbBeginDate;
        protected Beyondbit.CService.WebControls.TimeControl.DatePicker dbEndDate;
        protected System.Web.UI.WebControls.Button btnStart;
        protected Beyondbit.CService.WebControls.SelectControl.SelectButton SelectButton1;
        protected System.Web.UI.WebControls.Literal Literal1;
        protected System.Web.UI.WebControls.Button btnStop;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidCreateStatus;
        /// <summary>
        /// Lives for the application domain; processEntity creates it on first use, and ClearSource
        /// drops it.
        /// </summary>
        private static ProcessEntity _ProcessEntity = null;
        /// <summary>
        /// Set by ExecteCreateHtmlThread and reset to null only by ClearSource.
        /// </summary>
        private static Thread _HtmlThread = null;
        public ProcessEntity processEntity
        {
            get
            {
                if (_ProcessEntity == null)
                    _ProcessEntity = new ProcessEntity();
                return _ProcessEntity;
            }
        }
        public Thread HtmlThread
        {
            get
            {
                return _HtmlThread;
            }
        }

        DAOWeb_Content contentDAO = new DAOWeb_Content();

        protected string SkinPath
        {
            set
            {
                Skin = value;
            }
            get
            {
                return Skin;
            }
        }
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Registers this class with AjaxPro on every request, so the page gets client proxies
            // for its AjaxMethod members.
            Utility.RegisterTypeForAjax(typeof(CreateHtmlByDateSubject));
            // On a first load with a live worker, sets hidCreateStatus to "1" so the page reflects
            // the running state.
            if (!IsPostBack)
                if (_HtmlThread != null)
                    if (_HtmlThread.IsAlive)
                        hidCreateStatus.Value = "1";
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
        ///		设计器支持所需的方法 - 不要使用代码编辑器修改
        ///		此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion
        /// <summary>
        /// Answers "CurrentSubjectCode,result". The result is empty for a Plan/Count quotient of 0,
        /// "Finish" for exactly 1, and the quotient times 100 otherwise, so 0.5 gives "50".
        /// Failures return the exception message instead.
        /// </summary>
        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.ReadWrite)]
        public string GetDetailProcess()
        {
            try
            {
                string result = "";
                float finishCount = 0;
                finishCount = (processEntity.DetailProcess.Plan / processEntity.DetailProcess.Count);
                if (finishCount != 0)
                    if (finishCount == 1)
                        result = "Finish";
                    else
                    {
                        finishCount = finishCount * 100;
                        result = finishCount.ToString();
                    }
                return processEntity.CurrentSubjectCode + "," + result.ToString();
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// Same rules as GetDetailProcess, applied to the NdexProcess counters.
        /// </summary>
        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.ReadWrite)]
        public string NdexProcess()
        {
            try
            {
                string result = "";
                float finishCount = 0;
                finishCount = (processEntity.NdexProcess.Plan / processEntity.NdexProcess.Count);
                if (finishCount != 0)
                    if (finishCount == 1)
                        result = "Finish";
                    else
                    {
                        finishCount = finishCount * 100;
                        result = finishCount.ToString();
                    }
                return processEntity.CurrentSubjectCode + "," + result.ToString();
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// Same rules as GetDetailProcess, applied to the ReviewProcess counters.
        /// </summary>
        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.ReadWrite)]
        public string ReviewProcess()
        {
            try
            {
                string result = "";
                float finishCount = 0;
                finishCount = (processEntity.ReviewProcess.Plan / processEntity.ReviewProcess.Count);
                if (finishCount != 0)
                    if (finishCount == 1)
                        result = "Finish";
                    else
                    {
                        finishCount = finishCount * 100;
                        result = finishCount.ToString();
                    }
                return processEntity.CurrentSubjectCode + "," + result.ToString();
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// Passes the entity's FinishState straight through; an exception returns its message.
        /// </summary>
        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.ReadWrite)]
        public string GetFinishState()
        {
            try
            {
                return processEntity.FinishState;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }


        /// <summary>
        /// Clears the references without stopping a live thread; the next processEntity access
        /// builds a new entity.
        /// </summary>
        [AjaxPro.AjaxMethod()]
        public void ClearSource()
        {
            _ProcessEntity = null;
            _HtmlThread = null;
        }
        /// <summary>
        /// Returns "1" only for a recorded, live thread, and "-1" otherwise.
        /// </summary>
        [AjaxPro.AjaxMethod()]
        public string CheckThreadStatus()
        {
            if (_HtmlThread != null)
                if (_HtmlThread.IsAlive)
                    return "1";
            return "-1";
        }
        /// <summary>
        /// Starts a worker and returns "1" only when no thread is recorded. Returns "0" if one is
        /// recorded, including a finished or aborted one, and the exception message on failure.
        /// Subject IDs and names are passed on as given, with empty strings as the fifth and sixth
        /// arguments.
        /// </summary>
        [AjaxPro.AjaxMethod()]
        public string ExecteCreateHtmlThread(string p_subjectIDs, string p_subjectNames, string p_startDate, string p_endDate)
        {
            try
            {
                if (_HtmlThread == null)
                {
                    WebUI.Common.HtmlThread mHtmlThread = new WebUI.Common.HtmlThread(p_subjectIDs, p_subjectNames, p_startDate, p_endDate, "", "", processEntity);
                    _HtmlThread = new Thread(new ThreadStart(mHtmlThread.CreateHtmlByThread));
                    HtmlThread.Start();
                    return "1";
                }
                return "0";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// Returns "1" whether or not a thread exists, and "-1" only when Abort throws.
        /// </summary>
        [AjaxPro.AjaxMethod()]
        public string StopHtmlThread()
        {
            try
            {
                if (_HtmlThread != null)
                    _HtmlThread.Abort();
                return "1";
            }
            catch
            {
                return "-1";
            }
        }
        /// <summary>
        /// Runs generation on the request thread. SelectedValue is split on commas, so "12,15"
        /// gives two searches, one per subject, each with the page's dates. An empty value splits
        /// into a single empty entry and falls to the else branch, which searches with no subject
        /// and only the dates.
        /// </summary>
        private void btnStart_Click(object sender, System.EventArgs e)
        {
            string SubjectID = SelectButton1.SelectedValue;
            string[] infoLst = SubjectID.Split(char.Parse(","));
            if (infoLst.Length > 0 && infoLst[0] != "")
            {
                for (int i = 0; i < infoLst.Length; i++)
                {
                    System.Data.DataSet ds = contentDAO.SearchCreateHtml(infoLst[i], dbBeginDate.Text, dbEndDate.Text, "", "");
                    // Each subject that yields more than one table gets its own success or failure
                    // alert, so one click can write several alerts.
                    if (ds.Tables.Count > 1)
                    {
                        try
                        {
                            HtmlGenerate html = new HtmlGenerate(ds);
                            html.CreateHtmlFile();
                            this.AlertMessage("静态页面生成成功");
                        }
                        catch (Exception ex)
                        {
                            string errMsg = "静态页面生成失败:{0}";
                            errMsg = string.Format(errMsg, ex.Message);
                            this.AlertMessage(errMsg);
                        }
                    }
                }
            }
            else
            {
                System.Data.DataSet ds = contentDAO.SearchCreateHtml("", dbBeginDate.Text, dbEndDate.Text, "", "");
                // Here one table is enough to generate, while the per-subject branch above needs
                // more than one.
                if (ds.Tables.Count > 0)
                {
                    try
                    {
                        HtmlGenerate html = new HtmlGenerate(ds);
                        html.CreateHtmlFile();
                        this.AlertMessage("静态页面生成成功");
                    }
                    catch (Exception ex)
                    {
                        string errMsg = "静态页面生成失败:{0}";
                        errMsg = string.Format(errMsg, ex.Message);
                        this.AlertMessage(errMsg);
                    }
                }

            }
        }

        /// <summary>
        /// Aborts without clearing _HtmlThread, so ExecteCreateHtmlThread keeps returning "0" until
        /// ClearSource runs. Nothing is shown when no thread exists.
        /// </summary>
        private void btnStop_Click(object sender, System.EventArgs e)
        {
            if (_HtmlThread != null)
            {
                _HtmlThread.Abort();
                this.AlertMessage("线程已终止！");
            }
        }
    }
}
