/*
 * Starts a background thread that writes static HTML for the chosen subjects and date range, and
 * exposes AjaxPro methods that the browser polls for progress and uses to control the run. The
 * thread and its ProcessEntity sit in static fields, so every request and every user of this page
 * class share one run. ExecteCreateHtmlThreads hands the shared ProcessEntity to an HtmlThreadEgov
 * worker, and the progress methods read from that same object. Only one run can be recorded at a
 * time: a new start is refused until ClearSource drops both fields.
 */
namespace Admin.HtmlGenerate
{
    using System;
    using System.Web;
    using System.Threading;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Common.HtmlGenerate;
    using Common.HtmlGenerate.Entity;
    using DataAccess;
    using WebUI.Common;
    using AjaxPro;

    public class CreateHtmlEgovByDataSubject : ParentPage
    {
        protected Beyondbit.CService.WebControls.SelectControl.SelectButton SelectButton1;
        protected System.Web.UI.WebControls.Literal Literal1;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidCreateStatus;

        protected Beyondbit.CService.WebControls.TimeControl.DatePicker dbBeginDate;
        protected Beyondbit.CService.WebControls.TimeControl.DatePicker dbEndDate;
        protected System.Web.UI.WebControls.Button btnStart;
        protected System.Web.UI.WebControls.Button btnStop;
        /// <summary>
        /// Static, so it lives for the application domain rather than for one request;
        /// processEntity creates it on first use.
        /// </summary>
        private static ProcessEntity _ProcessEntity = null;
        private static Thread _HtmlThread = null;

        /// <summary>
        /// Builds a new entity on the first access after ClearSource has set the field to null.
        /// </summary>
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
            Utility.RegisterTypeForAjax(typeof(CreateHtmlEgovByDataSubject));
            // On a first load while a run is still alive, sets the hidden field to "1" so the
            // rendered page carries that state.
            if (!IsPostBack)
                if (_HtmlThread != null)
                    if (_HtmlThread.IsAlive)
                        hidCreateStatus.Value = "1";
        }
        /// <summary>
        /// Returns "1" after starting the worker. Returns "0" when a thread is already recorded,
        /// even a finished or aborted one, until ClearSource runs. Returns the exception message on
        /// failure. The two empty strings are the worker's fifth and sixth arguments.
        /// </summary>
        [AjaxPro.AjaxMethod]
        public string ExecteCreateHtmlThreads(string p_subjectIDs, string p_subjectNames, string p_startDate, string p_endDate)
        {
            try
            {
                if (_HtmlThread == null)
                {
                    WebUI.Common.HtmlThreadEgov _mHtmlThread = new WebUI.Common.HtmlThreadEgov(p_subjectIDs, p_subjectNames, p_startDate, p_endDate, "", "", processEntity);
                    _HtmlThread = new Thread(new ThreadStart(_mHtmlThread.CreateHtmlByThread));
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
        /// Aborts the recorded thread if there is one. Returns "1" also when no thread exists, and
        /// "-1" only if Abort throws. The field keeps the aborted thread, so
        /// ExecteCreateHtmlThreads keeps answering "0" until ClearSource runs.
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
        /// Reports detail progress as "CurrentSubjectCode,result". The result is empty when the
        /// Plan/Count quotient is 0, "Finish" when it is exactly 1, and otherwise the quotient
        /// times 100, so a quotient of 0.25 gives "25". An exception comes back as its message text
        /// instead of the pair.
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
        /// Same reporting rules as GetDetailProcess, applied to the NdexProcess counters.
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
        /// Same reporting rules as GetDetailProcess, applied to the ReviewProcess counters.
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
        /// Only clears the references; a thread that is still running is not stopped. The next
        /// start creates a fresh ProcessEntity.
        /// </summary>
        [AjaxPro.AjaxMethod()]
        public void ClearSource()
        {
            _ProcessEntity = null;
            _HtmlThread = null;
        }
        /// <summary>
        /// Returns "1" only when a thread is recorded and alive, and "-1" when none is recorded or
        /// it has finished or been aborted.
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
        ///		设计器支持所需的方法 - 不要使用代码编辑器修改
        ///		此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion
    }
}
