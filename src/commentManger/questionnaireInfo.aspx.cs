/*
 * Adds or edits one questionnaire record. The type query parameter chooses the mode, and QN_ID
 * names the record to update or delete. On first load the form gets default dates, and in update
 * mode BinderQuestion fills it from the stored record. Save builds a DTO from the form and inserts
 * or updates it, and the delete button removes the record. Because type is read again on every
 * request, both the load path and the save path need it in the query string.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using DataCommon;

namespace Admin.commentManger
{
    /// <summary>
    /// questionnaireInfo 的摘要说明。
    /// 问卷信息页
    /// </summary>
    public class questionnaireInfo : ParentPage
    {
        protected System.Web.UI.HtmlControls.HtmlInputButton Save;
        protected System.Web.UI.WebControls.RadioButtonList rblQN_PUBFLAG;
        protected System.Web.UI.HtmlControls.HtmlInputText txtQN_NAME;
        protected System.Web.UI.HtmlControls.HtmlInputText txtQN_CODE;
        protected System.Web.UI.WebControls.Label Messages;
        /// <summary>
        /// Holds the mode for the current request. Save compares it with "update"; any other value
        /// takes the insert branch.
        /// </summary>
        protected string type = null;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected System.Web.UI.HtmlControls.HtmlInputText txtQN_SEQUENCE;
        /// <summary>
        /// A single data-access object serves loading, inserting, updating and deleting for this
        /// page.
        /// </summary>
        protected DataAccess.DAOWeb_TB_QUESTIONNAIRE dao_question = new DataAccess.DAOWeb_TB_QUESTIONNAIRE();
        protected System.Data.DataSet ds = null;
        protected string qn_Id = null;
        protected Beyondbit.CService.WebControls.TimeControl.DateTimePicker StartTime;
        protected Beyondbit.CService.WebControls.TimeControl.DateTimePicker EndTime;
        protected System.Web.UI.WebControls.TextBox txtContent;
        protected System.Web.UI.WebControls.RadioButtonList rdlQN_IPPUBFLAC;
        protected System.Web.UI.WebControls.Button DeleteBtn;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;


        /// <summary>
        /// FirstSkin
        /// </summary>
        protected string SkinPath
        {
            get
            {
                return Skin;
            }
            set
            {
                Skin = value;
            }
        }


        #region 页面加载事件
        /// <summary>
        /// Runs on postbacks too, so type is set before Save_ServerClick or DeleteBtn_Click decides
        /// what to do.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {

            type = Request["type"].ToString();
            if (!Page.IsPostBack)
            {
                // Parsing the short date string drops the time part, so 14:30 becomes 00:00 of the
                // same day. The end date gets the same treatment two years later. In update mode
                // BinderQuestion then overwrites both values.
                this.StartTime.Value = System.DateTime.Parse(System.DateTime.Now.ToShortDateString());
                this.EndTime.Value = System.DateTime.Parse(System.DateTime.Now.AddYears(2).ToShortDateString());
                // The client function del() must return true for the delete button to post back.
                DeleteBtn.Attributes.Add("onclick","return del();");
                if (type == "update")
                {
                    qn_Id = Request["QN_ID"].ToString();
                    BinderQuestion();
                    // This lets deleting an existing record skip the required-field and format
                    // validators.
                    DeleteBtn.CausesValidation = false;
                }
                else
                {
                    // Outside update mode there is no QN_ID to delete, so the button is hidden.
                    DeleteBtn.Visible = false;
                }
            }
        }
        #endregion

        #region 绑定信息
        /// <summary>
        /// Copies the stored questionnaire into the form controls. It uses the qn_Id that Page_Load
        /// read from the query string.
        /// </summary>
        private void BinderQuestion()
        {
            DTOWeb_TB_QUESTIONNAIRE dtoQuestion = dao_question.GetDTOTB_QUESTIONNAIREByID(qn_Id);
            this.txtQN_NAME.Value = dtoQuestion.QN_NAME;
            this.txtQN_CODE.Value = dtoQuestion.QN_CODE;
            this.txtQN_SEQUENCE.Value = dtoQuestion.QN_SEQUENCE.ToString();
            // Start and end times are stored as strings. Save writes them with DateTime.ToString
            // and this code reads them back with DateTime.Parse, and both use the current culture,
            // so the round trip works only under the same culture.
            StartTime.Value = System.DateTime.Parse(dtoQuestion.QN_STARTTIME);
            EndTime.Value = System.DateTime.Parse(dtoQuestion.QN_ENDTIME);
            this.rdlQN_IPPUBFLAC.SelectedValue = dtoQuestion.QN_IPPUBFLAC;
            this.txtContent.Text = dtoQuestion.QN_INFO;
            // An empty publish flag, or the literal text "null", is shown as "0" so the radio list
            // always has a valid selection.
            if (dtoQuestion.QN_PUBFLAG == "null" || dtoQuestion.QN_PUBFLAG == "")
            {
                this.rblQN_PUBFLAG.SelectedValue = "0";
            }
            else
            {
                this.rblQN_PUBFLAG.SelectedValue = dtoQuestion.QN_PUBFLAG;
            }
        }
        #endregion

        #region Web 窗体设计器生成的代码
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
            this.DeleteBtn.Click += new System.EventHandler(this.DeleteBtn_Click);
            this.Save.ServerClick += new System.EventHandler(this.Save_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion


        /// <summary>
        /// Saving only goes ahead when every validator on the page has passed. The DTO is built the
        /// same way for both modes, and only the update branch sets QN_ID.
        /// </summary>
        private void Save_ServerClick(object sender, System.EventArgs e)
        {
            if (Page.IsValid)
            {
                DTOWeb_TB_QUESTIONNAIRE dto_qustion = new DTOWeb_TB_QUESTIONNAIRE();
                dto_qustion.QN_NAME = this.txtQN_NAME.Value.Trim();             //问卷名称
                dto_qustion.QN_CODE = this.txtQN_CODE.Value.Trim();             //问卷代码
                dto_qustion.QN_PUBFLAG = this.rblQN_PUBFLAG.SelectedValue;      //是否发布
                dto_qustion.QN_STARTTIME = StartTime.Value.ToString();   //起始时间
                dto_qustion.QN_ENDTIME = EndTime.Value.ToString();       //结束时间
                dto_qustion.QN_IPPUBFLAC = this.rdlQN_IPPUBFLAC.SelectedValue;  //是否限制发布
                dto_qustion.QN_INFO = this.txtContent.Text;
                // Convert.ToInt32 throws on non-numeric text. This line runs outside the try
                // blocks, so it depends on the validators having rejected such input first.
                dto_qustion.QN_SEQUENCE = System.Convert.ToInt32(this.txtQN_SEQUENCE.Value.Trim());

                int intResult;
                if (type == "update")
                {
                    try //修改
                    {

                        // The id is taken from the query string again rather than from qn_Id,
                        // because qn_Id is set only during the first load.
                        dto_qustion.QN_ID = System.Convert.ToInt32(Request["QN_ID"].ToString());
                        intResult = dao_question.UpdateTB_QUESTIONNAIRE(dto_qustion);
                        // The data layer returns a count of affected rows; exactly 1 counts as
                        // success and sends the user to the list.
                        if (intResult == 1)
                        {
                            Response.Redirect("questionnaireList.aspx");
                        }
                        else
                        {
                            Messages.Text = "<script>alert('修改失败!');</script>";
                        }
                    }
                    catch (Exception exc)
                    {
                        Messages.Text = "<script>alert('修改失败!" + exc.Message + "');</script>";
                    }
                }
                else //添加
                {
                    try
                    {
                        intResult = dao_question.InsertTB_QUESTIONNAIRE(dto_qustion);
                        if (intResult == 1)
                        {
                            // On success a startup script navigates from the current URL to the
                            // list. JavaScriptStringEncode escapes the URL so that quotes in it
                            // cannot end the single-quoted script string.
                            this.Page.RegisterStartupScript("gg", "<script language=javascript>GoToNextPage('" + HttpUtility.JavaScriptStringEncode(Request.Url.ToString()) + "','questionnaireList.aspx');</script>");
                        }
                        else
                        {
                            Messages.Text = "<script>alert('添加失败!');</script>";
                        }
                    }
                    catch (Exception)
                    {
                        Messages.Text = "<script>alert('添加失败!');</script>";
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the record named by QN_ID. On success the user gets a confirm box that offers to
        /// open the list page; failures and exceptions show an alert instead.
        /// </summary>
        private void DeleteBtn_Click(object sender, System.EventArgs e)
        {
            qn_Id = Request["QN_ID"].ToString();
            try
            {
                int intResult = dao_question.DeleteTB_QUESTIONNAIRE(qn_Id);
                if (intResult == 1)
                {
                    Messages.Text = "<script language='javascript'>\r\n"
                        + "                                                if(confirm('成功删除问卷信息！\\n\\n是否跳转到浏览页面？'))\r\n"
                        + "                                                {\r\n" + "                                                    window.location='questionnaireList.aspx';\r\n"
                        + "                                                }\r\n" + "                                                </script>";
                }
                else
                {
                    Messages.Text = "<script>alert('删除问卷信息失败!');</script>";
                }
            }
            catch (Exception exc)
            {
                Messages.Text = "<script>alert('删除问卷信息失败!" + exc.Message + "');</script>";
            }
        }

    }
}
