/*
 * Runs an ASP.NET admin page that adds, edits, views, audits, publishes and deletes one content
 * item and its attachments within a subject. On the first load, Page_Load copies query-string
 * values into hidden fields: the mode in SHOW_TYPE, the subject, and the content ID.
 * ShowFunctionButton then shows the buttons for that mode and sets the static-page flag in
 * hidCreateHtmlFlag, and InitControls fills the form from the database. On postback, button
 * handlers turn the form into a DTOWeb_Content through CreateContent, turn uploaded files into
 * attachment DTOs, and pass both to the business layer; some then regenerate static HTML. Results
 * reach the browser only as script blocks registered through ExeJavaScript, which show a message
 * and often redirect.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Configuration;
using DataAccess;
using DataCommon;
using System.IO;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.InfoMrg
{
	/// <summary>
	/// Code-behind page whose hidden fields (SHOW_TYPE, SubjectID, ContentID, Need_WaterMark,
	/// hidCreateHtmlFlag) carry the page's mode and context from the first load into every
	/// postback, because the query-string branch in Page_Load runs only when IsPostBack is false.
	/// </summary>
	public class AddInfo_infoopen : ParentPage
	{
		protected System.Web.UI.WebControls.TextBox txtTITLE;
		protected System.Web.UI.WebControls.TextBox txtSubTITLE;
		protected System.Web.UI.WebControls.TextBox txtStartTIME;
		protected System.Web.UI.WebControls.TextBox txtEndTIME;
		protected System.Web.UI.WebControls.TextBox txtKEYWORDS;
		protected System.Web.UI.WebControls.TextBox txtURL;
		protected System.Web.UI.WebControls.TextBox txtSOURCE;
		protected System.Web.UI.WebControls.TextBox txtCREATETIME;
		protected System.Web.UI.WebControls.TextBox txtSerialNo;
		protected System.Web.UI.WebControls.TextBox txtMemo;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton txtSubjectIDs;
		protected System.Web.UI.WebControls.TextBox txtContent;
		protected System.Web.UI.WebControls.TextBox txtFileNo;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SubjectID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SubjectName;
		protected Beyondbit.CService.WebControls.UploadControl.MultiFileUpload MultiFileUpload1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Code;
		protected System.Web.UI.WebControls.Button BtnAdd;
		/// <summary>
		/// Page mode read by ShowFunctionButton, InitControls, btnAddBrows_Click and btnSave_Click:
		/// "1" adds a new item, "2" edits one and "3" views one read-only, while the other values
		/// pick audit, review and publish button sets.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden SHOW_TYPE;
		/// <summary>
		/// Return address used by the delete, audit, back-modify and cancel-publish redirects; on
		/// the first load it is filled from Session["InfoListUrlReferrer"] when that value is set
		/// and not empty.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidRefUrl;
		protected System.Web.UI.WebControls.Button BtnClear;
		protected System.Web.UI.HtmlControls.HtmlTable publicInfo;
		/// <summary>
		/// Current content ID kept as text; it is "0" when the query string carries none, and
		/// several handlers convert it with Convert.ToInt32 before using it.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden ContentID;
		/// <summary>
		/// Holds the subject's NEED_WATERMARK value as text; the upload code adds a watermark to
		/// image attachments only when this equals "1".
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden Need_WaterMark;
		protected System.Web.UI.WebControls.DropDownList ddl_OpenType;
		protected System.Web.UI.WebControls.DropDownList ddl_FileType;
		protected System.Web.UI.WebControls.DropDownList ddl_RecordType;
		protected System.Web.UI.WebControls.CheckBox check_FOCUS_FLAG;
		protected System.Web.UI.WebControls.CheckBox chkBreviary;
		protected System.Web.UI.WebControls.Button BtnNextAdd;
		protected System.Web.UI.WebControls.Button ButKey;
		protected System.Web.UI.WebControls.Button BtnDelete;
		protected System.Web.UI.WebControls.Button BtnPastCheck;
		protected System.Web.UI.WebControls.Button BtnBackModify;
		protected System.Web.UI.WebControls.Button BtnPastAudit;
		protected System.Web.UI.WebControls.Button BtnCancelPublish;
		protected System.Web.UI.WebControls.Button BtnAddToHtml;
		protected System.Web.UI.WebControls.Repeater rpList;
		protected System.Web.UI.HtmlControls.HtmlTable pubattach;
		protected System.Web.UI.HtmlControls.HtmlTable ContentTable;
		protected System.Web.UI.WebControls.TextBox AuditContent;
		protected System.Web.UI.WebControls.TextBox txtSEQUENCE;
		protected System.Web.UI.WebControls.DropDownList main_title_size;
		protected System.Web.UI.WebControls.TextBox mainTitleColor;
		protected System.Web.UI.WebControls.DropDownList vice_title_size;
		protected System.Web.UI.WebControls.TextBox viceTitleColor;
		protected System.Web.UI.WebControls.RadioButton RadioButton1;
		protected System.Web.UI.WebControls.RadioButton Radiobutton2;
		protected System.Web.UI.HtmlControls.HtmlTable Table1;
		protected System.Web.UI.WebControls.RadioButtonList ct_newskind;
		/// <summary>
		/// Set from the Status query parameter on the first load, where "0" shows the approve and
		/// audit buttons and "1" hides them.
		/// </summary>
		public string Status;
		private string _UserID;
		protected System.Web.UI.WebControls.TextBox tbAuthor;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton SelectChecker;
		protected System.Web.UI.WebControls.RegularExpressionValidator urlValidator;
		protected System.Web.UI.WebControls.Button btnAddBrows;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hiUpdateHtml;
		protected System.Web.UI.WebControls.TextBox txtUIWebDate;
		protected System.Web.UI.WebControls.TextBox txtSEQUENCEDate;
		protected System.Web.UI.WebControls.TextBox txtHtmlCreateTime;
		protected System.Web.UI.WebControls.Button btnSave;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Hidden1;
		/// <summary>
		/// Static-page mode chosen by SetHtmlBtnDisplay or Edit_HtmlBtnDisplay: "true" regenerates
		/// the main site's HTML, "websitetrue" regenerates a sub-site through SubwebSiteHtmlCreate,
		/// and any other value skips generation.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidCreateHtmlFlag;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;

		#region

		protected System.Web.UI.WebControls.TextBox txtIndexNo;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton SBtnITB;

		#endregion;
		protected System.Web.UI.HtmlControls.HtmlGenericControl fieldset1;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Fieldset4;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton SBtnWT;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton SBtnZT;
		/// <summary>
		/// Created lazily by the BusContent property and reused for the rest of this page instance.
		/// </summary>
		Common.Busi_Content _busContent = null;
		/// <summary>
		/// Each read re-applies the thumbnail settings from the current form, so an insert or
		/// update always uses the checkbox and size that were posted with it.
		/// </summary>
		public Common.Busi_Content BusContent
		{
			get
			{
				if(_busContent==null)
					_busContent = new Common.Busi_Content();
				_busContent.UploadHelp.IsThumbnail = chkBreviary.Checked;
				// DropDownList1 values are expected to be "width,height"; for "120,90" the small
				// thumbnail becomes 120 by 90. A value without a comma makes the index [1] throw.
				_busContent.UploadHelp.SmallThumbnail.Width = int.Parse(this.DropDownList1.SelectedValue.Split(',')[0]);
				_busContent.UploadHelp.SmallThumbnail.Height = int.Parse(this.DropDownList1.SelectedValue.Split(',')[1]);
				return _busContent;
			}
		}

		protected System.Web.UI.HtmlControls.HtmlGenericControl FieldsetInfoOpen;
		protected System.Web.UI.WebControls.TextBox txtFileName;
		private string _DeptID;
		/// <summary>
		/// Forwards to the Skin member inherited from ParentPage; Page_Load uses it to build the
		/// image path for the upload control's delete icon.
		/// </summary>
		protected string SkinPath
		{
			get{return Skin;}
			set{Skin = value;}
		}

		public string UserID
		{
			get{ return _UserID; }
			set{_UserID = value;}
		}
		public string DeptID
		{
			get{ return _DeptID; }
			set{_DeptID = value;}
		}

		#region 检查上传文件格式大小的函数
		/// <summary>
		/// Returns true when no files are posted. Otherwise it checks each file in order and stops
		/// at the first failure, registering a message and returning false. A file passes when its
		/// extension is in the allowExtensions list and its size is within MaxSize.
		/// </summary>
		private bool CheckUploadFile()
		{
			
			bool upCheck = false;
			if (MultiFileUpload1.Files.Count >0)
			{
				// A comma-separated list compared by exact string match against the extension as
				// returned by Path.GetExtension and lowercased, so entries must look like ".pdf"
				// with a leading dot, in lowercase and with no spaces.
				string allowExtensions = System.Configuration.ConfigurationSettings.AppSettings["allowExtensions"];	//允许上传的文件格式
				for (int i = 0; i <MultiFileUpload1.Files.Count; i++)
				{
					bool fileFormat = false;
					//判断上传的文件格式
					string uploadFile = System.IO.Path.GetExtension(MultiFileUpload1.Files[i].FileName).ToLower();
					// When the setting is empty, fileFormat stays false, so any posted file is
					// rejected.
					if (allowExtensions != "")
					{
						string[] allowFormat = allowExtensions.Split(',');		//以逗号分隔开成一个数组
						foreach(string j in allowFormat)
							if (j == uploadFile)
								fileFormat = true;
					}
					// Rejects the whole upload as soon as one file has a disallowed extension;
					// files after it are not checked.
					if (!fileFormat)
					{
						upCheck = false;
                        Page.RegisterStartupScript("", "<script   language=JavaScript>showMessage('附件格式不准确!请重新上传附件');</script>");
						return upCheck;
					}
					//判断上传文件大小
					string MaxSize = System.Configuration.ConfigurationSettings.AppSettings["MaxSize"];		//系统允许上传的文件大小
					//获取上传文件的大小
					if (MultiFileUpload1.Files[i].ContentLength >Int32.Parse(MaxSize))
					{
						// Reached when the file's ContentLength in bytes is larger than the
						// MaxSize setting; with MaxSize "2097152", a 3,000,000-byte file is
						// refused.
						upCheck = false;
                        Page.RegisterStartupScript("", "<script   language=JavaScript>showMessage('附件大小超出限制!请重新上传附件');</script>");
						return upCheck;
					}
					if (fileFormat)
						upCheck = true;
				}
			}
			else
				upCheck = true;	
			return upCheck;
                
			
		}
		#endregion

		#region 初始化事件
		private void InitJavaScriptEvent()
		{
			this.BtnAdd.Attributes["onClick"] = "javascript:return SaveContent();";
			this.BtnNextAdd.Attributes["onClick"] = "javascript:return IsUpdateHtml();";
			this.BtnAddToHtml.Attributes.Add("onclick","javascript:return SaveContent();");
			this.btnAddBrows.Attributes.Add("onclick","javascript:return SaveContent();");
			this.mainTitleColor.Attributes.Add("onclick","ShowDialog('selcolor.htm', 280, 250, true,this)");
			this.viceTitleColor.Attributes.Add("onclick","ShowDialog('selcolor.htm', 280, 250, true,this)");
			this.btnSave.Attributes["onClick"] = "javascript:return SaveContent('');";
		}
		#endregion

		#region Page_Load
		/// <summary>
		/// Runs on every request but reads the query string only on the first load; postbacks
		/// depend on the hidden fields and view state set here.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			InitJavaScriptEvent();
			if(!IsPostBack)
			{
				// Keeps the first retPath seen, defaulting to "#" when the query string has no
				// value, so later loads do not overwrite it.
				if (ViewState["retPath"] == null || ViewState["retPath"].ToString().Trim()=="")
					//更换photopic后对应的过返回路径作修改
					ViewState["retPath"] = (Request.QueryString["retPath"]==null || Request.QueryString["retPath"].ToString().Trim()==""?"#":Request.QueryString["retPath"].ToString());
			
				if(this.Session["InfoListUrlReferrer"]!=null && this.Session["InfoListUrlReferrer"].ToString()!=string.Empty)
					this.hidRefUrl.Value = this.Session["InfoListUrlReferrer"].ToString();
				//获取由弹出窗口关键词查询翻译器传过来的在textbox里面写入查询到的关键词记录的session参数值
				if(this.Session["result"]!=null && this.Session["result"].ToString()!="")
				{
					// Puts the value left in Session["result"] by the keyword lookup popup (see
					// ButKey_Click) into the keywords box.
					string code=Session["result"].ToString();
					txtKEYWORDS.Text=code;
				}
				//获取从内容管理菜单中进入修改页面的参数判断以此限定显示内容管理菜单下对应不同的功能按纽
				if(Request.QueryString["Status"]!=null && Request.QueryString["Status"]!="")
				{
					this.Status = Request.QueryString["Status"].ToString();
					if(Status=="0")
					{
						BtnPastCheck.Visible = true;
						BtnPastAudit.Visible = true;
					}
					else if(Status=="1")
					{
						BtnPastCheck.Visible = false;
						BtnPastAudit.Visible = false;
					}
				}
				//选择栏目时是否可编辑Textbox控件
				this.txtSubjectIDs.Enabled = true;
				this.SelectChecker.Enabled = true;
				//根据不同情况显示页面对应的按纽触发添加、修改、查看功能
				if(Request.QueryString["type"]==null)
					this.SHOW_TYPE.Value = "1";
				else
					this.SHOW_TYPE.Value = Request.QueryString["type"].ToString();
				// With a subject ID, asks the subject DAO whether the subject needs the
				// information-disclosure fields. The answer is kept in ViewState["countInfo"]
				// because BtnAdd_Click needs it on postback; "0" hides FieldsetInfoOpen.
				if(Request.QueryString["Subject_ID"]!=null && Request.QueryString["Subject_ID"]!="")
				{
					this.SubjectID.Value = Request.QueryString["Subject_ID"].ToString();
                    DAOWeb_Subject daosubject = new DAOWeb_Subject();
                    // int.Parse throws on a Subject_ID that is not numeric, and that exception is
                    // not caught here.
                    string isInfoOpen = daosubject.GetInfoBySubjectID(int.Parse(this.SubjectID.Value));
                    this.ViewState["countInfo"] = isInfoOpen;
                    if (isInfoOpen == "0")
                    {
                        this.FieldsetInfoOpen.Visible = false;
                    }
                    else
                    {
                        this.FieldsetInfoOpen.Visible = true;
                    }
                   
				}
                else
                {
                    // Without Subject_ID the page falls back to subject "1", and countInfo stays
                    // unset, so the information-disclosure checks in BtnAdd_Click are skipped.
                    this.SubjectID.Value = "1";
                }
				if(Request.QueryString["Subject_Name"]!=null && Request.QueryString["Subject_Name"]!="")
					this.SubjectName.Value = Request.QueryString["Subject_Name"].ToString();
                // ContentID defaults to "0", which is the value used by add mode when InitControls
                // looks up the content-subject record.
                if (Request.QueryString["ContentID"] != null && Request.QueryString["ContentID"] != "")
                    this.ContentID.Value = Request.QueryString["ContentID"].ToString();
                else
                    this.ContentID.Value = "0";
				
				// ShowFunctionButton must run before InitControls. ShowFunctionButton only makes
				// buttons visible, and a failed GetContent call inside InitControls hides the save
				// buttons afterwards, so that hiding is the state that remains.
				ShowFunctionButton();
				InitControls();			
			}
			// Set on every request, postbacks included, because the image URL is not assigned
			// anywhere else in this code.
			this.MultiFileUpload1.ImageUrl = "../" + this.SkinPath + "/images/delete.gif";
		}
		#endregion

		#region  根据不同的操作需求显示不同的功能按钮
		/// <summary>
		/// Turns on the controls for the current SHOW_TYPE and never turns any off, so a control's
		/// starting visibility comes from the markup. Modes "4" and "7" show the same set, and so
		/// do "5" and "8".
		/// </summary>
		public void ShowFunctionButton()
		{
			if(this.SHOW_TYPE.Value == "1")
			{
				this.BtnAdd.Visible = true;
				this.BtnClear.Visible = true;
				// In add mode this also decides whether the add-and-publish buttons appear and
				// sets hidCreateHtmlFlag for the publish handlers.
				SetHtmlBtnDisplay(this.SubjectID.Value);
			}
			else if(this.SHOW_TYPE.Value == "2")
			{
				this.btnSave.Visible = true;
				this.pubattach.Visible = true;
				this.BtnDelete.Visible = true;
				// In edit mode the same decision shows BtnNextAdd and btnAddBrows instead of the
				// add-mode buttons.
				Edit_HtmlBtnDisplay(this.SubjectID.Value);
			}
			else if(this.SHOW_TYPE.Value == "3")
			{
				this.pubattach.Visible = true;
			}
			else if(this.SHOW_TYPE.Value == "4")
			{
				this.BtnNextAdd.Visible = true;
				this.pubattach.Visible = true;
				this.BtnBackModify.Visible = true;
				this.BtnDelete.Visible = true;
				this.ContentTable.Visible = true;
			}
			else if(this.SHOW_TYPE.Value == "5")
			{
				this.BtnNextAdd.Visible = true;
				this.pubattach.Visible = true;
				this.BtnDelete.Visible = true;
				this.BtnCancelPublish.Visible = true;
			}
			else if(this.SHOW_TYPE.Value == "6")
			{
				this.BtnNextAdd.Visible = true;
				this.pubattach.Visible = true;
			}
			else if(this.SHOW_TYPE.Value == "7")
			{
				this.BtnNextAdd.Visible = true;
				this.pubattach.Visible = true;
				this.BtnBackModify.Visible = true;
				this.BtnDelete.Visible = true;
				this.ContentTable.Visible = true;
			}
			else if(this.SHOW_TYPE.Value == "8")
			{
				this.BtnNextAdd.Visible = true;
				this.pubattach.Visible = true;
				this.BtnDelete.Visible = true;
				this.BtnCancelPublish.Visible = true;
			}
		}
		#endregion

		#region 绑定发布信息的对应下拉菜单
		/// <summary>
		/// Adds fixed items to the three list boxes; the text and value of each item are the same
		/// string. It runs only on the first load through InitControls, and view state keeps the
		/// items on postback.
		/// </summary>
		public void BindDDL()
		{
			//绑定信息载体类型下拉菜单
			ddl_FileType.Items.Add(new ListItem("纸质","纸质"));
			ddl_FileType.Items.Add(new ListItem("胶卷","胶卷"));
			ddl_FileType.Items.Add(new ListItem("磁带","磁带"));
			ddl_FileType.Items.Add(new ListItem("磁盘","磁盘"));
			ddl_FileType.Items.Add(new ListItem("光盘","光盘"));
			ddl_FileType.Items.Add(new ListItem("其他","其他"));

			//绑定公开类型下拉菜单
			ddl_OpenType.Items.Add(new ListItem("主动公开","主动公开"));
			ddl_OpenType.Items.Add(new ListItem("依申请公开","依申请公开"));

			//绑定记录类型下拉菜单
			ddl_RecordType.Items.Add(new ListItem("文本","文本"));
			ddl_RecordType.Items.Add(new ListItem("图表","图表"));
			ddl_RecordType.Items.Add(new ListItem("照片","照片"));
			ddl_RecordType.Items.Add(new ListItem("影像","影像"));
			ddl_RecordType.Items.Add(new ListItem("其他","其他"));
		}
		#endregion

		#region 检查相应数据集
		//检查相应数据集
		private bool CheckDataSet(DataSet ds)
		{
			// True only when the first table has at least one row; a DataSet with no tables counts
			// as empty.
			if(ds.Tables.Count>0 && ds.Tables[0].Rows.Count>0)
				return true;
			else
				return false;
		}
		#endregion

		#region 获取栏目相关信息
		/// <summary>
		/// Loads the static-page creation time for the current content/subject pair into
		/// txtHtmlCreateTime. In add mode ContentID is "0", so the box is normally left as it is.
		/// UpdateHtmlCreateTime later writes this text back.
		/// </summary>
		public void GetContentSubject()
		{
            DAOWeb_ContentSubject daoContentSubject = new DAOWeb_ContentSubject();
			DataSet ds =daoContentSubject.GetAllRecordsByCtIDAndSbjID(Int32.Parse(this.ContentID.Value),Int32.Parse(this.SubjectID.Value));
			//判断数据集中是否包含记录
			if(CheckDataSet(ds))
				if(!ds.Tables[0].Rows[0].IsNull("htmlCreateTime"))
					this.txtHtmlCreateTime.Text = ds.Tables[0].Rows[0]["htmlCreateTime"].ToString();
				else
					this.txtHtmlCreateTime.Text = "";
		}
		#endregion


		#region 获取相应栏目信息
		public void GetSubject()
		{
            DAOWeb_Subject daoSubject = new DAOWeb_Subject();
			int subjectId = Convert.ToInt32(this.SubjectID.Value);
			DataSet ds = daoSubject.GetTheSubject(subjectId);
			// Only Tables[0] is checked after the null test, so a DataSet with no tables would
			// throw here.
			if(ds!=null && ds.Tables[0].Rows.Count>0)
			{
				DTOWeb_Subject Subject =new DTOWeb_Subject(ds.Tables[0].Rows[0]);
				string public_info = ConfigurationSettings.AppSettings["PublicInfoFlag"].ToString();
				// Shows the public-information table only when the subject CODE begins with the
				// PublicInfoFlag prefix and is strictly longer than it. With flag "001", code
				// "001005" shows it, while "001" alone or "002005" hides it.
				if(Subject.CODE.Length > public_info.Length && 
					Subject.CODE.Substring(0,public_info.Length).Equals(public_info))
					this.publicInfo.Visible = true;
				else
					this.publicInfo.Visible = false;
				this.SubjectName.Value = Subject.NAME;

				//获取该栏目是否需要设置水印的情况
				this.Need_WaterMark.Value = Subject.NEED_WATERMARK.ToString();
			}
		}
		#endregion

		#region 获取内容
		/// <summary>
		/// Copies one content record into the form. Any exception, including a bad index on the
		/// title-size lists, is caught: the save buttons are hidden and an error message is shown,
		/// so the user cannot save a half-filled form.
		/// </summary>
		public void GetContent()
		{
			try
			{
                DAOWeb_Content daoContent = new DAOWeb_Content();
				int contentId = Convert.ToInt32(this.ContentID.Value);
				DataSet ds =daoContent.GetContentBycontentID(contentId) ;
				if(ds!=null && ds.Tables[0].Rows.Count>0)
				{
					DTOWeb_Content Content =new DTOWeb_Content(ds.Tables[0].Rows[0]);
					this.ContentID.Value = Content.contentID.ToString();
					this.txtContent.Text = Content.CONTENT;
					txtCREATETIME.Text = Content.CREATETIME.ToString();
					txtEndTIME.Text = Content.EndTIME.ToShortDateString();
					txtFileNo.Text = Content.FileNo;
					this.txtKEYWORDS.Text = Content.KEYWORDS;
					this.txtMemo.Text = Content.Memo;
					// BindDDL must already have run so these lookups can find the stored value; a
					// value not in the list leaves the current selection unchanged.
					if(this.ddl_OpenType.Items.FindByValue(Content.OpenType)!=null)
						this.ddl_OpenType.Items.FindByValue(Content.OpenType).Selected = true;
					if(this.ddl_FileType.Items.FindByValue(Content.FileType)!=null)
						this.ddl_FileType.Items.FindByValue(Content.FileType).Selected = true;
					if(this.ddl_RecordType.Items.FindByValue(Content.RecordType)!=null)
						this.ddl_RecordType.Items.FindByValue(Content.RecordType).Selected = true;
					this.txtSerialNo.Text = Content.SerialNo;
					this.txtSOURCE.Text = Content.SOURCE;
					txtStartTIME.Text = Content.StartTIME.ToShortDateString();
					txtSubTITLE.Text = Content.SubTITLE;
					txtTITLE.Text =Content.TITLE;
					this.txtURL.Text = Content.URL;
					this.txtSEQUENCE.Text = Content.SEQUENCE.ToString();
					// Only 1 checks the focus box; any other stored value clears it, which matches
					// CreateContent writing 1 or 0.
					if(Content.FOCUS_FLAG == 1)
						this.check_FOCUS_FLAG.Checked = true;
					else
						this.check_FOCUS_FLAG.Checked =false;
					// Stored sizes are 1-based while Items is 0-based, so size 1 selects the first
					// entry; a size of 0 or one past the list throws into the catch below.
					this.main_title_size.Items[Content.MainTitleSize-1].Selected = true;
					this.mainTitleColor.Text = Content.MainTitleColor;
					this.vice_title_size.Items[Content.SubTitleSize-1].Selected = true;
					this.viceTitleColor.Text = Content.SubTitleColor;
					this.txtSEQUENCEDate.Text = Content.SEQUENCEDate.ToShortDateString();
					this.txtUIWebDate.Text = Content.UIWebDate.ToShortDateString();
					// Reverses the mapping in CreateContent: 0 selects RadioButton1 and any other
					// value selects Radiobutton2.
					if(Content.LinkWithMainTitle == 0)
						this.RadioButton1.Checked = true;
					else
						this.Radiobutton2.Checked = true;
					// The author is replaced only when both ID and name are present; otherwise the
					// session user set earlier in InitControls stays selected.
					if(Content.AuthorId!=null && Content.AuthorName!=null)
					{
						this.SelectChecker.SelectedText = Content.AuthorName;
						this.SelectChecker.SelectedValue = Content.AuthorId;
					}
					// Fills the subject picker with all subjects this content belongs to, which
					// replaces the single page subject.
					GetContentSubject(Content.contentID);

                    #region
                    this.txtIndexNo.Text = Content.IndexNo;
                    this.txtFileName.Text = Content.FileName;
                    this.SBtnWT.SelectedText = Content.Style;
                    this.SBtnWT.SelectedValue = Content.Style;
                    this.SBtnZT.SelectedValue = Content.ContentMotif;
                    // The picker's value is the stored code, and its display text is looked up
                    // from that code through the code table.
                    this.SBtnZT.SelectedText = new DAOWeb_tb_Code().GetNameByListCode(Content.ContentMotif);
                    this.SBtnITB.SelectedValue = Content.ITB;
                    this.SBtnITB.SelectedText = new DAOWeb_tb_Code().GetNameByListCode(Content.ITB);
                    #endregion
				}
			}
			catch(Exception)
			{
				// The three save or publish buttons are hidden so that nothing can be written back
				// from a form that failed to load.
				this.btnSave.Visible = false;
				this.BtnNextAdd.Visible = false;
				this.btnAddBrows.Visible = false;
				ExeJavaScript("<script language=javascript>showMessage('读取信息失败！');</script>");
			}
		
		}
		#endregion

		#region 获取内容和栏目关系信息
		/// <summary>
		/// Joins the ID and Name columns of every row into comma-separated lists and drops the
		/// trailing comma. Rows (3, Home) and (7, News) give "3,7" and "Home,News". The ID list is
		/// also passed to the subject dialog so those subjects open pre-selected.
		/// </summary>
		public void GetContentSubject(int ContentID)
		{
            Common.Busi_ContentSubject BusContentSubject = new Common.Busi_ContentSubject();
			DataSet ds = BusContentSubject.GetSubjectsByContentID(ContentID);
			if(ds!=null && ds.Tables[0].Rows.Count>0)
			{
                string subids = string.Empty;
                string subnames = string.Empty;
				foreach(DataRow dr in ds.Tables[0].Rows)
				{
					subids += dr["id"].ToString()+",";
					subnames += dr["Name"].ToString() + ",";
				}
                subids = subids.Substring(0,subids.Length-1);
                subnames = subnames.Substring(0, subnames.Length-1);
				this.txtSubjectIDs.SelectedValue = subids;
				this.txtSubjectIDs.SelectedText =subnames;
				this.txtSubjectIDs.DialogUrl = "../SubjectMap.aspx?selectid="+this.txtSubjectIDs.SelectedValue;
			}

		}
		#endregion

		#region
		/// <summary>
		/// Shows the stored review opinion for this content/subject pair; BtnPastAudit_Click sends
		/// the edited text back.
		/// </summary>
		public void GetAuditContent(int ContentID,int SubjectID)
		{
            Common.Busi_ContentSubject daoContent = new Common.Busi_ContentSubject();
			this.AuditContent.Text = daoContent.GetAuditContent(ContentID,SubjectID);
		}
		#endregion

		#region 初始化页面控件的内容
		/// <summary>
		/// Sets up the form for the current mode. The session user becomes the default author,
		/// subject details and lists are loaded, and for modes other than add the content is read
		/// back. Modes "7" and "8" only get the shared setup and load no content here.
		/// </summary>
		public void InitControls()
		{
			if(Session["username"]!=null)
			this.SelectChecker.SelectedText = Session["username"].ToString();
			if(Session["ldapStr"]!=null)
			this.SelectChecker.SelectedValue = Session["ldapStr"].ToString();
			
			// GetSubject runs first, so SubjectName and Need_WaterMark are set before add mode
			// copies the name into the subject picker and before any upload reads the watermark
			// flag.
			GetSubject();
			GetContentSubject();
			// The lists must be filled before GetContent, which selects stored values with
			// FindByValue.
			BindDDL();
			#region 新增功能按纽
			// New items start with today's date in the start, creation, sequence and UI-date boxes
			// and are assigned to the current subject.
			if(this.SHOW_TYPE.Value == "1")
			{
				txtStartTIME.Text = System.DateTime.Now.ToShortDateString();
				txtCREATETIME.Text = System.DateTime.Now.ToShortDateString();
				this.txtSubjectIDs.SelectedText = this.SubjectName.Value;
				this.txtSubjectIDs.SelectedValue = this.SubjectID.Value;
				this.txtSubjectIDs.DialogUrl = "../SubjectMap.aspx?selectid="+this.txtSubjectIDs.SelectedValue;
				this.txtSEQUENCEDate.Text =  System.DateTime.Now.ToShortDateString();
				this.txtUIWebDate.Text =  System.DateTime.Now.ToShortDateString();
			}
			#endregion
			#region 修改功能按纽
			else if(this.SHOW_TYPE.Value == "2" || this.SHOW_TYPE.Value == "5"
				|| this.SHOW_TYPE.Value == "6")
			{
				// Edit and publish modes also list existing attachments so they can be marked for
				// deletion through the repeater's "del" checkboxes.
				GetContent();
				GetContentPubattach();
			}
			#endregion
			#region 查看功能按纽
			else if(this.SHOW_TYPE.Value == "3")
			{
				// View mode loads the same data and then disables the main inputs; the
				// title-style, date and disclosure controls are left enabled.
				GetContent();
				GetContentPubattach();
				this.txtURL.Enabled = false;
				this.txtTITLE.Enabled = false;
				this.txtSubTITLE.Enabled = false;
				this.txtStartTIME.Enabled = false;
				this.txtSubjectIDs.Enabled = false;
				this.txtStartTIME.Enabled = false;
				this.txtSOURCE.Enabled = false;
				this.txtSerialNo.Enabled = false;
				this.txtMemo.Enabled = false;
				this.txtKEYWORDS.Enabled = false;
				this.txtFileNo.Enabled = false;
				this.txtEndTIME.Enabled = false;
				this.txtCREATETIME.Enabled = false;
				this.txtContent.Enabled = false;
				this.check_FOCUS_FLAG.Enabled = false;
			}
			#endregion
			#region 退回修改或下一步添加功能按纽
			else if(this.SHOW_TYPE.Value == "4")
			{
				// The returned-for-changes mode also shows the reviewer's opinion for this content
				// and subject.
				GetContent();
				GetContentPubattach();
				GetAuditContent(Convert.ToInt32(this.ContentID.Value),Convert.ToInt32(this.SubjectID.Value));
			}
			#endregion
		}
		#endregion
 
		#region 获取内容附件
		/// <summary>
		/// Lists the content's attachments in rpList with four extra display columns: a 1-based row
		/// number, the extension, and a size with its unit. Nothing is bound when there are no
		/// attachments.
		/// </summary>
		public void GetContentPubattach()
		{
            Common.Busi_Content daoContent = new Common.Busi_Content();
			DataSet ds = daoContent.GetContentPubattach(Convert.ToInt32(this.ContentID.Value));
			if(ds!=null&&ds.Tables[0].Rows.Count>0)
			{
				// These columns are added to the table in memory only, for the repeater; they are
				// not written back.
				ds.Tables[0].Columns.Add("No");
				ds.Tables[0].Columns.Add("Type");
				ds.Tables[0].Columns.Add("Size");
				ds.Tables[0].Columns.Add("Kind");
				for(int i=0;i<ds.Tables[0].Rows.Count;i++)
				{
					ds.Tables[0].Rows[i]["No"] = (i+1).ToString();
					string fileName =ds.Tables[0].Rows[i]["FILENAME"].ToString();
					if(fileName.Trim()!="")
					{
						// Takes the text after the last dot, so "report.final.pdf" gives "pdf"; a
						// name without a dot gives index 0 and the whole name.
						int length = fileName.LastIndexOf(".")+1;
						if(length>-1)
							ds.Tables[0].Rows[i]["Type"] = fileName.Substring(length,fileName.Length-length);
					}
					if(!ds.Tables[0].Rows[i].IsNull("CONTENTSIZE"))
					{
						// Sizes are reduced by integer division and rounded down. 900 bytes shows
						// as 900 with the byte unit, 5000 as 4 KB, and 2,500,000 as 2 MB.
						int fileSize = Convert.ToInt32(ds.Tables[0].Rows[i]["CONTENTSIZE"]);
						if(fileSize < 1024)
						{
							ds.Tables[0].Rows[i]["Size"] = fileSize;
							ds.Tables[0].Rows[i]["Kind"] = "字节";
						}
						else if(fileSize/1024 <1024)
						{
							ds.Tables[0].Rows[i]["Size"] = fileSize/1024;
							ds.Tables[0].Rows[i]["Kind"]="KB";
						}
						else if(fileSize/(1024*1024) >=1)
						{
							ds.Tables[0].Rows[i]["Size"] = fileSize/(1024*1024);
							ds.Tables[0].Rows[i]["Kind"]="MB";
						}
					}
				}
				// Binding happens only on the first load through InitControls, so on postback the
				// repeater rows come from view state; the "del" checkboxes read in
				// BtnNextAdd_Click and UpdateContent depend on this.
				this.rpList.DataSource = ds.Tables[0];
				this.rpList.DataBind();
			}
		}
		#endregion

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// Event handlers are attached in InitializeComponent before base.OnInit, so the Load and
		/// Click handlers are in place before the page raises those events.
		/// </summary>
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
			this.BtnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			this.btnAddBrows.Click += new System.EventHandler(this.btnAddBrows_Click);
			this.BtnAddToHtml.Click += new System.EventHandler(this.BtnAddToHtml_Click);
			this.BtnNextAdd.Click += new System.EventHandler(this.BtnNextAdd_Click);
			this.BtnDelete.Click += new System.EventHandler(this.BtnDelete_Click);
			this.BtnClear.Click += new System.EventHandler(this.BtnClear_Click);
			this.ButKey.Click += new System.EventHandler(this.ButKey_Click);
			this.BtnPastCheck.Click += new System.EventHandler(this.BtnPastCheck_Click);
			this.BtnPastAudit.Click += new System.EventHandler(this.BtnPastAudit_Click);
			this.BtnBackModify.Click += new System.EventHandler(this.BtnBackModify_Click);
			this.BtnCancelPublish.Click += new System.EventHandler(this.BtnCancelPublish_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		
		#region 添加并发布事件
		/// <summary>
		/// Inserts the content with its attachments, then publishes static HTML according to
		/// hidCreateHtmlFlag. If the insert or the publishing throws, the record is deleted again
		/// by its ID so that no half-published item is left behind.
		/// </summary>
		private void BtnAddToHtml_Click(object sender, System.EventArgs e)
		{
			// Upload rules are checked before anything is built, so a rejected file leaves the
			// database unchanged and the form as it was posted.
			if(!CheckUploadFile())
				return;
			DTOWeb_Content dtoContent = CreateContent();
			dtoContent.INSERTTIME = DateTime.Now;
			System.Collections.ArrayList pubattach = new System.Collections.ArrayList();
			FileUploadControl(dtoContent,pubattach);
			int iResult;
			try
			{
				// InsertContent is expected to return 1 on success; every other value is treated
				// as failure below.
				iResult = BusContent.InsertContent(dtoContent,txtSubjectIDs.SelectedValue,pubattach);
				// "websitetrue" builds sub-site pages only after a successful insert, and its
				// return value replaces iResult. "true" regenerates the main-site HTML whatever
				// the insert returned.
				switch (this.hidCreateHtmlFlag.Value.Trim().ToLower())
				{
					case "websitetrue":
						if(iResult==1)
							iResult =   SubwebSiteHtmlCreate(dtoContent.contentID,txtSubjectIDs.SelectedValue);
						break;
					case "true":
						Common.HtmlGenerate.CreateHtmlFile.ConvertToHtml(dtoContent.contentID.ToString());
						break;
				}
				// The success script sends the browser back to InfoList.aspx for the same subject;
				// both values go through UrlParam because they are placed inside a quoted script
				// string.
				if(iResult!=1)
				    ExeJavaScript("<script language=javascript>showMessage('发布信息失败！');</script>");
                else
                    ExeJavaScript("<script language=javascript>showMessage('发布信息成功！');location.href='InfoList.aspx?Subject_ID=" + UrlParam(this.SubjectID.Value) + "&Subject_Name=" + UrlParam(this.SubjectName.Value) + "';</script>");;
			}
			catch(Exception ex)
			{
				// Uses the contentID that the DTO holds after InsertContent; the message text
				// depends on whether the delete returned 1.
				iResult =BusContent.DeleteContent(dtoContent.contentID);
				if(iResult==1)
					ExeJavaScript("<script language=javascript>showMessage('发布信息失败！错误信息为"+ex.Message+"');</script>");					
				else
					ExeJavaScript("<script language=javascript>showMessage('发布信息失败！错误信息为"+ex.Message+"，并且删除已添加的记录！');</script>");					
			}
		}
		#endregion

		#region 抛出JavaScript脚本
		/// <summary>
		/// Every message goes through the key "alert". ASP.NET emits only the first block
		/// registered under a given key in one request, so a later call in the same request does
		/// nothing.
		/// </summary>
		private void ExeJavaScript(string strJavaScript)
		{
			Page.RegisterClientScriptBlock("alert",strJavaScript);
		}

		private string UrlParam(string value)
		{
			if(value==null)
				return "";
			// Encodes with the request's encoding and then replaces apostrophes with %27, because
			// UrlEncode leaves them alone and an apostrophe would end the single-quoted script
			// string. A null value gives an empty string.
			return System.Web.HttpUtility.UrlEncode(value,Request.ContentEncoding).Replace("'","%27");
		}
		#endregion

		#region 文件上传控件的运用
		/// <summary>
		/// Adds one DTOWeb_Pubattach per posted file to the list passed in, in upload order. Each
		/// entry holds the bare file name, the MIME type, the size and the bytes. The dtoContent
		/// argument is not changed.
		/// </summary>
		private void FileUploadControl(DTOWeb_Content dtoContent,System.Collections.ArrayList pubattach)
		{
			if (MultiFileUpload1.Files.Count >0)
			{
				for(int i=0;i<MultiFileUpload1.Files.Count;i++)
				{
					DTOWeb_Pubattach dtoPubattach = new DTOWeb_Pubattach();
					dtoPubattach.TABLENAME = "Content";
					dtoPubattach.FILENAME = Split(MultiFileUpload1.Files[i].FileName);
					dtoPubattach.CONTENTTYPE = MultiFileUpload1.Files[i].ContentType;
					dtoPubattach.UPLOADTIME = DateTime.Now;
					dtoPubattach.CONTENTSIZE = MultiFileUpload1.Files[i].ContentLength;
					// Only image MIME types in the list below are watermarked, and only when the
					// subject asks for it; every other file is stored as posted.
					if(this.Need_WaterMark.Value=="1")
					{
						if(dtoPubattach.CONTENTTYPE=="image/jpg" ||
							dtoPubattach.CONTENTTYPE=="image/jpeg"||
							dtoPubattach.CONTENTTYPE == "image/png"||
							dtoPubattach.CONTENTTYPE == "image/pjpeg" ||
							dtoPubattach.CONTENTTYPE == "image/gif"||
							dtoPubattach.CONTENTTYPE == "image/bmp" ||
							dtoPubattach.CONTENTTYPE == "image/x-png")
						{
							dtoPubattach.BINARY=WaterMark(MultiFileUpload1.Files[i].FileName,MultiFileUpload1.Files[i].PostedFile);
						}
						else
						{
							// Allocates exactly ContentLength bytes and fills them with one Read
							// call on the posted stream.
							Stream upstream = MultiFileUpload1.Files[i].PostedFile.InputStream;
							int numBytes = MultiFileUpload1.Files[i].PostedFile.ContentLength;
							byte[] bInfo = new byte[numBytes];
							upstream.Read(bInfo,0,numBytes);
							dtoPubattach.BINARY =bInfo;
						}
					}
					else
					{
						Stream upstream = MultiFileUpload1.Files[i].PostedFile.InputStream;
						int numBytes = MultiFileUpload1.Files[i].PostedFile.ContentLength;
						byte[] bInfo = new byte[numBytes];
						upstream.Read(bInfo,0,numBytes);
						dtoPubattach.BINARY =bInfo;
					}
					// The list order follows MultiFileUpload1.Files, which is the order the
					// business layer receives.
					pubattach.Add(dtoPubattach);
				}
			}
		}
		#endregion
				
		#region 生成子站点静态页
		/// <summary>
		/// For each comma-separated subject ID that has a parent group, builds the sub-site's
		/// detail page for this content plus its list, code-index and portal-index pages. It
		/// returns 1 if at least one subject was handled, -1 if none had a parent, and 0 if
		/// anything threw.
		/// </summary>
		private int SubwebSiteHtmlCreate(int contentid,string SubjectIDs)
		{
			// -1 stays the result when no ID has a parent group; callers treat it as failure, just
			// as they treat 0.
			int retValue = -1;
			DataSet ds = null;
			DAOWeb_Subject dao = new DAOWeb_Subject();
			DataCommon.DTOWeb_Subject Subject = null;
			DataCommon.DTOWeb_Subject pSubject = null;
			try
			{
				// IDs come from the subject picker as "3,7"; an empty or non-numeric entry throws
				// in Convert.ToInt32 and ends in the catch with 0.
				string[] ids = SubjectIDs.Split(',');
				for(int i=0;i<ids.Length;i++)
				{
					ds = dao.GetParentDsbyId(System.Convert.ToInt32(ids[i]));
					if(Common.PublicMethod.isDSExists(ds))
					{
						Subject = dao.GetSubjectModel(System.Convert.ToInt32(ids[i]));
						// The first row of the parent DataSet identifies the group whose settings
						// the sub-site pages use.
						pSubject = dao.GetSubjectModel(System.Convert.ToInt32(ds.Tables[0].Rows[0]["ID"]));
						if(pSubject!=null)
						{
							// The subject object is changed in memory so the generators write into
							// the parent group's directory.
							Subject.DirectoryName = pSubject.DirectoryName;//获得创建子站点目录
							Common.SubWebSiteHtmlGenerate.StaticHtml staticModel = new Common.SubWebSiteHtmlGenerate.StaticHtml();

							// The detail page is generated first, for this one content ID.
							Common.SubWebSiteHtmlGenerate.StaticModel model = new Common.SubWebSiteHtmlGenerate.StaticModel();
							model.Type= "Detail";
							model.ContenID = contentid.ToString();
							staticModel.StartStaticHtml(model,Subject);
							// IsAllCreat asks the generator to rebuild the whole list, not only
							// the part for this item.
							Common.SubWebSiteHtmlGenerate.StaticModel staticListmodel = new Common.SubWebSiteHtmlGenerate.StaticModel();
							staticListmodel.Type = "List";
							staticListmodel.IsAllCreat = true;
							staticModel.StartStaticHtml(staticListmodel,Subject);
							Common.SubWebSiteHtmlGenerate.StaticModel staticItemmodel = new Common.SubWebSiteHtmlGenerate.StaticModel();
							staticItemmodel.Type = "CodeIndex";
							staticModel.StartStaticHtml(staticItemmodel,Subject);
							Common.SubWebSiteHtmlGenerate.StaticModel staticIndexmodel = new Common.SubWebSiteHtmlGenerate.StaticModel();
							staticIndexmodel.Type = "portalIndex";
							// The portal index uses the parent's template, so it is copied onto
							// the subject just before that page is built.
							Subject.IndexTemplate = pSubject.IndexTemplate;
							staticModel.StartStaticHtml(staticIndexmodel,Subject);
							// Set again on every matching subject, so one success among several
							// IDs is enough for the method to return 1.
							retValue = 1;
						}
					}
				}
			}
			catch(Exception)
			{
				// An exception stops the loop; pages already generated for earlier IDs stay in
				// place while the result reports failure.
				retValue =0;
			}
			return retValue;
		}
		#endregion
		/// <summary>
		/// Adds without publishing static pages. A subject must be chosen, and when the subject
		/// needs disclosure data, the theme, style and organisation pickers must all be set. Any
		/// failed check registers a message and stops before the insert.
		/// </summary>
		private void BtnAdd_Click(object sender, System.EventArgs e)
		{
			if(!CheckUploadFile())
				return;
			System.Collections.ArrayList pubattach = new System.Collections.ArrayList();
			DTOWeb_Content dtoContent = CreateContent();
			dtoContent.INSERTTIME = DateTime.Now;
			// Attachments are read before the checks below, so a rejected form has already
			// consumed the uploads and the user must attach them again.
			FileUploadControl(dtoContent,pubattach);
			if(this.txtSubjectIDs.SelectedValue==null || this.txtSubjectIDs.SelectedValue=="")
				ExeJavaScript("<script language=javascript>showMessage('请选择栏目！'); </script>");
			else
			{
				// "1" comes from Page_Load's subject lookup on the first load; a missing value, as
				// when no Subject_ID was given, skips these checks.
				if(this.ViewState["countInfo"]!=null && this.ViewState["countInfo"].ToString()=="1")
				{
					if(this.SBtnZT.SelectedValue==null || this.SBtnZT.SelectedValue=="")
						ExeJavaScript("<script language=javascript>showMessage('请选择内容主题');</script>");
					if(this.SBtnWT.SelectedValue==null || this.SBtnWT.SelectedValue=="")
						ExeJavaScript("<script language=javascript>showMessage('请选择文体');</script>");
					if(this.SBtnITB.SelectedValue==null || this.SBtnITB.SelectedValue=="")
						ExeJavaScript("<script language=javascript>showMessage('请选择信息所属机构');</script>");
					// A single return after the three messages, so only the first missing picker
					// is reported, given the single script key used by ExeJavaScript.
					if(this.SBtnZT.SelectedValue==null || this.SBtnZT.SelectedValue=="" || this.SBtnWT.SelectedValue==null || this.SBtnWT.SelectedValue=="" || this.SBtnITB.SelectedValue==null || this.SBtnITB.SelectedValue=="")
						return;
				}
				
				// Inserts under every subject in the picker's comma-separated list.
				int iResult = BusContent.InsertContent(dtoContent,txtSubjectIDs.SelectedValue,pubattach);
				if(iResult!=1)
					ExeJavaScript("<script language=javascript>showMessage('发布信息失败！');</script>");
				else
					ExeJavaScript("<script language=javascript>showMessage('发布信息成功！');location.href='InfoList.aspx?Subject_ID="+UrlParam(this.SubjectID.Value)+"&Subject_Name="+UrlParam(this.SubjectName.Value)+"';</script>");					
			}
		}
		/// <summary>
		/// Writes the edited creation time back for the current content/subject pair; blank text
		/// leaves the stored value unchanged.
		/// </summary>
		private void UpdateHtmlCreateTime()
		{
			if(txtHtmlCreateTime.Text.Trim()!=string.Empty)
			{
                DAOWeb_ContentSubject dao = new DAOWeb_ContentSubject();
				dao.UpdateHtmlCreate(this.ContentID.Value,this.SubjectID.Value,txtHtmlCreateTime.Text);
			}
		}
		/// <summary>
		/// Saves an edit: builds the DTO, collects the attachment IDs marked for deletion, adds the
		/// new uploads and calls UpdateContent. It then regenerates static pages according to
		/// hidCreateHtmlFlag and redirects according to the direction query value.
		/// </summary>
		private void BtnNextAdd_Click(object sender, System.EventArgs e)
		{
			if(!CheckUploadFile())
				return;
			DTOWeb_Content dtoContent = CreateContent();
			System.Collections.ArrayList listId = new System.Collections.ArrayList();
			// Each repeater row from GetContentPubattach holds a "del" checkbox and a hidden
			// "pubattachID"; checked rows become delete requests carrying only that ID.
			for (int i=0;i<rpList.Items.Count;i++)
			{
				CheckBox cb = (System.Web.UI.WebControls.CheckBox) rpList.Items[i].FindControl("del");
				if(cb.Checked)
				{
					DTOWeb_Pubattach dto = new DTOWeb_Pubattach();
					HtmlInputHidden hid = (HtmlInputHidden)rpList.Items[i].FindControl("pubattachID");
					dto.pubattachID =Convert.ToInt32(hid.Value);
					listId.Add(dto);
				}
			}
			System.Collections.ArrayList pubattach = new System.Collections.ArrayList();
			FileUploadControl(dtoContent,pubattach);
			// New attachments and deletions go to the business layer in the same call as the
			// content fields.
			int iResult = BusContent.UpdateContent(dtoContent,txtSubjectIDs.SelectedValue,pubattach,listId);
			// With "true" the creation time is saved and the main-site HTML rebuilt even when the
			// update returned a value other than 1; the sub-site branch runs only after a
			// successful update.
			if(this.hidCreateHtmlFlag.Value.Trim().ToLower()=="true")
			{
				UpdateHtmlCreateTime();
				//根据栏目的不同修改不同的HTML文件
				Common.HtmlGenerate.CreateHtmlFile.ConvertToHtml(dtoContent.contentID.ToString());				
			}
			else if(iResult==1 && this.hidCreateHtmlFlag.Value.Trim().ToLower()=="websitetrue")
				iResult = SubwebSiteHtmlCreate(dtoContent.contentID,txtSubjectIDs.SelectedValue);
			// iResult holds the update result, or the sub-site generation result when that branch
			// ran.
			if(iResult!=1)
				ExeJavaScript("<script language=javascript>showMessage('修改发布信息失败！');</script>");
			else
			{
				// "Info" returns to hidRefUrl and "Check" to the check list; the generic script on
				// the next statement uses the same key, so after either branch it is not emitted.
				if(Request.QueryString["direction"]!=null && Request.QueryString["direction"]!="")
				{
					if(Request.QueryString["direction"].ToString()=="Info")
						ExeJavaScript("<script language=javascript>showMessage('修改发布信息成功！');location.href='"+this.hidRefUrl.Value+"';</script>");
					else if(Request.QueryString["direction"].ToString()=="Check")
						ExeJavaScript("<script language=javascript>showMessage('修改发布信息成功！');location.href='../CheckMrg/CheckList.aspx?Code="+UrlParam(Request.QueryString["Code"])+"';</script>");
				}
				ExeJavaScript("<script language=javascript>showMessage('修改发布信息成功！');location.href='../CheckMrg/CheckList.aspx?Code="+UrlParam(Request.QueryString["Code"])+"';</script>");
			}
		}
		/// <summary>
		/// Returns the text after the last backslash, so a full client path such as "C:\docs\a.pdf"
		/// becomes "a.pdf"; a name with no backslash is returned as it is, and an empty name gives
		/// an empty string.
		/// </summary>
		public string Split(string strFileName)
		{
			string[] strArray;
			string strSplit = "\\";
			char[] splitChar = strSplit.ToCharArray();  
			if(strFileName!="")
			{
				// Splits only on backslashes, so forward-slash paths are returned unchanged.
				strArray = strFileName.Split(splitChar);  
				int arrayCount = strArray.Length;
				return strArray[arrayCount-1];
			}
			else
				return "";
		}
		/// <summary>
		/// Resets the main inputs. The start and creation dates go back to today, and the subject
		/// picker goes back to the page's subject and name from the hidden fields.
		/// </summary>
		private void BtnClear_Click(object sender, System.EventArgs e)
		{
			this.txtURL.Text = "";
			this.txtTITLE.Text ="";
			this.txtSubTITLE.Text = "";
			this.txtStartTIME.Text ="";
			// Unlike InitControls, this does not update the picker's DialogUrl.
			this.txtSubjectIDs.SelectedValue = this.SubjectID.Value;
			this.txtSubjectIDs.SelectedText = this.SubjectName.Value;
			txtStartTIME.Text = System.DateTime.Now.ToShortDateString();
			this.txtSOURCE.Text ="";
			this.txtSerialNo.Text = "";
			this.txtMemo.Text = "";
			this.txtKEYWORDS.Text = "";
			this.txtFileNo.Text = "";
			this.txtEndTIME.Text = "";
			txtCREATETIME.Text = System.DateTime.Now.ToShortDateString();;
			this.txtContent.Text = "";
			this.check_FOCUS_FLAG.Checked = false;
		}

		#region 盖水印事件
		//盖水印事件
		public byte[] WaterMark(string strFileName,System.Web.HttpPostedFile File1)
		{
			// The extension is kept, in uppercase, only to name the temporary output file.
			string fileExt = System.IO.Path.GetExtension(strFileName).ToUpper();
			// The timestamp and the GUID below make the output file name unique within the upload
			// folder.
			string time = System.DateTime.Now.ToString("yyyyMMddhhmmss");
			System.Drawing.Image sourceFile = System.Drawing.Image.FromStream(File1.InputStream);
			System.Drawing.Imaging.ImageFormat sourceFormat = sourceFile.RawFormat;
			// The decoded image is copied into a new Bitmap so that the source image can be
			// disposed and the copy drawn on.
			System.Drawing.Image file = new System.Drawing.Bitmap(sourceFile);
			// RawFormat was read before disposal, so the result can be saved in the uploaded
			// file's own format.
			sourceFile.Dispose();
			// The watermark file name comes from the FlagImage setting and is resolved in the
			// "upload" folder one level above this page.
			System.Drawing.Image  flagImg = System.Drawing.Image.FromFile(this.Server.MapPath("..")+"\\upload\\"+ConfigurationSettings.AppSettings["FlagImage"].ToString());
			System.Drawing.Graphics   g=System.Drawing.Graphics.FromImage(file); 
			// Places the watermark at its natural size in the bottom-right corner with a 2-pixel
			// margin; for an 800x600 photo and a 100x40 mark the rectangle starts at (698, 558).
			g.DrawImage(flagImg, new System.Drawing.Rectangle (file.Width-flagImg.Width-2,file.Height-flagImg.Height-2,flagImg.Width,flagImg.Height),0,0,flagImg.Width,flagImg.Height,System.Drawing.GraphicsUnit.Pixel); 
			g.Dispose();
			flagImg.Dispose();
			// The watermarked image is saved to disk and then read back so that the bytes returned
			// match the encoded file exactly.
			string fileName = Server.MapPath("..")+"\\upload\\"+time+"_"+System.Guid.NewGuid().ToString("N")+"_new"+fileExt;
			file.Save(fileName,sourceFormat); 
			file.Dispose();
			//将保存后的图片文件读成字节流
			System.IO.FileStream fs=new System.IO.FileStream(fileName, System.IO.FileMode.Open,System.IO.FileAccess.Read, System.IO.FileShare.Read);
			// The whole saved file is returned as one buffer, which becomes the attachment's
			// BINARY.
			int len=Convert.ToInt32(fs.Length);
			byte[] buffer=new byte[len];
			fs.Read(buffer,0,len);
			fs.Close();
			return buffer;
		}
		#endregion

		#region 静态页相关的方法
		/// <summary>
		/// 检索一个到多個相关的栏目,获取其生成静态页所需的信息
		/// </summary>
		public DataTable GetSubjectByContentID(int ContentID) 
		{
			// Fetches the static-page details of every subject the content belongs to;
			// BtnDelete_Click calls this before the delete, while those links still exist.
			Common.Busi_CreateHtml BusCreateHtml = new Common.Busi_CreateHtml();
			DataTable dt = BusCreateHtml.UpdateHtmlFile(ContentID);
			return dt;
		} 
		/// <summary>
		/// 更新修改后的栏目是否生成静态页、相应生成内容地发布时间、详细内容页面信息
		/// </summary>
		public void UpdateSubjecHtmlFile(DataTable dt)
		{
			// Any exception while updating the static pages is swallowed, so the delete result
			// shown to the user does not depend on this step.
			try
			{
				Common.Busi_CreateHtml BusCreateHtml = new Common.Busi_CreateHtml();
				BusCreateHtml.UpdateHtmlFile(dt);
			}
			catch
			{
			}
		} 
		#endregion

		#region 内容删除
		/// <summary>
		/// Deletes the content and its subject links. The sub-site HTML is removed first, and the
		/// subjects' page details are captured before the delete so the main-site pages can be
		/// refreshed afterwards when hidCreateHtmlFlag is "true".
		/// </summary>
		private void BtnDelete_Click(object sender, System.EventArgs e)
		{
			Common.Busi_ContentSubject BusContentSubject = new Common.Busi_ContentSubject();

			int contentId = Convert.ToInt32(this.ContentID.Value);
			// Runs before the database delete and whatever its result, so the sub-site pages are
			// removed even if that delete fails.
			Common.SubWebSiteHtmlGenerate.StaticHtmlBase.DeleteSubWebSiteHtml(contentId);
			int iResult;
			// Must come before DeleteContent; afterwards the subject links this query needs are
			// gone.
			DataTable dt = GetSubjectByContentID(contentId);
			iResult = BusContentSubject.DeleteContent(contentId);
			// Exact, case-sensitive match, unlike the trimmed and lowercased tests in the publish
			// handlers.
			if(this.hidCreateHtmlFlag.Value == "true")
				UpdateSubjecHtmlFile(dt);
			if(iResult!=1)
				ExeJavaScript("<script language=javascript>showMessage('删除操作失败！');</script>");					
			else
				ExeJavaScript("<script language=javascript>showMessage('删除信息完成！');GoBack('"+this.hidRefUrl.Value+"');</script>");					
		}
		#endregion

		#region 通过审批事件
		/// <summary>
		/// Marks the current content/subject pair as approved and passes the reviewer's department
		/// name from the session; on success it goes to the check list for the Code query value.
		/// </summary>
		private void BtnPastCheck_Click(object sender, System.EventArgs e)
		{
			DTOWeb_ContentSubject dto = new DTOWeb_ContentSubject();
			dto.ContentID =Convert.ToInt32(this.ContentID.Value);
			dto.SubjectID =Convert.ToInt32(this.SubjectID.Value);
			dto.Check_Status = 1; //1代表已审批 2代表撤消发布 0代表未审批
			Common.Busi_ContentSubject BusContentSubject = new Common.Busi_ContentSubject();
			int iResult;
			// Convert.ToString turns a missing session value into an empty string instead of
			// throwing.
			string sDeptName=Convert.ToString(Session["DeptName"]);
			iResult = BusContentSubject.UpdateCheckStatus(dto,sDeptName);
			if(iResult!=1)
				ExeJavaScript("<script language=javascript>showMessage('审批操作失败！');</script>");					
			else
				ExeJavaScript("<script language=javascript>showMessage('审批通过！');location.href='../CheckMrg/CheckList.aspx?Code="+UrlParam(Request.QueryString["Code"])+"';</script>");					
		}
		#endregion

		#region 退回更改事件
		/// <summary>
		/// Sends the current content/subject pair back for changes, then returns to hidRefUrl on
		/// success.
		/// </summary>
		private void BtnBackModify_Click(object sender, System.EventArgs e)
		{
			DTOWeb_ContentSubject dto = new DTOWeb_ContentSubject();
			dto.ContentID =Convert.ToInt32(this.ContentID.Value);
			dto.SubjectID =Convert.ToInt32(this.SubjectID.Value);
			dto.Audit_Status = 2;//退回时该字段的值为2代表退回修改，1代表已审核，0代表未审核
			Common.Busi_ContentSubject BusContentSubject = new Common.Busi_ContentSubject();
			int iResult ;
			iResult = BusContentSubject.UpdateBackStatus(dto);
			if(iResult!=1)
				ExeJavaScript("<script language=javascript>showMessage('退回操作失败！');</script>");					
			else
				ExeJavaScript("<script language=javascript>showMessage('退回修改完成！');location.href='"+this.hidRefUrl.Value+"';</script>");					
		}
		#endregion

		#region 按照意见审核事件
		/// <summary>
		/// Approves the review with the opinion typed in AuditContent, passing the reviewer's
		/// department name from the session.
		/// </summary>
		private void BtnPastAudit_Click(object sender, System.EventArgs e)
		{
			DTOWeb_ContentSubject dto = new DTOWeb_ContentSubject();
			dto.ContentID =Convert.ToInt32(this.ContentID.Value);
			dto.SubjectID =Convert.ToInt32(this.SubjectID.Value);
			dto.Audit_Status = 1;//通过审核status为1，未审核status为0,退回修改status为2
			dto.AuditContent = this.AuditContent.Text;		//审核意见
			Common.Busi_ContentSubject BusContentSubject = new Common.Busi_ContentSubject();
			int iResult ;
			string sDeptName=Convert.ToString(Session["DeptName"]);
			iResult = BusContentSubject.UpdateAuditStatus(dto,sDeptName);

			if(iResult!=1)
				ExeJavaScript("<script language=javascript>showMessage('审核操作失败！');</script>");					
			else
				ExeJavaScript("<script language=javascript>showMessage('审核通过！');location.href='"+this.hidRefUrl.Value+"';</script>");					
		}
		#endregion

		#region 取消发布事件
		/// <summary>
		/// Withdraws publication of the current content/subject pair, then returns to hidRefUrl on
		/// success.
		/// </summary>
		private void BtnCancelPublish_Click(object sender, System.EventArgs e)
		{
			DTOWeb_ContentSubject dto = new DTOWeb_ContentSubject();
			dto.ContentID =Convert.ToInt32(this.ContentID.Value);
			dto.SubjectID =Convert.ToInt32(this.SubjectID.Value);
			dto.Check_Status = 2;//2表示取消发布
			Common.Busi_ContentSubject BusContentSubject = new Common.Busi_ContentSubject();
			int iResult ;
			iResult = BusContentSubject.UpdateCancelPublish(dto);
			if(iResult!=1)
				ExeJavaScript("<script language=javascript>showMessage('取消发布操作失败！');</script>");					
			else
				ExeJavaScript("<script language=javascript>showMessage('取消发布完成！');location.href='"+this.hidRefUrl.Value+"';</script>");					
		}
		#endregion

		#region 创建/保存内容对象
		/// <summary>
		/// Builds the content DTO from the form, the query string and the session. Dates, numbers
		/// and sizes are parsed without checks, so an invalid start, creation, sequence or UI date,
		/// or an invalid sequence number, throws out of the calling handler.
		/// </summary>
		private DTOWeb_Content CreateContent()
		{
			DTOWeb_Content dtoContent = new DTOWeb_Content();
			// Edits take the ID from the query string; add mode has none, so the DTO keeps its
			// default ID.
			if(Request.QueryString["ContentID"]!=null && Request.QueryString["ContentID"]!="")
				dtoContent.contentID = int.Parse(Request.QueryString["ContentID"]); 
			dtoContent.URL=this.txtURL.Text; 
			dtoContent.UpdateTime=DateTime.Now; 
			dtoContent.CONTENT=txtContent.Text;
			string strTileTest=txtTITLE.Text;
			// Titles longer than 50 characters are cut to their first 50 and a notice is
			// registered under its own script key, so it can appear together with the handler's
			// message.
			if (strTileTest.Length>50)
			{
				this.Page.RegisterClientScriptBlock("titleLength","<script language=javascript>showMessage('标题内容超过50个字符！系统将自动截取');</script>");	
				dtoContent.TITLE=txtTITLE.Text.Substring(0,50); 
			}
			else
				dtoContent.TITLE=txtTITLE.Text; 
			dtoContent.SubTITLE=this.txtSubTITLE.Text; 
			// Convert.ToDateTime follows the server's culture, so the text must match the format
			// produced by ToShortDateString on the same server.
			dtoContent.StartTIME=Convert.ToDateTime(txtStartTIME.Text); 
			dtoContent.SOURCE=this.txtSOURCE.Text; 
			dtoContent.SerialNo=this.txtSerialNo.Text; 
			dtoContent.RecordType=this.ddl_RecordType.SelectedValue; 
			dtoContent.OpenType=this.ddl_OpenType.SelectedValue; 
			dtoContent.Memo=this.txtMemo.Text; 
			dtoContent.KEYWORDS=this.txtKEYWORDS.Text; 
			if(check_FOCUS_FLAG.Checked)
				dtoContent.FOCUS_FLAG= 1; 
			else
				dtoContent.FOCUS_FLAG=0; 
			dtoContent.FileName=this.txtFileName.Text; 
			dtoContent.FileType=this.ddl_FileType.SelectedValue; 
			dtoContent.FileNo=this.txtFileNo.Text; 
			// A blank end date is stored as 2050-01-01; any other text is parsed.
			dtoContent.EndTIME = this.txtEndTIME.Text==""?Convert.ToDateTime("2050-01-01"):Convert.ToDateTime(txtEndTIME.Text); 
			dtoContent.CREATETIME = Convert.ToDateTime(this.txtCREATETIME.Text); 
			dtoContent.CONTENT=this.txtContent.Text; 
			// The department and user IDs come from the session as integers; a missing session
			// value becomes 0 through Convert.ToInt32.
			dtoContent.PublishDeptID=Convert.ToInt32(Session["orgDn"]); 
			dtoContent.PublishUserID=Convert.ToInt32(Session["ldapStr"]); 
			dtoContent.PublishDeptName=Convert.ToString(Session["DeptName"]); 
			// Sizes are stored as the selected list value; GetContent maps them back by position,
			// so list values and positions must stay in step.
			dtoContent.MainTitleSize=Convert.ToInt32(this.main_title_size.SelectedItem.Value);
			dtoContent.MainTitleColor=this.mainTitleColor.Text;
			dtoContent.SubTitleSize=Convert.ToInt32(this.vice_title_size.SelectedItem.Value); 
			dtoContent.SubTitleColor=this.viceTitleColor.Text; 
			// The radio pair is stored as 0 for RadioButton1 and 1 otherwise, the mapping
			// GetContent reads back.
			if(this.RadioButton1.Checked)
				dtoContent.LinkWithMainTitle = 0; 
			else
				dtoContent.LinkWithMainTitle = 1; 
			dtoContent.AuthorId=this.SelectChecker.SelectedValue;
			dtoContent.AuthorName=this.SelectChecker.SelectedText;
			dtoContent.extField=""; 
			// int.Parse throws on a blank or non-numeric sequence, so this box must always hold a
			// number.
			dtoContent.SEQUENCE = int.Parse(this.txtSEQUENCE.Text);
			// NEWSKIND is set only when an option is chosen; otherwise the DTO keeps its default.
			if(this.ct_newskind.SelectedValue.ToString()!="")
				dtoContent.NEWSKIND  = this.ct_newskind.SelectedValue.ToString();
			dtoContent.SEQUENCEDate = System.DateTime.Parse(this.txtSEQUENCEDate.Text);
			dtoContent.UIWebDate = System.DateTime.Parse(this.txtUIWebDate.Text);
			

            #region 
            dtoContent.ContentMotif = this.SBtnZT.SelectedValue;
            dtoContent.Style = this.SBtnWT.SelectedValue;
            dtoContent.ITB = this.SBtnITB.SelectedValue; 
            // Keeps only the part after the last dash, so "ABC-7-15" is stored as "15" and a
            // number without a dash is stored whole.
            dtoContent.IndexNo = this.txtIndexNo.Text.Substring(txtIndexNo.Text.Trim().LastIndexOf("-") + 1);
            #endregion
			return dtoContent;
		}
		#endregion

		#region 关键词查询
		/// <summary>
		/// Opens SelectKey.aspx in a popup with the current keywords URL-encoded into its sql
		/// parameter.
		/// </summary>
		private void ButKey_Click(object sender, System.EventArgs e)
		{
			string sql=this.txtKEYWORDS.Text; 
			string Script="<script language ='javascript'>";
			// Only the query value is encoded; the popup's result comes back through
			// Session["result"], which Page_Load reads on a first load.
			Script=Script+"window.open('SelectKey.aspx?sql="+System.Web.HttpUtility.UrlEncode(sql)+"','newwindow','width=600,height=600')";
			Script+="</script>";
			ExeJavaScript(Script);

        }
		#endregion
        
        #region 预览URL生成
		/// <summary>
		/// Builds a preview address from the content's first content-subject row: the
		/// HtmlWebRootUrl setting, the detail URL, then the subject code and content ID as
		/// parameters. With detail URL "detail.aspx", code "001" and ID 42 this gives the root
		/// followed by "detail.aspx?sj_dir=001&amp;ct_id=42".
		/// </summary>
		private string GetViewUrl(string contentID)
		{
            DAOWeb_Content daoContent = new DAOWeb_Content();
            DataSet ds = daoContent.GetContentSubjectByID(contentID);
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                string detailurl = ds.Tables[0].Rows[0]["detailurl"].ToString();
                string code = ds.Tables[0].Rows[0]["code"].ToString();
                // A blank detail URL or no row gives an empty string, which callers report as "no
                // preview address".
                if (detailurl.Trim() == string.Empty)
                    return "";
                else
                {
                    string url = System.Configuration.ConfigurationSettings.AppSettings["HtmlWebRootUrl"] + detailurl + "?sj_dir=" + code + "&ct_id=" + contentID;
                    return url;
                }
            }
            else
                return "";
		}
        #endregion

		#region 展示生成静态的按纽
		/// <summary>
		/// Shows the add-and-publish buttons when the subject has sub-subjects of kind "news" (flag
		/// "true"), or when it belongs to a parent group (flag "websitetrue"). When neither holds,
		/// the buttons and the flag keep their markup state.
		/// </summary>
		private void SetHtmlBtnDisplay(string id)
		{
            DAOWeb_Subject daoSubject = new DAOWeb_Subject();
			// The subject ID is passed as text here but converted with Convert.ToInt32 in the
			// parent lookup below.
			DataSet dsSubject = daoSubject.GetAllSubSubject("news",id);
			if(dsSubject.Tables[0].Rows.Count>0)
			{
				BtnAddToHtml.Visible = true;
				btnAddBrows.Visible = true;
				this.hidCreateHtmlFlag.Value= "true";
			}
			else
			{
				//如果有父栏目群组，则ID在特定群组中，显示生成按钮，否则不显示
				DataSet ds = daoSubject.GetParentDsbyId(System.Convert.ToInt32(id));
				if(Common.PublicMethod.isDSExists(ds))
				{
					BtnAddToHtml.Visible = true;
					btnAddBrows.Visible = true;
					this.hidCreateHtmlFlag.Value= "websitetrue";
				}
			}
		}

		/// <summary>
		/// Same decision as SetHtmlBtnDisplay, for edit mode, where the publishing button is
		/// BtnNextAdd instead of BtnAddToHtml.
		/// </summary>
		private void Edit_HtmlBtnDisplay(string id)
		{
            DAOWeb_Subject daoSubject = new DAOWeb_Subject();
			DataSet dsSubject = daoSubject.GetAllSubSubject("news",id);
			if(dsSubject.Tables[0].Rows.Count>0)
			{
				BtnNextAdd.Visible = true;
				btnAddBrows.Visible = true;
				this.hidCreateHtmlFlag.Value= "true";
			}
			else
			{
				DataSet ds = daoSubject.GetParentDsbyId(System.Convert.ToInt32(id));
				if(Common.PublicMethod.isDSExists(ds))
				{
					BtnNextAdd.Visible = true;
					btnAddBrows.Visible = true;
					this.hidCreateHtmlFlag.Value= "websitetrue";
				}

			}
		}
		#endregion

		#region 添加
		/// <summary>
		/// Inserts the content with its uploads under every subject in the picker; it is used by
		/// the save and save-and-preview handlers in add mode. It returns the business layer's
		/// result, where 1 means success.
		/// </summary>
		private int AddContent(DTOWeb_Content dtoContent)
		{
			System.Collections.ArrayList pubattach = new System.Collections.ArrayList();
			if (MultiFileUpload1.Files.Count >0)
			{
				for(int i=0;i<MultiFileUpload1.Files.Count;i++)
				{
					DTOWeb_Pubattach dtoPubattach = new DTOWeb_Pubattach();
					dtoPubattach.TABLENAME = "Content";
					dtoPubattach.FILENAME = Split(MultiFileUpload1.Files[i].FileName);
					dtoPubattach.CONTENTTYPE = MultiFileUpload1.Files[i].ContentType;
					dtoPubattach.UPLOADTIME = DateTime.Now;
					dtoPubattach.CONTENTSIZE = MultiFileUpload1.Files[i].ContentLength;
					if(Need_WaterMark.Value=="1")
					{
						if(dtoPubattach.CONTENTTYPE=="image/jpg" ||
							dtoPubattach.CONTENTTYPE=="image/jpeg"||
							dtoPubattach.CONTENTTYPE == "image/png"||
							dtoPubattach.CONTENTTYPE == "image/pjpeg" ||
							dtoPubattach.CONTENTTYPE == "image/gif"||
							dtoPubattach.CONTENTTYPE == "image/bmp" ||
							dtoPubattach.CONTENTTYPE == "image/x-png")
						{
							dtoPubattach.BINARY=WaterMark(MultiFileUpload1.Files[i].FileName,MultiFileUpload1.Files[i].PostedFile);
						}
						else
						{
							Stream upstream = MultiFileUpload1.Files[i].PostedFile.InputStream;
							int numBytes = MultiFileUpload1.Files[i].PostedFile.ContentLength;
							byte[] bInfo = new byte[numBytes];
							upstream.Read(bInfo,0,numBytes);
							dtoPubattach.BINARY =bInfo;
						}
					}
					else
					{
						Stream upstream = MultiFileUpload1.Files[i].PostedFile.InputStream;
						int numBytes = MultiFileUpload1.Files[i].PostedFile.ContentLength;
						byte[] bInfo = new byte[numBytes];
						upstream.Read(bInfo,0,numBytes);
						dtoPubattach.BINARY =bInfo;
					}
					// After the loop, FileName holds the full client name of the last posted file
					// and replaces the value CreateContent took from txtFileName.
					dtoContent.FileName = MultiFileUpload1.Files[i].FileName;//防止出错，譬如图片之类
					pubattach.Add(dtoPubattach);
				}
			}
			int iResult = BusContent.InsertContent(dtoContent,txtSubjectIDs.SelectedValue,pubattach);
			return iResult;
		}
		#endregion

		#region 修改
		/// <summary>
		/// Edit counterpart of AddContent: the "del" rows become deletion IDs, the new uploads
		/// become attachments, and all go to UpdateContent with the content DTO. The result is 1 on
		/// success.
		/// </summary>
		private int UpdateContent(DTOWeb_Content dtoContent)
		{
			System.Collections.ArrayList listId = new System.Collections.ArrayList();
			// The checkbox and hidden-field IDs must match the repeater template, because a row
			// without them makes the cast or the Checked read throw.
			for (int i=0;i<rpList.Items.Count;i++)
			{
				CheckBox cb = (System.Web.UI.WebControls.CheckBox) rpList.Items[i].FindControl("del");
				if(cb.Checked)
				{
					DTOWeb_Pubattach dto = new DTOWeb_Pubattach();
					HtmlInputHidden hid = (HtmlInputHidden)rpList.Items[i].FindControl("pubattachID");
					dto.pubattachID =Convert.ToInt32(hid.Value);
					listId.Add(dto);
				}
			}

			System.Collections.ArrayList pubattach = new System.Collections.ArrayList();
			if (MultiFileUpload1.Files.Count >0)
			{
				for(int i=0;i<MultiFileUpload1.Files.Count;i++)
				{
					DTOWeb_Pubattach dtoPubattach = new DTOWeb_Pubattach();
					dtoPubattach.TABLENAME = "Content";
					dtoPubattach.FILENAME = Split(MultiFileUpload1.Files[i].FileName);
					dtoPubattach.CONTENTTYPE = MultiFileUpload1.Files[i].ContentType;
					dtoPubattach.UPLOADTIME = DateTime.Now;
					dtoPubattach.CONTENTSIZE = MultiFileUpload1.Files[i].ContentLength;
					if(Need_WaterMark.Value=="1")
					{
						if(dtoPubattach.CONTENTTYPE=="image/jpg" ||
							dtoPubattach.CONTENTTYPE=="image/jpeg"||
							dtoPubattach.CONTENTTYPE == "image/png"||
							dtoPubattach.CONTENTTYPE == "image/pjpeg" ||
							dtoPubattach.CONTENTTYPE == "image/gif"||
							dtoPubattach.CONTENTTYPE == "image/bmp" ||
							dtoPubattach.CONTENTTYPE == "image/x-png")
						{
							dtoPubattach.BINARY=WaterMark(MultiFileUpload1.Files[i].FileName,MultiFileUpload1.Files[i].PostedFile);
						}
						else
						{
							Stream upstream = MultiFileUpload1.Files[i].PostedFile.InputStream;
							int numBytes = MultiFileUpload1.Files[i].PostedFile.ContentLength;
							byte[] bInfo = new byte[numBytes];
							upstream.Read(bInfo,0,numBytes);
							dtoPubattach.BINARY =bInfo;
						}
					}
					else
					{
						Stream upstream = MultiFileUpload1.Files[i].PostedFile.InputStream;
						int numBytes = MultiFileUpload1.Files[i].PostedFile.ContentLength;
						byte[] bInfo = new byte[numBytes];
						upstream.Read(bInfo,0,numBytes);
						dtoPubattach.BINARY =bInfo;
					}
					pubattach.Add(dtoPubattach);
				}
			}
			// The content's subjects are replaced by the picker's comma-separated list in the same
			// call.
			int iResult = BusContent.UpdateContent(dtoContent,txtSubjectIDs.SelectedValue,pubattach,listId);
			return iResult;
		}
		#endregion

		#region 新增并浏览
		/// <summary>
		/// Saves, then opens a preview of the detail page through the client function openView. Add
		/// mode returns to the subject's list, and edit mode follows the direction query value.
		/// Other modes do nothing after the upload check.
		/// </summary>
		private void btnAddBrows_Click(object sender, System.EventArgs e)
		{
			if(!CheckUploadFile())
				return;
			if(this.SHOW_TYPE.Value=="1") //新增时发布
			{
				DTOWeb_Content dtoContent = CreateContent();
				dtoContent.INSERTTIME = DateTime.Now;
				int iResult=AddContent(dtoContent);
				if(iResult!=1)
					ExeJavaScript("<script language=javascript>showMessage('发布信息失败！');</script>");
				else
				{
					string url = GetViewUrl(dtoContent.contentID.ToString());
					string Script="<script language ='javascript'>";
					// openView is called even when the address is empty; the message then says
					// that no preview is possible.
					if(url=="")
						Script = Script + "showMessage('发布信息成功！详细预览地址为空或者格式错误不能预览');openView('"+url+"');";
					else
						Script = Script + "showMessage('发布信息成功！');openView('"+url+"');";
					Script = Script + "location.href='InfoList.aspx?Subject_ID="+UrlParam(this.SubjectID.Value)+"&Subject_Name="+UrlParam(this.SubjectName.Value)+"';</script>";
					ExeJavaScript(Script);
				}
			}
			else if(this.SHOW_TYPE.Value=="2")		//修改时
			{
				DTOWeb_Content dtoContent = new DTOWeb_Content();
				dtoContent =CreateContent();
				// The ID is taken from the hidden field, which overrides the query-string ID that
				// CreateContent may have set.
				dtoContent.contentID =Convert.ToInt32(this.ContentID.Value);
				int iResult=UpdateContent(dtoContent);
				if(iResult!=1)
					ExeJavaScript("<script language=javascript>showMessage('修改发布信息失败！');</script>");
				else
				{
					if(Request.QueryString["direction"]!=null && Request.QueryString["direction"]!="")
					{
						if(Request.QueryString["direction"].ToString()=="Info")
						{
							string url = GetViewUrl(dtoContent.contentID.ToString());
							string Script = "<script language ='javascript'>";
							if(url=="")
								Script = Script + "showMessage('修改信息成功！详细预览地址为空或者格式错误不能预览');openView('"+url+"');";
							else
								Script = Script + "showMessage('修改信息成功！');openView('"+url+"');";
							Script = Script + "location.href='"+this.hidRefUrl.Value+"';</script>";
							ExeJavaScript(Script);
						}
						else if(Request.QueryString["direction"].ToString()=="Check")
						{
							string url = GetViewUrl(dtoContent.contentID.ToString());
							string Script = "<script language ='javascript'>";
							if(url=="")
								Script = Script + "showMessage('修改信息成功！详细预览地址为空或者格式错误不能预览');openView('"+url+"');";
							else
								Script = Script + "showMessage('修改信息成功！');openView('"+url+"');";
							Script = Script + "location.href='../CheckMrg/CheckList.aspx?Code="+UrlParam(Request.QueryString["Code"])+"';</script>";
							ExeJavaScript(Script);
						}
					}
				}
			}
		}
		#endregion

		#region 保存
		/// <summary>
		/// Saves without preview or static publishing. In add mode a success registers no script,
		/// so the page simply reloads with the posted form. In edit mode a success redirects only
		/// when the direction query value is "Info" or "Check".
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if(!CheckUploadFile())
				return;
			if(this.SHOW_TYPE.Value=="1") //新增
			{
				DTOWeb_Content dtoContent = CreateContent();
				dtoContent.INSERTTIME = DateTime.Now;
				int iResult=AddContent(dtoContent);
				// Only failure is reported here; a successful add produces no message.
				if(iResult!=1)
					ExeJavaScript("<script language=javascript>showMessage('发布信息失败！');</script>");
			}
			else if(this.SHOW_TYPE.Value=="2")		//修改时
			{
				DTOWeb_Content dtoContent = new DTOWeb_Content();
				dtoContent =CreateContent();
				dtoContent.contentID =Convert.ToInt32(this.ContentID.Value);
				int iResult=UpdateContent(dtoContent);
				if(iResult!=1)
					ExeJavaScript("<script language=javascript>showMessage('修改发布信息失败！');</script>");
				else
				{
					// With no direction value, a successful edit stays on the page and shows no
					// message.
					if(Request.QueryString["direction"]!=null && Request.QueryString["direction"]!="")
					{
						if(Request.QueryString["direction"].ToString()=="Info")
						{
							string Script = "<script language ='javascript'>";
							Script = Script + "location.href='"+this.hidRefUrl.Value+"';</script>";
							ExeJavaScript(Script);
						}
						else if(Request.QueryString["direction"].ToString()=="Check")
						{
							string Script = "<script language ='javascript'>";
							Script = Script + "location.href='../CheckMrg/CheckList.aspx?Code="+UrlParam(Request.QueryString["Code"])+"';</script>";
							ExeJavaScript(Script);
						}
					}
				}
			}
		}
		#endregion
	}
}
