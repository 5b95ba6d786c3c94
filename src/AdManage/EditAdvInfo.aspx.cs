/*
 * Serves the admin page that edits one advertisement, chosen by the AI_ID request value. On the
 * first request it fills the position and type drop-downs, then loads the record and selects the
 * matching list entries, the enabled radio and the file link. On postback, Save_Click builds a DTO
 * from the form and updates the record, Delete_ServerClick removes the record, and
 * DeleteFile_Click removes the uploaded file under FileImg/advInfo and switches the form back to
 * upload mode. The stored file path is not held in any control, so it travels between requests in
 * ViewState.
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
using System.Data.SqlClient;
using Admin.AdManage.MyFile;

namespace Admin.AdManage
{
	/// <summary>
	///	页面===修改广告
	///		编辑广告信息
	/// </summary>
	public class EditAdvInfo : ParentPage
    {
        #region 控件声明
        protected System.Web.UI.HtmlControls.HtmlInputText txtAI_NAME;			//广告名称
        protected System.Web.UI.WebControls.DropDownList ddlApName;				//广告位置绑定
        protected System.Web.UI.WebControls.DropDownList ddlAT_NAME;			//广告类型绑定
		protected System.Web.UI.HtmlControls.HtmlTextArea txtAI_MEMO;			//广告说明
		protected System.Web.UI.HtmlControls.HtmlTextArea txtAI_SCRIPT;			//脚本
		protected System.Web.UI.HtmlControls.HtmlInputButton Delete;            //删除
		protected System.Web.UI.WebControls.DropDownList ddlAI_PRI;				//优先级别
		protected System.Web.UI.WebControls.RadioButtonList adaAI_ISOK;			//启用
		protected System.Web.UI.WebControls.TextBox txtAI_URLLINK;				//链接
        protected System.Web.UI.WebControls.DropDownList ddlAI_ISLINK;			//是否链接
        protected System.Web.UI.HtmlControls.HtmlInputFile FileName;			//文件名
        protected System.Web.UI.WebControls.Label lblIsLink;
        protected System.Web.UI.WebControls.HyperLink hlFileParth;             //文件名称    
        protected System.Web.UI.WebControls.Label lbIsFile;
        protected System.Web.UI.WebControls.CheckBox chkIseitFile;
        protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Button Save;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        #endregion

		#region 变量声明
		/// <summary>
		/// Set from the AI_ID request value on every load, postbacks included, so Save and Delete
		/// act on the record the page was opened for. A request without AI_ID throws on ToString
		/// before any binding runs.
		/// </summary>
		protected string aiId  = null;			//广告ID
        /// <summary>
        /// Shared by all three binders and overwritten by each call, so after first load it holds
        /// the record's row set.
        /// </summary>
        protected System.Data.DataSet ds = null;//数据集
        protected DataAccess.DAOWeb_TB_Advposition daoWeb_Postion = new DataAccess.DAOWeb_TB_Advposition();//广告位置类接口
        protected DataAccess.DAOWeb_TB_ADVTYPE daoWeb_AdType = new DataAccess.DAOWeb_TB_ADVTYPE();//广告类型类接口
        protected DataAccess.DAOWeb_TB_ADVINFO daoWeb_Advinfo = new DataAccess.DAOWeb_TB_ADVINFO();//广告类接口
        /// <summary>
        /// Filled only in Save_Click just before UpDateAdvInfo; it keeps no data between requests.
        /// </summary>
        protected DataCommon.DTOWeb_TB_ADVINFO dtoWeb_advInfo = new DataCommon.DTOWeb_TB_ADVINFO();//广告属性类
		#endregion

		protected System.Web.UI.HtmlControls.HtmlInputHidden txtFileParth;
        protected System.Web.UI.WebControls.ImageButton DeleteFile;
        protected Beyondbit.CService.WebControls.TimeControl.DateTimePicker endTime;
        protected Beyondbit.CService.WebControls.TimeControl.DateTimePicker startTime;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        /// <summary>
        /// Reads and writes pass straight through to Skin.
        /// </summary>
        protected string SkinPath { get { return Skin; } set { Skin = value; } }

		#region 界面开始加载
		/// <summary>
		/// 界面开始加载
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
            // Runs on every request, postbacks included, so the browser script can call
            // GetFileInfo methods through AjaxPro.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(GetFileInfo));
            this.aiId = Request["AI_ID"].ToString();
            // Binding runs only on the first request. On postback ViewState restores the list
            // items and selections, and re-binding here would overwrite the user's edits before
            // Save_Click reads them.
            if (!Page.IsPostBack)
            {
                // Order matters: both lists must be filled before AllAdvinfoSpBinder selects
                // entries in them.
                this.AdvpositionBinder();
                this.AdvTypeBinder();
                this.AllAdvinfoSpBinder();
                // These labels render script tags that run isLink and check in the browser. Save's
                // onclick returns the result of checkFileName, so a false result stops the
                // postback.
                lblIsLink.Text = "<script>isLink();</script>";
                Label1.Text = "<script>check();</script>";
				Save.Attributes.Add("onclick","return checkFileName();");
				DeleteFile.Attributes["onClick"]="javascript:return dels();";
			}

		}
		#endregion

        #region 通过存储过程编辑广告信息
        /// <summary>
        /// 通过存储过程编辑广告信息
        /// </summary>
        public void AllAdvinfoSpBinder()
        {
            // Only the first row of the first table is read; an empty result throws on Rows[0].
            this.ds = this.daoWeb_Advinfo.GetAllAdvinfoSp(this.aiId);
             
            this.txtAI_NAME.Value = this.ds.Tables[0].Rows[0]["AI_NAME"].ToString();
            // DateTime.Parse reads the column text with the server's current culture; an empty
            // value throws FormatException.
            this.startTime.Value = DateTime.Parse(ds.Tables[0].Rows[0]["AI_START_TIME"].ToString());
            this.endTime.Value = DateTime.Parse(ds.Tables[0].Rows[0]["AI_END_TIME"].ToString());
            this.txtAI_MEMO.Value = this.ds.Tables[0].Rows[0]["AI_MEMO"].ToString();
            this.txtAI_SCRIPT.Value = this.ds.Tables[0].Rows[0]["AI_SCRIPT"].ToString();
            string apName = this.ds.Tables[0].Rows[0]["AP_NAME"].ToString();
            string atName =  this.ds.Tables[0].Rows[0]["AT_NAME"].ToString();
            string ai_IsLink   = this.ds.Tables[0].Rows[0]["AI_ISLINK"].ToString();
            string ai_urlLink  = this.ds.Tables[0].Rows[0]["AI_URLLINK"].ToString();
            string ai_Pri      = this.ds.Tables[0].Rows[0]["AI_PRI"].ToString();
            string ai_Isok     = this.ds.Tables[0].Rows[0]["AI_ISOK"].ToString();
            txtAI_URLLINK.Text = ai_urlLink;
            Common.BindDropDownList.DataBindDropDownList(ddlApName, apName);
            Common.BindDropDownList.DataBindDropDownList(ddlAT_NAME, atName);
            Common.BindDropDownList.DataBindDropDownListValue(ddlAI_ISLINK, ai_IsLink );
            Common.BindDropDownList.DataBindDropDownList(ddlAI_PRI,ai_Pri);
            string aiFileParths =this.ds.Tables[0].Rows[0]["AI_FILEPATH"].ToString();
			// Save_Click writes this value back unchanged when no new file is chosen.
			this.ViewState["fileParths"] = aiFileParths;
			string aiFileParth = this.ds.Tables[0].Rows[0]["AI_FILENAME"].ToString();
			this.txtFileParth.Value=aiFileParth;
            hlFileParth.Text = aiFileParth;
            // A boolean column gives "True" or "False" through ToString. Item 0 is the enabled
            // choice and item 1 the disabled one; Save_Click turns the selected value into a bool
            // through Convert.ToInt32, so a value of "1" means true.
            if (ai_Isok == "True")
            {
                adaAI_ISOK.Items[0].Selected = true;
                adaAI_ISOK.Items[1].Selected = false;
            }
            else
            {
                adaAI_ISOK.Items[1].Selected = true;
                adaAI_ISOK.Items[0].Selected = false;
            }
			// The test is on AI_FILEPATH, while the link uses AI_FILENAME. With a stored path the
			// link points at /AdManage/FileImg/advInfo/<name> and the upload box is hidden; with
			// an empty path the upload box shows and both delete controls are hidden.
			if(aiFileParths != "")
			{
                hlFileParth.NavigateUrl = "/AdManage/FileImg/advInfo/" + aiFileParth;
				this.FileName.Visible=false;
			}
			else
			{
				this.hlFileParth.NavigateUrl = "";
                chkIseitFile.Visible = false;
				this.DeleteFile.Visible = false;
				this.FileName.Visible = true;
			}
        }
        #endregion

        #region 绑定广告位置名称
        /// <summary>
        /// 绑定广告位置名称
        /// </summary>
        public void AdvpositionBinder()
        {
            ds = this.daoWeb_Postion.GetPostionName();        
            Common.BindDropDownList.DataBindDropDownList(ddlApName, ds, "AP_NAME", "AP_ID");
            // The placeholder has an empty value. If it is still selected at Save, Convert.ToInt32
            // throws FormatException, and that call sits outside the try block.
            this.ddlApName.Items.Insert(0, new ListItem("- -选择所有位置- -", ""));           
        }
        #endregion

        #region 绑定广告类型
        /// <summary>
        /// 绑定广告类型
        /// </summary>
        public void AdvTypeBinder()
        {
            this.ds = this.daoWeb_AdType.GetAllAdvType();
            Common.BindDropDownList.DataBindDropDownList(ddlAT_NAME, ds, "AT_NAME", "AT_ID");
            this.ddlAT_NAME.Items.Insert(0, new ListItem("  - -请选择类型- - ", ""));
        }
        #endregion

        #region Web 窗体设计器生成的代码

        /// <summary>
        /// InitializeComponent runs here so Page_Load and the button handlers are attached before
        /// the Load and postback events are raised.
        /// </summary>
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
            DeleteFile.Click += new System.Web.UI.ImageClickEventHandler(DeleteFile_Click);
            Save.Click += new System.EventHandler(Save_Click);
            Delete.ServerClick += new System.EventHandler(Delete_ServerClick); 
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        #region 删除广告属性
        /// <summary>
        /// DeleteAdvInfo returns a row count; one or more redirects to the list. Passing false lets
        /// the page lifecycle finish without ending the response at once. Zero writes an alert
        /// script instead.
        /// </summary>
        private void Delete_ServerClick(object sender, System.EventArgs e)
        {

            int daoDelete = this.daoWeb_Advinfo.DeleteAdvInfo(this.aiId);
            if (daoDelete >= 1)           
                Response.Redirect("AdvList.aspx",false);
            else
                Response.Write("<script>alert('删除失败')</script>");

        }
        #endregion

        #region 保存广告属性
        /// <summary>
        /// 保存广告属性
        /// </summary>
        private void Save_Click(object sender, System.EventArgs e)
        {
			// False when any validator on the page failed; in that case nothing is saved and the
			// form is shown again.
			if(Page.IsValid)
			{
					// A non-numeric AI_ID throws FormatException here, before the try block, so no
					// alert is shown for it.
					this.dtoWeb_advInfo.AI_ID = Convert.ToInt32(this.aiId);
					this.dtoWeb_advInfo.AI_NAME = this.txtAI_NAME.Value.Trim();
					this.dtoWeb_advInfo.AI_TYPE = Convert.ToInt32(this.ddlAT_NAME.SelectedValue);  
					this.dtoWeb_advInfo.AI_POSITION = Convert.ToInt32(this.ddlApName.SelectedValue);
					this.dtoWeb_advInfo.AI_START_TIME = Convert.ToDateTime(this.startTime.Value);
					this.dtoWeb_advInfo.AI_END_TIME = Convert.ToDateTime(this.endTime.Value);
					this.dtoWeb_advInfo.AI_MEMO = this.txtAI_MEMO.Value.Trim();
					this.dtoWeb_advInfo.AI_ISLINK = this.ddlAI_ISLINK.SelectedValue;
					this.dtoWeb_advInfo.AI_URLLINK = this.txtAI_URLLINK.Text.Trim();
					this.dtoWeb_advInfo.AI_SCRIPT = this.txtAI_SCRIPT.Value.Trim();
					string isok = this.adaAI_ISOK.SelectedItem.Value;
					// "1" becomes 1 and then true; "0" becomes 0 and then false; a non-numeric
					// value throws.
					this.dtoWeb_advInfo.AI_ISOK =Convert.ToBoolean(Convert.ToInt32(isok));
					this.dtoWeb_advInfo.AI_PRI = Convert.ToInt32(this.ddlAI_PRI.SelectedValue);
                    string aiFileName = null;
                    try
                    {
                        string adType;
                        // The link text is restored from ViewState on postback. Non-empty keeps
                        // the current name and the ViewState path. Empty, either because the
                        // record had no file or because DeleteFile_Click cleared it, takes both
                        // name and path from the new upload.
                        if(this.hlFileParth.Text!="")//保持本地不变
                        {
                            adType=this.ddlAT_NAME.SelectedValue;
                            aiFileName = this.hlFileParth.Text;
                            this.dtoWeb_advInfo.AI_FILENAME = aiFileName;
						    this.dtoWeb_advInfo.AI_FILEPATH = this.ViewState["fileParths"].ToString();
                        }
                        else //修改
                        {
							// The client-supplied file name is reduced by GetFileName, and
							// GetFilePath receives that name, the upload control and the folder
							// name advInfo; its result is saved as AI_FILEPATH.
							string f=this.FileName.PostedFile.FileName;
							aiFileName=GetFileInfo.GetFileName(f);
						    this.dtoWeb_advInfo.AI_FILENAME = aiFileName;
						    this.dtoWeb_advInfo.AI_FILEPATH =GetFileInfo.GetFilePath(aiFileName,FileName,"advInfo");  
                        }
                        int dao = this.daoWeb_Advinfo.UpDateAdvInfo(this.dtoWeb_advInfo);
                        if (dao >= 1)
                            Response.Redirect("AdvList.aspx",false);
                        else
                            Response.Write("<script>alert('更新失败')</script>");
                    }
                    catch (Exception error)
                    {
                        // The exception message is placed inside the alert text as it is.
                        Response.Write("<script>alert('更新失败原因:" + error.Message + "')</script>");
                    }
			}


        }
        #endregion

        #region 删除文件
        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteFile_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Success and failure both reset the controls to upload mode, so a failed delete shows
            // no message. The database row keeps its file fields until the next Save, which then
            // takes the upload branch because the link text is empty.
            try
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(MapAdvInfoFile(this.hlFileParth.Text));
                fi.Delete();
                Response.Write("<script>alert('文件删除成功！');</script>");
                this.FileName.Visible = true;
                this.hlFileParth.Text = "";
                this.hlFileParth.NavigateUrl = "";
                this.DeleteFile.Visible = false;
            }
            catch (Exception)
            {
                this.FileName.Visible = true;
                this.hlFileParth.Text = "";
                this.hlFileParth.NavigateUrl = "";
                this.DeleteFile.Visible = false;
            }
        }

        /// <summary>
        /// Maps a stored file name to a full path inside FileImg/advInfo next to this page. It
        /// throws ArgumentException if the name resolves outside that folder. For example, "a.jpg"
        /// maps to …\FileImg\advInfo\a.jpg, while "..\a.jpg" resolves to …\FileImg\a.jpg and
        /// throws.
        /// </summary>
        private string MapAdvInfoFile(string fileName)
        {
            // One trailing separator is forced onto the base path so that a sibling folder whose
            // name merely starts with "advInfo" does not pass the prefix test.
            string baseDir = System.IO.Path.GetFullPath(Server.MapPath("FileImg/advInfo/")).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
            string fullPath = System.IO.Path.GetFullPath(Server.MapPath("FileImg/advInfo/" + fileName));
            // The comparison ignores case, since Windows paths do.
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("文件路径无效");
            return fullPath;
        }
        #endregion
    }
}
