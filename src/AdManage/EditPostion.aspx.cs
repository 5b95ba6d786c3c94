/*
 * Serves the admin page that adds an ad position, or edits one when the type request value is
 * "update" and AP_ID is given. The first request fills the form and type lists. For update it then
 * copies the stored position into the fields, the file link and the display radio. The display
 * choice "1" means the position carries an ad type and an image. On postback, Save_Click builds a
 * DTO and updates or inserts through the ad-form data object. Choosing any other display value on
 * update deletes the stored image and clears type, file name and path. DeleteFile_Click removes
 * the image under FileImg/advInfo without touching the record, and the stored path crosses
 * postbacks in ViewState.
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
	///	页面===增加或修改广告位置
	///		增加或修改广告位置信息
	/// </summary>
	public class EditPostion : ParentPage
    {
        #region  控件申明
        protected System.Web.UI.WebControls.DropDownList ddlApName;
        protected Beyondbit.CService.WebControls.TimeControl.DatePicker DatePicker1;
        protected System.Web.UI.HtmlControls.HtmlInputText txtAP_NAME;
        protected System.Web.UI.HtmlControls.HtmlInputText txt;
        protected System.Web.UI.HtmlControls.HtmlInputText Text1;
        protected System.Web.UI.WebControls.DropDownList ddlAF_NAME;
        protected System.Web.UI.HtmlControls.HtmlInputText txtAP_HEIGHT;
        protected System.Web.UI.HtmlControls.HtmlInputText txtAP_WIDTH;
        protected System.Web.UI.HtmlControls.HtmlInputText txtAP_CODE;
		protected System.Web.UI.HtmlControls.HtmlTextArea txtAP_MEMO;
		protected System.Web.UI.WebControls.RadioButtonList adaDISPLAY;
        protected System.Web.UI.WebControls.DropDownList ddlAT_NAME;
		protected System.Web.UI.HtmlControls.HtmlTableRow tr3;
		protected System.Web.UI.HtmlControls.HtmlTableRow tr4;
		protected System.Web.UI.HtmlControls.HtmlTableRow tr2;
		protected System.Web.UI.HtmlControls.HtmlInputFile FileName;
		protected System.Web.UI.WebControls.HyperLink hlFileNAme;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Button b1;
		protected System.Web.UI.WebControls.Label lblFileParth;
        protected System.Web.UI.WebControls.CheckBox chkFile; 
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected System.Web.UI.WebControls.Button Save;
        #endregion
        #region 变量声明
        protected DataAccess.DAOWeb_TB_Advposition daoWeb_Postion = new DataAccess.DAOWeb_TB_Advposition(); //广告位置的数据操作类声明
        /// <summary>
        /// Shared by the binders and overwritten by each; after an update load it holds the
        /// position's row set.
        /// </summary>
        protected System.Data.DataSet ds = null;//数据集
        public DAOWeb_BusLine daoWeb_BusLine = new DAOWeb_BusLine();
        protected DataAccess.DAOWeb_TB_ADVTYPE daoWeb_AdType = new DataAccess.DAOWeb_TB_ADVTYPE();//广告类型类对象声明
        protected DataAccess.DAOWeb_TB_ADVFORM daoWeb_AdvForm = new DataAccess.DAOWeb_TB_ADVFORM();//广告类型类型对象声明
        protected DataCommon.DTOWeb_TB_ADVPOSITION dtoWeb_Postion = new DataCommon.DTOWeb_TB_ADVPOSITION();//广告类型属性对象声明
        /// <summary>
        /// Page fields are not kept between requests, so Save_Click reads type from the request
        /// again instead of relying on this value.
        /// </summary>
        protected string type = null;       //用户操作类型
        /// <summary>
        /// Set only on the first update load; Save_Click reads AP_ID from the request itself.
        /// </summary>
        protected string AP_ID = null;      //广告位置编号
        protected string afName = null;     //广告形式关联名称
        protected string atName = null;     //广告类型关联名称
        protected int apType = 0;           //广告位置属性
        /// <summary>
        /// Filled by BinderPostion and copied into ViewState["filePaths"], which is what Save_Click
        /// later reads.
        /// </summary>
        protected string filePath = null;   //文件路径    
        protected string AP_FILENAME = null;//文件名称  
        #endregion
		protected System.Web.UI.WebControls.ImageButton DeleteFile;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected string SkinPath { get { return Skin; } set { Skin = value; } }
        #region 界面加载
        /// <summary>
        /// 界面加载
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {

			// Runs on every request so the browser script can call GetFileInfo methods through
			// AjaxPro.
			AjaxPro.Utility.RegisterTypeForAjax(typeof(GetFileInfo));
			if (!Page.IsPostBack)
            {
				// A false result from the client function checkImg stops the postback.
				Save.Attributes.Add("onclick",	"return checkImg();");
                // Both lists must be filled before BinderPostion selects entries in them.
                this.BinderApName();      //绑定广告 表单形式
                this.AdvTypeBinder();      //绑定广告类型
                // A missing type value throws on ToString. Any value other than "update" means
                // insert mode.
                this.type = Request["type"].ToString();
                if (this.type == "update")
                {
                    this.AP_ID = Request["AP_ID"].ToString();
                    this.BinderPostion();
					DeleteFile.Attributes["onClick"]="javascript:return dels();";
                }
                else
                {
					// aa() is emitted for insert mode here, and in BinderPostion when the stored
					// display value is not "1".
					Label1.Text = "<script>aa();</script>";
					this.DeleteFile.Visible = false;
                }
				
            }
        }
        #endregion
        
        #region 绑定修改广告位置
        /// <summary>
        /// 绑定广告位置
        /// </summary>
        private void BinderPostion()
        {
            // Only the first row of the first table is read; an empty result throws on Rows[0].
            ds = this.daoWeb_Postion.GetPostionInfo(AP_ID);
            this.txtAP_NAME.Value = ds.Tables[0].Rows[0]["AP_NAME"].ToString();
            this.txtAP_CODE.Value = ds.Tables[0].Rows[0]["AP_CODE"].ToString();
            this.txtAP_HEIGHT.Value = ds.Tables[0].Rows[0]["AP_HEIGHT"].ToString();
            this.txtAP_WIDTH.Value = ds.Tables[0].Rows[0]["AP_WIDTH"].ToString();
            this.txtAP_MEMO.Value = ds.Tables[0].Rows[0]["AP_MEMO"].ToString();
            string apDisplay = ds.Tables[0].Rows[0]["AP_DISPLAY"].ToString();
            this.afName = ds.Tables[0].Rows[0]["AF_NAME"].ToString();
            this.atName = ds.Tables[0].Rows[0]["AT_NAME"].ToString();
			this.filePath = ds.Tables[0].Rows[0]["AP_FILEPATH"].ToString();
			this.ViewState["filePaths"] = filePath;
            // AP_TYPE text must convert to an integer; an empty value throws FormatException.
            this.apType = Convert.ToInt32(ds.Tables[0].Rows[0]["AP_TYPE"].ToString());
            Common.BindDropDownList.DataBindDropDownList(ddlAF_NAME, this.afName);
            // An empty AT_NAME goes to the value-based helper instead. Save_Click writes AP_TYPE 0
            // when display is off, and the placeholder inserted by AdvTypeBinder is the item with
            // an empty value.
            if (this.atName != "")
            {
                Common.BindDropDownList.DataBindDropDownList(ddlAT_NAME, this.atName);
            }
            else
            {
                Common.BindDropDownList.DataBindDropDownListValue(ddlAT_NAME, this.atName);
            }
            this.AP_FILENAME = ds.Tables[0].Rows[0]["AP_FILENAME"].ToString();
            // With no file the link text is set to a message while NavigateUrl stays empty. For
            // that reason Save_Click tests NavigateUrl, not Text, to decide whether a stored file
            // exists.
            if (AP_FILENAME != "")
            {
                this.hlFileNAme.NavigateUrl = "/AdManage/FileImg/advInfo/" + this.AP_FILENAME;
                this.hlFileNAme.Text = ds.Tables[0].Rows[0]["AP_FILENAME"].ToString();
                FileName.Visible = false;
            }
            else
            {
                hlFileNAme.NavigateUrl = "";
                hlFileNAme.Text = "暂时没有图片";
                chkFile.Visible = false;
                DeleteFile.Visible = false;                             
            }
            // Only "1" selects item 1 in code; any other value leaves the markup's default
            // selection and emits aa().
            if (apDisplay.Equals("1"))
            {
                adaDISPLAY.Items[1].Selected=true;
              
            }
            else
            {
				Label1.Text = "<script>aa();</script>";
            }
        }
        #endregion

        #region 绑定广告 表单形式
        /// <summary>
        /// 绑定广告 表单形式
        /// </summary>
        private void BinderApName()
        {
            this.ds = this.daoWeb_AdvForm.GetadvForm();
            Common.BindDropDownList.DataBindDropDownList(ddlAF_NAME, this.ds, "AF_NAME", "AF_ID");
            // The placeholder has an empty value. If it is still selected at Save, Convert.ToInt32
            // on AP_FORM throws FormatException.
            this.ddlAF_NAME.Items.Insert(0, new ListItem("  - -请选择形式- - ", ""));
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
            this.Load += new System.EventHandler(this.Page_Load);
            DeleteFile.Click += new System.Web.UI.ImageClickEventHandler(DeleteFile_Click);
            Save.Click += new System.EventHandler(Save_Click);
        }
        #endregion

        #region 保存修改广告
        /// <summary>
        /// 保存广告位置修改信息
        /// </summary>
        private void Save_Click(object sender, System.EventArgs e)
        {
            // False when any validator on the page failed; in that case nothing is saved or
            // deleted.
            if (IsValid)
            {
                // The selected display value drives both branches below and is also stored as
                // AP_DISPLAY.
                string apDisPlay = this.adaDISPLAY.SelectedItem.Value;
                this.type = Request["type"].ToString();
                this.dtoWeb_Postion.AP_NAME = this.txtAP_NAME.Value.Trim();
                this.dtoWeb_Postion.AP_CODE = this.txtAP_CODE.Value.Trim();
                // Width and height are passed on as trimmed text with no numeric conversion.
                this.dtoWeb_Postion.AP_WIDTH = this.txtAP_WIDTH.Value.Trim(); ;
                this.dtoWeb_Postion.AP_HEIGHT = this.txtAP_HEIGHT.Value.Trim(); ;
                this.dtoWeb_Postion.AP_MEMO = this.txtAP_MEMO.Value.Trim();
                this.dtoWeb_Postion.AP_FORM = Convert.ToInt32(this.ddlAF_NAME.SelectedValue);
                this.dtoWeb_Postion.AP_DISPLAY = this.adaDISPLAY.SelectedItem.Value;
                if (this.type == "update") //修改状态
                {
                    // Display "1": the position keeps a type taken from ddlAT_NAME and needs an
                    // image, either stored or newly uploaded.
                    if (apDisPlay == "1")
                    {
                        // AP_ID comes from the request; a missing or non-numeric value throws.
                        this.dtoWeb_Postion.AP_ID = Convert.ToInt32(Request["AP_ID"].ToString()); 
                        this.dtoWeb_Postion.AP_TYPE = Convert.ToInt32(this.ddlAT_NAME.SelectedValue);
						string ap = null;
						// A non-empty NavigateUrl means the record still has a stored file. A
						// newly posted file keeps the old name but rewrites its path; otherwise (the
						// file box is hidden then, nothing is posted) the ViewState path is reused.
						if (this.hlFileNAme.NavigateUrl!="")//保持本地不变
						{
							ap=this.hlFileNAme.Text;
                            this.dtoWeb_Postion.AP_FILENAME = ap;
							if(FileName.PostedFile!=null && FileName.PostedFile.FileName.Length>0)
							{
								this.dtoWeb_Postion.AP_FILEPATH = GetFileInfo.GetFilePath(ap,FileName,"advInfo");
							}
							else
							{
								dtoWeb_Postion.AP_FILEPATH=this.ViewState["filePaths"].ToString();
							}
						}
						else //修改
						{
							// This is the no-stored-file branch, so the name must come from the
							// upload, and FileName.PostedFile is expected to be present.
							ap=this.FileName.PostedFile.FileName;
							ap=GetFileInfo.GetFileName(ap);
                            this.dtoWeb_Postion.AP_FILENAME =ap;
							this.dtoWeb_Postion.AP_FILEPATH = GetFileInfo.GetFilePath(ap,FileName,"advInfo");	
					    }
                    }
                    else
                    {
                        // Any other display value: the type becomes 0 and the file fields become
                        // empty. With no stored link there is nothing to delete. Otherwise the
                        // file is deleted first, and the DTO fields are set only after the delete
                        // succeeds.
                        if (this.hlFileNAme.NavigateUrl == "")
                        {
                            this.dtoWeb_Postion.AP_ID = Convert.ToInt32(Request["AP_ID"].ToString());
                            this.dtoWeb_Postion.AP_TYPE = 0;
                            this.dtoWeb_Postion.AP_FILENAME = "";
                            this.dtoWeb_Postion.AP_FILEPATH = "";
                        }
                        else
                        {
                            try
                            {
                                System.IO.FileInfo fi = new System.IO.FileInfo(MapAdvInfoFile(this.hlFileNAme.Text));
                                fi.Delete();
                                FileName.Visible = true;
                                this.hlFileNAme.Text = "";
                                this.hlFileNAme.NavigateUrl = "";
                                this.DeleteFile.Visible = false;
                                this.dtoWeb_Postion.AP_ID = Convert.ToInt32(Request["AP_ID"].ToString()); 
                                this.dtoWeb_Postion.AP_TYPE = 0;
                                this.dtoWeb_Postion.AP_FILENAME = "";
                                this.dtoWeb_Postion.AP_FILEPATH = "";
                            }
                            catch (Exception ex)
                            {
                                Response.Write("<script>alert('文件删除失败" + ex.Message + "');</script>");
                            }
                        }
                    }
                    // Both update branches save through UpDateAdvForm, which returns a row count;
                    // one or more redirects to the list, and passing false lets the page lifecycle
                    // finish without ending the response at once.
                    int dao = this.daoWeb_AdvForm.UpDateAdvForm(dtoWeb_Postion);
                    if (dao >= 1)
                        Response.Redirect("PositionList.aspx", false);
                    else
                        Response.Write("<script>alert('修改失败!');</script>");
                }
                else //插入状态
                {
                    // Insert with display "1" takes the name and path from the new upload, since
                    // there is no stored file yet.
                    if (apDisPlay == "1")
                    {
                        this.dtoWeb_Postion.AP_TYPE = Convert.ToInt32(this.ddlAT_NAME.SelectedValue);
						string ap=FileName.PostedFile.FileName;
						ap=GetFileInfo.GetFileName(ap);
                        this.dtoWeb_Postion.AP_FILENAME = ap;
                        this.dtoWeb_Postion.AP_FILEPATH = GetFileInfo.GetFilePath(ap,FileName,"advInfo");

                    }
                    else
                    {
                        // Insert with display off stores type 0 and empty file fields, the same
                        // values as the update branch.
                        this.dtoWeb_Postion.AP_TYPE = 0;
                        this.dtoWeb_Postion.AP_FILENAME = "";
                        this.dtoWeb_Postion.AP_FILEPATH = "";
                    }
                    // A result of one or more redirects to the position list; zero shows an alert
                    // and keeps the form.
                    int dao = this.daoWeb_AdvForm.InsertAdvForm(dtoWeb_Postion);
                    if (dao >= 1)
                        Response.Redirect("PositionList.aspx", false);
                    else
                        Response.Write("<script>alert('添加失败!');</script>");
                }
            } 
        }
        /// <summary>
        /// Maps a stored file name into FileImg/advInfo next to this page, using the same folder as
        /// the link URL. It throws ArgumentException when the normalised path does not start with
        /// that folder plus a separator. For example, "sub\..\b.png" resolves to …\advInfo\b.png
        /// and is returned.
        /// </summary>
        private string MapAdvInfoFile(string fileName)
        {
            string baseDir = System.IO.Path.GetFullPath(Server.MapPath("FileImg/advInfo/")).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
            string fullPath = System.IO.Path.GetFullPath(Server.MapPath("FileImg/advInfo/" + fileName));
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("文件路径无效");
            return fullPath;
        }

        /// <summary>
        /// 删除文件
        /// </summary>
        private void DeleteFile_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Only the file on disk and the controls change here; the record keeps AP_FILENAME and
            // AP_FILEPATH until Save. With NavigateUrl now empty, a Save with display "1" takes
            // the upload branch.
            try
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(MapAdvInfoFile(this.hlFileNAme.Text));
                fi.Delete();
                Response.Write("<script>alert('文件删除成功！');</script>");
                FileName.Visible = true;
                this.hlFileNAme.Text = "";
                this.hlFileNAme.NavigateUrl = "";
                this.DeleteFile.Visible = false;
            }
            catch (Exception ex)
            {
                // On failure the controls are left as they were, so the link and the delete button
                // stay visible.
                Response.Write("<script>alert('文件删除失败" + ex.Message + "');</script>");
            }
        }
        #endregion

    }
}
