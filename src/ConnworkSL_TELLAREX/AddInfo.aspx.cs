/*
 * Provides a form for adding or editing one collected interaction record: name, phone, address,
 * email, title and content. On the first load, the Status query value picks the mode. A status of
 * 1 reveals the insert button, while 2 with an ID loads the record into the text boxes and keeps
 * its ID in ViewState. The insert and update handlers copy the text boxes into a DTO through
 * CreateEntity, save it, and report the result to AlertMessage with InfoList.aspx as the target.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Beyondbit.CService.WebControls;

using DataAccess;
using DataCommon;
using DataCommon.TellarexModel;

namespace Admin.ConnworkSL_TELLAREX
{
    /// <summary>
    /// 网页名:AddInfo.cs
    /// 描  述:添加和修改互动采集信息内容
    /// </summary>
    public class AddInfo : ParentPage
    {
        protected DAO_TELLAREX_CONNWORK daoTellarexCONNWORK = new DAO_TELLAREX_CONNWORK();

        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.Button btnInsert;
        protected System.Web.UI.WebControls.Button btnUpdate;
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.TextBox txtTel;
        protected System.Web.UI.WebControls.TextBox txtAddress;
        protected System.Web.UI.WebControls.TextBox txtTite;
        protected System.Web.UI.WebControls.TextBox txtContent;
        protected System.Web.UI.WebControls.TextBox txtEmail;

        #region 属性

        /// <summary>
        /// 用于存储Request_ID到view
        /// </summary>
        public string Request_ID
        {
            // Kept in ViewState so that the id loaded on the first request is still available to
            // btnUpdate_Click on the postback; when unset it reads as string.Empty.
            get
            {
                if (this.ViewState["_Request_ID"] != null)
                    return this.ViewState["_Request_ID"].ToString();
                else
                    return string.Empty;
            }
            set { this.ViewState["_Request_ID"] = value; }
        }

        /// <summary>
        /// A plain field, not backed by ViewState, so it is set only during the first request; only
        /// InitPageUI reads it.
        /// </summary>
        private string _Status;
        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        #endregion

        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                // Without a non-empty Status nothing is initialised: this code makes no button
                // visible and loads no record.
                if (Request.QueryString["Status"] != null && Request.QueryString["Status"] != "")
                {
                    Status = Request.QueryString["Status"].ToString().ToLower();
                    InitPageUI();
                }
            }
        }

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
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        #region 列表信息绑定到控件

        /// <summary>
        /// 将数据绑定到控件
        /// </summary>
        private void InitPageUI()
        {
            // Status 1 only reveals the insert button. Status 2 also needs a non-blank ID;
            // otherwise the form stays empty.
            if (Status.Equals("1"))				// 新增
            {
                this.btnInsert.Visible = true;
            }
            //edit
            if (Status.Equals("2") && Request.QueryString["ID"] != null && Request.QueryString["ID"].Trim() != string.Empty)
            {
                Request_ID = Request.QueryString["ID"];
                DTO_TELLAREX_CONNWORK obj = daoTellarexCONNWORK.GetDTOLHJ_CONNWORKByID(Request_ID);
                this.BindEntity(obj);
            }
        }
        #endregion

        #region 取得页面信息
        /// <summary>
        /// 取得页面信息
        /// </summary>
        private DTO_TELLAREX_CONNWORK CreateEntity(DTO_TELLAREX_CONNWORK obj)
        {
            // Overwrites the six editable fields on the given DTO and returns the same instance,
            // so on an update the key and any other loaded fields keep their values.
            obj.Name = txtName.Text;
            obj.Tel = txtTel.Text;
            obj.Address = txtAddress.Text;
            obj.Email = txtEmail.Text;
            obj.Title = txtTite.Text;
            obj.Content = txtContent.Text;
            return obj;
        }
        #endregion

        #region 绑定列表信息到页面
        /// <summary>
        /// 绑定列表信息到页面
        /// </summary>
        private DTO_TELLAREX_CONNWORK BindEntity(DTO_TELLAREX_CONNWORK obj)
        {
            // Does the reverse of CreateEntity, filling the same six boxes; InitPageUI ignores the
            // returned object.
            txtName.Text = obj.Name;
            txtTel.Text = obj.Tel;
            txtAddress.Text = obj.Address;
            txtEmail.Text = obj.Email;
            txtTite.Text = obj.Title;
            txtContent.Text = obj.Content;
            return obj;
        }
        #endregion

        #region 添加
        /// <summary>
        /// 添加
        /// </summary>
        private void btnInsert_Click(object sender, System.EventArgs e)
        {

            // When the page's validators fail, nothing is saved.
            if (Page.IsValid)
            {
                DTO_TELLAREX_CONNWORK obj = new DTO_TELLAREX_CONNWORK();
                obj = CreateEntity(obj);
                int i = daoTellarexCONNWORK.InsertTELLAREX_CONNWORK(obj);
                // Any positive return counts as success; both outcomes pass InfoList.aspx to
                // AlertMessage.
                if (i > 0)
                    AlertMessage("添加成功！", "InfoList.aspx", false);
                else
                    AlertMessage("添加失败", "InfoList.aspx", false);
            }
        }
        #endregion

        #region 更新
        /// <summary>
        /// 更新
        /// </summary>
        private void btnUpdate_Click(object sender, System.EventArgs e)
        {
            if (Page.IsValid)
            {
                // The record is re-read by the ViewState id so that fields not on the form are
                // preserved; if no record is found, the click does nothing.
                DTO_TELLAREX_CONNWORK obj = daoTellarexCONNWORK.GetDTOLHJ_CONNWORKByID(Request_ID);
                if (obj != null)
                {
                    obj = CreateEntity(obj);
                    int i = daoTellarexCONNWORK.UpdateTELLAREX_CONNWORK(obj);
                    if (i > 0)
                        AlertMessage("更新成功！", "InfoList.aspx", false);
                    else
                        AlertMessage("更新失败！", "InfoList.aspx", false);
                }
            }
        }
        #endregion
    }
}
