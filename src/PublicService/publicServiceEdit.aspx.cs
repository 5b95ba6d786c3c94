/*
 * Lets a user create or edit one title record through a form. The mode comes from the opp query
 * value, where a missing value means edit, and the record id comes from str. On first load
 * Page_Load fills the template and column drop-downs. It then either seeds defaults from the
 * session for a new record, or copies the stored record into the controls through EditTitleBind
 * and InitialParent. The submit button posts back to success_Click, which reads opp again and
 * calls insert or update. Both build a DTOWeb_TB_TITLE from the controls, report problems with
 * script alerts and, on success, send the browser to publicServiceList.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using DataCommon;


namespace Admin.PublicService
{
    /// <summary>
    /// publicServiceEdit 的摘要说明。
    /// </summary>
    public class publicServiceEdit : ParentPage
    {
        protected System.Web.UI.WebControls.Button success;
        protected System.Web.UI.WebControls.TextBox txtnmae;
        protected System.Web.UI.WebControls.DropDownList ddlModelList;
        protected System.Web.UI.WebControls.TextBox txtUrl;
        /// <summary>
        /// Shared data access object used by every load and save method on this page.
        /// </summary>
        DAOWeb_TB_Title daowebtbtitle = new DAOWeb_TB_Title();
        protected System.Web.UI.WebControls.TextBox txtCode;
        protected System.Web.UI.WebControls.TextBox txtDept;
        protected System.Web.UI.WebControls.TextBox txtSequence;
        protected System.Web.UI.WebControls.TextBox txtBorwsenum;        
        protected Beyondbit.CService.WebControls.TimeControl.DatePicker dpPublishtime;
        protected System.Web.UI.WebControls.RadioButtonList rblNeedautit;
        protected System.Web.UI.WebControls.RadioButtonList rblDeleteflag;
        protected System.Web.UI.WebControls.RadioButtonList rblextendvalue1;
        protected System.Web.UI.WebControls.TextBox txtExtendmemo1;
        protected System.Web.UI.WebControls.RadioButtonList rblKey;
        protected Beyondbit.CService.WebControls.SelectControl.SelectButton selectTitle;
        protected System.Web.UI.WebControls.DropDownList ddlownerdtid;
        protected System.Web.UI.HtmlControls.HtmlInputRadioButton Radio1;
        protected System.Web.UI.HtmlControls.HtmlInputRadioButton Radio2;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected System.Web.UI.WebControls.TextBox txtkey;
        /// <summary>
        /// Holds the record's TI_EXTENDVALUE1 after EditTitleBind; it is kept in a public field
        /// rather than set on a control.
        /// </summary>
        public string strTI_EXTENDVALUE1;
        protected System.Web.UI.WebControls.TextBox txtContent;
        protected System.Web.UI.WebControls.DropDownList ddlTi_Url;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        /// <summary>
        /// Passes through to the inherited Skin value.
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
  

        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                ddlModel();
                ddlOwe();
                // Only the exact value "add" starts a new record. success_Click repeats this test
                // on postback, so the save always matches the mode the page was opened in.
                string opp = Request.QueryString["opp"] == null ? "edit" : Request.QueryString["opp"].ToString();
                if (opp == "add")
                {
                    // New records take their department name from the session and their publish
                    // date from today. Session["DeptName"] must be set, or ToString throws.
                    txtDept.Text = Session["DeptName"].ToString();
                    dpPublishtime.Text = DateTime.Now.ToShortDateString();
                    // orgDn must hold an integer, because ddlUrl parses it with Int32.Parse.
                    string dt_id = Session["orgDn"].ToString();
                    ddlUrl(dt_id);
                    rblKey.SelectedValue = "1";
                }
                else EditTitleBind();
                // Adds a client onclick handler, add(), that runs before the button posts back.
                success.Attributes.Add("onclick", "add();");
               
            }
            

            

        }
        public void ddlModel()
        {
            DataSet ds = daowebtbtitle.ddlModel();
            ddlModelList.DataSource = ds.Tables[0];
            ddlModelList.DataValueField = "tm_id";
            ddlModelList.DataTextField = "tm_name";
            ddlModelList.DataBind();
            // The blank-valued prompt at index 0 is what update checks for: a SelectedValue of ""
            // means no template was chosen.
            ddlModelList.Items.Insert(0, new ListItem("请选择模板", ""));
        }

        public void ddlUrl(string dt_id)
        {
            // The path options depend on the column id. For example, dt_id "12" lists the rows
            // GetUrl returns for 12, behind a "" prompt.
            DataSet ds = daowebtbtitle.GetUrl(Int32.Parse(dt_id));
            ddlTi_Url.DataSource = ds.Tables[0];
            ddlTi_Url.DataValueField = "pr_id";
            ddlTi_Url.DataTextField = "pr_name";
            ddlTi_Url.DataBind();
            ddlTi_Url.Items.Insert(0, new ListItem("请选择", ""));
        }

        public void ddlOwe()
        {
            DataSet ds = daowebtbtitle.ddlOwe();
            ddlownerdtid.DataSource = ds.Tables[0];
            ddlownerdtid.DataValueField = "dt_id";
            ddlownerdtid.DataTextField = "dt_name";
            ddlownerdtid.DataBind();
            // Blank-valued prompt; update treats "" as no column chosen when the kind is 2.
            ddlownerdtid.Items.Insert(0, new ListItem("请选择栏目", ""));
        }       
        //绑定
        public void EditTitleBind()
        {
            //选中模板       
            ListItem li = new ListItem();
            // str must be present and numeric, or int.Parse throws. It is the record id, and
            // update reads it again.
            string s = Request.QueryString["str"].ToString();
            DTOWeb_TB_TITLE dto = daowebtbtitle.GetModel(int.Parse(s));

            txtnmae.Text = dto.TI_NAME;
            txtkey.Text = dto.TI_KEY;

            rblKey.SelectedValue = dto.TI_KEYWORDRELATION;
            // A TM_ID of -1 leaves the prompt selected instead of choosing a template.
            if (dto.TM_ID.ToString() != "-1") ddlModelList.SelectedValue = dto.TM_ID.ToString();            
            txtCode.Text = dto.TI_CODE;
            // Only non-admins get the path list filled here. For admins, update reuses the stored
            // TI_URL, so their list is never read.
            if (!IsAdmin())
            {
                //绑定发文路径
                ddlUrl(dto.TI_OWNERDTID.ToString());
                // The stored path is selected only when it is a real value: "1", "-1", null and ""
                // all leave the prompt selected.
                if (dto.TI_URL != "1" && dto.TI_URL != null && dto.TI_URL != "" && dto.TI_URL != "-1")  ddlTi_Url.SelectedValue = dto.TI_URL;
            }
            dpPublishtime.Text = dto.TI_PUBLISHTIME;
            txtDept.Text = dto.TI_PUBLISHDEPT;
            txtSequence.Text = dto.TI_SEQUENCE.ToString();
            txtBorwsenum.Text = dto.TI_BROWSENUM.ToString();    
            // Setting SelectedValue to a value that is not among the list's items throws
            // ArgumentOutOfRangeException, so stored flags must match the radio items.
            rblNeedautit.SelectedValue = dto.TI_NEEDAUDIT.ToString();            
            rblDeleteflag.SelectedValue = dto.TI_DELETEFLAG;

            string kindvalue = dto.TI_KIND;
            // Kind "1" checks Radio1. Any other value checks Radio2 and also selects the owning
            // column, which update requires when the kind is 2.
            if (kindvalue == "1")
            {

                Radio1.Checked = true;
            }
            else
            {
                Radio2.Checked = true;
                ddlownerdtid.SelectedValue = dto.TI_OWNERDTID.ToString();

            }

            //附件页面类型
            strTI_EXTENDVALUE1 = dto.TI_EXTENDVALUE1;
            txtExtendmemo1.Text = dto.TI_EXTENDMEMO1;
            txtContent.Text = dto.TI_CONTENT;

            // The parent selector is filled last, from TI_UPPERID.
            InitialParent(dto.TI_UPPERID.ToString());



        }
        private void InitialParent(string upperId)
        {
            DataSet ds = daowebtbtitle.GetID(upperId);
            // The lookup must return at least one row, since Rows[0] throws on an empty table. The
            // ti_id and ti_name columns are copied only when not null.
            DataRow row = ds.Tables[0].Rows[0];
            if (!row.IsNull("ti_id")) selectTitle.SelectedValue = row["ti_id"].ToString();
            if (!row.IsNull("ti_name")) selectTitle.SelectedText = row["ti_name"].ToString();

        }

        private void success_Click(object sender, System.EventArgs e)
        {
            // Same default as Page_Load; the query string keeps opp on postback, so the button
            // saves in the mode the page was opened in.
            string opp = Request.QueryString["opp"] == null ? "edit" : Request.QueryString["opp"].ToString();
            if (opp == "add")
                insert();
            else
                update();
        }


        public void update()
        {
            DTOWeb_TB_TITLE dto = new DTOWeb_TB_TITLE();

            // The record id comes from the query string, not from a form field, so the page URL
            // decides which record is overwritten.
            dto.TI_ID = int.Parse(Request.QueryString["str"].ToString());
            dto.TI_NAME = txtnmae.Text;

            dto.TI_KEY = txtkey.Text;

            // Choosing the record itself as its parent only shows an alert; nothing is saved.
            if (selectTitle.SelectedValue == dto.TI_ID.ToString())
                Response.Write("<script language=javascript>alert('不能添加自己为上级!')</script>");
            else
            {
                if (selectTitle.SelectedValue != "" && selectTitle.SelectedValue != null)
                    dto.TI_UPPERID = int.Parse(selectTitle.SelectedValue);

                // A template is required. Without one, the method alerts and returns before
                // touching the database.
                if (ddlModelList.SelectedValue != "" && ddlModelList.SelectedValue != null)
                    dto.TM_ID = int.Parse(ddlModelList.SelectedValue);
                else
                {
                    Response.Write("<script language=javascript>alert('请选择模板')</script>");
                    return;
                }
                dto.TI_KEYWORDRELATION = rblKey.SelectedValue;
                // Admins have no path list filled by EditTitleBind, so their stored TI_URL is read
                // again and kept; other users save the drop-down value.
                dto.TI_URL = IsAdmin() ? daowebtbtitle.GetModel(dto.TI_ID).TI_URL : ddlTi_Url.SelectedValue;
                dto.TI_CODE = txtCode.Text;
                dto.TI_PUBLISHTIME = dpPublishtime.Text;
                dto.TI_PUBLISHDEPT = txtDept.Text;
                // Both numbers are parsed from free text, so empty or non-numeric input throws
                // FormatException.
                dto.TI_SEQUENCE = int.Parse(txtSequence.Text);
                dto.TI_BROWSENUM = int.Parse(txtBorwsenum.Text);                
                dto.TI_NEEDAUDIT = rblNeedautit.SelectedValue;
                dto.TI_DELETEFLAG = rblDeleteflag.SelectedValue;
                // The kind comes from the raw posted form field rblKind, not from Radio1 or
                // Radio2. If the field is absent, ToString on null throws.
                dto.TI_KIND = Request.Form["rblKind"].ToString();

                dto.TI_EXTENDVALUE1 = rblextendvalue1.SelectedValue;
                dto.TI_EXTENDMEMO1 = txtExtendmemo1.Text;
                dto.TI_CONTENT = txtContent.Text;

                // Blank parent text stops the save with an alert. Otherwise TI_UPPERID is parsed
                // again from the selector's value.
                if (selectTitle.SelectedText.Trim() == "")
                    Response.Write("<script language=javascript>alert('请选择上级栏目')</script>");
                else
                {
                    dto.TI_UPPERID = int.Parse(selectTitle.SelectedValue);
                    //发文类型的判断
                    if (Request.Form["rblKind"].ToString() == "2")
                        if (ddlownerdtid.SelectedValue != "" && ddlownerdtid.SelectedValue != null)
                            dto.TI_OWNERDTID = int.Parse(ddlownerdtid.SelectedValue);
                        else
                        {
                            Response.Write("<script language=javascript>alert('请选择栏目')</script>");
                            return;
                        }

                    // Exactly one affected row counts as success. It writes a script that calls
                    // GoToNextPage on window load to open the list; any other count shows a
                    // failure alert.
                    int count = daowebtbtitle.Update(dto);
                    if (count == 1)
                        Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('','publicServiceList.aspx');</script>");
                    else
                        Response.Write("<script language=javascript>alert('修改失败！');</script>");


                }
            }
        }

        public void insert()
        {
            DTOWeb_TB_TITLE dto = new DTOWeb_TB_TITLE();
            dto.TI_NAME = txtnmae.Text;

            dto.TI_KEY = txtkey.Text;

            // An insert also needs a parent, and stops with an alert when the parent text is
            // blank.
            if (selectTitle.SelectedText.Trim() == "")
                Response.Write("<script language=javascript>alert('请选择上级栏目')</script>");
            else
            {

                dto.TI_UPPERID = int.Parse(selectTitle.SelectedValue);              
                // The template and the keyword relation are fixed for new records, not read from
                // the form.
                dto.TM_ID = 3;
                dto.TI_KEYWORDRELATION = "1";
                dto.TI_URL = ddlTi_Url.SelectedValue;
                dto.TI_CODE = txtCode.Text;
                dto.TI_PUBLISHTIME = dpPublishtime.Text;
                // The creation time is parsed from the publish-date text; text that DateTime.Parse
                // cannot read throws.
                dto.TI_CREATETIME =DateTime.Parse(dpPublishtime.Text);
                dto.TI_PUBLISHDEPT = txtDept.Text;
                dto.TI_SEQUENCE = int.Parse(txtSequence.Text);
                dto.TI_BROWSENUM = int.Parse(txtBorwsenum.Text);
                dto.TI_NEEDAUDIT = rblNeedautit.SelectedValue;
                dto.TI_DELETEFLAG = rblDeleteflag.SelectedValue;
                dto.TI_EXTENDVALUE1 = rblextendvalue1.SelectedValue;
                dto.TI_EXTENDMEMO1 = txtExtendmemo1.Text;
                dto.TI_CONTENT = txtContent.Text;
                // The owning column is the user's session column, parsed as an integer.
                dto.TI_OWNERDTID = int.Parse(Session["orgDn"].ToString());                
                // This fixed value, and the delete flag below, replace what rblNeedautit and
                // rblDeleteflag supplied above, so a new record always has audit "0" and delete
                // flag "1".
                dto.TI_NEEDAUDIT = "0";
                // Admins create kind "1" records; everyone else creates kind "2".
                if (IsAdmin())                    
                    dto.TI_KIND = "1";
                else
                    dto.TI_KIND = "2";                
                dto.TI_DELETEFLAG = "1";
               
                // Uses the same success rule as update: only a count of exactly 1 opens the list.
                int count = daowebtbtitle.Add(dto);
                if (count == 1)
                    Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('','publicServiceList.aspx');</script>");
                else
                    Response.Write("<script language=javascript>alert('添加失败！');</script>");


            }

        }

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit, so the Click and Load handlers are
            // attached before the page raises those events.
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.success.Click += new System.EventHandler(this.success_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
