/*
 * Edits one existing communique record. On the first request it fills the issue list, selects the
 * issue named by ic_id, loads the record named by str into the form and lists that record's
 * attachments in rpList. On the success button's postback, update writes the form back to the
 * record. Only when update returns 1 does the page add newly uploaded files, rewrite the record's
 * issue link and delete the attachments whose del box is ticked. It then passes the issue id to
 * the client GoToNextPage script. Both query values are read again on postback, so the URL must
 * keep them.
 */
namespace Admin.Communique
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using DataAccess;
    using DataCommon;
    using Common;
    using System.Configuration;
    using mh.orgService;
    using System.Xml;
    using Beyondbit.CService.WebControls.SelectControl;
    using Beyondbit.CService.WebControls.TimeControl;
    using Beyondbit.CService.WebControls.UploadControl;
    using Microsoft.Web.UI.WebControls;

    /// <summary>
    /// communiqueEdit 的摘要说明。
    /// </summary>
    public class communiqueEdit : ParentPage
    {
        protected TextBox txtnmae;
        protected TextBox txtkey;
        protected RadioButtonList rblKey;
        protected DropDownList ddllDept;
        protected DatePicker DPdate;
        protected TextBox txtSource;
        protected SelectButton SelectTiele;
        protected TextBox txtSequence;
        protected TextBox txtBorwsenum;
        protected TextBox txtContent;
        protected MultiFileUpload MultiFileUpload1;
        protected Button success;
        protected Repeater rpList;
        protected DropDownList ddlmodel;
        protected TextBox txtselect;
        protected DropDownList ddlqikan;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected RequiredFieldValidator RequiredFieldValidator4;
        /// <summary>
        /// Forwards to the inherited Skin value so the page markup can read it through SkinPath.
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

        #region Web 窗体设计器生成的代码

        private DAOWeb_TB_Info daoweb = new DAOWeb_TB_Info();
        private DAOWeb_TB_InfoAttach DAOinfoattach = new DAOWeb_TB_InfoAttach();
        /// <summary>
        /// Reused for every uploaded file in upload; each loop pass overwrites all of its fields
        /// before Add.
        /// </summary>
        private DTOWeb_TB_InfoAttach DTOinfoattach = new DTOWeb_TB_InfoAttach();
        /// <summary>
        /// On the first request EditBind replaces this with the loaded record; on postback update
        /// fills this fresh instance from the form instead.
        /// </summary>
        private DTOWeb_TB_Info dto = new DTOWeb_TB_Info();
        private DAOWeb_TB_InfoConnect daoconnect = new DAOWeb_TB_InfoConnect();
        private DTOWeb_TB_InfoConnect dtoconnect = new DTOWeb_TB_InfoConnect();
        private DataAccess.DAOWeb_TB_InfoCommunuique daocommunuique = new DAOWeb_TB_InfoCommunuique();

        private DataSet dataset = new DataSet();


        private void Page_Load(object sender, System.EventArgs e)
        {
            this.SelectTiele.SelectFunction = "test";
            AjaxPro.Utility.RegisterTypeForAjax(typeof(WebUI.Common.AjaxMethod));

            // Without an orgDn session value the user is sent to the index page; Redirect with one
            // argument ends the response, so nothing below runs.
            if (Session["orgDn"] == null)
                Response.Redirect("../index.aspx");
            // Binding and loading run only on the first request; on postback the controls keep
            // view state and posted values, which update then reads.
            if (!this.IsPostBack)
            {   
                ddlbind();
                // Must follow ddlbind, because SelectedValue can only pick an item the list
                // already holds; a missing ic_id makes ToString throw on null.
                this.ddlqikan.SelectedValue = Request.QueryString["ic_id"].ToString();
                this.EditBind();
                this.GetContentPubattach();
                // Wires the client add() function to the button's onclick, so it runs in the
                // browser before the server Click handler.
                this.success.Attributes.Add("onclick", "add();");

            }
        }

        /// <summary>
        /// 信息期次
        /// </summary>
        public void ddlbind()
        {
            // The issue list shows column 'ss' and uses 'ic_id' as the value, which must match the
            // ic_id query value that Page_Load selects.
            DataSet ds = daocommunuique.GetList();
            ddlqikan.DataSource = ds.Tables[0];
            ddlqikan.DataTextField = "ss";
            ddlqikan.DataValueField = "ic_id";
            ddlqikan.DataBind();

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
        /// 绑定修改信息
        /// </summary>
        public void EditBind()
        {
            // str is the record id; int.Parse below throws if it is missing or not a whole number.
            string id = Request.QueryString["str"].ToString();

            dto = daoweb.GetModel(int.Parse(id));
            this.txtnmae.Text = dto.IN_TITLE;
            this.txtkey.Text = dto.IN_KEY;
            string key = dto.IN_KEYWORDRELATION;
            // The relation is applied only when the record has one; null or empty leaves rblKey
            // with its default selection.
            if (key != "" && key != null)
            {
                this.rblKey.SelectedValue = key;
            }
            this.DPdate.Text = dto.IN_SHOWTIME;
            this.txtSource.Text = dto.IN_SOURCE;
            // Fills the title picker and the model list from the stored ids, passed as strings; a
            // TM_ID of 0 selects no stored model.
            InitialParent(dto.TI_ID.ToString(), dto.TM_ID.ToString());

            // Numbers are shown as text, and update parses them back with int.Parse.
            this.txtSequence.Text = dto.IN_SEQUENCE.ToString();
            this.txtBorwsenum.Text = dto.IN_BROWSENUM.ToString();
            this.txtContent.Text = dto.IN_CONTENT;


        }

        /// <summary>
        /// 根据编码得到名称
        /// </summary>
        /// <param name="deptCode"></param>
        /// <returns></returns>
       
        public string GetDeptName(string deptCode)
        {
            // Asks the org web service for the unit with this code and returns the name attribute
            // of the first child of the reply's root, or an empty string when the root has no
            // children. The service URL comes from the OrgServiceUrl app setting, and ToString
            // throws if that key is absent.
            XmlDocument spacedoc = new XmlDocument();
            XmlNode root;
            OrgService os = new OrgService();

            os.Url = ConfigurationSettings.AppSettings["OrgServiceUrl"].ToString();

            // The reply's OuterXml is loaded into a local XmlDocument before its root is read.
            spacedoc.LoadXml(os.getOrgInfo(deptCode).OuterXml);

            root = spacedoc.DocumentElement;
            if (root.ChildNodes.Count > 0)
            {
                XmlNode child = root.ChildNodes[0];
                string buname = child.Attributes["name"].Value;
                return buname;
            }
            else
                return "";
        }
        /// <summary>
        /// 绑定附件文件
        /// </summary>
        private void GetContentPubattach()
        {
            // Lists the attachments of the record named by str; when there are none, the repeater
            // is left unbound.
            DAOWeb_TB_InfoAttach dao = new DAOWeb_TB_InfoAttach();
            DataSet ds = dao.selectIN_ID(Convert.ToInt32(Request.QueryString["str"].ToString()));
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                // No, Type and Kind exist only in this in-memory table for the repeater; Kind
                // stays empty here.
                ds.Tables[0].Columns.Add("No");
                ds.Tables[0].Columns.Add("Type");
                ds.Tables[0].Columns.Add("Kind");
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // No is 1-based, so the third row shows 3.
                    ds.Tables[0].Rows[i]["No"] = (i + 1).ToString();
                    string filename = ds.Tables[0].Rows[i]["IA_FILENAME"].ToString();
                    // Type is the last three characters of the file name, e.g. 'report.pdf' gives
                    // 'pdf'.
                    ds.Tables[0].Rows[i]["Type"] = filename.Substring(filename.Length - 3, 3);
                }
                this.rpList.DataSource = ds.Tables[0];
                this.rpList.DataBind();
            }
        }

        /// <summary>
        /// upperId is the record's TI_ID. The title row it loads sets the SelectTiele value and
        /// text, and the models under that title fill ddlmodel.
        /// </summary>
        private void InitialParent(string upperId, string tm_id)
        {
            DAOWeb_TB_Title daotitle = new DAOWeb_TB_Title();
            DataSet temp = daotitle.GetID(upperId);
            // Expects GetID to return at least one row; Rows[0] throws on an empty table.
            DataRow dr = temp.Tables[0].Rows[0];
            if (!dr.IsNull("ti_id"))
            {
                this.SelectTiele.SelectedValue = dr["ti_id"].ToString();
            }
            if (!dr.IsNull("ti_name"))
            {
                this.SelectTiele.SelectedText = dr["ti_name"].ToString();

            }
            // ddlModel takes the same title id, so the model list matches the title just shown.
            DataSet ds = daoweb.ddlModel(int.Parse(upperId));
            this.ddlmodel.DataSource = ds;

            ddlmodel.DataTextField = "tm_name";
            ddlmodel.DataValueField = "tm_id";
            this.ddlmodel.DataBind();

            // A TM_ID of 0 leaves the dropdown on its first item and txtselect empty; otherwise
            // both show the stored id. Clearing ds afterwards does not empty the dropdown, because
            // DataBind has already copied the rows into items.
            if (tm_id != "0")
            {
                this.ddlmodel.SelectedValue = tm_id;
                this.txtselect.Text = tm_id;
                ds.Clear();
            }

        }

        /// <summary>
        /// Deletes each attachment whose del checkbox is ticked, using the IA_ID hidden field in
        /// the same repeater row. It then rebinds the list, so deleted rows disappear and files
        /// added by upload show.
        /// </summary>
        private void GetAttachmentsToRemove()
        {
            ArrayList attachmentsToRemove = new ArrayList();
            // rpList.Items are the rows bound before this postback, restored from view state, so
            // only attachments that were on screen can be deleted.
            for (int i = 0; i < rpList.Items.Count; i++)
            {
                CheckBox cbx = ((CheckBox)rpList.Items[i].FindControl("del"));
                if (cbx.Checked)
                {

                    HtmlInputHidden hdnIA_ID = (HtmlInputHidden)(rpList.Items[i].FindControl("IA_ID"));
                    // int.Parse needs the hidden field to hold the numeric id bound in the
                    // template.
                    DAOinfoattach.DeleteIA_ID(int.Parse(hdnIA_ID.Value));
                }
            }
            GetContentPubattach();
        }

        /// <summary>
        /// 修改按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void success_Click(object sender, System.EventArgs e)
        {
            // The issue id is captured for the return URL, e.g. issue 12 leads to
            // communiqueList.aspx?ic_id=12.
            string tt=ddlqikan.SelectedValue.ToString();
            int falg = update();
            // Attachments and the issue link are touched only when update returns 1; any other
            // value skips them and shows the failure alert.
            if (falg == 1)
            {
                /// 附件上传
                upload();
                updateConnect();
                // Deletion runs after upload, so the final rebind in GetAttachmentsToRemove lists
                // the new files too.
                this.GetAttachmentsToRemove();
                // The startup script key gg registers the script once per page; the script calls
                // the client GoToNextPage with the message and the list URL.
                this.Page.RegisterStartupScript("gg", "<script language=javascript>GoToNextPage('修改成功','communiqueList.aspx?ic_id="+tt+"');</script>");
            }
            else
            {
                // Response.Write places the alert ahead of the page markup in the response.
                Response.Write("<script language=javascript>alert('修改失败！');</script>");
            }
        }

        /// <summary>
        /// 修改方法
        /// </summary>
        /// <returns></returns>
        public int update()
        {
            // The record id comes from the query string again, because nothing loaded by EditBind
            // survives into this postback's dto.
            dto.IN_ID = int.Parse(Request.QueryString["str"].ToString());
            dto.IN_TITLE = txtnmae.Text;
            dto.IN_KEY = txtkey.Text;
            dto.IN_KEYWORDRELATION = this.rblKey.SelectedValue;

            // The picked date is stored as text and also parsed with DateTime.Parse under the
            // server culture for both input and publish time; text that does not parse throws
            // FormatException.
            dto.IN_SHOWTIME = DPdate.Text;
            dto.IN_INPUTTIME = DateTime.Parse(DPdate.Text);
            dto.IN_PUBLISHTIME = DateTime.Parse(DPdate.Text);
            dto.IN_SOURCE = txtSource.Text;
            // The title id comes from the picker and the model id from txtselect, not from
            // ddlmodel; both must hold whole numbers for int.Parse.
            dto.TI_ID = int.Parse(this.SelectTiele.SelectedValue);

            dto.TM_ID = int.Parse(this.txtselect.Text);
            dto.IN_SEQUENCE = int.Parse(txtSequence.Text);
            dto.IN_BROWSENUM = int.Parse(txtBorwsenum.Text);
            dto.IN_CONTENT = txtContent.Text;

            dto.IN_PUBLISHDTID = 1;
            // Returns the DAO's result; success_Click treats only 1 as success.
            int result = daoweb.Update(dto);
            return result;

        }

        public void upload()
        {
            // Each posted file is read in full into a byte array sized by its ContentLength and
            // saved under the record id from str.
            if (MultiFileUpload1.Files.Count > 0)
            {

                for (int i = 0; i < MultiFileUpload1.Files.Count; i++)
                {
                    DTOinfoattach.IN_ID = int.Parse(Request.QueryString["str"].ToString());
                    DTOinfoattach.IA_FILENAME = new PublicMethod().Split(MultiFileUpload1.Files[i].FileName);
                    DTOinfoattach.IA_NAME = MultiFileUpload1.Files[i].CustomName;
                    // IA_PATH receives the current date and time as text, not a file path.
                    DTOinfoattach.IA_PATH = DateTime.Now.ToString();
                    System.IO.Stream contentdata = MultiFileUpload1.Files[i].PostedFile.InputStream;
                    int filelength = MultiFileUpload1.Files[i].PostedFile.ContentLength;
                    byte[] imgContent = new byte[filelength];
                    contentdata.Read(imgContent, 0, filelength);
                    DTOinfoattach.IA_CONTENT = imgContent;
                    DAOinfoattach.Add(DTOinfoattach);
                }
            }

        }

        /// <summary>
        /// Writes the record id from str and the issue id selected in ddlqikan through
        /// daoconnect.Update, and returns that call's result.
        /// </summary>
        public int updateConnect()
        {
            dtoconnect.IN_ID = int.Parse(Request.QueryString["str"].ToString());
            dtoconnect.IC_ID = int.Parse(this.ddlqikan.SelectedValue.ToString());
            int falg = daoconnect.Update(dtoconnect);
            return falg;
        }

    }
}
