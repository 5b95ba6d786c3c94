/*
 * Web form that saves one information item from the form fields, then stores each uploaded
 * attachment against the new item's id, and finally sends the browser to a list page chosen by the
 * "opp" query value. On the first request, Page_Load fills in default dates and puts a department
 * marker in ViewState["dtid"]. The marker is "1" for admins, who pick the publishing department
 * with SelectDept, and the session's orgDn text for everyone else. The success button's Click
 * handler calls insert, which reads the form, the query string and that marker. insert returns 1
 * on success, 0 when validation, a required selection or the item save fails, and -1 when an
 * attachment save throws after the item row was written.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


using Beyondbit.CService.WebControls;
using System.IO;
using System.Xml.XPath;
using System.Xml.Xsl;


using DataAccess;
using DataCommon;
using Common;
using System.Data.SqlClient;
namespace Admin.GovMsg
{
    /// <summary>
    /// 添加内容页面
    /// </summary>
    public class AddInfo :ParentPage
    {
        protected System.Web.UI.WebControls.TextBox txtnmae;
        protected System.Web.UI.WebControls.TextBox txtkey;
        protected System.Web.UI.WebControls.RadioButtonList rblKey;
        protected System.Web.UI.WebControls.TextBox txtSequence;
        protected System.Web.UI.WebControls.TextBox txtBorwsenum;
        protected System.Web.UI.WebControls.DropDownList DropDownList1;
        protected System.Web.UI.WebControls.TextBox txtContent;
        protected Beyondbit.CService.WebControls.TimeControl.DatePicker DPdate;

        /// <summary>
        /// Used both to add the item and to delete it again when an attachment save fails.
        /// </summary>
        DAOWeb_TB_Info daoweb=new DAOWeb_TB_Info();
        /// <summary>
        /// A single instance is reused for every attachment in the upload loop; each of its fields
        /// is overwritten on every pass.
        /// </summary>
        DTOWeb_TB_InfoAttach DTOinfoattach=new DTOWeb_TB_InfoAttach();
        DAOWeb_TB_InfoAttach DAOinfoattach = new DAOWeb_TB_InfoAttach();
        DataSet dataset=new DataSet();
        protected System.Web.UI.WebControls.TextBox infoTime;
        protected System.Web.UI.WebControls.TextBox txtSource;
        protected Beyondbit.CService.WebControls.SelectControl.SelectButton SelectTiele;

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

        protected Beyondbit.CService.WebControls.UploadControl.MultiFileUpload MultiFileUpload1;
        protected System.Web.UI.WebControls.DropDownList ddlmodel;
        protected System.Web.UI.WebControls.TextBox txtselect;
        protected System.Web.UI.WebControls.TextBox Publishtime;
        protected System.Web.UI.WebControls.TextBox txtDeptId;
        protected Beyondbit.CService.WebControls.SelectControl.SelectButton SelectDept;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected System.Web.UI.WebControls.Button success;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;

        /// <summary>
        /// 页面加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Page_Load(object sender, System.EventArgs e)
        {
            SelectTiele.SelectFunction = "test";
            // Registered on every request, postbacks included, so the AjaxPro client proxies for
            // AjaxMethod are always present in the page.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(WebUI.Common.AjaxMethod));
            // Runs before the Session["DeptName"] and Session["orgDn"] reads below.
            IsSession();
            if (!IsPostBack)
            {
                // Wires the button's client onclick to the page script function add().
                success.Attributes.Add("onclick","add();");
                // The three date boxes get today's date in the server culture's short date format.
                DPdate.Text = DateTime.Now.ToShortDateString();
                infoTime.Text = DateTime.Now.ToShortDateString();
                Publishtime.Text = DateTime.Now.ToShortDateString();

                if (IsAdmin()==true)
                {
                    // "1" tells insert to take the department from SelectDept rather than from
                    // this ViewState entry.
                    this.ViewState["dtid"] = "1";
                    SelectDept.Visible = true;
                    SelectDept.SelectedText = Session["DeptName"].ToString();
                    SelectDept.SelectedValue = Session["orgDn"].ToString();
                }
                else
                {
                    txtDeptId.Text = Session["DeptName"].ToString();
                    txtDeptId.Visible = true ;
                    this.txtDeptId.Enabled = false;
                    SelectDept.Visible = false;

                    // insert later parses this value with int.Parse, so orgDn must be numeric
                    // text.
                    this.ViewState["dtid"] = Session["orgDn"].ToString();
                }
                // Any opp value hides the title selector and model list; for opp gui, gong and
                // public, insert takes ti_id and tm_id from the query string instead.
                if (Request.QueryString["opp"]!=null)
                {
                    SelectTiele.Visible = false;
                    ddlmodel.Visible = false;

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
             this.success.Click += new System.EventHandler(this.success_Click);
             this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        private void success_Click(object sender, System.EventArgs e)
        {
            // tiid and tmid stay 0 when absent and are only used to build the redirect URLs; a
            // non-numeric value makes int.Parse throw.
            int tiid = 0;
            int tmid = 0;
            if (Request.QueryString["ti_id"] != null)
                tiid = int.Parse(Request.QueryString["ti_id"].ToString());
            if (Request.QueryString["tm_id"] != null)
                tmid = int.Parse(Request.QueryString["tm_id"].ToString());
            int result = insert();
            // Both 0 and -1 end in the failure alert. When insert has already written its own
            // alert, the failure alert follows it.
            if (result == 1)
            {
                // Example: opp=gui, ti_id=5, tm_id=2 registers
                // GoToNextPage('AddInfo.aspx?ti_id=5&tm_id=2','../layout/layouttextlist.aspx?ti_id=5&tm_id=2').
                if ((Request.QueryString["opp"] != null)&&(Request.QueryString["opp"].ToString() == "gui"))
                    Page.RegisterStartupScript("gg", "<script language=javascript>GoToNextPage('AddInfo.aspx?ti_id=" + tiid + "&tm_id=" + tmid + "','../layout/layouttextlist.aspx?ti_id=" + tiid + "&tm_id=" + tmid + "');</script>");
                else if ((Request.QueryString["opp"] != null) && (Request.QueryString["opp"].ToString() == "gong"))
                    Page.RegisterStartupScript("gg", "<script language=javascript>GoToNextPage('AddInfo.aspx?ti_id=" + tiid + "&tm_id=" + tmid + "','../proclaim/proclaimtextlist.aspx?ti_id=" + tiid + "&tm_id=" + tmid + "');</script>");
                else if ((Request.QueryString["opp"] != null) && (Request.QueryString["opp"].ToString() == "public"))
                    Page.RegisterStartupScript("gg","<script language=javascript>GoToNextPage('AddInfo.aspx','../proclaim/proclaimtextlist.aspx?ti_id=" + tiid + "&tm_id=" + tmid + "&opp=public');</script>");
                else
                    Page.RegisterStartupScript("gg", "<script language=javascript>GoToNextPage('AddInfo.aspx','publishList.aspx');</script>");
            }
            else
                Response.Write("<script language=javascript>alert('添加失败！');</script>");
        }

        public int insert()
        {
            DTOWeb_TB_Info daoinfo=new DTOWeb_TB_Info();
            // When a validator failed, 0 is returned without writing any script.
            if (IsValid)
            {
                daoinfo.IN_TITLE=txtnmae.Text;
                daoinfo.IN_KEY=txtkey.Text;
                daoinfo.IN_KEYWORDRELATION=rblKey.SelectedValue;
                daoinfo.IN_SHOWTIME=DPdate.Text;
                // Input and publish times are both the server clock at save time; the show time is
                // the picker's text.
                daoinfo.IN_INPUTTIME=DateTime.Now;
                daoinfo.IN_PUBLISHTIME=DateTime.Now;
                daoinfo.IN_SOURCE=txtSource.Text;
                // The three query-driven branches share one body: ti_id and tm_id must both be
                // present and numeric, or int.Parse throws. The selectors are hidden again so they
                // stay hidden when the page is redisplayed.
                if (Request.QueryString["opp"]!=null&&Request.QueryString["opp"].ToString()=="gui")//网上发布
                {
                    daoinfo.TI_ID = int.Parse(Request.QueryString["ti_id"].ToString());//ti_id
                    daoinfo.TM_ID = int.Parse(Request.QueryString["tm_id"].ToString());//tm_id
                    this.SelectTiele.Visible = false;
                    this.ddlmodel.Visible = false;
                }
                else if (Request.QueryString["opp"] != null && Request.QueryString["opp"].ToString() == "gong")//公开目录
                {
                    daoinfo.TI_ID = int.Parse(Request.QueryString["ti_id"].ToString());//ti_id
                    daoinfo.TM_ID = int.Parse(Request.QueryString["tm_id"].ToString());//tm_id
                    this.SelectTiele.Visible = false;
                    this.ddlmodel.Visible = false;
                }
                else if (Request.QueryString["opp"] != null && Request.QueryString["opp"].ToString() == "public")//公开目录
                {
                    daoinfo.TI_ID = int.Parse(Request.QueryString["ti_id"].ToString());//ti_id
                    daoinfo.TM_ID = int.Parse(Request.QueryString["tm_id"].ToString());//tm_id
                    this.SelectTiele.Visible = false;
                    this.ddlmodel.Visible = false;
                }
                else//信息管理
                {
                    // In the branch without opp, a column must be chosen; an empty selection
                    // alerts and returns 0 before anything is saved.
                    if(SelectTiele.SelectedValue=="")
                    {
                        Response.Write("<script language=javascript>alert('请选择所属栏目')</script>");
                        return 0;
                    }
                    daoinfo.TI_ID = int.Parse(SelectTiele.SelectedValue);//ti_id
                    // An empty txtselect gives TM_ID 0; any other text must parse as an integer.
                    if ((this.txtselect.Text == "") || (this.txtselect.Text == null))
                        daoinfo.TM_ID = 0;
                    else
                        daoinfo.TM_ID = int.Parse(this.txtselect.Text);//tm_id
                }

            	// A non-numeric sequence or browse number makes int.Parse throw.
            	daoinfo.IN_SEQUENCE=int.Parse(txtSequence.Text);
                daoinfo.IN_BROWSENUM=int.Parse(txtBorwsenum.Text);
                daoinfo.IN_CONTENT=txtContent.Text;
                // In admin mode the department selection is required, and its value must be an
                // integer id.
                if (this.ViewState["dtid"].ToString() == "1")
                {
                    if ((SelectDept.SelectedText == "") || (SelectDept.SelectedText == null))
                    {
                        Response.Write("<script language=javascript>alert('请选择部门')</script>");
                        return 0;
                    }
                    daoinfo.IN_PUBLISHDTID = int.Parse(SelectDept.SelectedValue);
                }
                else
                    daoinfo.IN_PUBLISHDTID = int.Parse(this.ViewState["dtid"].ToString());

                // The first cell of the first table in the returned DataSet is read below as the
                // new item's id.
                dataset = daoweb.Add(daoinfo);

                // When the DataSet is rejected, 0 is returned and no attachment is written.
                if (PublicMethod.isDSExists(dataset))
                {
                    int InID = int.Parse(dataset.Tables[0].Rows[0][0].ToString());
                    // With no uploaded files, the item alone is saved and 1 is returned.
                    if (MultiFileUpload1.Files.Count > 0)
                    {
                        for (int i = 0; i < MultiFileUpload1.Files.Count; i++)
                        {
                            //添加附件
                            DTOinfoattach.IN_ID = InID;
                            DTOinfoattach.IA_FILENAME = new PublicMethod().Split(MultiFileUpload1.Files[i].FileName);
                            DTOinfoattach.IA_NAME = MultiFileUpload1.Files[i].CustomName  ;
                            // IA_PATH receives the current date and time as text.
                            DTOinfoattach.IA_PATH = System.DateTime.Now.ToString();


                            // The buffer is sized from ContentLength and filled by a single Read
                            // from the posted stream.
                            Stream myStream = MultiFileUpload1.Files[i].PostedFile.InputStream;
                            int fileLen = MultiFileUpload1.Files[i].PostedFile.ContentLength;
                            Byte[] buffer = new Byte[fileLen];
                            myStream.Read(buffer, 0, fileLen);

                            DTOinfoattach.IA_CONTENT = buffer;
                            // When any attachment add throws, the item row is deleted. DeleteIN_ID
                            // is then called with the same id, and -1 is returned, which stops any
                            // remaining files.
                            try
                            {
                                DAOinfoattach.Add(DTOinfoattach);
                            }
                            catch (Exception)
                            {
                                daoweb.Delete(InID);
                                DAOinfoattach.DeleteIN_ID(InID);
                                return -1;
                            }
                        }
                    }
                }
                else
                    return 0;
            }
            else
                return 0;
            // Reached only after the item and every attachment were added without an exception.
            return 1;
        }
    }
}
