/*
 * Adds a new communique record to an issue. The first request requires an orgDn session value,
 * sets the date picker to today, fills the issue list and selects the issue from ic_id. On the
 * success button's postback, insert saves the record, links its new id to the selected issue and
 * stores each uploaded file as an attachment of that id. A result of 1 sends both this page's URL
 * and the list URL for the issue to the client GoToNextPage script; any other result writes a
 * failure alert.
 */
namespace Admin.Communique
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using DataAccess;
    using DataCommon;
    using Common;
    using Beyondbit.CService.WebControls.SelectControl;
    using Beyondbit.CService.WebControls.TimeControl;
    using Beyondbit.CService.WebControls.UploadControl;
    using Microsoft.Web.UI.WebControls;


    /// <summary>
    /// communiqueInfo 的摘要说明。
    /// </summary>
    public class communiqueInfo :ParentPage
    {
        protected  Button success;
        protected TextBox txtnmae;
        protected TextBox txtkey;
        protected RadioButtonList rblKey;
        protected TextBox txtSequence;
        protected TextBox txtBorwsenum;
        protected DropDownList DropDownList1;
        protected TextBox txtContent;
        protected DatePicker DPdate;
        protected TextBox txtSource;
        protected SelectButton SelectTiele;
        protected MultiFileUpload MultiFileUpload1;
        protected DropDownList ddlmodel;
        protected TextBox txtselect;
        protected DropDownList ddlqikan;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected RequiredFieldValidator RequiredFieldValidator4;
        /// <summary>
        /// Forwards to the inherited Skin value so the markup can read it through SkinPath.
        /// </summary>
        protected string SkinPath
        {
            get
            {
                return this.Skin;
            }
            set
            {
                this.Skin = value;
            }
        }

        private DAOWeb_TB_Info daoweb = new DAOWeb_TB_Info();
        private DataAccess.DAOWeb_TB_InfoCommunuique daocommunuique = new DAOWeb_TB_InfoCommunuique();
        /// <summary>
        /// One attachment DTO is reused for every uploaded file in insert; each pass overwrites its
        /// fields.
        /// </summary>
        private DTOWeb_TB_InfoAttach DTOinfoattach = new DTOWeb_TB_InfoAttach();
        private DataAccess.DAOWeb_TB_InfoAttach DAOinfoattach = new DataAccess.DAOWeb_TB_InfoAttach();
        private DataSet dataset = new DataSet();
        #region Web 窗体设计器生成的代码
        private DAOWeb_TB_InfoConnect daoconnect = new DAOWeb_TB_InfoConnect();
        private DTOWeb_TB_InfoConnect dtoconnect = new DTOWeb_TB_InfoConnect();
        private void Page_Load(object sender, System.EventArgs e)
        {
            this.SelectTiele.SelectFunction = "test";
            AjaxPro.Utility.RegisterTypeForAjax(typeof(WebUI.Common.AjaxMethod));

            // Without an orgDn session value the user is sent to the index page; Redirect with one
            // argument ends the response.
            if (Session["orgDn"] == null)
                Response.Redirect("../index.aspx");
            if (!this.IsPostBack)
            {   
                // The default date is today in the server's short date format, and insert stores
                // it as IN_SHOWTIME text.
                this.DPdate.Text = DateTime.Now.ToShortDateString();
                ddlbind();
                // Must come after ddlbind so the ic_id value exists in the list; a missing ic_id
                // makes ToString throw on null.
                this.ddlqikan.SelectedValue = Request.QueryString["ic_id"].ToString();
                this.success.Attributes.Add("onclick","add();");
            }

        }

        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.success.Click += new System.EventHandler(this.success_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion
        /// <summary>
        /// 信息期次
        /// </summary>
        public void ddlbind()
        {
            // The issue list shows column 'ss' with 'ic_id' as the value, matching the ic_id query
            // value.
            DataSet ds = daocommunuique.GetList();
            ddlqikan.DataSource = ds.Tables[0];
            ddlqikan.DataTextField = "ss";
            ddlqikan.DataValueField = "ic_id";
            ddlqikan.DataBind();

        }

        private void success_Click(object sender, System.EventArgs e)
        {
            // The issue id is read before insert and used in both URLs, e.g. issue 7 gives
            // communiqueInfo.aspx?ic_id=7 and communiqueList.aspx?ic_id=7.
            string tt = ddlqikan.SelectedValue.ToString(); 
            int falg = insert();
            if (falg == 1)
            {
                this.Page.RegisterStartupScript("gg", "<script language=javascript>GoToNextPage('communiqueInfo.aspx?ic_id="+tt+"','communiqueList.aspx?ic_id="+tt+"');</script>");

            }
            else
            {
                Response.Write("<script language=javascript>alert('添加失败！');</script>");
            }
        }

        /// <summary>
        /// 添加方法
        /// </summary>
        /// <returns></returns>
        public int insert()
        {
            // A fresh DTO is built per call, and the save runs only when every validator on the
            // page has passed.
            DTOWeb_TB_Info dto = new DTOWeb_TB_Info();

            if (base.IsValid)
            {
                dto.IN_TITLE = txtnmae.Text;
                dto.IN_KEY = txtkey.Text;
                dto.IN_KEYWORDRELATION = this.rblKey.SelectedValue;
                dto.IN_SHOWTIME = DPdate.Text;
                // Input and publish times use the server clock at save time, while the picked date
                // goes only to IN_SHOWTIME as text.
                dto.IN_INPUTTIME = DateTime.Now;
                dto.IN_PUBLISHTIME = DateTime.Now;
                dto.IN_SOURCE = txtSource.Text;
                dto.TI_ID = int.Parse(this.SelectTiele.SelectedValue);
                // With an empty model list the model id is the fixed value 4; otherwise it comes
                // from txtselect, which must hold a whole number.
                if (ddlmodel.Items.Count == 0)
                    dto.TM_ID = 4;
                else
                    dto.TM_ID = int.Parse(this.txtselect.Text);
                dto.IN_SEQUENCE = int.Parse(txtSequence.Text);
                dto.IN_BROWSENUM = int.Parse(txtBorwsenum.Text);
                dto.IN_CONTENT = txtContent.Text;
                dto.IN_PUBLISHDTID = 1;

                // The first cell of the first row in the returned DataSet is taken as the new
                // record id.
                DataSet ds = daoweb.Add(dto);
                if (PublicMethod.isDSExists(ds))
                {
                    int inid = int.Parse(ds.Tables[0].Rows[0][0].ToString());
                    // The link row ties the new id to the issue chosen in ddlqikan.
                    dtoconnect.IN_ID = inid;
                    dtoconnect.IC_ID = int.Parse(ddlqikan.SelectedValue.ToString());
                    daoconnect.Add(dtoconnect);
                    /// 附件上传
                    if (MultiFileUpload1.Files.Count > 0)
                    {

                        // Each file is read in full into a byte array of its ContentLength and
                        // saved under the new record id; IA_PATH holds the current date and time
                        // as text.
                        for (int i = 0; i < MultiFileUpload1.Files.Count; i++)
                        {
                            DTOinfoattach.IN_ID = inid;
                            DTOinfoattach.IA_FILENAME = new PublicMethod().Split(MultiFileUpload1.Files[i].FileName);
                            DTOinfoattach.IA_NAME = MultiFileUpload1.Files[i].CustomName;
                            DTOinfoattach.IA_PATH = DateTime.Now.ToString();
                            System.IO.Stream contentdata = MultiFileUpload1.Files[i].PostedFile.InputStream;
                            int filelength = MultiFileUpload1.Files[i].PostedFile.ContentLength;
                            byte[] imgContent = new byte[filelength];
                            contentdata.Read(imgContent, 0, filelength);
                            DTOinfoattach.IA_CONTENT = imgContent;
                            try
                            {
                                DAOinfoattach.Add(DTOinfoattach);
                            }
                            catch (Exception)
                            {
                                // A failed attachment insert returns -1 at once, so later files
                                // are not saved and success_Click shows the failure alert.
                                return -1;
                            }

                        }

                    }
                }

            }
            return 1;
        }



    }
}
