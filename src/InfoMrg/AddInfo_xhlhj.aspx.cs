/*
 * Runs an ASP.NET Web Forms admin page that adds, edits, views, audits and publishes one content
 * item, with file attachments, within a subject. On the first request, Page_Load copies
 * query-string values into hidden inputs (mode in SHOW_TYPE, SubjectID, ContentID).
 * ShowFunctionButton then reveals the buttons for that mode, and InitControls fills the form from
 * the subject, content and attachment records. On postback, each button handler builds a
 * DTOWeb_Content with CreateContent and gathers uploads into DTOWeb_Pubattach lists. It calls the
 * Busi_Content or Busi_ContentSubject layer, and may regenerate static HTML. Results reach the
 * browser as registered script blocks that call showMessage and usually redirect.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Configuration;
using System.IO;

using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataBase;
using Common;
using DataCommon;
using DataAccess;

namespace Admin.InfoMrg
{
	/// <summary>
	/// AddInfo 的摘要说明。
	/// </summary>
	public class AddInfo_xhlhj : ParentPage
	{
		/// <summary>
		/// Server controls declared in the page markup; ASP.NET binds these protected fields to the
		/// controls with matching IDs, so renaming a field needs the same change to the control ID
		/// in the markup.
		/// </summary>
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
		/// <summary>
		/// Subject selector whose SelectedValue holds a comma-joined list of subject IDs and
		/// SelectedText the matching names; that ID string is passed as the subject list to
		/// InsertContent and UpdateContent.
		/// </summary>
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton txtSubjectIDs;
		protected System.Web.UI.WebControls.TextBox txtContent;
		protected System.Web.UI.WebControls.TextBox txtFileNo;
		/// <summary>
		/// Current subject ID, kept in a hidden input so postback handlers can read it; set to "1"
		/// on first load when the query string has no Subject_ID.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden SubjectID;		
		protected System.Web.UI.WebControls.DropDownList ddl_OpenType;
		protected System.Web.UI.WebControls.DropDownList ddl_FileType;
		protected System.Web.UI.WebControls.DropDownList ddl_RecordType;
		protected System.Web.UI.WebControls.CheckBox check_FOCUS_FLAG;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SubjectName;
		protected Beyondbit.CService.WebControls.UploadControl.MultiFileUpload MultiFileUpload1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Code;
		protected System.Web.UI.WebControls.Button BtnAdd;
		/// <summary>
		/// Page mode code from the query string's type value; both ShowFunctionButton and
		/// InitControls branch on it, and btnSave_Click and btnAddBrows_Click read it again on
		/// postback to choose insert or update.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden SHOW_TYPE;
		/// <summary>
		/// Return address taken from the InfoListUrlReferrer session value; the delete, send-back,
		/// audit, cancel-publish and Info-direction handlers redirect to it.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidRefUrl;
		
		protected System.Web.UI.WebControls.Button BtnClear;
		protected System.Web.UI.WebControls.CheckBox chkBreviary;
		protected System.Web.UI.WebControls.Button BtnNextAdd;
		protected System.Web.UI.HtmlControls.HtmlTable publicInfo;
		/// <summary>
		/// ID of the content being edited, or "0" when none was given; handlers parse it with
		/// Convert.ToInt32, so it must stay numeric.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden ContentID;
		/// <summary>
		/// Copied from the subject's NEED_WATERMARK by GetSubject; "1" sends image uploads through
		/// WaterMark in FileUploadControl and UpdateContent.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden Need_WaterMark;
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
		protected System.Web.UI.WebControls.TextBox txtPhoto;
		protected System.Web.UI.WebControls.TextBox txtSEQUENCE;
        protected System.Web.UI.WebControls.DropDownList main_title_size;
        protected System.Web.UI.WebControls.TextBox mainTitleColor;
        protected System.Web.UI.WebControls.DropDownList vice_title_size;
        protected System.Web.UI.WebControls.TextBox viceTitleColor;
		protected System.Web.UI.WebControls.RadioButton RadioButton1;
		protected System.Web.UI.WebControls.RadioButton Radiobutton2;
		/// <summary>
		/// Set only from the query string during the first request and not persisted, so it is
		/// empty on postbacks.
		/// </summary>
		public string Status;
		/// <summary>
		/// Backing field for BusContent, created on first access and reused for the rest of the
		/// request.
		/// </summary>
		private Busi_Content _busContent = null;		
		protected System.Web.UI.HtmlControls.HtmlTable Table1;
        protected System.Web.UI.WebControls.RadioButtonList ct_newskind;
		protected System.Web.UI.WebControls.TextBox tbAuthor;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton SelectChecker;
		protected System.Web.UI.WebControls.RegularExpressionValidator urlValidator;
		protected System.Web.UI.WebControls.Button btnAddBrows;
		/// <summary>
		/// Compared, after trimming and lowercasing, with "true" in BtnNextAdd_Click to decide
		/// whether the HTML time is updated and the HTML file regenerated.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hiUpdateHtml;
		protected System.Web.UI.WebControls.TextBox txtUIWebDate;
		protected System.Web.UI.WebControls.TextBox txtSEQUENCEDate;
		protected System.Web.UI.WebControls.TextBox txtHtmlCreateTime;
		protected System.Web.UI.WebControls.Button btnSave;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Hidden1;
		/// <summary>
		/// Set to "true" by SetHtmlBtnDisplay or Edit_HtmlBtnDisplay when the subject has news
		/// sub-subjects; BtnDelete_Click then rebuilds the affected HTML pages after deleting.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidCreateHtmlFlag;
		/// <summary>
		/// Thumbnail size list whose values must be "width,height" integers; the BusContent getter
		/// splits them on the comma.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Literal Literal1;
		private string _UserID;
		/// <summary>
		/// 内容操作类的实例,在第一次访问的时候设定其缩略图的大小
		/// </summary>
		public Busi_Content BusContent 
		{
			
			// Reapplies the thumbnail flag and size on every access, not only at creation, so the
			// current checkbox and dropdown state is used. Example: a value of "120,90" gives
			// Width 120 and Height 90. A value without a comma throws IndexOutOfRangeException at
			// the [1] index, and non-numeric parts throw FormatException.
			get
			{
				if (_busContent == null)
					_busContent = new Busi_Content();
				//将页面设置的值放到Busi_Content中去
				_busContent.UploadHelp.IsThumbnail = this.chkBreviary.Checked;
				_busContent.UploadHelp.SmallThumbnail.Width = int.Parse(DropDownList1.SelectedValue.Split(',')[0]);
				_busContent.UploadHelp.SmallThumbnail.Height = int.Parse(DropDownList1.SelectedValue.Split(',')[1]);
				return _busContent;
			}
		}
		
		/// <summary>
		/// Wraps the base page's Skin value; Page_Load uses it to build the image path for the
		/// upload control's delete icon.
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
		/// <summary>
		/// 当前的用户名
		/// </summary>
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
		private string _DeptID;

		/// <summary>
		/// 部门id
		/// </summary>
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



		/// <summary>
		/// Returns true when no file is uploaded. Otherwise it checks every file in order and stops
		/// at the first failure, registering a startup message and returning false. A file passes
		/// when its lowercased extension, including the dot, exactly equals one comma-separated
		/// allowExtensions entry and its byte length is at most MaxSize. Entries are not trimmed,
		/// so ".jpg,.pdf" matches "photo.JPG", but ". jpg" never matches.
		/// </summary>
		private bool CheckUploadFile()
		{                        
			bool retValue = false;  
			if(MultiFileUpload1.Files.Count > 0)
			{
               string expan = ConfigurationSettings.AppSettings["allowExtensions"];
			   for(int i=0;i<MultiFileUpload1.Files.Count;i++)
			   {
				   bool isAllow = false;
				   string filename = System.IO.Path.GetExtension(MultiFileUpload1.Files[i].FileName).ToLower();	
				   // When allowExtensions is empty, isAllow stays false, so every upload is
				   // rejected with the format message.
				   if(expan!="")
				   {
					   string []atta = expan.Split(',');
					   for(int j=0;j<atta.Length;j++) 
					   {
						   if(atta[j]==filename)
							   isAllow = true;
					   }
					   
				   }
				   if(!isAllow) 
				   {

					   retValue = false;
					   // Returns right away, so files after the first rejected one are not
					   // examined.
					   this.Page.RegisterStartupScript("","<script   language=JavaScript>showMessage('附件格式不准确!请重新上传附件');</script>");  
					   return retValue;
				   }				   
				   // Read and parsed for each file; int.Parse throws if the setting is absent or
				   // not a number. ContentLength is in bytes, so a setting of 2097152 admits files
				   // up to 2 MB.
				   string maxSize = ConfigurationSettings.AppSettings["MaxSize"];
				   if(MultiFileUpload1.Files[i].ContentLength > int.Parse(maxSize)) 
				   {
					   retValue = false;
					   this.Page.RegisterStartupScript("","<script   language=JavaScript>showMessage('附件大小超出限制!请重新上传附件');</script>");  
					   return retValue;
				   }
				   // Reached only after both checks pass, so the result becomes true once any file
				   // passes and no later file fails.
				   if(isAllow)
					   retValue = true;

			   }
			}
			else
				retValue = true;
			return retValue;
		}


		/// <summary>
		/// 初始化页面上脚本事件,方便开发,获取脚本进行测试
		/// </summary>
		private void InitJavaScriptEvent()
		{
			// Prefixing "return" makes the postback depend on the client function's result: if it
			// returns false, the browser does not submit the click.
			BtnAdd.Attributes["onClick"] = "javascript:return SaveContent();";
			BtnNextAdd.Attributes["onClick"]="javascript:return IsUpdateHtml();";
			BtnAddToHtml.Attributes.Add("onclick","javascript:return SaveContent();");
			btnAddBrows.Attributes.Add("onclick","javascript:return SaveContent();");
            // Clicking either title-colour box opens a colour-picker dialog, passing the text box
            // itself so the chosen value can be written back.
            mainTitleColor.Attributes.Add("onclick", "ShowDialog('selcolor.htm', 280, 250, true,this)");
            viceTitleColor.Attributes.Add("onclick", "ShowDialog('selcolor.htm', 280, 250, true,this)");

			btnSave.Attributes["onClick"] = "javascript:return SaveContent();";
		}
		#region Page_Load
		/// <summary>
		/// Client handlers are attached on every request before the IsPostBack check. The icon URL
		/// at the end is also set on every request, so both survive postbacks.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			//页面操作按钮上的脚本初始化
			InitJavaScriptEvent();
			// Query-string values are read only once; on postbacks the page relies on the hidden
			// inputs and view state to carry them.
			if (!IsPostBack)
			{
				//返回路径初始化
				if (this.ViewState["retPath"] == null || this.ViewState["retPath"].ToString().Trim() == "")
					this.ViewState["retPath"] = (Request.QueryString["retPath"] != null && !(Request.QueryString["retPath"].ToString().Trim() == "")) ? Request.QueryString["retPath"].ToString() : "#";	
				if(Session["InfoListUrlReferrer"] != null && Session["InfoListUrlReferrer"].ToString() != string.Empty)
					this.hidRefUrl.Value = Session["InfoListUrlReferrer"].ToString();	
				// A non-empty session value replaces the keywords box text on first load.
				if(Session["result"] != null && Session["result"].ToString() != "")
				{
					string re = Session["result"].ToString();
					this.txtKEYWORDS.Text = re;
				}
			
				// Only "0" shows and "1" hides the two approval buttons; any other value leaves
				// their markup visibility unchanged.
				if (Request.QueryString["Status"] != null && Request.QueryString["Status"] != "")
				{
					Status = Request.QueryString["Status"].ToString();
					if (Status == "0")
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
				//如果是管理员则可以进行栏目选定，否则不能进行栏目选定
                if (Session["orgDn"].ToString() == "1" || Session["orgDn"].ToString() == "40")
				{
                    this.txtSubjectIDs.Enabled = true;
					this.SelectChecker.Enabled = true;
				}

				if (Request.QueryString["type"] == null)
					SHOW_TYPE.Value = "1"; //添加:1;编辑:2;浏览:3;审核:4;
				else
					SHOW_TYPE.Value = Request.QueryString["type"].ToString(); 					
			
				if ((Request.QueryString["Subject_ID"] != null) && (Request.QueryString["Subject_ID"] != ""))
					SubjectID.Value = Request.QueryString["Subject_ID"].ToString();
				else
					SubjectID.Value = "1";					
				if ((Request.QueryString["Subject_Name"] != null) && (Request.QueryString["Subject_Name"] != ""))
					SubjectName.Value = Request.QueryString["Subject_Name"].ToString();
				// "0" marks a new item; GetContent then finds no row and leaves the form as
				// initialised.
				if ((Request.QueryString["ContentID"] != null) && (Request.QueryString["ContentID"] != ""))
					ContentID.Value = Request.QueryString["ContentID"].ToString();	
				else
					ContentID.Value = "0";	
				// Replaces the text of Literal1 when LhjType equals "1"; otherwise the markup text
				// stays.
				if ((Request.QueryString["LhjType"] != null) && (Request.QueryString["LhjType"] != "") && Request.QueryString["LhjType"] == "1")
					Literal1.Text = "花名";

				// Must run after SHOW_TYPE and SubjectID are set, because both methods branch on
				// them. InitControls runs second, so a GetContent failure can still hide buttons
				// that ShowFunctionButton has just shown.
				ShowFunctionButton();
				InitControls();
			}

			MultiFileUpload1.ImageUrl = "../"+SkinPath+"/images/delete.gif";  
		}	
		#endregion
		/// <summary>
		/// Only ever sets Visible to true, so every control not named for a mode keeps its markup
		/// visibility. Modes 4 and 7 show the same controls, as do 5 and 8, and any other value
		/// adds nothing.
		/// </summary>
		public void ShowFunctionButton()
		{
			if (SHOW_TYPE.Value == "1")
			{
				BtnAdd.Visible = true;
				BtnClear.Visible = true;
				// In add mode the HTML-generating buttons appear only when the subject has news
				// sub-subjects.
				SetHtmlBtnDisplay(SubjectID.Value);
			}
			else if (SHOW_TYPE.Value == "2")
			{
				btnSave.Visible = true;
				pubattach.Visible = true;
				BtnDelete.Visible = true;
				Edit_HtmlBtnDisplay(SubjectID.Value);
			}
			else if (SHOW_TYPE.Value == "3")
			{
				pubattach.Visible = true;
			}
			else if (SHOW_TYPE.Value == "4")
			{
				BtnNextAdd.Visible = true;
				pubattach.Visible = true;
				BtnBackModify.Visible = true;
				BtnDelete.Visible = true;
				ContentTable.Visible = true;
			} 
			else if (SHOW_TYPE.Value == "5")
			{
				BtnNextAdd.Visible = true;
				pubattach.Visible = true;
				BtnDelete.Visible = true;
				BtnCancelPublish.Visible = true;
			} 
			else if (SHOW_TYPE.Value == "6")
			{
				BtnNextAdd.Visible = true;
				pubattach.Visible = true;
			} 
			else if (SHOW_TYPE.Value == "7")
			{
				BtnNextAdd.Visible = true;
				pubattach.Visible = true;
				BtnBackModify.Visible = true;
				BtnDelete.Visible = true;
				ContentTable.Visible = true;
			}
			else if (SHOW_TYPE.Value == "8")
			{
				BtnNextAdd.Visible = true;
				pubattach.Visible = true;
				BtnDelete.Visible = true;
				BtnCancelPublish.Visible = true;
			}
		}
		/// <summary>
		/// Fills the three lists with items whose value equals their text. It runs once, on the
		/// first request; DropDownList items then persist through view state, and a second call
		/// would duplicate them. It must run before GetContent, which selects stored values with
		/// FindByValue.
		/// </summary>
		public void BindDDL()
		{	
			ddl_FileType.Items.Add(new ListItem("纸质", "纸质"));
			ddl_FileType.Items.Add(new ListItem("胶卷", "胶卷"));
			ddl_FileType.Items.Add(new ListItem("磁带", "磁带"));
			ddl_FileType.Items.Add(new ListItem("磁盘", "磁盘"));
			ddl_FileType.Items.Add(new ListItem("光盘", "光盘"));
			ddl_FileType.Items.Add(new ListItem("其他", "其他"));
			ddl_OpenType.Items.Add(new ListItem("主动公开", "主动公开"));
			ddl_OpenType.Items.Add(new ListItem("依申请公开", "依申请公开"));
			ddl_RecordType.Items.Add(new ListItem("文本", "文本"));
			ddl_RecordType.Items.Add(new ListItem("图表", "图表"));
			ddl_RecordType.Items.Add(new ListItem("照片", "照片"));
			ddl_RecordType.Items.Add(new ListItem("影像", "影像"));
			ddl_RecordType.Items.Add(new ListItem("其他", "其他"));
		}
		/// <summary>
		/// Expects a non-null DataSet and is true only when its first table has at least one row.
		/// </summary>
		private bool CheckDataSet(DataSet ds)
		{
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Loads the HTML creation time for the current content and subject pair into
        /// txtHtmlCreateTime. With no row the box keeps its text, and a null column clears it.
        /// int.Parse throws if either hidden value is not numeric.
        /// </summary>
        public void GetContentSubject()
        {
            DAOWeb_ContentSubject dao = new DAOWeb_ContentSubject();
           DataSet ds= dao.GetAllRecordsByCtIDAndSbjID(int.Parse(ContentID.Value), int.Parse(SubjectID.Value));
		   if(CheckDataSet(ds))
		   {
		   if(!ds.Tables[0].Rows[0].IsNull("htmlCreateTime"))
		   {
		   this.txtHtmlCreateTime.Text =ds.Tables[0].Rows[0]["htmlCreateTime"].ToString();
		   }
		   else
		   {
		   this.txtHtmlCreateTime.Text="";
		   }

		   }
        }
		//获取
		public void GetSubject()
		{
			DAOWeb_Subject subdao = new DAOWeb_Subject();	
			int i_subject = Convert.ToInt32(this.SubjectID.Value);
			DataSet ds = subdao.GetTheSubject(i_subject);				
			// Assumes a non-null result has at least one table, because Tables[0] is read
			// directly.
			if(ds != null && ds.Tables[0].Rows.Count > 0)
			{
				DTOWeb_Subject sdto = new DTOWeb_Subject(ds.Tables[0].Rows[0]);	
				string pubFlag=ConfigurationSettings.AppSettings["PublicInfoFlag"].ToString();//取出配置文件里跟 栏目的信息公开目录下的CODE相同的值

				// Shows the public-information table only when the subject CODE is strictly longer
				// than PublicInfoFlag and starts with it. Example: flag "001" with CODE "001002"
				// shows it, while CODE "001" itself hides it because the lengths are equal.
				if(sdto.CODE.Length>pubFlag.Length && sdto.CODE.Substring(0,pubFlag.Length).Equals(pubFlag))//取出栏目的节点跟pubFlag相比较
					publicInfo.Visible = true;
				else
					publicInfo.Visible = false;

				this.SubjectName.Value = sdto.NAME;	
				// Stored as text so FileUploadControl and UpdateContent can compare it with "1" on
				// later postbacks.
				this.Need_WaterMark.Value = sdto.NEED_WATERMARK.ToString();
			}
		}
		/// <summary>
		/// 获取内容
		/// </summary>
		public void GetContent()
		{ 		
			// Any exception while loading, such as an out-of-range title size, hides the save
			// buttons and shows a read-failure message instead of ending the request.
			try
			{
				DAOWeb_Content contdao = new DAOWeb_Content();
				int i_content = Convert.ToInt32(this.ContentID.Value);
				DataSet ds = contdao.GetContentBycontentID(i_content);			
				if(ds != null && ds.Tables[0].Rows.Count > 0)
				{
					DTOWeb_Content dto = new DTOWeb_Content(ds.Tables[0].Rows[0]);
					this.ContentID.Value = dto.contentID.ToString();
					this.txtContent.Text = dto.CONTENT;
					// The creation time keeps its full date-time text, while the other dates below
					// are cut to short date strings.
					this.txtCREATETIME.Text = dto.CREATETIME.ToString();
					this.txtEndTIME.Text = dto.EndTIME.ToShortDateString();
					this.txtFileNo.Text = dto.FileNo;
					this.txtKEYWORDS.Text = dto.KEYWORDS;
					this.txtMemo.Text = dto.Memo;
					// Stored values not among BindDDL's items are ignored, leaving the list's
					// default selection.
					if(this.ddl_OpenType.Items.FindByValue(dto.OpenType) != null)
						this.ddl_OpenType.Items.FindByValue(dto.OpenType).Selected = true;
					if(this.ddl_FileType.Items.FindByValue(dto.FileType) != null)
						this.ddl_FileType.Items.FindByValue(dto.FileType).Selected = true;
					if(this.ddl_RecordType.Items.FindByValue(dto.RecordType) != null)
						this.ddl_RecordType.Items.FindByValue(dto.RecordType).Selected = true;
					this.txtSerialNo.Text = dto.SerialNo;
					this.txtSOURCE.Text = dto.SOURCE;
					this.txtStartTIME.Text = dto.StartTIME.ToShortDateString();
					this.txtSubTITLE.Text = dto.SubTITLE;
					this.txtTITLE.Text = dto.TITLE;
					this.txtURL.Text = dto.URL;
					this.txtSEQUENCE.Text=dto.SEQUENCE.ToString();
					if (dto.FOCUS_FLAG == 1)
						this.check_FOCUS_FLAG.Checked = true;
					else
						this.check_FOCUS_FLAG.Checked = false;
					// Sizes are stored 1-based: MainTitleSize 3 selects the third item. A value of
					// 0 or more than the item count throws ArgumentOutOfRangeException, which the
					// catch below handles.
					this.main_title_size.Items[dto.MainTitleSize-1].Selected=true;
					this.mainTitleColor.Text=dto.MainTitleColor;
					this.vice_title_size.Items[dto.SubTitleSize-1].Selected=true;
					this.viceTitleColor.Text=dto.SubTitleColor;
					this.txtSEQUENCEDate.Text=dto.SEQUENCEDate.ToShortDateString();
					this.txtUIWebDate.Text=dto.UIWebDate.ToShortDateString();
					// LinkWithMainTitle 0 checks RadioButton1 and any other value checks
					// Radiobutton2; CreateContent maps them back to 0 and 1.
					if(dto.LinkWithMainTitle==0)
						this.RadioButton1.Checked=true;
					else
						this.Radiobutton2.Checked=true;
					// Replaces the session defaults that InitControls put in the author selector,
					// but only when both the ID and the name are present.
					if(dto.AuthorId!=null && dto.AuthorName!=null)
					{
						this.SelectChecker.SelectedText=dto.AuthorName;
						this.SelectChecker.SelectedValue=dto.AuthorId;
					}
					// The int overload fills the subject selector with every subject linked to the
					// content, replacing the single subject set earlier.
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
		/// 根据内容ID获取对应栏目ID,并绑定
		/// </summary>
		/// <param name="ContentID"></param>
		public void GetContentSubject(int ContentID)
		{
			// Joins each linked subject's id and Name into matching comma lists and cuts the
			// trailing comma. Example: rows (5, A) and (9, B) give SelectedValue "5,9" and
			// SelectedText "A,B".
			Busi_ContentSubject busContent = new Busi_ContentSubject();
			DataSet ds = busContent.GetSubjectsByContentID(ContentID);
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				string ids = string.Empty;
				string names = string.Empty;
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					ids += dr["id"].ToString() + ",";
					names += dr["Name"].ToString()+",";
				}
                if (ids.Length > 0)
                {
                    ids = ids.Substring(0, ids.Length - 1);
                    names = names.Substring(0, names.Length - 1);
                    this.txtSubjectIDs.SelectedValue = ids;
                    this.txtSubjectIDs.SelectedText = names;
                } 
			}

		}

		/// <summary>
		/// 根据内容ID和栏目ID获取内容，其实是审核通过了，修改了的内容。
		/// </summary>
		/// <param name="ContentID"></param>
		/// <param name="SubjectID"></param>
		public void GetAuditContent(int ContentID,int SubjectID)
		{

			// Puts the stored audit text into the AuditContent box, which BtnPastAudit_Click sends
			// back with the audit status.
			Busi_ContentSubject busContentSubject = new Busi_ContentSubject();
			this.AuditContent.Text = busContentSubject.GetAuditContent(ContentID, SubjectID);
		}
		/// <summary>
		/// Order matters. GetSubject sets SubjectName and Need_WaterMark before add mode copies the
		/// name into the selector, and BindDDL fills the lists before GetContent selects stored
		/// values in them.
		/// </summary>
		public void InitControls()
		{
			//设置checker控件的默认值
            if (Session["username"] != null)
                this.SelectChecker.SelectedText = Session["username"].ToString();
            if (Session["ldapStr"] != null)
                this.SelectChecker.SelectedValue = Session["ldapStr"].ToString();
			GetSubject();
			GetContentSubject();
			BindDDL();
           
			// Add mode defaults all four date boxes, except the end date, to today's short date
			// and preselects the current subject.
			if(SHOW_TYPE.Value == "1")
			{
				this.txtStartTIME.Text = System.DateTime.Now.ToShortDateString();
				this.txtCREATETIME.Text = System.DateTime.Now.ToShortDateString();
				this.txtSubjectIDs.SelectedText = SubjectName.Value;
				this.txtSubjectIDs.SelectedValue = SubjectID.Value;
				this.txtSEQUENCEDate.Text = System.DateTime.Now.ToShortDateString();
				this.txtUIWebDate.Text = System.DateTime.Now.ToShortDateString();
			}
			else if(SHOW_TYPE.Value == "2" ||SHOW_TYPE.Value == "5" || SHOW_TYPE.Value == "6")
			{
				GetContent();
				GetContentPubattach();
			}
			else if(SHOW_TYPE.Value == "3")
			{
				// Browse mode loads the item and disables most text inputs and the focus flag so
				// the form is read-only.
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
			else if(SHOW_TYPE.Value == "4")
			{
				GetContent();
				GetContentPubattach();
				// Audit mode additionally loads any audit text already saved for this content and
				// subject.
				GetAuditContent(Convert.ToInt32(this.ContentID.Value),Convert.ToInt32(this.SubjectID.Value));
			}
			
		}
		
		/// <summary>
		/// Lists the content's attachments in the repeater. It adds display columns for a 1-based
		/// row number, the extension and a whole-number size with its unit. Sizes use integer
		/// division: 500 bytes stays 500 bytes, 5000 bytes gives 5000/1024 = 4 KB, and 3500000
		/// bytes gives 3 MB, because 3500000/1024 = 3417 is at least 1024.
		/// </summary>
		public void GetContentPubattach()
		{
			Busi_Content busContent = new Busi_Content();
			DataSet ds = busContent.GetContentPubattach(Convert.ToInt32(ContentID.Value));
			if(ds != null && ds.Tables[0].Rows.Count > 0)
			{
				ds.Tables[0].Columns.Add("No");
				ds.Tables[0].Columns.Add("Type");
				ds.Tables[0].Columns.Add("Size");
				ds.Tables[0].Columns.Add("Kind");
				int Integer_value;
				for(int i=0; i < ds.Tables[0].Rows.Count; i++)
				{
					ds.Tables[0].Rows[i]["No"] = (i+1).ToString(); 
					string FILENAME = ds.Tables[0].Rows[i]["FILENAME"].ToString();//文件名
					if(FILENAME.Trim() != "")
					{
						// A name with no dot makes this 0, so the whole file name becomes the
						// type; "report.pdf" yields "pdf".
						Integer_value = FILENAME.LastIndexOf(".") + 1;
						if(Integer_value > -1)
							ds.Tables[0].Rows[i]["Type"] = FILENAME.Substring(Integer_value, (FILENAME.Length - Integer_value));
					}
					if(!ds.Tables[0].Rows[i].IsNull("CONTENTSIZE"))
					{	
						Integer_value = Convert.ToInt32(ds.Tables[0].Rows[i]["CONTENTSIZE"]); //文件大小为字节为单位
						if(Integer_value < 1024)
						{
							ds.Tables[0].Rows[i]["Size"] = Integer_value;
							ds.Tables[0].Rows[i]["Kind"] = "字节";
						}
						else if((Integer_value / 1024) < 1024)
						{
							ds.Tables[0].Rows[i]["Size"] = (Integer_value / 1024);
							ds.Tables[0].Rows[i]["Kind"] = "KB";
						}
						else if((Integer_value / (1024 * 1024)) >= 1)
						{
							ds.Tables[0].Rows[i]["Size"] = (Integer_value / (1024 * 1024));
							ds.Tables[0].Rows[i]["Kind"] = "MB";
						}
					}
				}
				// Each repeater item is expected to hold a checkbox "del" and a hidden input
				// "pubattachID"; BtnNextAdd_Click and UpdateContent look these up by ID to find
				// attachments to delete.
				rpList.DataSource = ds.Tables[0];
				rpList.DataBind();
				}
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// Event handlers are wired before base.OnInit, so Page_Load is attached before the Load
		/// event fires.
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
			this.ButKey.Click += new System.EventHandler(this.ButKey_Click);
			this.BtnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
			this.btnSave.Click += new System.EventHandler( this.btnSave_Click );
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
		/// Inserts the item with its attachments, then generates its HTML file from
		/// dtoContent.contentID. Generation runs even when the insert result is not 1. If either
		/// step throws, the catch tries to delete the record and reports the exception message.
		/// </summary>
		private void BtnAddToHtml_Click(object sender, System.EventArgs e)
		{
			if(!CheckUploadFile()) return;			
			DTOWeb_Content dtoContent = CreateContent();
			dtoContent.INSERTTIME=System.DateTime.Now;
			ArrayList pubattach = new ArrayList();
			FileUploadControl(dtoContent, pubattach);
			
			int result;
			try
			{
				result = BusContent.InsertContent(dtoContent, txtSubjectIDs.SelectedValue, pubattach);
				Common.HtmlGenerate.CreateHtmlFile.ConvertToHtml(dtoContent.contentID.ToString());
				if(result != 1)
					ExeJavaScript("<script language=javascript>showMessage('发布信息失败！');</script>");	
				else
				{
					ExeJavaScript("<script language=javascript>showMessage('发布信息成功！');location.href='InfoList_xhlhj.aspx?Subject_ID=" + this.SubjectID.Value +"&Subject_Name=" + EncodeQueryValue(this.SubjectName.Value) +"';</script>");	
				}
			}
			catch(Exception ex)
			{
				// The delete result chooses between the two failure messages; both include
				// ex.Message in the script text.
				result = BusContent.DeleteContent(dtoContent.contentID);
				if(result == 1)
					ExeJavaScript("<script language=javascript>showMessage('发布信息失败！错误信息为" + ex.Message + "');</script>");	
				else
					ExeJavaScript("<script language=javascript>showMessage('发布信息失败！错误信息为" + ex.Message + "，并且删除已添加的记录！');</script>");	
			
			}

		}
		/// <summary>
		/// Every call registers under the same key "alert". RegisterClientScriptBlock ignores later
		/// blocks with a key already registered, so only the first script passed in a request
		/// reaches the page.
		/// </summary>
		private void ExeJavaScript(string strJavaScript)
		{
			this.Page.RegisterClientScriptBlock("alert",strJavaScript);
		}

		/// <summary>
		/// Returns "" for null. The apostrophe is replaced with %27 because the result is placed
		/// inside single-quoted JavaScript strings.
		/// </summary>
		private string EncodeQueryValue(string value)
		{
			if(value == null)
				return "";
			return HttpUtility.UrlEncode(value).Replace("'", "%27");
		}
		
		/// <summary>
		/// Turns each uploaded file into a DTOWeb_Pubattach appended to pubattach, in upload order.
		/// Its file name has the client path stripped, and its content type is the one the browser
		/// sent. The bytes come from WaterMark when Need_WaterMark is "1" and the type is one of
		/// the listed image types; otherwise they are the raw posted bytes.
		/// </summary>
		private void FileUploadControl(DTOWeb_Content dtoContent,ArrayList pubattach)
		{
			if(MultiFileUpload1.Files.Count > 0)
			{
				
				for(int i=0;i<MultiFileUpload1.Files.Count;i++)
				{
							DTOWeb_Pubattach expDtoPubattach = new DTOWeb_Pubattach();
							expDtoPubattach.TABLENAME = "Content";
							expDtoPubattach.FILENAME = Split(MultiFileUpload1.Files[i].FileName);
							expDtoPubattach.CONTENTTYPE = MultiFileUpload1.Files[i].ContentType;
							expDtoPubattach.UPLOADTIME = DateTime.Now;
							expDtoPubattach.CONTENTSIZE = MultiFileUpload1.Files[i].ContentLength;
							if (Need_WaterMark.Value == "1")
							{
							// The type comes from the request, so a JPEG sent with another type
							// skips the watermark.
							if (expDtoPubattach.CONTENTTYPE == "image/jpg" || expDtoPubattach.CONTENTTYPE == "image/jpeg" || expDtoPubattach.CONTENTTYPE == "image/png" || expDtoPubattach.CONTENTTYPE == "image/pjpeg" || expDtoPubattach.CONTENTTYPE=="image/gif" || expDtoPubattach.CONTENTTYPE == "image/bmp" || expDtoPubattach.CONTENTTYPE == "image/x-png")
							{								
								expDtoPubattach.BINARY = WaterMark(MultiFileUpload1.Files[i].FileName, MultiFileUpload1.Files[i].PostedFile);
							}
							else
							{
								//上传图片、文件
								Stream stream = MultiFileUpload1.Files[i].PostedFile.InputStream;
								int count = MultiFileUpload1.Files[i].PostedFile.ContentLength;
								byte[] bufferbuff = new byte[count];
								// Reads the upload with one Read call sized to ContentLength.
								stream.Read(bufferbuff,0,count);
								expDtoPubattach.BINARY = bufferbuff;
							}
							}
							else
							{
								//上传图片、文件
								Stream stream = MultiFileUpload1.Files[i].PostedFile.InputStream;
								int count = MultiFileUpload1.Files[i].PostedFile.ContentLength;
								byte[] bufferbuff = new byte[count];
								stream.Read(bufferbuff,0,count);
								expDtoPubattach.BINARY = bufferbuff;
							}
						pubattach.Add(expDtoPubattach);
				}
			}
		}
		/// <summary>
		/// Plain insert with no HTML generation. On success the script redirects to the subject's
		/// list page, and a failed upload check stops the handler before anything is saved.
		/// </summary>
		private void BtnAdd_Click(object sender, System.EventArgs e)
		{		
			if(!CheckUploadFile()) return;			
			ArrayList pubattach = new ArrayList();
			DTOWeb_Content dtoContent = CreateContent();
			dtoContent.INSERTTIME=System.DateTime.Now;
			FileUploadControl(dtoContent, pubattach);
			int result = BusContent.InsertContent(dtoContent, txtSubjectIDs.SelectedValue, pubattach);
                if (result == 1)
			{
				ExeJavaScript("<script language=javascript>showMessage('发布信息成功！');location.href='InfoList_xhlhj.aspx?Subject_ID=" + this.SubjectID.Value +"&Subject_Name=" + EncodeQueryValue(this.SubjectName.Value) +"';</script>");	
			}
			else
				ExeJavaScript("<script language=javascript>showMessage('发布信息失败！');</script>");	
		}

        /// <summary>
        /// Writes the entered HTML creation time, as raw text, to the content-subject record. It
        /// does nothing when the box is blank.
        /// </summary>
        private void UpdateHtmlCreateTime()
        {
            if (this.txtHtmlCreateTime.Text.Trim() != string.Empty)
            {
                DAOWeb_ContentSubject dao = new DAOWeb_ContentSubject();
                dao.UpdateHtmlCreate(ContentID.Value, SubjectID.Value, this.txtHtmlCreateTime.Text);
            }
        }
		/// <summary>
		/// Saves edits to an existing item. It marks checked attachments for deletion, adds new
		/// uploads (watermarked where configured), calls UpdateContent, and then optionally updates
		/// the HTML time and regenerates the HTML. Regeneration depends only on hiUpdateHtml, not
		/// on whether the update returned 1.
		/// </summary>
		private void BtnNextAdd_Click(object sender, System.EventArgs e)
		{
			if(!CheckUploadFile()) return;
			// CreateContent takes contentID from the query string here, unlike btnAddBrows_Click
			// and btnSave_Click, which override it with the hidden ContentID.
			DTOWeb_Content dtoContent = CreateContent();
			ArrayList delFileArr = new ArrayList();
			for(int i=0;i<rpList.Items.Count;i++)
			{
				CheckBox del = (CheckBox)rpList.Items[i].FindControl("del");
				if(del.Checked)
				{
					DTOWeb_Pubattach delPubattach = new DTOWeb_Pubattach();
					HtmlInputHidden id = (HtmlInputHidden)rpList.Items[i].FindControl("pubattachID");
					delPubattach.pubattachID = Convert.ToInt32(id.Value);
					delFileArr.Add(delPubattach);
				}
			}

			ArrayList pubattach = new ArrayList();
			FileUploadControl(dtoContent, pubattach);
			int result = BusContent.UpdateContent(dtoContent, txtSubjectIDs.SelectedValue, pubattach, delFileArr);
            //如果有生成Html文件,则先更新栏目的生成时间，使该时间和内容发布者设置的时间一致，然后再生成。
            if (hiUpdateHtml.Value.Trim().ToLower() == "true")
            {
                UpdateHtmlCreateTime();
                Common.HtmlGenerate.CreateHtmlFile.ConvertToHtml(dtoContent.contentID.ToString());
            }
			
			// Because ExeJavaScript keeps only the first block per request, a direction of Info
			// redirects to hidRefUrl and Check to the check list. With no or another direction,
			// the unconditional script after the branch is the one emitted.
			if(result == 1)
			{
				if(Request.QueryString["direction"] != null && Request.QueryString["direction"] != "")
				{
					if(Request.QueryString["direction"].ToString() == "Info")
						ExeJavaScript("<script language=javascript>showMessage('修改发布信息成功！');location.href='" + this.hidRefUrl.Value +"';</script>");	
					else if(Request.QueryString["direction"].ToString() == "Check")
						ExeJavaScript("<script language=javascript>showMessage('修改发布信息成功！');location.href='../CheckMrg/CheckList.aspx?Code=" + EncodeQueryValue(Request.QueryString["Code"]) +"';</script>");	
				}
				ExeJavaScript("<script language=javascript>showMessage('修改发布信息成功！');location.href='../CheckMrg/CheckList.aspx?Code=" + EncodeQueryValue(Request.QueryString["Code"]) +"';</script>");	
			}
			else
				ExeJavaScript("<script language=javascript>showMessage('修改发布信息失败！');</script>");				
		}
		//获取文件名称(不包括路径)
		public string Split(string strFileName)
		{
			string[] SepArr;
			string Expr = "\\";
			char[] Delimiter = Expr.ToCharArray();
			if(strFileName != "")
			{
				SepArr = strFileName.Split(Delimiter);
				int Integer_value = SepArr.Length;
				return SepArr[Integer_value - 1];
			}
			else
				return "";
		}

		/// <summary>
		/// Resets the text fields and focus flag to add-mode defaults, with today's start and
		/// creation dates, and puts the current subject back in the selector. Dropdowns, title
		/// styles, sequence and author are left as they are.
		/// </summary>
		private void BtnClear_Click(object sender, System.EventArgs e)
		{
			txtURL.Text = "";
			txtTITLE.Text = "";
			txtSubTITLE.Text = "";
			txtStartTIME.Text = "";
			this.txtSubjectIDs.SelectedValue = SubjectID.Value;
			this.txtSubjectIDs.SelectedText = this.SubjectName.Value;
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
		}
		/// <summary>
		/// 属性不可为空
		/// </summary>
		/// <param name="strFileName"></param>
		/// <param name="File1"></param>
		/// <returns></returns>
		public byte[] WaterMark(string strFileName, System.Web.HttpPostedFile File1)
		{
			// Decodes the posted image and copies it into a new Bitmap so the decoded source can
			// be disposed. It draws the configured flag image 2 pixels in from the bottom-right
			// corner, saves the result in the source format under the upload folder, and returns
			// that file's bytes. Example: an 800x600 image with a 100x40 flag draws it at (698,
			// 558).
			string extStr = Path.GetExtension(strFileName).ToUpper();
			string fileStr = System.DateTime.Now.ToString("yyyyMMddhhmmss");
			System.Drawing.Image sourceFile = System.Drawing.Image.FromStream(File1.InputStream);
			System.Drawing.Imaging.ImageFormat sourceFormat = sourceFile.RawFormat;
			System.Drawing.Image Image1 = new System.Drawing.Bitmap(sourceFile);
			sourceFile.Dispose();

			// The flag file is loaded from the upload folder one level above this page, named by
			// the FlagImage setting; a missing setting or file throws.
			System.Drawing.Image Image2 = System.Drawing.Image.FromFile(Server.MapPath("..")+"\\upload\\"+ConfigurationSettings.AppSettings["FlagImage"].ToString());
			System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(Image1);
			g.DrawImage(Image2, new System.Drawing.Rectangle(Image1.Width-Image2.Width-2,Image1.Height-Image2.Height-2, Image2.Width, Image2.Height), 0, 0, Image2.Width, Image2.Height, System.Drawing.GraphicsUnit.Pixel);
			g.Dispose();	
			Image2.Dispose();
			// The name combines a 12-hour timestamp with a new GUID and "_new" plus the original
			// extension in upper case, so concurrent uploads in the same second do not collide.
			string fileNamebmp = Server.MapPath("..")+"\\upload\\"+fileStr+"_"+System.Guid.NewGuid().ToString("N")+"_new"+extStr;
			// Saving in the source's RawFormat keeps the original encoding rather than converting
			// to bitmap.
			Image1.Save(fileNamebmp, sourceFormat);
			Image1.Dispose();	
			FileStream fQLstream2;
			fQLstream2 = new FileStream(fileNamebmp, FileMode.Open, FileAccess.Read, FileShare.Read);
			// The saved file is read back whole with a single Read and closed before the bytes are
			// returned.
			int Integer_value = Convert.ToInt32(fQLstream2.Length);
			byte[] bufferbuff = new byte[Integer_value];
			fQLstream2.Read(bufferbuff, 0, Integer_value);
			fQLstream2.Close();
			return bufferbuff;
		}
		/// <summary>
		/// 取出指定内容的当前所在站点地图
		/// </summary>
		/// <param name="ContentID"></param>
		/// <returns></returns>
		public DataTable GetSubjectByContentID(int ContentID)
		{
			// BtnDelete_Click calls this before deleting the content and passes the returned table
			// to UpdateSubjecHtmlFile afterwards.
			Busi_CreateHtml busHtml = new Busi_CreateHtml();
			DataTable dtArray = busHtml.UpdateHtmlFile(ContentID);
			return dtArray;
		}
		/// <summary>
		/// 删除内容后,重新发页面
		/// </summary>
		/// <param name="dt"></param>
		public void UpdateSubjecHtmlFile(DataTable dt)
		{
			// Exceptions during regeneration are swallowed, so the delete message depends only on
			// the delete result.
			try
			{
				Busi_CreateHtml busHtml = new Busi_CreateHtml();
				busHtml.UpdateHtmlFile(dt);
			}
			catch
			{
			}
		}
		/// <summary>
		/// Captures the pages to rebuild, deletes the content through Busi_ContentSubject, and
		/// rebuilds them only when hidCreateHtmlFlag is "true". On success it sends the browser
		/// back to hidRefUrl.
		/// </summary>
		private void BtnDelete_Click(object sender, System.EventArgs e)
		{
			Busi_ContentSubject busContentSubject = new Busi_ContentSubject();
			//删除页面上的内容
			
			int Integer_ContentId = Convert.ToInt32(ContentID.Value);
			int result;
			DataTable dt = GetSubjectByContentID(Integer_ContentId);
			result = busContentSubject.DeleteContent(Integer_ContentId);
			if(hidCreateHtmlFlag.Value == "true") // 判断是否有生成html页面
				UpdateSubjecHtmlFile(dt);
			if(result != 1)
                ExeJavaScript("<script language=javascript>showMessage('删除操作失败！');</script>");
			else
				ExeJavaScript("<script language=javascript>showMessage('删除信息完成！');GoBack('" + this.hidRefUrl.Value +"');</script>");
		}
		
		/// <summary>
		/// Approves the content for the current subject with Check_Status 1, passing the session
		/// department name; on success it always returns to the check list filtered by show_type=2.
		/// </summary>
		private void BtnPastCheck_Click(object sender, System.EventArgs e)
		{
			DataCommon.DTOWeb_ContentSubject dto = new DataCommon.DTOWeb_ContentSubject();
			dto.ContentID = Convert.ToInt32(ContentID.Value);
			dto.SubjectID = Convert.ToInt32(SubjectID.Value);
			dto.Check_Status = 1;
			Busi_ContentSubject busContentSubject = new Busi_ContentSubject();
			int result;
			string DeptName = Convert.ToString(Session["DeptName"]);
			result = busContentSubject.UpdateCheckStatus(dto, DeptName);
			if(result == 1)
				ExeJavaScript("<script language=javascript>showMessage('审批通过！');location.href='../CheckMrg/CheckList.aspx?show_type=2';</script>");	
			else
				ExeJavaScript("<script language=javascript>showMessage('审批操作失败！');</script>");	
        }
	
		/// <summary>
		/// Sends the item back for changes by setting Audit_Status 2 for this content and subject
		/// pair.
		/// </summary>
		private void BtnBackModify_Click(object sender, System.EventArgs e)
		{
			DataCommon.DTOWeb_ContentSubject dto = new DataCommon.DTOWeb_ContentSubject();
			dto.ContentID = Convert.ToInt32(ContentID.Value);
			dto.SubjectID = Convert.ToInt32(SubjectID.Value);
			dto.Audit_Status = 2;
			Busi_ContentSubject busContentSubject = new Busi_ContentSubject();
			int result;
			result = busContentSubject.UpdateBackStatus(dto);
			if(result == 1)
				ExeJavaScript("<script language=javascript>showMessage('退回修改完成！');location.href='" + this.hidRefUrl.Value +"';</script>");	
			else
				ExeJavaScript("<script language=javascript>showMessage('退回操作失败！');</script>");	
		
		}

		/// <summary>
		/// Marks the audit as passed with Audit_Status 1, sending the edited audit text and the
		/// session department name.
		/// </summary>
		private void BtnPastAudit_Click(object sender, System.EventArgs e)
		{
			DataCommon.DTOWeb_ContentSubject dto = new DataCommon.DTOWeb_ContentSubject();
			dto.ContentID = Convert.ToInt32(ContentID.Value);
			dto.SubjectID = Convert.ToInt32(SubjectID.Value);
			dto.Audit_Status = 1;
			dto.AuditContent = AuditContent.Text;
			Busi_ContentSubject busContentSubject = new Busi_ContentSubject();
			int result;
			string DeptName = Convert.ToString(Session["DeptName"]);
			result = busContentSubject.UpdateAuditStatus(dto, DeptName);
			if(result == 1)
				ExeJavaScript("<script language=javascript>showMessage('审核通过！');location.href='" + this.hidRefUrl.Value +"';</script>");	
			else
				ExeJavaScript("<script language=javascript>showMessage('审核操作失败！');</script>");	
		}

		/// <summary>
		/// Withdraws publication by setting Check_Status 2 for this content and subject pair.
		/// </summary>
		private void BtnCancelPublish_Click(object sender, System.EventArgs e)
		{
			DataCommon.DTOWeb_ContentSubject dto = new DataCommon.DTOWeb_ContentSubject();
			dto.ContentID = Convert.ToInt32(ContentID.Value);
			dto.SubjectID = Convert.ToInt32(SubjectID.Value);
			dto.Check_Status = 2;
			Busi_ContentSubject busContentSubject = new Busi_ContentSubject();
			int result;
		
			result = busContentSubject.UpdateCancelPublish(dto);

			if(result == 1)
                ExeJavaScript("<script language=javascript>showMessage('取消发布完成！');location.href='" + this.hidRefUrl.Value + "';</script>");
            else
                ExeJavaScript("<script language=javascript>showMessage('取消发布操作失败！');</script>");	
		}
		
		/// <summary>
		/// Builds the DTO from the form without catching anything, so a bad start, creation,
		/// sequence-date or UI date, or an empty sequence, throws back to the calling handler.
		/// contentID is set only when the query string has a ContentID. Titles over 50 characters
		/// are cut: a 60-character title keeps its first 50 and registers a notice under its own
		/// script key.
		/// </summary>
		private DTOWeb_Content CreateContent()
		{
			DTOWeb_Content dtoContent = new DTOWeb_Content();
            /*如果是修改操作*/
			if(Request.QueryString["ContentID"] != null && Request.QueryString["ContentID"] != "")
				dtoContent.contentID = int.Parse(Request.QueryString["ContentID"]);
			dtoContent.URL = this.txtURL.Text;
			dtoContent.UpdateTime = DateTime.Now;
			dtoContent.CONTENT = txtContent.Text;			
            //截取标题长度，防止数据库处理时也没有截取
            if (txtTITLE.Text.Length > 50)
            {
                this.Page.RegisterClientScriptBlock("titleLength", "<script language=javascript>showMessage('标题内容超过50个字符！系统将自动截取');</script>");
                dtoContent.TITLE = txtTITLE.Text.Substring(0, 50);
            }
            else
			    dtoContent.TITLE = txtTITLE.Text;
			dtoContent.SubTITLE = txtSubTITLE.Text;
			dtoContent.StartTIME = Convert.ToDateTime(txtStartTIME.Text);
			dtoContent.SOURCE = txtSOURCE.Text;
			dtoContent.SerialNo = txtSerialNo.Text;
			dtoContent.RecordType = this.ddl_RecordType.SelectedValue;
			dtoContent.OpenType = this.ddl_OpenType.SelectedValue;
			dtoContent.Memo = txtMemo.Text;
			dtoContent.KEYWORDS = txtKEYWORDS.Text;
			if (check_FOCUS_FLAG.Checked)
				dtoContent.FOCUS_FLAG = 1;
			else
				dtoContent.FOCUS_FLAG = 0;
			dtoContent.FileType = this.ddl_FileType.SelectedValue;
			dtoContent.FileNo = txtFileNo.Text;
			// A blank end date becomes 2050-01-01; any other text must parse as a date.
			dtoContent.EndTIME = (this.txtEndTIME.Text == "") ? Convert.ToDateTime("2050-01-01") : Convert.ToDateTime(txtEndTIME.Text);
			dtoContent.CREATETIME = Convert.ToDateTime(txtCREATETIME.Text);
			dtoContent.CONTENT = txtContent.Text;
			// Convert.ToInt32 returns 0 for a missing session value, so publisher IDs default to 0
			// rather than throwing.
			dtoContent.PublishDeptID = Convert.ToInt32(Session["orgDn"]);//添加默认的发布人和发布部门
			dtoContent.PublishUserID =Convert.ToInt32(Session["ldapStr"]);
            dtoContent.PublishDeptName = Convert.ToString(Session["DeptName"]);
			dtoContent.MainTitleSize =  Convert.ToInt32(this.main_title_size.SelectedItem.Value);//添加字段 查询
			dtoContent.MainTitleColor = this.mainTitleColor.Text;
			dtoContent.SubTitleSize = Convert.ToInt32(this.vice_title_size.SelectedItem.Value);//添加字段
			dtoContent.SubTitleColor =this.viceTitleColor.Text;
            // Reverses GetContent's mapping: RadioButton1 stores 0 and Radiobutton2 stores 1.
            if (RadioButton1.Checked == true)
                dtoContent.LinkWithMainTitle = 0;
            else
                dtoContent.LinkWithMainTitle = 1;
			//作者
			dtoContent.AuthorId=this.SelectChecker.SelectedValue;
			dtoContent.AuthorName=this.SelectChecker.SelectedText;
			dtoContent.extField="";
			dtoContent.SEQUENCE=int.Parse(this.txtSEQUENCE.Text);
			// NEWSKIND is assigned only when a kind is selected; otherwise the DTO keeps its
			// default.
			if(ct_newskind.SelectedValue.ToString()!="")
				dtoContent.NEWSKIND=ct_newskind.SelectedValue.ToString();
			dtoContent.SEQUENCEDate=DateTime.Parse(txtSEQUENCEDate.Text);//置顶排序时间
			dtoContent.UIWebDate=DateTime.Parse(txtUIWebDate.Text);//UI上的显示时间
			return dtoContent;
			}
		/// <summary>
		/// 按键检索点击函数
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ButKey_Click(object sender, System.EventArgs e)
		{
			// Opens SelectKey.aspx in a 600x600 pop-up, passing the current keywords as the
			// URL-encoded sql parameter.
			string query_str = txtKEYWORDS.Text;
			string js_str = "<script language =" + "'javascript'" + ">";
			js_str = js_str + "window.open('SelectKey.aspx?sql=" + EncodeQueryValue(query_str) + "','newwindow','width=600,height=600')";
			js_str = js_str + "</script>";
			ExeJavaScript(js_str);
		}		
		/// <summary>
		/// Builds the preview address as the HtmlWebRootUrl setting, then the row's detailurl, then
		/// sj_dir set to the subject code and ct_id set to the content ID. It returns "" when there
		/// is no row or detailurl is blank.
		/// </summary>
		private string GetViewUrl(string contentID)
		{
			DAOWeb_Content conDao = new DAOWeb_Content();
			DataSet ds_Detail =conDao.GetContentSubjectByID(contentID);
			if(ds_Detail.Tables.Count > 0&& ds_Detail.Tables[0].Rows.Count > 0)
			{
				string detail = ds_Detail.Tables[0].Rows[0]["detailurl"].ToString();
				string SDir = ds_Detail.Tables[0].Rows[0]["code"].ToString();
				if(detail.Trim() == string.Empty)
					return "";
				else
				{
					string geturl;
					geturl = ConfigurationSettings.AppSettings["HtmlWebRootUrl"];
					geturl = geturl+ detail +"?sj_dir=" +SDir + "&ct_id="+ contentID;  
					return geturl;
				}
			}
			else
				return "";

		}

		/// <summary>
		/// 添加功能时,对生成Html按钮的显示与否进行处理
		/// </summary>
		/// <param name="id"></param>
		private void SetHtmlBtnDisplay(string id)
		{
			// Shows the add-and-generate buttons and sets hidCreateHtmlFlag when the subject has
			// at least one "news" sub-subject. It assumes the DataSet has a first table.
			DAOWeb_Subject dao = new DAOWeb_Subject();
			DataSet ds = dao.GetAllSubSubject("news",id);
			if(ds.Tables[0].Rows.Count>0)
			{
				BtnAddToHtml.Visible = true;
				btnAddBrows.Visible = true;
				hidCreateHtmlFlag.Value = "true";
			}
		}
		/// <summary>
		/// 编辑功能时,对生成Html按钮的显示与否进行处理
		/// </summary>
		/// <param name="id"></param>
		private void Edit_HtmlBtnDisplay(string id)
		{
			// Edit-mode counterpart: with news sub-subjects it shows BtnNextAdd and the preview
			// button, and sets the same flag.
			DAOWeb_Subject dao = new DAOWeb_Subject();
			DataSet ds = dao.GetAllSubSubject("news",id);
			if(ds.Tables[0].Rows.Count>0)
			{
				BtnNextAdd.Visible = true;
				btnAddBrows.Visible = true;
				hidCreateHtmlFlag.Value = "true";
			}

		}
		/// <summary>
		/// Collects the uploads the way FileUploadControl does, but every branch stores the raw
		/// bytes, so no watermark is applied even when Need_WaterMark is "1". It then inserts the
		/// content with the selected subjects and returns the business layer's result.
		/// </summary>
		private int AddContent(DTOWeb_Content dtoContent)
		{
			ArrayList pub=new ArrayList();
			if(MultiFileUpload1.Files.Count > 0)
			{
				for(int i=0;i<MultiFileUpload1.Files.Count;i++)
				{
					DTOWeb_Pubattach expDtoPubattach = new DTOWeb_Pubattach();
					expDtoPubattach.TABLENAME = "Content";
					expDtoPubattach.FILENAME = Split(MultiFileUpload1.Files[i].FileName);
					expDtoPubattach.CONTENTTYPE = MultiFileUpload1.Files[i].ContentType;
					expDtoPubattach.UPLOADTIME = DateTime.Now;
					expDtoPubattach.CONTENTSIZE = MultiFileUpload1.Files[i].ContentLength;
					if (Need_WaterMark.Value == "1")
					{
						if (expDtoPubattach.CONTENTTYPE == "image/jpg" || expDtoPubattach.CONTENTTYPE == "image/jpeg" || expDtoPubattach.CONTENTTYPE =="image/png" || expDtoPubattach.CONTENTTYPE == "image/pjpeg" || expDtoPubattach.CONTENTTYPE=="image/gif" || expDtoPubattach.CONTENTTYPE == "image/bmp" || expDtoPubattach.CONTENTTYPE == "image/x-png")
						{
							Stream stream = MultiFileUpload1.Files[i].PostedFile.InputStream;
							int count = MultiFileUpload1.Files[i].PostedFile.ContentLength;
							byte[] bufferbuff = new byte[count];
							stream.Read(bufferbuff,0,count);
							expDtoPubattach.BINARY = bufferbuff;
							//不再对图片进行加水印
						}
						else
						{
							//上传图片、文件
							Stream stream = MultiFileUpload1.Files[i].PostedFile.InputStream;
							int count = MultiFileUpload1.Files[i].PostedFile.ContentLength;
							byte[] bufferbuff = new byte[count];
							stream.Read(bufferbuff,0,count);
							expDtoPubattach.BINARY = bufferbuff;
						}
					}
					else
					{
						//上传图片、文件
						Stream stream = MultiFileUpload1.Files[i].PostedFile.InputStream;
						int count = MultiFileUpload1.Files[i].PostedFile.ContentLength;
						byte[] bufferbuff = new byte[count];
						stream.Read(bufferbuff,0,count);
						expDtoPubattach.BINARY = bufferbuff;
					}
					pub.Add(expDtoPubattach);	
				}
			}
			int result;
			result = BusContent.InsertContent(dtoContent, txtSubjectIDs.SelectedValue, pub);
			return result;
		}
		/// <summary>
		/// Collects checked attachments for deletion and new uploads, watermarked where configured,
		/// then updates the content. The caller must set dtoContent.contentID first.
		/// </summary>
		private int UpdateContent(DTOWeb_Content dtoContent)
		{
			ArrayList delFileArr = new ArrayList();
			for(int i=0;i<rpList.Items.Count;i++)
			{
				CheckBox del = (CheckBox)rpList.Items[i].FindControl("del");
				if(del.Checked)
				{
					DTOWeb_Pubattach pubattach = new DTOWeb_Pubattach();
					HtmlInputHidden id = (HtmlInputHidden)rpList.Items[i].FindControl("pubattachID");
					pubattach.pubattachID = Convert.ToInt32(id.Value);
					delFileArr.Add(pubattach);
				}
			}

			ArrayList pubattach2 = new ArrayList();
			if(MultiFileUpload1.Files.Count > 0)
			{
				for(int i=0;i<MultiFileUpload1.Files.Count;i++)
				{
					DTOWeb_Pubattach expDtoPubattach = new DTOWeb_Pubattach();
					expDtoPubattach.TABLENAME = "Content";
					expDtoPubattach.FILENAME = Split(MultiFileUpload1.Files[i].FileName);
					expDtoPubattach.CONTENTTYPE = MultiFileUpload1.Files[i].ContentType;
					expDtoPubattach.UPLOADTIME = DateTime.Now;
					expDtoPubattach.CONTENTSIZE = MultiFileUpload1.Files[i].ContentLength;
					if (Need_WaterMark.Value == "1")
					{
						if (expDtoPubattach.CONTENTTYPE == "image/jpg" || expDtoPubattach.CONTENTTYPE == "image/jpeg" || expDtoPubattach.CONTENTTYPE =="image/png" || expDtoPubattach.CONTENTTYPE == "image/pjpeg" || expDtoPubattach.CONTENTTYPE=="image/gif" || expDtoPubattach.CONTENTTYPE == "image/bmp" || expDtoPubattach.CONTENTTYPE == "image/x-png")
						{								
							expDtoPubattach.BINARY = WaterMark(MultiFileUpload1.Files[i].FileName, MultiFileUpload1.Files[i].PostedFile);
						}
						else
						{
							//上传图片、文件
							Stream stream = MultiFileUpload1.Files[i].PostedFile.InputStream;
							int count = MultiFileUpload1.Files[i].PostedFile.ContentLength;
							byte[] bufferbuff = new byte[count];
							stream.Read(bufferbuff,0,count);
							expDtoPubattach.BINARY = bufferbuff;
						}
					}
					else
					{
						//上传图片、文件
						Stream stream = MultiFileUpload1.Files[i].PostedFile.InputStream;
						int count = MultiFileUpload1.Files[i].PostedFile.ContentLength;
						byte[] bufferbuff = new byte[count];
						stream.Read(bufferbuff,0,count);
						expDtoPubattach.BINARY = bufferbuff;
					}
					pubattach2.Add(expDtoPubattach);	
				}
			}

			int result;
			result = BusContent.UpdateContent(dtoContent, txtSubjectIDs.SelectedValue, pubattach2, delFileArr);
			return result;
		}
		/// <summary>
		/// Saves and then opens a preview. Add mode inserts and returns to the list page. Edit mode
		/// updates and redirects according to the direction query value; with no known direction, a
		/// successful edit emits no script.
		/// </summary>
		private void btnAddBrows_Click(object sender, System.EventArgs e)
		{
			if(!CheckUploadFile()) return;
			int result;
			if(SHOW_TYPE.Value == "1")//添加
			{
				DTOWeb_Content dtoContent = CreateContent();
				dtoContent.INSERTTIME=System.DateTime.Now;
				result = AddContent(dtoContent);
				if(result != 1)
					ExeJavaScript("<script language=javascript>showMessage('发布信息失败！');</script>");	
				else
				{
					String contentID = dtoContent.contentID.ToString();
					string geturl;
					geturl = GetViewUrl(contentID);
					string js_new="<script language ='javascript'>";
					// openView is called even when the address is empty; only the message text
					// differs.
					if(geturl == "")
						js_new = js_new +"showMessage('发布信息成功！详细预览地址为空或者格式错误不能预览');openView('"+geturl+"');";
					else
						js_new = js_new +"showMessage('发布信息成功！');openView('"+geturl+"');";
					js_new = js_new + "location.href='InfoList_xhlhj.aspx?Subject_ID=" + this.SubjectID.Value +"&Subject_Name=" + EncodeQueryValue(this.SubjectName.Value) +"';</script>";
					ExeJavaScript(js_new);	
				}
			}
			if(SHOW_TYPE.Value == "2")//编辑
			{
				DTOWeb_Content dtoContent = new DTOWeb_Content();
				dtoContent = this.CreateContent();
				// The hidden ContentID replaces any ID CreateContent took from the query string.
				dtoContent.contentID = Convert.ToInt32(ContentID.Value);
				result = this.UpdateContent(dtoContent);
				if(result == 1)
				{
					if(Request.QueryString["direction"] != null && Request.QueryString["direction"] != "")
					{
						if(Request.QueryString["direction"].ToString() == "Info")
						{
							String contentID = dtoContent.contentID.ToString();
							string geturl;
							geturl = GetViewUrl(contentID);
							string js_new="<script language ='javascript'>";
							if(geturl == "")
								js_new = js_new +"showMessage('修改信息成功！详细预览地址为空或者格式错误不能预览');openView('"+geturl+"');";
							else
								js_new = js_new +"showMessage('修改信息成功！');openView('"+geturl+"');";
							js_new = js_new + "location.href='" + this.hidRefUrl.Value +"';</script>";
							ExeJavaScript(js_new);	
						}
						else if(Request.QueryString["direction"].ToString() == "Check")
						{
							String contentID = dtoContent.contentID.ToString();
							string geturl;
							geturl = GetViewUrl(contentID);
							string js_new="<script language ='javascript'>";
							if(geturl == "")
								js_new = js_new +"showMessage('修改信息成功！详细预览地址为空或者格式错误不能预览');openView('"+geturl+"');";
							else
								js_new = js_new +"showMessage('修改信息成功！');openView('"+geturl+"');";
							js_new = js_new + "location.href='../CheckMrg/CheckList.aspx?Code=" + EncodeQueryValue(Request.QueryString["Code"]) +"';</script>";
							ExeJavaScript(js_new);	
						}
					}
				}
				else
					ExeJavaScript("<script language=javascript>showMessage('修改发布信息失败！');</script>");	
				
			}

			
			
		}
		/// <summary>
		/// Saves without preview. In add mode a successful insert emits no script, so the page
		/// simply re-renders. Edit mode redirects on success by direction, as btnAddBrows_Click
		/// does.
		/// </summary>
		private void btnSave_Click( object sender, System.EventArgs e )
		{
			if(!CheckUploadFile()) return;
			if(SHOW_TYPE.Value == "1")
			{
				DTOWeb_Content dtoContent = CreateContent();
				dtoContent.INSERTTIME=System.DateTime.Now;//设置该内容的创建时间
				int result = AddContent(dtoContent);
				if(result != 1)
					ExeJavaScript("<script language=javascript>showMessage('发布信息失败！');</script>");	
			}
			if(SHOW_TYPE.Value == "2")
			{
				DTOWeb_Content dtoContent = new DTOWeb_Content();
				dtoContent = this.CreateContent();
				dtoContent.contentID = Convert.ToInt32(ContentID.Value);
				int result = this.UpdateContent(dtoContent);
				if(result == 1)
				{
					if(Request.QueryString["direction"] != null && Request.QueryString["direction"] != "")
					{
						if(Request.QueryString["direction"].ToString() == "Info")
						{
							string js_new="<script language ='javascript'>";
							js_new = js_new +"location.href='" + this.hidRefUrl.Value +"';</script>";
							ExeJavaScript(js_new);	
						}
						else if(Request.QueryString["direction"].ToString() == "Check")
						{
							string js_new="<script language ='javascript'>";
							js_new = js_new +"location.href='../CheckMrg/CheckList.aspx?Code=" + EncodeQueryValue(Request.QueryString["Code"]) +"';</script>";
							ExeJavaScript(js_new);	
						}
					}
				}
				else
					ExeJavaScript("<script language=javascript>showMessage('修改发布信息失败！');</script>");	
			}
			
			
		}	
	}
}
