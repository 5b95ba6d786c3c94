/*
 * Provides a Web Forms page for adding, editing, checking, auditing, cancelling and deleting one
 * content record tied to a subject; the record's body is an XML DataSet built from six text boxes.
 * On the first request Page_Load reads the query string and session into hidden fields: SHOW_TYPE
 * holds the mode, and SubjectID and ContentID hold the ids. ShowFunctionButton then shows the
 * buttons for that mode, and InitControls loads the subject, the content and the attachments. Each
 * button handler checks uploads, builds a DTOWeb_Content with CreateContent, gathers the posted
 * files and calls the business layer. It then reports the result by registering client script.
 */
namespace Admin.InfoMrg
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using DataAccess;
	using Common.HtmlGenerate;
	using System.Collections;
	using DataCommon;
	using Beyondbit.CService.WebControls.SelectControl;
	using System.IO;
	using System.Configuration;
	using System.Xml;
	using Common;
	/// <summary>
	/// Derives from ParentPage, which supplies the Skin value behind SkinPath. The protected
	/// control fields are matched by ID to the controls declared in the page markup.
	/// </summary>
	public class AddInfo_xhlhj_ld : ParentPage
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
		protected SelectButton txtSubjectIDs;
		protected System.Web.UI.WebControls.TextBox txtContent;
		protected System.Web.UI.WebControls.TextBox txtFileNo;
		/// <summary>
		/// Holds the subject id across postbacks. It falls back to "1" when the query string has no
		/// Subject_ID. Many handlers parse it with Convert.ToInt32, so it must stay numeric.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden SubjectID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SubjectName;
		protected Beyondbit.CService.WebControls.UploadControl.MultiFileUpload MultiFileUpload1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Code;
		protected System.Web.UI.WebControls.Button BtnAdd;
		/// <summary>
		/// Filled from the query string only on the first request and not kept in ViewState, so it
		/// is null during postback handlers.
		/// </summary>
		public string Status;
		/// <summary>
		/// Holds the page mode as a string from "1" to "8" so that it survives postbacks.
		/// ShowFunctionButton, InitControls, btnSave_Click and btnAddBrows_Click all branch on its
		/// exact value.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden SHOW_TYPE;
		/// <summary>
		/// Return address copied from Session["InfoListUrlReferrer"]. Several handlers navigate to
		/// it after a successful action.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidRefUrl;
		protected System.Web.UI.WebControls.Button BtnClear;
		protected System.Web.UI.HtmlControls.HtmlTable publicInfo;
		/// <summary>
		/// Holds the content id, or "0" when the query string gives none. BtnDelete_Click and the
		/// status handlers parse it, and the mode "2" save paths copy it onto the DTO.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden ContentID;
		/// <summary>
		/// Receives the subject's NEED_WATERMARK value in GetSubject. When it equals "1", uploaded
		/// images of the listed MIME types are passed through WaterMark before storage.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden Need_WaterMark;
		protected System.Web.UI.WebControls.DropDownList ddl_OpenType;
		protected System.Web.UI.WebControls.DropDownList ddl_FileType;
		protected System.Web.UI.WebControls.DropDownList ddl_RecordType;
		protected System.Web.UI.WebControls.CheckBox check_FOCUS_FLAG;
		/// <summary>
		/// Read by the BusContent getter on every access, so the checkbox state at the moment of
		/// saving controls thumbnail creation.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox chkBreviary;

		#region  操作按钮
		protected System.Web.UI.WebControls.Button BtnNextAdd;
		protected System.Web.UI.WebControls.Button ButKey;
		protected System.Web.UI.WebControls.Button BtnDelete;
		protected System.Web.UI.WebControls.Button BtnPastCheck;
		protected System.Web.UI.WebControls.Button BtnBackModify;
		protected System.Web.UI.WebControls.Button BtnPastAudit;
		protected System.Web.UI.WebControls.Button BtnCancelPublish;
		protected System.Web.UI.WebControls.Button BtnAddToHtml;
		#endregion
		/// <summary>
		/// Lists the stored attachments. Each item must contain a CheckBox "del" and a hidden input
		/// "pubattachID"; the update paths cast both without a null check.
		/// </summary>
		protected System.Web.UI.WebControls.Repeater rpList;
		protected System.Web.UI.HtmlControls.HtmlTable pubattach;
		protected System.Web.UI.HtmlControls.HtmlTable ContentTable;
		protected System.Web.UI.WebControls.TextBox AuditContent;

		
		protected System.Web.UI.WebControls.TextBox txtPhoto;
		protected System.Web.UI.WebControls.TextBox txtSEQUENCE;
		protected System.Web.UI.WebControls.DropDownList main_title_size;
		protected System.Web.UI.WebControls.TextBox mainTitleColor;
		protected System.Web.UI.WebControls.DropDownList vice_title_size;
		protected System.Web.UI.WebControls.TextBox viceTitleColor;
		protected System.Web.UI.WebControls.RadioButton RadioButton1;
		protected System.Web.UI.WebControls.RadioButton Radiobutton2;
		protected System.Web.UI.HtmlControls.HtmlTable Table1;
        protected System.Web.UI.WebControls.RadioButtonList ct_newskind;

		#region UserControl

		/// <summary>
		/// Reuses one Busi_Content per page instance, but reapplies the thumbnail flag and size on
		/// every read. An insert or update therefore always uses the current form values. The size
		/// comes from splitting DropDownList1's value at the comma, with index 0 as the width and
		/// index 1 as the height.
		/// </summary>
		public Busi_Content BusContent
		{
			get
			{
				if(_busContent == null)
				{	
					_busContent = new Busi_Content();
				}
				_busContent.UploadHelp.IsThumbnail = this.chkBreviary.Checked;
				_busContent.UploadHelp.SmallThumbnail.Width = Int32.Parse(this.DropDownList1.SelectedValue.Split(new char[]{','})[0]);
				_busContent.UploadHelp.SmallThumbnail.Height = Int32.Parse(this.DropDownList1.SelectedValue.Split(new char[]{','})[1]);
				return _busContent;
			}
		}

		#endregion

		#region SkinPath

		/// <summary>
		/// Passes through to the inherited Skin. Page_Load builds the attachment delete icon path
		/// from it, for example skin "blue" gives "../blue/images/delete.gif".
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

		#endregion

		#region 变量
		private string _UserID;
		private string _DeptID;
		protected System.Web.UI.WebControls.TextBox tbAuthor;
		protected SelectButton SelectChecker;
		protected System.Web.UI.WebControls.RegularExpressionValidator urlValidator;
		protected System.Web.UI.WebControls.Button btnAddBrows;
		/// <summary>
		/// BtnNextAdd_Click compares this value, trimmed and lowercased, with "true" to decide
		/// whether to regenerate static HTML after an update.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hiUpdateHtml;
		protected System.Web.UI.WebControls.TextBox txtUIWebDate;
		protected System.Web.UI.WebControls.TextBox txtSEQUENCEDate;
		protected System.Web.UI.WebControls.TextBox txtHtmlCreateTime;
		protected System.Web.UI.WebControls.Button btnSave;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Hidden1;
		/// <summary>
		/// Set to "true" by SetHtmlBtnDisplay or Edit_HtmlBtnDisplay. As a hidden input it keeps
		/// that value into the postback where BtnDelete_Click tests it.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidCreateHtmlFlag;
		/// <summary>
		/// Its selected value must have the form "width,height" with integer parts. For example
		/// "120,90" gives a thumbnail of width 120 and height 90. Any other shape makes the
		/// BusContent getter throw.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Literal Literal1;
		/// <summary>
		/// The four text boxes txtLhj* are not stored as separate fields. GetLhjContent packs them
		/// into the CONTENT XML, and BindLhjContent unpacks them.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox txtLhjTel;
		protected System.Web.UI.WebControls.TextBox txtLhjLinkMan;
		protected System.Web.UI.WebControls.TextBox txtLhjPlace;
		protected System.Web.UI.WebControls.TextBox txtLhjAddress;
		/// <summary>
		/// Backing field for BusContent. It is created on first use and then kept for the rest of
		/// the request.
		/// </summary>
		private Busi_Content _busContent = null;
		#endregion

		#region 属性

		public string UserID
		{
			get
			{
				return _UserID;
			}
			set
			{
				_UserID = value;
			}
		}

		public string DeptID
		{
			get
			{
				return _DeptID;
			}
			set
			{
				_DeptID = value;
			}
		}

		#endregion

		#region 检测附件格式
		/// <summary>
		/// 检测上传附件格式
		/// </summary>
		/// <returns></returns>
		private bool CheckUploadFile()
		{
			// The false start only matters for the loop. Every path that leaves the loop normally
			// has set the flag to true.
			bool bCheck = false;
			// 判断是否有附件上传
			if(MultiFileUpload1.Files.Count > 0)
			{
				// Holds a comma-separated list that is compared with exact string equality.
				// Entries must therefore be lowercase, start with a dot and contain no spaces. For
				// example ".jpg,.doc" accepts "Photo.JPG" because the extension is lowercased
				// first, but " .doc" would never match.
				string strAllow = ConfigurationSettings.AppSettings["allowExtensions"];
				for(int i=0 ; i<MultiFileUpload1.Files.Count; i++)
				{
					bool isType = false;
					// Path.GetExtension keeps the leading dot, so "a.PDF" yields ".pdf". A name
					// without a dot yields an empty string, which matches no entry.
					string fileExt = Path.GetExtension(MultiFileUpload1.Files[i].FileName).ToLower(); 
					// 检查扩展名
					if(strAllow != "")
					{
						string[] strAlw = strAllow.Split(new char[]{','});
						foreach(string str in strAlw)
							if(str == fileExt) isType = true;
					}
					
					// An empty allowExtensions setting skips the loop, so isType stays false and
					// every file is rejected.
					if(!isType)
					{
						bCheck = false;
						this.Page.RegisterStartupScript("","<script   language=JavaScript>showMessage('附件格式不准确!请重新上传附件');</script>");
						return bCheck;
					}

					// 检查大小
					//设置上限
					string filemaxSize = ConfigurationSettings.AppSettings["MaxSize"];
					// Compares ContentLength, which is in bytes, with the MaxSize setting, which
					// is parsed on each pass. With MaxSize 2097152, a 3 MB file fails and a 2 MB
					// file passes.
					if(MultiFileUpload1.Files[i].ContentLength > int.Parse(filemaxSize))
					{
						bCheck = false;
						this.Page.RegisterStartupScript("","<script   language=JavaScript>showMessage('附件大小超出限制!请重新上传附件');</script>");
						return bCheck;
					}

					if(isType) bCheck = true;
				}
			}
			else
				bCheck = true;

			return bCheck;
		}


		#endregion


		#region 初始化事件
		/// <summary>
		/// Runs on every request, postbacks included, so the client handlers are always present.
		/// Because each onclick returns the client function's result, a false result stops the form
		/// from posting back. The two color boxes open a color picker dialog instead.
		/// </summary>
		private void InitJavaScriptEvent()
		{
			this.BtnAdd.Attributes["onClick"] = "javascript:return SaveContent();";
			BtnNextAdd.Attributes["onClick"] = "javascript:return IsUpdateHtml();";
			
			this.BtnAddToHtml.Attributes.Add("onclick","javascript:return SaveContent();");
			this.btnAddBrows.Attributes.Add("onclick","javascript:return SaveContent();");
			this.mainTitleColor.Attributes.Add("onclick","ShowDialog('selcolor.htm', 280, 250, true,this)");
			this.viceTitleColor.Attributes.Add("onclick","ShowDialog('selcolor.htm', 280, 250, true,this)");
			this.btnSave.Attributes["onClick"] = "javascript:return SaveContent();";
		}
		#endregion

		#region 页面加载事件
		private void Page_Load(object sender, System.EventArgs e)
		{
			//在此处放置初始化页面的用户代码
			InitJavaScriptEvent();
            
			// Everything in this block runs once. Its results live in ViewState, hidden fields and
			// control state, so postbacks reuse them without reading the query string again.
			if (!IsPostBack) 
			{
	
				// 保存返回的href地址
				if( this.ViewState["retPath"] == null || this.ViewState["retPath"].ToString().Trim() == "" )
				{
					// Stores the return path, or "#" when the query value is missing or blank. The
					// outer test keeps an existing value from being overwritten.
					this.ViewState["retPath"] = Request.QueryString["retPath"] != null && !Request.QueryString["retPath"].ToString().Trim().Equals("") ? Request.QueryString["retPath"].ToString() : "#";
				}
				//显示时间轴路径
				if(Session["InfoListUrlReferrer"] != null && Session["InfoListUrlReferrer"].ToString() != string.Empty)
					this.hidRefUrl.Value = Session["InfoListUrlReferrer"].ToString();	

                // Prefills the keywords with any non-empty Session["result"]. Mode loading in
                // InitControls can replace it later.
                if (Session["result"] != null && Session["result"].ToString() != "")
				{
                    string str = Session["result"].ToString();
                    this.txtKEYWORDS.Text = str;				
				}
					
				// 文章状态,判断文章是有已审批和未审批，主要用户审批
				if(Request.QueryString["Status"] != null && Request.QueryString["Status"]!= "")
				{				
					// Only "0" and "1" change the check and audit buttons. Any other status leaves
					// them as declared in the markup.
					Status = Request.QueryString["Status"].ToString();
					if(Status == "0")
					{
						this.BtnPastCheck.Visible = true;
						this.BtnPastAudit.Visible = true;
					}
					else if(Status == "1")
					{						
						this.BtnPastCheck.Visible = false;
						this.BtnPastAudit.Visible = false;						
					}
				}
				
				// Expects Session["orgDn"] to be set, because ToString is called on it directly.
				// The values "1" and "40" enable the subject selector and the author selector.
				if(Session["orgDn"].ToString() == "1" || Session["orgDn"].ToString() == "40")
				{
					txtSubjectIDs.Enabled = true;
					SelectChecker.Enabled = true;
				}

				// A missing type gives mode "1". An empty type value is kept as "", which matches
				// no mode in ShowFunctionButton or InitControls.
				if(Request.QueryString["type"] == null)
					SHOW_TYPE.Value = "1";
				else
					SHOW_TYPE.Value = Request.QueryString["type"].ToString();

				if(Request.QueryString["Subject_ID"] != null && Request.QueryString["Subject_ID"] != "")
					SubjectID.Value = Request.QueryString["Subject_ID"].ToString();
				else
					SubjectID.Value = "1";
				
				if(Request.QueryString["Subject_Name"] != null && Request.QueryString["Subject_Name"] != "")
					SubjectName.Value = Request.QueryString["Subject_Name"].ToString();

				if(Request.QueryString["ContentID"] != null && Request.QueryString["ContentID"] != "")
					ContentID.Value = Request.QueryString["ContentID"].ToString();
				else
					ContentID.Value = "0";

                // Only the exact value "1" changes Literal1. Any other value leaves the markup
                // text.
                if (Request.QueryString["LhjType"] != null && Request.QueryString["LhjType"] != "" && Request.QueryString["LhjType"] == "1")
                    this.Literal1.Text = "花名";

				// ShowFunctionButton must run before InitControls. GetContent's failure branch
				// hides the save buttons, and that hiding would otherwise be undone by making them
				// visible again.
				ShowFunctionButton();
				InitControls();
			}
			// Set outside the first-request block, so the delete icon path is applied on postbacks
			// too.
			MultiFileUpload1.ImageUrl = "../" + SkinPath + "/images/delete.gif";
		}
		
		/// <summary>
		/// Only ever sets controls visible, never hides them, so anything not named here keeps its
		/// markup default. Modes "4" and "7" show the same set, as do modes "5" and "8". A mode
		/// outside "1" to "8" shows nothing extra.
		/// </summary>
		public void ShowFunctionButton()
		{
			if(SHOW_TYPE.Value == "1")
			{
				this.BtnAdd.Visible = true;
				this.BtnClear.Visible = true;
				SetHtmlBtnDisplay(SubjectID.Value);
			}
			else if(SHOW_TYPE.Value == "2") 
			{
				btnSave.Visible = true;
				this.pubattach.Visible = true;
				BtnDelete.Visible = true;
				Edit_HtmlBtnDisplay(SubjectID.Value);
			}
			else if(SHOW_TYPE.Value == "3")
				this.pubattach.Visible = true;
			else if(SHOW_TYPE.Value == "4")
			{
				BtnNextAdd.Visible = true;
				this.pubattach.Visible = true;
				BtnBackModify.Visible = true;
				BtnDelete.Visible = true;
				ContentTable.Visible = true;
			}
			else if(SHOW_TYPE.Value == "5") 
			{
				BtnNextAdd.Visible = true;
				this.pubattach.Visible = true;
				BtnDelete.Visible = true;
				BtnCancelPublish.Visible = true;
			}
			else if(SHOW_TYPE.Value == "6")
			{
				BtnNextAdd.Visible = true;
				this.pubattach.Visible = true;
			}
			else if(SHOW_TYPE.Value == "7")
			{
				BtnNextAdd.Visible = true;
				this.pubattach.Visible = true;
				BtnBackModify.Visible = true;
				BtnDelete.Visible = true;
				ContentTable.Visible = true;
			}
			else if(SHOW_TYPE.Value == "8")
			{
				BtnNextAdd.Visible = true;
				this.pubattach.Visible = true;
				BtnDelete.Visible = true;
				BtnCancelPublish.Visible = true;
			}
		}

		/// <summary>
		/// Appends the fixed option lists each time it is called. It is reached only from the
		/// first-request path, and ViewState restores the items on postback. InitControls calls it
		/// before GetContent so that stored values can be selected.
		/// </summary>
		public void BindDDL()
		{
			
			ddl_FileType.Items.Add(new ListItem("纸质","纸质"));
			ddl_FileType.Items.Add(new ListItem("胶卷","胶卷"));
			ddl_FileType.Items.Add(new ListItem("磁带","磁带"));
			ddl_FileType.Items.Add(new ListItem("磁盘","磁盘"));
			ddl_FileType.Items.Add(new ListItem("光盘","光盘"));
			ddl_FileType.Items.Add(new ListItem("其他","其他"));

			ddl_OpenType.Items.Add(new ListItem("主动公开","主动公开"));
			ddl_OpenType.Items.Add(new ListItem("依申请公开","依申请公开"));
			
			ddl_RecordType.Items.Add(new ListItem("文本","文本"));
			ddl_RecordType.Items.Add(new ListItem("图表","图表"));
			ddl_RecordType.Items.Add(new ListItem("照片","照片"));
			ddl_RecordType.Items.Add(new ListItem("影像","影像"));
			ddl_RecordType.Items.Add(new ListItem("其他","其他"));
		}

		/// <summary>
		/// True only when the first table has at least one row. The DataSet itself must not be
		/// null.
		/// </summary>
		private bool CheckDataSet(DataSet ds)
		{
			if(ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Reads the link row for the current content and subject. It fills txtHtmlCreateTime from
		/// htmlCreateTime, or with an empty string when that column is DBNull. When no row exists
		/// the text box is left unchanged.
		/// </summary>
		public void GetContentSubject()
		{
			DAOWeb_ContentSubject dbContentSbj = new DAOWeb_ContentSubject();
			DataSet ds = dbContentSbj.GetAllRecordsByCtIDAndSbjID(int.Parse(ContentID.Value),int.Parse(SubjectID.Value));
			if(CheckDataSet(ds))
				if(!ds.Tables[0].Rows[0].IsNull("htmlCreateTime"))
					txtHtmlCreateTime.Text = ds.Tables[0].Rows[0]["htmlCreateTime"].ToString();
				else
					txtHtmlCreateTime.Text = "";
		}
		
		/// <summary>
		/// Loads the subject named by SubjectID and overwrites SubjectName with the stored name.
		/// The public-info table shows only when the subject CODE is strictly longer than the
		/// PublicInfoFlag setting and starts with it. For example, with flag "001", code "001002"
		/// shows it, while "001" itself or "002001" hides it.
		/// </summary>
		public void GetSubject()
		{
			DAOWeb_Subject dbService=new DAOWeb_Subject();
			int _id=Convert.ToInt32(SubjectID.Value);
			DataSet dsSubject=dbService.GetTheSubject(_id);

			if(dsSubject!=null && dsSubject.Tables[0].Rows.Count>0)
			{
				DataCommon.DTOWeb_Subject dto=new DataCommon.DTOWeb_Subject(dsSubject.Tables[0].Rows[0]);
				string flag=System.Configuration.ConfigurationSettings.AppSettings["PublicInfoFlag"].ToString();
				if(dto.CODE.Length>flag.Length && dto.CODE.Substring(0,flag.Length).Equals(flag))
					publicInfo.Visible=true;
				else
					publicInfo.Visible=false;
				
				SubjectName.Value=dto.NAME;
				Need_WaterMark.Value = dto.NEED_WATERMARK.ToString();
			}
		}
		/// <summary>
		/// Fills every form field from the stored content. Any exception, including one from
		/// parsing the XML body or from a bad title-size index, hides the three save buttons and
		/// shows a read-failure message.
		/// </summary>
		public void GetContent()
		{
			try
			{
				DAOWeb_Content dbService=new DAOWeb_Content();
				int _id=Convert.ToInt32(ContentID.Value);
				DataSet dsContent=dbService.GetContentBycontentID(_id);

				
				if(dsContent!=null && dsContent.Tables[0].Rows.Count>0)
				{	
					DataCommon.DTOWeb_Content dto=new DataCommon.DTOWeb_Content(dsContent.Tables[0].Rows[0]);
					ContentID.Value = dto.contentID.ToString();
					// BindLhjContent sets the title, name and txtLhj* boxes from the XML and
					// returns the XML unchanged, so txtContent shows the raw markup.
					txtContent.Text = BindLhjContent( dto.CONTENT);
					txtCREATETIME.Text =dto.CREATETIME.ToString(); 
					txtEndTIME.Text = dto.EndTIME.ToShortDateString();
					txtFileNo.Text = dto.FileNo;
					txtKEYWORDS.Text = dto.KEYWORDS;
					txtMemo.Text = dto.Memo;
					// Each FindByValue result is checked for null, so a stored value that is not
					// in the list leaves the default option selected.
					if(ddl_OpenType.Items.FindByValue(dto.OpenType) != null)
					    ddl_OpenType.Items.FindByValue(dto.OpenType).Selected=true;
					if(ddl_FileType.Items.FindByValue(dto.FileType) != null)
					    ddl_FileType.Items.FindByValue(dto.FileType).Selected=true;
					if(ddl_RecordType.Items.FindByValue(dto.RecordType) != null)
					    ddl_RecordType.Items.FindByValue(dto.RecordType).Selected=true;
					txtSerialNo.Text = dto.SerialNo;
					txtSOURCE.Text = dto.SOURCE;
					txtStartTIME.Text = dto.StartTIME.ToShortDateString();
					// These two assignments run after BindLhjContent, so the DTO's TITLE and
					// SubTITLE override the title and name read from the XML.
					txtSubTITLE.Text = dto.SubTITLE;
					txtTITLE.Text = dto.TITLE;
					txtURL.Text = dto.URL;
					
					//专题新增字段
					txtSEQUENCE.Text = dto.SEQUENCE.ToString();
					if(dto.FOCUS_FLAG==1)
						check_FOCUS_FLAG.Checked = true;
					else
						check_FOCUS_FLAG.Checked = false;
					// Selects by position: a stored size of 1 selects the first item. A size of 0,
					// or one past the item count, throws and lands in the catch below.
					this.main_title_size.Items[dto.MainTitleSize - 1].Selected = true;
					this.mainTitleColor.Text = dto.MainTitleColor;
					this.vice_title_size.Items[dto.SubTitleSize - 1].Selected = true;
					this.viceTitleColor.Text = dto.SubTitleColor;
					this.txtSEQUENCEDate.Text = dto.SEQUENCEDate.ToShortDateString();
					this.txtUIWebDate.Text = dto.UIWebDate.ToShortDateString();
					// Maps 0 to RadioButton1 and any other value to Radiobutton2. CreateContent
					// maps the buttons back the same way.
					if(dto.LinkWithMainTitle == 0)
						this.RadioButton1.Checked = true;
					else 
						this.Radiobutton2.Checked = true;
					// InitControls has already put the session user into SelectChecker. That
					// default is kept unless both the stored author id and the stored author name
					// are present.
					if(dto.AuthorId != null && dto.AuthorName != null)
					{
						SelectChecker.SelectedText = dto.AuthorName;
						SelectChecker.SelectedValue = dto.AuthorId;
					}
							
					// Calls the int overload, which replaces the subject selector with every
					// subject linked to this content.
					GetContentSubject(dto.contentID);
				}
			}
			catch(Exception)
			{
				btnSave.Visible = false;
				BtnNextAdd.Visible = false;
				btnAddBrows.Visible = false;
				ExeJavaScript("<script language=javascript>showMessage('读取信息失败！');</script>");
			}
		}

		/// <summary>
		/// Joins the linked subject ids and names with commas and removes the trailing comma. For
		/// example, rows (3, "A") and (7, "B") give "3,7" and "A,B". With no rows the selector
		/// keeps its previous value.
		/// </summary>
		public void GetContentSubject(int ContentID)
		{
			Busi_ContentSubject busSubContent = new Busi_ContentSubject();
			DataSet ds = busSubContent.GetSubjectsByContentID(ContentID);
			if(ds != null && ds.Tables[0].Rows.Count > 0)
			{
				string subIds = string.Empty;
				string subNames = string.Empty;
				foreach(DataRow dr in ds.Tables[0].Rows)
				{
					subIds += dr["id"].ToString() + ",";
					subNames += dr["Name"].ToString() + ",";
				}
				subIds = subIds.Substring(0,subIds.Length - 1);
				subNames = subNames.Substring(0,subNames.Length - 1);
				txtSubjectIDs.SelectedValue = subIds;
				txtSubjectIDs.SelectedText = subNames;
			}
		}

		/// <summary>
		/// Shows the audit text stored for this content and subject pair. Only mode "4" calls it.
		/// </summary>
		public void GetAuditContent(int ContentID,int SubjectID)
		{
			Busi_ContentSubject busSubject = new Busi_ContentSubject();
			AuditContent.Text = busSubject.GetAuditContent(ContentID,SubjectID);
		}

		/// <summary>
		/// The order of calls matters. The session user is set as the default author before
		/// GetContent can replace it. GetSubject sets SubjectName before mode "1" copies it into
		/// the selector. BindDDL runs before GetContent selects values. Modes "7" and "8" load no
		/// content here.
		/// </summary>
		public void InitControls()
		{
			if(Session["username"]!=null)
				SelectChecker.SelectedText=Session["username"].ToString();
			if(Session["ldapStr"]!=null)
				SelectChecker.SelectedValue=Session["ldapStr"].ToString();
			GetSubject();
			GetContentSubject();
			BindDDL();
			if(SHOW_TYPE.Value == "1")
			{
				// New content starts with today's date in the start, creation, sequence and UI
				// date boxes. CreateContent later parses these boxes.
				txtStartTIME.Text = DateTime.Now.ToShortDateString();
				txtCREATETIME.Text = DateTime.Now.ToShortDateString();
				txtSubjectIDs.SelectedText = SubjectName.Value;
				txtSubjectIDs.SelectedValue = SubjectID.Value;
				this.txtSEQUENCEDate.Text = DateTime.Now.ToShortDateString();
				this.txtUIWebDate.Text = DateTime.Now.ToShortDateString();
			}
			else if(SHOW_TYPE.Value == "2" || SHOW_TYPE.Value == "5" || SHOW_TYPE.Value == "6")
			{
				GetContent();
				GetContentPubattach();
			}
			else if(SHOW_TYPE.Value == "3")
			{
				GetContent();
				GetContentPubattach();
				// 编辑信息中使可编辑块失效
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
			else if(SHOW_TYPE.Value == "4")
			{
				GetContent();
				GetContentPubattach();
				GetAuditContent(Convert.ToInt32(ContentID.Value),Convert.ToInt32(SubjectID.Value));
			}
		}

		/// <summary>
		/// Adds four display columns to the attachment table, fills them row by row and binds the
		/// repeater. When there are no rows, the repeater is not bound.
		/// </summary>
		public void GetContentPubattach()
		{
			Busi_Content busContent = new Busi_Content();
			DataSet dsContentPubattach;

			int ContentId = Convert.ToInt32(ContentID.Value);
			dsContentPubattach = busContent.GetContentPubattach(ContentId);

			if(dsContentPubattach != null && dsContentPubattach.Tables[0].Rows.Count > 0)
			{
				dsContentPubattach.Tables[0].Columns.Add("No");
				dsContentPubattach.Tables[0].Columns.Add("Type");
				dsContentPubattach.Tables[0].Columns.Add("Size");
				dsContentPubattach.Tables[0].Columns.Add("Kind");
				for(int i = 0; i< dsContentPubattach.Tables[0].Rows.Count; i++)
				{
					// Numbers the rows starting at 1 in the order the business layer returned
					// them.
					dsContentPubattach.Tables[0].Rows[i]["No"] = (i+1).ToString();
					string FileName = dsContentPubattach.Tables[0].Rows[i]["FILENAME"].ToString();
					//取附件类型
					if(FileName.Trim() != "")
					{
						// Adding 1 to LastIndexOf means a name without a dot gives position 0 and
						// the whole name becomes the type. For example "report.pdf" gives "pdf"
						// and "README" gives "README".
						int pos=FileName.LastIndexOf(".")+1;
						if(pos>-1)
						{	
							dsContentPubattach.Tables[0].Rows[i]["Type"] = FileName.Substring(pos,FileName.Length-pos);
						}
					}
					//取附件大小
					if(!dsContentPubattach.Tables[0].Rows[i].IsNull("CONTENTSIZE"))
					{
						// Uses integer division with 1024 and 1048576 as the steps. For example,
						// 800 bytes shows as 800 bytes, 1500 as 1 KB and 5000000 as 4 MB, since
						// 5000000 divided by 1024 is 4882, which is not below 1024. A null
						// CONTENTSIZE leaves Size and Kind empty.
						int ilength = Convert.ToInt32(dsContentPubattach.Tables[0].Rows[i]["CONTENTSIZE"]);
						//1Kb=1024byte,1Mb=1Kb*1Kb
						if(ilength < 1024)
						{
							dsContentPubattach.Tables[0].Rows[i]["Size"] = ilength;
							dsContentPubattach.Tables[0].Rows[i]["Kind"] = "字节";
						}
						else if((ilength/1024) < 1024)
						{
							dsContentPubattach.Tables[0].Rows[i]["Size"] = ilength/1024;
							dsContentPubattach.Tables[0].Rows[i]["Kind"] = "KB";
						}
						else if((ilength/1048576) >= 1)
						{
							dsContentPubattach.Tables[0].Rows[i]["Size"] = ilength/1048576;
							dsContentPubattach.Tables[0].Rows[i]["Kind"] = "MB";
						}
					}
				}
				rpList.DataSource = dsContentPubattach.Tables[0];
				rpList.DataBind();
			}
		}
		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent must run before base.OnInit so that the Load and Click handlers are
		/// attached before those events are raised.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ButKey.Click += new System.EventHandler(this.ButKey_Click);
			this.BtnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			this.btnAddBrows.Click += new System.EventHandler(this.btnAddBrows_Click);
			this.BtnAddToHtml.Click += new System.EventHandler(this.BtnAddToHtml_Click);
			this.BtnNextAdd.Click += new System.EventHandler(this.BtnNextAdd_Click);
			this.BtnDelete.Click += new System.EventHandler(this.BtnDelete_Click);
			this.BtnClear.Click += new System.EventHandler(this.BtnClear_Click);
			this.BtnPastCheck.Click += new System.EventHandler(this.BtnPastCheck_Click);
			this.BtnBackModify.Click += new System.EventHandler(this.BtnBackModify_Click);
			this.BtnPastAudit.Click += new System.EventHandler(this.BtnPastAudit_Click);
			this.BtnCancelPublish.Click += new System.EventHandler(this.BtnCancelPublish_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion


		/// <summary>
		/// Inserts the content, then generates static HTML for the contentID the DTO holds after
		/// InsertContent returns. The HTML step runs whatever the result is. If either call throws,
		/// the catch deletes that contentID, and the message shown depends on the delete result.
		/// </summary>
		private void BtnAddToHtml_Click(object sender, System.EventArgs e)
		{
			if(!this.CheckUploadFile())
				return;
			DTOWeb_Content dtoContent = CreateContent();
			dtoContent.INSERTTIME = System.DateTime.Now;
			ArrayList pubattach = new ArrayList();
			FileUploadControl(dtoContent,pubattach);
			int result;
			try
			{
				result = BusContent.InsertContent(dtoContent,txtSubjectIDs.SelectedValue,pubattach);
				CreateHtmlFile.ConvertToHtml(dtoContent.contentID.ToString());
				if(result != 1)
					ExeJavaScript("<script language=javascript>showMessage('发布信息失败！');</script>");
				else
                    ExeJavaScript("<script language=javascript>showMessage('发布信息成功！');location.href='InfoList_xhlhj_ld.aspx?Subject_ID="+HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(SubjectID.Value))+"&Subject_Name="+ HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(SubjectName.Value)) +"';</script>");
			}
			catch(Exception err)
			{
				result = BusContent.DeleteContent(dtoContent.contentID);
				if(result==1)
					ExeJavaScript("<script language=javascript>showMessage('发布信息失败！错误信息为"+HttpUtility.JavaScriptStringEncode(err.Message)+"');</script>");
				else
					ExeJavaScript("<script language=javascript>showMessage('发布信息失败！错误信息为"+HttpUtility.JavaScriptStringEncode(err.Message)+"，并且删除已添加的记录！');</script>");
			}
		}

		/// <summary>
		/// Every call registers under the same key, "alert". ASP.NET emits only the first block
		/// registered with a key during a request, so later calls in the same request are dropped.
		/// </summary>
		private void ExeJavaScript(string strJavaScript)
		{
			this.Page.RegisterClientScriptBlock("alert",strJavaScript);
		}

		/// <summary>
		/// Builds one attachment DTO per posted file, keeping only the file name after the last
		/// backslash. Images of the seven listed types are watermarked when Need_WaterMark is "1".
		/// Every other file is read raw. CONTENTSIZE always records the posted length, even when
		/// the watermarked bytes differ in size.
		/// </summary>
		private void FileUploadControl(DTOWeb_Content dtoContent,ArrayList pubattach)
		{
			#region 文件上传
			if(MultiFileUpload1.Files.Count > 0)
			{
				for(int i = 0 ; i < MultiFileUpload1.Files.Count ; i++ )
				{
					DTOWeb_Pubattach dtoPubattach = new DTOWeb_Pubattach();
					dtoPubattach.TABLENAME = "Content";
					dtoPubattach.FILENAME = Split(MultiFileUpload1.Files[i].FileName);
					dtoPubattach.CONTENTTYPE = MultiFileUpload1.Files[i].ContentType;
					dtoPubattach.UPLOADTIME = System.DateTime.Now;
					dtoPubattach.CONTENTSIZE = MultiFileUpload1.Files[i].ContentLength;

					#region 水印
					if(Need_WaterMark.Value == "1")
					{
						if(dtoPubattach.CONTENTTYPE == "image/jpg" || dtoPubattach.CONTENTTYPE == "image/jpeg"|| dtoPubattach.CONTENTTYPE == "image/png" ||
							dtoPubattach.CONTENTTYPE ==  "image/pjpeg" ||dtoPubattach.CONTENTTYPE ==  "image/gif" ||dtoPubattach.CONTENTTYPE ==  "image/bmp" ||
							dtoPubattach.CONTENTTYPE ==  "image/x-png")
						{
							dtoPubattach.BINARY = WaterMark(MultiFileUpload1.Files[i].FileName,MultiFileUpload1.Files[i].PostedFile);
						}
						else
						{
							Stream StreamObject;
							StreamObject = MultiFileUpload1.Files[i].PostedFile.InputStream;
							int iFileSize;
							iFileSize = MultiFileUpload1.Files[i].PostedFile.ContentLength;
							byte[] pPhotoStream = new byte[iFileSize];
							// Reads the whole posted stream into a buffer of exactly ContentLength
							// bytes with a single Read call.
							StreamObject.Read(pPhotoStream,0,iFileSize);
							dtoPubattach.BINARY = pPhotoStream;
						}
					}
					else
					{
						Stream StreamObject;
						StreamObject = MultiFileUpload1.Files[i].PostedFile.InputStream;
						int iFileSize;
						iFileSize = MultiFileUpload1.Files[i].PostedFile.ContentLength;
						byte[] pPhotoStream = new byte[iFileSize];
						StreamObject.Read(pPhotoStream,0,iFileSize);
						dtoPubattach.BINARY = pPhotoStream;
					}
					#endregion
					pubattach.Add(dtoPubattach);
				}
			}
			#endregion
		}
		/// <summary>
		/// Inserts without generating HTML and without a try block. On a result of 1 it navigates
		/// to the list page. Each query value is URL-encoded first and then JavaScript-escaped,
		/// because it ends up inside a quoted script string.
		/// </summary>
		private void BtnAdd_Click(object sender, System.EventArgs e)
		{
			//检查附件格式
			if(!CheckUploadFile())
				return;


			ArrayList pubattach = new ArrayList();
			DTOWeb_Content dtoContent = CreateContent();
			dtoContent.INSERTTIME = System.DateTime.Now;


			#region 文件上传
			FileUploadControl(dtoContent,pubattach);
			#endregion


			int result = BusContent.InsertContent(dtoContent ,txtSubjectIDs.SelectedValue,pubattach);

			if(result != 1)
				ExeJavaScript("<script language=javascript>showMessage('发布信息失败！');</script>");
			else
                ExeJavaScript("<script language=javascript>showMessage('发布信息成功！');location.href='InfoList_xhlhj_ld.aspx?Subject_ID=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(SubjectID.Value)) + "&Subject_Name=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(SubjectName.Value)) + "';</script>");
		}

		#region 更新HTML后日期
		/// <summary>
		/// Writes the edited HTML creation date back only when the text box is not blank. The date
		/// is passed as raw text together with the ContentID and SubjectID strings.
		/// </summary>
		private void UpdateHtmlCreateTime()
		{
			if(txtHtmlCreateTime.Text.Trim() != string.Empty)
			{   
				DAOWeb_ContentSubject daoContSub = new DAOWeb_ContentSubject();
				daoContSub.UpdateHtmlCreate(ContentID.Value,SubjectID.Value,txtHtmlCreateTime.Text);
			}
		}
		#endregion

		/// <summary>
		/// Updates the content using the contentID from the query string. It deletes the
		/// attachments whose repeater checkbox is ticked and stores any new uploads.
		/// </summary>
		private void BtnNextAdd_Click(object sender, System.EventArgs e)
		{
			if(!CheckUploadFile())
				return;
			DTOWeb_Content dtoContent = CreateContent();
			ArrayList attachmentDel = new ArrayList();
			
			#region 获取删除文件ID
			for(int i = 0 ; i < rpList.Items.Count ; i++ )
			{
				CheckBox del = (CheckBox)(rpList.Items[i].FindControl("del"));
				if(del.Checked)
				{
					DTOWeb_Pubattach dto = new DTOWeb_Pubattach();
					HtmlInputHidden attachmentID = (HtmlInputHidden)(rpList.Items[i].FindControl("pubattachID"));
					dto.pubattachID = Convert.ToInt32(attachmentID.Value);
					attachmentDel.Add(dto);
				}
			}
			#endregion
			ArrayList pubattach = new ArrayList();
			#region 文件上传
			FileUploadControl(dtoContent,pubattach);
			#endregion
			// 更新数据库并生成相应静态页面
			int result = BusContent.UpdateContent(dtoContent,txtSubjectIDs.SelectedValue,pubattach,attachmentDel);
			
			// Regenerates the HTML whenever the client set hiUpdateHtml to "true", whether or not
			// the update succeeded.
			if(hiUpdateHtml.Value.Trim().ToLower() == "true")
			{
				// 更新数据库HTML生成日期
				UpdateHtmlCreateTime();
				// 更新静态化HTML
				CreateHtmlFile.ConvertToHtml(dtoContent.contentID.ToString());
			}
			if(result != 1)
				ExeJavaScript("<script language=javascript>showMessage('修改发布信息失败！');</script>");
			else
			{
				// All three success scripts share the "alert" key, so only the first one
				// registered is emitted. Direction "Info" returns to hidRefUrl, and "Check" goes
				// to the check list. Any other or missing direction falls through to the final
				// call, which also opens the check list with the Code query value.
				if((Request.QueryString["direction"] != null) && (Request.QueryString["direction"]!= "") )
				{

					if(Request.QueryString["direction"].ToString() == "Info")
						ExeJavaScript("<script language=javascript>showMessage('修改发布信息成功！');location.href='"+ HttpUtility.JavaScriptStringEncode(hidRefUrl.Value) +"';</script>");
					else if(Request.QueryString["direction"].ToString() == "Check")
						ExeJavaScript("<script language=javascript>showMessage('修改发布信息成功！');location.href='../CheckMrg/CheckList.aspx?Code="+HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["Code"]))+"';</script>");
				}
                ExeJavaScript("<script language=javascript>showMessage('修改发布信息成功！');location.href='../CheckMrg/CheckList.aspx?Code=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["Code"])) + "';</script>");
			}
		}

		/// <summary>
		/// Returns the part after the last backslash, so "C:\docs\a.txt" gives "a.txt" and "a.txt"
		/// stays "a.txt". Forward slashes are not split, and an empty name returns empty.
		/// </summary>
		public string Split(string strFileName)
		{
			string[] arlist;
			string strSplit = "\\";
			
			char[] chrSplit = strSplit.ToCharArray();

			if(strFileName != "")
			{
				arlist = strFileName.Split(chrSplit);
				int intCount = arlist.Length;
				return arlist[intCount-1];
			}
			else
				return "";
		}

		/// <summary>
		/// Resets the main text fields and the focus flag. The start and creation dates become
		/// today, and the subject selector returns to the page's own subject. The txtLhj* boxes,
		/// drop-downs, title styles and sequence fields keep their values.
		/// </summary>
		private void BtnClear_Click(object sender, System.EventArgs e)
		{
			#region 清空控件的文本
			txtURL.Text = "";
			txtTITLE.Text = "";
			txtSubTITLE.Text = "";
			txtStartTIME.Text = "";
			txtSubjectIDs.SelectedValue = SubjectID.Value;
			txtSubjectIDs.SelectedText = SubjectName.Value;
			txtStartTIME.Text = System.DateTime.Now.ToShortDateString();
			txtSOURCE.Text = "";
			txtSerialNo.Text = "";
			txtMemo.Text = "";
			txtKEYWORDS.Text = "";
			txtFileNo.Text = "";
			txtEndTIME.Text = "";			
			txtCREATETIME.Text = System.DateTime.Now.ToShortDateString();
			txtContent.Text = "";

			check_FOCUS_FLAG.Checked = false;
			#endregion
		}

		/// <summary>
		/// Decodes the upload and copies it into a new Bitmap so that the source image can be
		/// disposed and drawn on. It draws the FlagImage file at the bottom-right with a 2-pixel
		/// margin. For example, an 800 by 600 image with a 100 by 40 mark places the mark at (698,
		/// 558).
		/// </summary>
		public byte[] WaterMark(string strFileName,HttpPostedFile File1)
		{

			string fileExt = Path.GetExtension(strFileName).ToUpper();
			string FileName = System.DateTime.Now.ToString("yyyyMMddhhmmss");
			System.Drawing.Image sourceFile = System.Drawing.Image.FromStream(File1.InputStream);
			System.Drawing.Imaging.ImageFormat sourceFormat = sourceFile.RawFormat;
			System.Drawing.Image image = new System.Drawing.Bitmap(sourceFile);
			sourceFile.Dispose();
			System.Drawing.Image TM = System.Drawing.Image.FromFile(Server.MapPath("..")+"\\upload\\"+ConfigurationSettings.AppSettings["FlagImage"].ToString());
			Graphics g =Graphics.FromImage(image);
			g.DrawImage(TM, new Rectangle(image.Width - TM.Width-2,image.Height-TM.Height-2,TM.Width,TM.Height),0,0, TM.Width , TM.Height,GraphicsUnit.Pixel) ;
			g.Dispose();
			TM.Dispose();

			// Builds a file name from a timestamp, a GUID without dashes and the original
			// extension, so two uploads in the same second still get different files. The image is
			// saved in its original raw format.
			string F_path = Server.MapPath("..")+"\\upload\\"+FileName+"_"+System.Guid.NewGuid().ToString("N")+"_new"+fileExt;
			image.Save(F_path, sourceFormat);
			image.Dispose();

			//将文件二进制流存放到数据库
			System.IO.FileStream FileS;//声明文件流
			int Length;//声明一个变量来存储读取文件的实际长度
			byte[] Photostream;
			// Reads the saved file back into memory so that the watermarked bytes are returned to
			// be stored with the attachment.
			FileS = new System.IO.FileStream(F_path, System.IO.FileMode.Open,System.IO.FileAccess.Read,System.IO.FileShare.Read);//初始化FileStream的实例
			Length = Convert.ToInt32(FileS.Length);//读取文件的实际长度存放到Length中
			Photostream = new byte[Length];//定义一个临时数据流
			FileS.Read(Photostream,0,Length);//调用Read函数来读取文件
			FileS.Close();
			return Photostream;
		}

		/// <summary>
		/// Asks Busi_CreateHtml for the table of HTML files linked to the content. BtnDelete_Click
		/// calls it while the content still exists.
		/// </summary>
		public System.Data.DataTable GetSubjectByContentID(int ContentID)
		{
			Busi_CreateHtml busCH = new Busi_CreateHtml();
			System.Data.DataTable dt = busCH.UpdateHtmlFile(ContentID);
			return dt;
		}

		/// <summary>
		/// Regenerates the listed HTML files and discards any exception, so a failure here does not
		/// change the delete outcome that is reported.
		/// </summary>
		public void UpdateSubjecHtmlFile(System.Data.DataTable dt)
		{
			try
			{
				Busi_CreateHtml busCH = new Busi_CreateHtml();
				busCH.UpdateHtmlFile(dt);
			}
			catch
			{
				
			}
		}


		/// <summary>
		/// 删除信息
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnDelete_Click(object sender, System.EventArgs e)
		{
			// Deletes through the content-subject business object, using the ContentID hidden
			// field.
			Busi_ContentSubject busContSubject = new Busi_ContentSubject();

			int ContentId = Convert.ToInt32(ContentID.Value);
			int result;
			// Captures the affected subjects before the delete, because they cannot be looked up
			// once the content is gone.
			System.Data.DataTable dt = GetSubjectByContentID(ContentId);
			result = busContSubject.DeleteContent(ContentId);
			
			// Regenerates the HTML only when the exact value "true" was set by SetHtmlBtnDisplay
			// or Edit_HtmlBtnDisplay.
			if(hidCreateHtmlFlag.Value == "true")
			{
				UpdateSubjecHtmlFile(dt);
			}

			if(result != 1)
				ExeJavaScript("<script language=javascript>showMessage('删除操作失败！');</script>");
			else
                ExeJavaScript("<script language=javascript>showMessage('删除信息完成！');GoBack('"+ HttpUtility.JavaScriptStringEncode(hidRefUrl.Value) +"');</script>");
		}

		private void BtnPastCheck_Click(object sender, System.EventArgs e)
		{
			// Marks the content as checked by setting Check_Status to 1 for this content and
			// subject. The department name is passed with it, and Convert.ToString turns a missing
			// session value into an empty string.
			DataCommon.DTOWeb_ContentSubject dtoContSubject = new DTOWeb_ContentSubject();
			dtoContSubject.ContentID = Convert.ToInt32(ContentID.Value);
			dtoContSubject.SubjectID = Convert.ToInt32(SubjectID.Value);
			dtoContSubject.Check_Status = 1;
			Busi_ContentSubject bussContSubject = new Busi_ContentSubject();

			int result;
			string deptNameCheck = Convert.ToString(Session["DeptName"]);
			result = bussContSubject.UpdateCheckStatus(dtoContSubject,deptNameCheck);
			if(result != 1)
				ExeJavaScript("<script language=javascript>showMessage('审批操作失败！');</script>");
			else
				ExeJavaScript("<script language=javascript>showMessage('审批通过！');location.href='../CheckMrg/CheckList.aspx?show_type=2';</script>");
		}

		private void BtnBackModify_Click(object sender, System.EventArgs e)
		{
			// Sets Audit_Status to 2 through UpdateBackStatus and returns to hidRefUrl on success.
			DataCommon.DTOWeb_ContentSubject dtoContSubject = new DTOWeb_ContentSubject();
			dtoContSubject.ContentID = Convert.ToInt32(ContentID.Value);
			dtoContSubject.SubjectID = Convert.ToInt32(SubjectID.Value);
			dtoContSubject.Audit_Status = 2;
			Busi_ContentSubject bussContSubject = new Busi_ContentSubject();
			int result = bussContSubject.UpdateBackStatus(dtoContSubject);
			if(result != 1)
				ExeJavaScript("<script language=javascript>showMessage('退回操作失败！');</script>");
			else
				ExeJavaScript("<script language=javascript>showMessage('退回修改完成！');location.href='"+ HttpUtility.JavaScriptStringEncode(hidRefUrl.Value) +"';</script>");
		}

		private void BtnPastAudit_Click(object sender, System.EventArgs e)
		{
			// Sets Audit_Status to 1 and stores the audit text typed into AuditContent, together
			// with the session department name.
			DataCommon.DTOWeb_ContentSubject dtoContSubject = new DTOWeb_ContentSubject();
			dtoContSubject.ContentID = Convert.ToInt32(ContentID.Value);
			dtoContSubject.SubjectID = Convert.ToInt32(SubjectID.Value);
			dtoContSubject.Audit_Status = 1;
			dtoContSubject.AuditContent = AuditContent.Text;

			Busi_ContentSubject bussContSubject = new Busi_ContentSubject();
			int result;
			string deptNameAudit = Convert.ToString(Session["DeptName"]);
			result = bussContSubject.UpdateAuditStatus(dtoContSubject,deptNameAudit);
			if(result != 1)
				ExeJavaScript("<script language=javascript>showMessage('审核操作失败！');</script>");
			else
				ExeJavaScript("<script language=javascript>showMessage('审核通过！');location.href='"+ HttpUtility.JavaScriptStringEncode(hidRefUrl.Value) +"';</script>");
		}

		private void BtnCancelPublish_Click(object sender, System.EventArgs e)
		{
			// Sets Check_Status to 2 through UpdateCancelPublish and returns to hidRefUrl on
			// success.
			DataCommon.DTOWeb_ContentSubject dtoContSubject = new DTOWeb_ContentSubject();
			dtoContSubject.ContentID = Convert.ToInt32(ContentID.Value);
			dtoContSubject.SubjectID = Convert.ToInt32(SubjectID.Value);
			dtoContSubject.Check_Status = 2;

			Busi_ContentSubject bussContSubject = new Busi_ContentSubject();
			int result = bussContSubject.UpdateCancelPublish(dtoContSubject);
			if(result != 1)
				ExeJavaScript("<script language=javascript>showMessage('取消发布操作失败！');</script>");
			else
				ExeJavaScript("<script language=javascript>showMessage('取消发布完成！');location.href='"+ HttpUtility.JavaScriptStringEncode(hidRefUrl.Value) +"';</script>");
		}

		/// <summary>
		/// Packs the title, name, place, address, contact and phone boxes into one row of a
		/// six-column table. It then serialises that table through a DataSet with namespace "LHJ".
		/// The table gets the default name Table1, so the XML is a NewDataSet root with a single
		/// Table1 element, and BindLhjContent reads the same shape back.
		/// </summary>
		private string GetLhjContent()
		{
			string strContent = string.Empty;
			DataTable dt = new DataTable();
			dt.Columns.Add("title");
			dt.Columns.Add("name");
			dt.Columns.Add("place");
			dt.Columns.Add("address");
			dt.Columns.Add("linkMan");
			dt.Columns.Add("tel");
			DataRow dr = dt.NewRow();
			dr["title"] = txtTITLE.Text;
			dr["name"] = txtSubTITLE.Text;
			
			
			dr["place"] = txtLhjPlace.Text;
			dr["address"] = txtLhjAddress.Text;
			dr["linkMan"] = txtLhjLinkMan.Text;
			dr["tel"] = txtLhjTel.Text;


			dt.Rows.Add(dr);
			DataSet ds = new DataSet();
			ds.Namespace = "LHJ";
			ds.Tables.Add(dt);
			strContent= ds.GetXml();

			return strContent;
		}

		/// <summary>
		/// Parses the stored body with DTDs ignored and no resolver. It then copies the first row's
		/// six columns into the text boxes. A body that is not XML, or that lacks one of the
		/// columns, throws, and GetContent reports that as a read failure.
		/// </summary>
		private string BindLhjContent(string xml)
		{
			StringReader stream = new StringReader(xml);
			DataSet ds = new DataSet();
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.DtdProcessing = DtdProcessing.Ignore;
			settings.XmlResolver = null;
			ds.ReadXml(XmlReader.Create(stream, settings));
			if(ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
			{
				DataRow dr = ds.Tables[0].Rows[0];
				txtTITLE.Text = dr["title"].ToString();
				txtSubTITLE.Text = dr["name"].ToString();
				txtLhjPlace.Text = dr["place"].ToString();
				txtLhjAddress.Text = dr["address"].ToString();
				txtLhjLinkMan.Text = dr["linkMan"].ToString();
				txtLhjTel.Text = dr["tel"].ToString();
			}
			// Returns the input unchanged, so the caller can show the raw XML.
			return xml;
		}


		#region 得到该页面应Insert或Update到数据库中的DTO
		/// <summary>
		/// 得到该页面应Insert或Update到数据库中的DTO
		/// </summary>
		/// <returns>该页面应Insert或Update到数据库中的DTO</returns>
		private DTOWeb_Content CreateContent()
		{
			// Collects every form value into a new DTO. Blank or unparsable dates, sequence
			// numbers or title sizes throw FormatException to the caller. txtContent is never read
			// here, because CONTENT is always rebuilt from the separate fields.
			DTOWeb_Content dtoContent = new DTOWeb_Content();

			// Uses the query string rather than the ContentID hidden field. When no ContentID is
			// given, contentID keeps the DTO's default, and the mode "2" save paths overwrite it
			// from the hidden field.
			if(Request.QueryString["ContentID"] != null && Request.QueryString["ContentID"] != "")
				dtoContent.contentID = int.Parse(Request.QueryString["ContentID"]);

			dtoContent.URL = txtURL.Text;

			dtoContent.UpdateTime = DateTime.Now;

			//标题字符控制
			string strTitle = txtTITLE.Text;
			// Cuts a long title to its first 50 characters. For example, a 60-character title is
			// stored as its first 50. The warning uses its own script key, so it still appears
			// alongside an "alert" block.
			if(strTitle.Length>50)
			{
				this.Page.RegisterClientScriptBlock("titleLength","<script language=javascript>showMessage('标题内容超过50个字符！系统将自动截取');</script>"); 
				dtoContent.TITLE=txtTITLE.Text.Substring(0,50);
			}
			else
				dtoContent.TITLE = txtTITLE.Text;

			dtoContent.SubTITLE = txtSubTITLE.Text;

			dtoContent.StartTIME = Convert.ToDateTime(txtStartTIME.Text);
			dtoContent.SOURCE = txtSOURCE.Text;
			dtoContent.SerialNo = txtSerialNo.Text;
			dtoContent.RecordType = ddl_RecordType.SelectedValue;
			dtoContent.OpenType = ddl_OpenType.SelectedValue;
			dtoContent.Memo = txtMemo.Text;
			dtoContent.KEYWORDS = txtKEYWORDS.Text;

			if(check_FOCUS_FLAG.Checked)
				dtoContent.FOCUS_FLAG = 1;
			else
				dtoContent.FOCUS_FLAG = 0;

			dtoContent.FileType = ddl_FileType.SelectedValue;
			dtoContent.FileNo = txtFileNo.Text;
			// A blank end date is stored as 2050-01-01, and any other value must parse as a date.
			dtoContent.EndTIME = txtEndTIME.Text == ""? Convert.ToDateTime("2050-01-01"):Convert.ToDateTime(txtEndTIME.Text);
			dtoContent.CREATETIME = Convert.ToDateTime(txtCREATETIME.Text);


			dtoContent.CONTENT = GetLhjContent();
           
			// Convert.ToInt32 turns a missing session value into 0, but a non-numeric one throws.
			dtoContent.PublishDeptID = Convert.ToInt32(Session["orgDn"]);
			dtoContent.PublishUserID = Convert.ToInt32(Session["ldapStr"]);
			dtoContent.PublishDeptName = Convert.ToString(Session["DeptName"]);

			dtoContent.MainTitleSize = Convert.ToInt32(this.main_title_size.SelectedItem.Value);
			dtoContent.MainTitleColor = this.mainTitleColor.Text;
			dtoContent.SubTitleSize = Convert.ToInt32(this.vice_title_size.SelectedItem.Value);
			dtoContent.SubTitleColor = this.viceTitleColor.Text;
			if(this.RadioButton1.Checked)
				dtoContent.LinkWithMainTitle = 0;
			else
				dtoContent.LinkWithMainTitle = 1;
			dtoContent.AuthorId = SelectChecker.SelectedValue;
			dtoContent.AuthorName = SelectChecker.SelectedText;
			dtoContent.extField = "";
			dtoContent.SEQUENCE = int.Parse(txtSEQUENCE.Text);
            // NEWSKIND is set only when an option is selected, so otherwise the DTO keeps its
            // default.
            if (this.ct_newskind.SelectedValue.ToString() != "")
                dtoContent.NEWSKIND = this.ct_newskind.SelectedValue.ToString();
			dtoContent.SEQUENCEDate = DateTime.Parse(txtSEQUENCEDate.Text);
			dtoContent.UIWebDate = DateTime.Parse(txtUIWebDate.Text);
			return dtoContent;
		}
		#endregion

		/// <summary>
		/// Opens SelectKey.aspx in a 600 by 600 pop-up and passes the current keywords, URL-encoded
		/// and then JavaScript-escaped, as the sql query value.
		/// </summary>
		private void ButKey_Click(object sender, System.EventArgs e)
		{
			//选择关键字
			string strTitle = txtKEYWORDS.Text;
			string strScript = "<script language ='javascript'>";
			strScript = strScript + "window.open('SelectKey.aspx?sql="+HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(strTitle))+"','newwindow','width=600,height=600')";
			strScript += "</script>";
			ExeJavaScript(strScript);
		}

		#region

		/// <summary>
		/// Builds the preview address from HtmlWebRootUrl, the subject's detailurl and code, and
		/// the content id. For example, root R, detailurl "d.aspx", code "005" and id 12 give
		/// "Rd.aspx?sj_dir=005&amp;ct_id=12". It returns an empty string when there is no row or
		/// detailurl is blank.
		/// </summary>
		private string GetViewUrl(string contentID)
		{
			DAOWeb_Content dao = new DAOWeb_Content();
			DataSet ds = dao.GetContentSubjectByID(contentID);
			if(ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
			{
				string detailUrl = ds.Tables[0].Rows[0]["detailurl"].ToString();
				string subDir = ds.Tables[0].Rows[0]["code"].ToString();
				if(detailUrl.Trim() == string.Empty)
				{
					return "";
				}
				else
				{
					return ConfigurationSettings.AppSettings["HtmlWebRootUrl"] + detailUrl
										+ "?sj_dir=" + subDir + "&ct_id=" + contentID;
				}
				
			}
			else
				return "";
		}
		#endregion

		/// <summary>
		/// Turns on the HTML publish and preview buttons and sets the regeneration flag only when
		/// the subject has at least one sub-subject under "news". It never turns them off.
		/// </summary>
		private void SetHtmlBtnDisplay(string id)
		{
			DAOWeb_Subject dao = new DAOWeb_Subject();
			DataSet ds = dao.GetAllSubSubject("news",id);
			if(ds.Tables[0].Rows.Count > 0)
			{
				this.BtnAddToHtml.Visible = true;
				this.btnAddBrows.Visible = true;
				this.hidCreateHtmlFlag.Value = "true";
			}
		}

		/// <summary>
		/// The edit-mode counterpart: it shows BtnNextAdd instead of BtnAddToHtml, under the same
		/// sub-subject test.
		/// </summary>
		private void Edit_HtmlBtnDisplay(string id)
		{
			DAOWeb_Subject dao = new DAOWeb_Subject();
			DataSet ds = dao.GetAllSubSubject("news",id);
			if(ds.Tables[0].Rows.Count > 0)
			{
				this.BtnNextAdd.Visible = true;
				this.btnAddBrows.Visible = true;
				this.hidCreateHtmlFlag.Value = "true";
			}
		}


		/// <summary>
		/// Gathers the posted files in the same way as FileUploadControl, then inserts the content
		/// with the selected subjects and returns the business layer's result. No HTML is generated
		/// here.
		/// </summary>
		private int AddContent(DataCommon.DTOWeb_Content dtoContent)
		{
			ArrayList pubattach = new ArrayList();
			#region 文件上传
			if(MultiFileUpload1.Files.Count > 0)
			{
				for(int i = 0 ; i < MultiFileUpload1.Files.Count ; i++ )
				{
					DataCommon.DTOWeb_Pubattach dtoPubattach = new DataCommon.DTOWeb_Pubattach();
					dtoPubattach.TABLENAME = "Content";
					dtoPubattach.FILENAME = Split(MultiFileUpload1.Files[i].FileName);
					dtoPubattach.CONTENTTYPE = MultiFileUpload1.Files[i].ContentType;
					dtoPubattach.UPLOADTIME = System.DateTime.Now;
					dtoPubattach.CONTENTSIZE = MultiFileUpload1.Files[i].ContentLength;
					if(Need_WaterMark.Value == "1")
					{
						if(dtoPubattach.CONTENTTYPE == "image/jpg" || dtoPubattach.CONTENTTYPE == "image/jpeg"|| dtoPubattach.CONTENTTYPE == "image/png" ||
							dtoPubattach.CONTENTTYPE ==  "image/pjpeg" ||dtoPubattach.CONTENTTYPE ==  "image/gif" ||dtoPubattach.CONTENTTYPE ==  "image/bmp" ||
							dtoPubattach.CONTENTTYPE ==  "image/x-png")
						{
							dtoPubattach.BINARY = WaterMark(MultiFileUpload1.Files[i].FileName,MultiFileUpload1.Files[i].PostedFile);
						}
						else
						{
							Stream StreamObject;
							StreamObject = MultiFileUpload1.Files[i].PostedFile.InputStream;
							int iFileSize;
							iFileSize = MultiFileUpload1.Files[i].PostedFile.ContentLength;
							byte[] pPhotoStream = new Byte[iFileSize];
							StreamObject.Read(pPhotoStream,0,iFileSize);
							dtoPubattach.BINARY = pPhotoStream;
						}
					}
					else
					{
						Stream StreamObject;
						StreamObject = MultiFileUpload1.Files[i].PostedFile.InputStream;
						int iFileSize;
						iFileSize = MultiFileUpload1.Files[i].PostedFile.ContentLength;
						byte[] pPhotoStream = new Byte[iFileSize];
						StreamObject.Read(pPhotoStream,0,iFileSize);
					    dtoPubattach.BINARY = pPhotoStream;
					}
					pubattach.Add(dtoPubattach);
				}
			}
			#endregion


			int result = BusContent.InsertContent(dtoContent ,txtSubjectIDs.SelectedValue,pubattach);
			return result;
		}

		/// <summary>
		/// Collects the ticked attachments for deletion and the new uploads, then updates the
		/// content. Unlike BtnNextAdd_Click, it neither regenerates HTML nor updates the HTML
		/// creation date.
		/// </summary>
		private int UpdateContent(DataCommon.DTOWeb_Content dtoContent)
		{
			ArrayList attachmentDel = new ArrayList();
			#region 获取删除文件ID
			for(int i = 0 ; i < rpList.Items.Count ; i++ )
			{
				CheckBox del = (CheckBox)(rpList.Items[i].FindControl("del"));
				if(del.Checked)
				{
					DTOWeb_Pubattach dto = new DTOWeb_Pubattach();
					HtmlInputHidden attachmentID = (HtmlInputHidden)(rpList.Items[i].FindControl("pubattachID"));
					dto.pubattachID = Convert.ToInt32(attachmentID.Value);
					attachmentDel.Add(dto);
				}
			}
			#endregion

			ArrayList pubattach = new ArrayList();
			#region 文件上传
			if(MultiFileUpload1.Files.Count > 0)
			{
				for(int i = 0 ; i < MultiFileUpload1.Files.Count ; i++ )
				{
					DTOWeb_Pubattach dtoPubattach = new DTOWeb_Pubattach();
					dtoPubattach.TABLENAME = "Content";
					dtoPubattach.FILENAME = Split(MultiFileUpload1.Files[i].FileName);
					dtoPubattach.CONTENTTYPE = MultiFileUpload1.Files[i].ContentType;
					dtoPubattach.UPLOADTIME = System.DateTime.Now;
					dtoPubattach.CONTENTSIZE = MultiFileUpload1.Files[i].ContentLength;
					if(Need_WaterMark.Value == "1")
					{
						if(dtoPubattach.CONTENTTYPE == "image/jpg" || dtoPubattach.CONTENTTYPE == "image/jpeg"|| dtoPubattach.CONTENTTYPE == "image/png" ||
							dtoPubattach.CONTENTTYPE ==  "image/pjpeg" ||dtoPubattach.CONTENTTYPE ==  "image/gif" ||dtoPubattach.CONTENTTYPE ==  "image/bmp" ||
							dtoPubattach.CONTENTTYPE ==  "image/x-png")
						{
							dtoPubattach.BINARY = WaterMark(MultiFileUpload1.Files[i].FileName,MultiFileUpload1.Files[i].PostedFile);
						}
						else
						{
							Stream StreamObject;
							StreamObject = MultiFileUpload1.Files[i].PostedFile.InputStream;
							int iFileSize;
							iFileSize = MultiFileUpload1.Files[i].PostedFile.ContentLength;
							byte[] pPhotoStream = new Byte[iFileSize];
							StreamObject.Read(pPhotoStream,0,iFileSize);
							dtoPubattach.BINARY = pPhotoStream;
						}
					}
					else
					{
						Stream StreamObject;
						StreamObject = MultiFileUpload1.Files[i].PostedFile.InputStream;
						int iFileSize;
						iFileSize = MultiFileUpload1.Files[i].PostedFile.ContentLength;
						byte[] pPhotoStream = new Byte[iFileSize];
						StreamObject.Read(pPhotoStream,0,iFileSize);
						dtoPubattach.BINARY = pPhotoStream;
					}
					pubattach.Add(dtoPubattach);
				}
			}
			#endregion
			// 更新数据库并生成相应静态页面
			int result = BusContent.UpdateContent(dtoContent,txtSubjectIDs.SelectedValue,pubattach,attachmentDel);
			return result;
		}

		/// <summary>
		/// Saves the content and then opens a preview. Mode "1" inserts, and mode "2" updates using
		/// the ContentID hidden field. Any other mode does nothing after the upload check.
		/// </summary>
		private void btnAddBrows_Click(object sender, System.EventArgs e)
		{
			if(!CheckUploadFile())
				return;
			#region 发布信息并预览
			if(SHOW_TYPE.Value == "1")
			{
				DataCommon.DTOWeb_Content dtoContent = CreateContent();
				dtoContent.INSERTTIME = System.DateTime.Now;
				int result = AddContent(dtoContent);
				if(result != 1)
					ExeJavaScript("<script language=javascript>showMessage('发布信息失败！');</script>");
				else
				{
					// openView is called even with an empty address; only the message tells the
					// user that no preview is possible. Mode "1" then navigates to
					// InfoList_xhlhj.aspx.
					string szUrl =  GetViewUrl(dtoContent.contentID.ToString());
					string strScript = "<script language ='javascript'>";
					if(szUrl == "")
					{
						strScript = strScript + "showMessage('发布信息成功！详细预览地址为空或者格式错误不能预览');openView('"+HttpUtility.JavaScriptStringEncode(szUrl)+"');";
					}
					else
						strScript = strScript + "showMessage('发布信息成功！');openView('"+HttpUtility.JavaScriptStringEncode(szUrl)+"');";
                    strScript += "location.href='InfoList_xhlhj.aspx?Subject_ID=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(SubjectID.Value)) + "&Subject_Name=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(SubjectName.Value)) + "';</script>";
					ExeJavaScript(strScript);
				}
			}
			#endregion

			#region 修改信息并预览
			if(SHOW_TYPE.Value == "2")
			{
				DataCommon.DTOWeb_Content dtoContent = new DataCommon.DTOWeb_Content();
				dtoContent = CreateContent();
				dtoContent.contentID = Convert.ToInt32(ContentID.Value);
				int result = UpdateContent(dtoContent);
				if(result != 1)
					ExeJavaScript("<script language=javascript>showMessage('修改发布信息失败！');</script>");
				else
				{
					// A successful mode "2" update emits a script only when direction is "Info" or
					// "Check". Otherwise no message or navigation follows.
					if((Request.QueryString["direction"] != null) && (Request.QueryString["direction"]!= "") )
					{
						if(Request.QueryString["direction"].ToString() == "Info")
						{
							string szUrl =  GetViewUrl(dtoContent.contentID.ToString());
							string strScript = "<script language ='javascript'>";
							if(szUrl == "")
							{
								strScript = strScript + "showMessage('修改信息成功！详细预览地址为空或者格式错误不能预览');openView('"+HttpUtility.JavaScriptStringEncode(szUrl)+"');";
							}
							else
								strScript = strScript + "showMessage('修改信息成功！');openView('"+HttpUtility.JavaScriptStringEncode(szUrl)+"');";
							strScript = strScript + "location.href='"+ HttpUtility.JavaScriptStringEncode(hidRefUrl.Value) +"';</script>";
							ExeJavaScript(strScript);
						}
						else if(Request.QueryString["direction"].ToString() == "Check")
						{
							string szUrl =  GetViewUrl(dtoContent.contentID.ToString());
							string strScript = "<script language ='javascript'>";
							if(szUrl == "")
							{
								strScript = strScript + "showMessage('修改信息成功！详细预览地址为空或者格式错误不能预览');openView('"+HttpUtility.JavaScriptStringEncode(szUrl)+"');";
							}
							else
								strScript = strScript + "showMessage('修改信息成功！');openView('"+HttpUtility.JavaScriptStringEncode(szUrl)+"');";
							strScript = strScript + "location.href='../CheckMrg/CheckList.aspx?Code="+HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["Code"]))+"';</script>";
							ExeJavaScript(strScript);
						}
					}
				}
			}
			#endregion
		}

		/// <summary>
		/// Saves without a preview. A successful insert in mode "1" registers no script. A
		/// successful update in mode "2" only navigates, and only when direction is "Info" or
		/// "Check".
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if(!CheckUploadFile())
				return;
			#region 发布信息
			if(SHOW_TYPE.Value == "1")
			{
				//添加信息
				DataCommon.DTOWeb_Content dtoContent = CreateContent();
				dtoContent.INSERTTIME = System.DateTime.Now;
				
				int result = AddContent(dtoContent);
				if(result != 1)
					ExeJavaScript("<script language=javascript>showMessage('发布信息失败！');</script>");
			}
			#endregion

			#region 修改信息
			if(SHOW_TYPE.Value == "2")
			{
				DataCommon.DTOWeb_Content dtoContent = new DataCommon.DTOWeb_Content();
				dtoContent = CreateContent();
				dtoContent.contentID = Convert.ToInt32(ContentID.Value);
				int result = UpdateContent(dtoContent);
				if(result != 1)
					ExeJavaScript("<script language=javascript>showMessage('修改发布信息失败！');</script>");
				else
				{
					if((Request.QueryString["direction"] != null) && (Request.QueryString["direction"]!= "") )
					{
						if(Request.QueryString["direction"].ToString() == "Info")
						{
							string strScript = "<script language ='javascript'>";
							strScript = strScript + "location.href='"+ HttpUtility.JavaScriptStringEncode(hidRefUrl.Value) +"';</script>";
							ExeJavaScript(strScript);
						}
						else if(Request.QueryString["direction"].ToString() == "Check")
						{
							string strScript = "<script language ='javascript'>";
							strScript = strScript + "location.href='../CheckMrg/CheckList.aspx?Code="+HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["Code"]))+"';</script>";
							ExeJavaScript(strScript);
						}
					}
				}
			}
			#endregion
		}
	}
}
