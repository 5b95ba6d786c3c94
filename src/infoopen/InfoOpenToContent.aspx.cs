/*
 * Backs an admin page that adds, edits, views, reviews, withdraws and deletes one content item and
 * its file attachments, with the mode taken from the "type" query value. On first load Page_Load
 * copies query values into hidden fields. ShowFunctionButton then picks the visible buttons,
 * InitControls fills the lists and loads any existing record, and GetContent1 may overwrite the
 * title, date and body fields from a title record chosen by "opp" and "str". On postback the
 * button handlers rebuild a DTO from the form with CreateContent and turn uploaded files into
 * attachment DTOs. They pass both to the business objects, may regenerate static pages as
 * hidCreateHtmlFlag directs, and reply with a client script that shows a message and often
 * redirects. The hidden fields SHOW_TYPE, SubjectID, ContentID, Need_WaterMark and
 * hidCreateHtmlFlag carry state from the first load to later postbacks.
 */
namespace Admin.infoopen
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.IO;
	using Common;
	/// <summary>
	/// InfoOpenToContent 的摘要说明。
	/// </summary>
	public class InfoOpenToContent : ParentPage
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
		/// Mode of the page, "1" to "8", set to "1" when the query has no "type";
		/// ShowFunctionButton, InitControls, btnAddBrows_Click and btnSave_Click all branch on it.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden SHOW_TYPE;
		/// <summary>
		/// Return address used after a review, withdrawal, delete or edit; on first load it is
		/// filled from Session["InfoListUrlReferrer"] when that value is non-empty.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidRefUrl;
		protected System.Web.UI.WebControls.Button BtnClear;
		protected System.Web.UI.HtmlControls.HtmlTable publicInfo;
		/// <summary>
		/// Id of the item on the page, "0" when the query has none; the handlers convert it with
		/// Convert.ToInt32, so it must stay numeric.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden ContentID;
		/// <summary>
		/// Holds the subject's NEED_WATERMARK as text; only the exact value "1" makes the upload
		/// code stamp image files.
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
		/// <summary>
		/// Set from the "Status" query value on first load only, so it is empty again on every
		/// postback.
		/// </summary>
		public string Status;
		private string _UserID = "";
		/// <summary>
		/// 信息发布业务对象
		/// </summary>
		private Busi_Content _busContent = null;
		/// <summary>
		/// Creates the business object once per page instance, but re-applies the thumbnail
		/// settings on every read, so each use reflects the checkbox and size list as posted in the
		/// current request. Example: a DropDownList1 value of "120,90" gives a small thumbnail 120
		/// wide and 90 high. A value without a comma, or with a part that is not a number, makes
		/// the index or int.Parse throw.
		/// </summary>
		public Busi_Content BusContent
		{
			get
			{
				if (_busContent == null)
					_busContent = new Busi_Content();

				//设置图片缩略处理
				_busContent.UploadHelp.IsThumbnail = chkBreviary.Checked;
				//缩略图的高和宽
				_busContent.UploadHelp.SmallThumbnail.Width = int.Parse(DropDownList1.SelectedValue.Split(',')[0]);
				_busContent.UploadHelp.SmallThumbnail.Height = int.Parse(DropDownList1.SelectedValue.Split(',')[1]);

				return _busContent;
			}
		}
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
		/// Set to "true" or "websitetrue" by SetHtmlBtnDisplay or Edit_HtmlBtnDisplay on first
		/// load; the save handlers read it, trimmed and lowercased, to choose which static pages to
		/// build.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidCreateHtmlFlag;
		/// <summary>
		/// Each item value is a "width,height" pair for the small thumbnail, parsed by the
		/// BusContent getter.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Button btnZT;
		protected System.Web.UI.WebControls.TextBox txtZT;
		protected System.Web.UI.WebControls.TextBox txtIndexNo;
		protected System.Web.UI.WebControls.TextBox txtWT;
		protected System.Web.UI.WebControls.Button btnWt;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hiddenZT;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton SBtnITB;
		protected System.Web.UI.HtmlControls.HtmlGenericControl fieldset1;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Fieldset2;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Fieldset4;

		/// <summary>
		/// 皮肤路径(CS使用JS)
		/// </summary>
		protected string SkinPath
		{
			// Reads and writes the inherited Skin value; Page_Load uses it to build the path of
			// the attachment delete image.
			get
			{
				return Skin;
			}
			set
			{
				Skin = value;
			}
		}
		/// <summary>
		/// 登录ID(Ldap)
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
		private string _DeptID = "";
		/// <summary>
		/// 登录机构ID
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
		/// Returns true when nothing was uploaded, or when every file has an allowed extension and
		/// is no larger than AppSettings["MaxSize"] bytes. The first failing file registers an
		/// error script and ends the check with false. Path.GetExtension keeps the dot and the
		/// result is lowercased, so "Report.PDF" is compared as ".pdf". The configured list must
		/// therefore hold entries such as ".pdf,.doc": lowercase, with dots, and with no spaces. An
		/// empty allowExtensions value leaves extFlag false, so any upload is then rejected.
		/// </summary>
		private bool CheckUploadFile()
		{
			bool checkResult = false;
            if (MultiFileUpload1.Files.Count > 0)
            {
                string allowExts = System.Configuration.ConfigurationSettings.AppSettings["allowExtensions"];

                //获得要被上传的文件扩展名
                for (int i = 0; i < MultiFileUpload1.Files.Count; i++)
                {
                    bool extFlag = false;
                    string checkExt = System.IO.Path.GetExtension(MultiFileUpload1.Files[i].FileName).ToLower();

                    if (allowExts != "")
                    {
                        //和配置文件的扩展名去检
                        string[] arrAllowExt = allowExts.Split(',');
                        foreach (string ext in arrAllowExt)
                            if (ext == checkExt)
                                extFlag = true;
                    }

                    if (!extFlag)
                    {
                        checkResult = false;
                        this.Page.RegisterStartupScript("", "<script   language=JavaScript>showMessage('附件格式不准确!请重新上传附件');</script>");
                        return checkResult;
                    }

                    //得到文件大小的控制范围
                    string MaxFileSize = System.Configuration.ConfigurationSettings.AppSettings["MaxSize"];
                    // MaxSize is read and parsed on each loop pass; a value that is not an integer
                    // throws here. The limit is in bytes, the same unit as ContentLength.
                    if (MultiFileUpload1.Files[i].ContentLength > int.Parse(MaxFileSize))
                    {
                        checkResult = false;
                        this.Page.RegisterStartupScript("", "<script   language=JavaScript>showMessage('附件大小超出限制!请重新上传附件');</script>");
                        return checkResult;
                    }
                    if (extFlag)
                        checkResult = true;
                }
            }
            else
            {
                checkResult = true;
            }
			return checkResult;
		}
		#region 按钮事件初始化方法
		/// <summary>
		/// 初始化按钮事件
		/// </summary>
		private void InitJavaScriptEvent()
		{
			// An onclick script that returns false cancels the browser's submit, so these client
			// functions decide whether the matching server Click handlers run at all.
			BtnAdd.Attributes["onClick"] = "javascript:return SaveContent();";
			BtnNextAdd.Attributes["onClick"] = "javascript:return IsUpdateHtml();";
			BtnAddToHtml.Attributes.Add("onclick", "javascript:return SaveContent();");
			btnAddBrows.Attributes.Add("onclick", "javascript:return SaveContent();");
			mainTitleColor.Attributes.Add("onclick", "ShowDialog('selcolor.htm', 280, 250, true,this)");
			viceTitleColor.Attributes.Add("onclick", "ShowDialog('selcolor.htm', 280, 250, true,this)");
			btnSave.Attributes["onClick"] = "javascript:return SaveContent('');";
			btnZT.Attributes.Add("onclick", "showOpen('../admin/InfoMrg/ZTList.aspx?type=zt')");
			btnWt.Attributes.Add("onclick", "showOpen('../admin/InfoMrg/ZTList.aspx?type=wt')");
		}
		#endregion

		#region ====页面加载事件====
		/// <summary>
		/// Wires the client handlers on every request, but reads the query and session only on
		/// first load and relies on view state and hidden fields to keep those values for
		/// postbacks. The order matters: the hidden fields are filled before ShowFunctionButton and
		/// InitControls read them, and GetContent1 runs last, so its values replace what
		/// InitControls wrote.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面

			// JS调用
			InitJavaScriptEvent();

			if (!IsPostBack)
			{
				//添加return url 默认将url设为#
				if (ViewState["retPath"] == null || ViewState["retPath"].ToString().Trim() == "")
				{
					// Keeps "retPath" from the query, or "#" when it is absent or blank; once the
					// value is in view state it is not read again.
					ViewState["retPath"] = (Request.QueryString["retPath"] != null && Request.QueryString["retPath"].ToString().Trim() != "") ? Request.QueryString["retPath"].ToString() : "#";
				}

				if (Session["InfoListUrlReferrer"] != null && Session["InfoListUrlReferrer"].ToString() != string.Empty)
					hidRefUrl.Value = Session["InfoListUrlReferrer"].ToString();
				//显示关键字
				if (Session["result"] != null && Session["result"].ToString() != "")
				{
					string str = Session["result"].ToString();
					txtKEYWORDS.Text = str;
				}

				if (Request.QueryString["Status"] != null && Request.QueryString["Status"] != "")
				{
					// "0" shows the check and audit buttons and "1" hides them; any other value
					// leaves them as the markup has them.
					Status = Request.QueryString["Status"].ToString();
					//按钮显示判断
					if (Status == "0")
					{
						BtnPastCheck.Visible = true;
						BtnPastAudit.Visible = true;
					}
					else if (Status == "1")
					{
						BtnPastCheck.Visible = false;
						BtnPastAudit.Visible = false;
					}
				}

				// Expects Session["orgDn"] to be set. Only the values "1" and "40" enable the
				// subject and checker pickers; otherwise they keep their markup state.
				if (Session["orgDn"].ToString() == "1" || Session["orgDn"].ToString() == "40")
				{
					txtSubjectIDs.Enabled = true;
					SelectChecker.Enabled = true;
				}
				//对隐藏控件赋值
				if (Request.QueryString["type"] == null)
				{
					SHOW_TYPE.Value = "1";
				}
				else
				{
					SHOW_TYPE.Value = Request.QueryString["type"].ToString();
				}
				// A missing or empty Subject_ID falls back to "1". Later code converts it with
				// Convert.ToInt32, so a given value must be numeric.
				if (Request.QueryString["Subject_ID"] != null && Request.QueryString["Subject_ID"] != "")
					SubjectID.Value = Request.QueryString["Subject_ID"].ToString();
				else
					SubjectID.Value = "1";

				if (Request.QueryString["Subject_Name"] != null && Request.QueryString["Subject_Name"] != "")
					SubjectName.Value = Request.QueryString["Subject_Name"].ToString();

				if (Request.QueryString["ContentID"] != null && Request.QueryString["ContentID"] != "")
					ContentID.Value = Request.QueryString["ContentID"].ToString();
				else
					ContentID.Value = "0";
				//根据type的不同，来没按钮的显示状态
				ShowFunctionButton();

				//初始化控件
				InitControls();

				GetContent1();
			}
			//添加附件的删除图片
			MultiFileUpload1.ImageUrl = "../" + SkinPath + "/images/delete.gif";
		}
		#endregion

		#region 页面加载用户自定义方法
		//【控件赋值】
		/// <summary>
		/// 页面信息初始化
		/// </summary>
		public void GetContent1()
		{
			// Fills the title, sequence, three date fields and body from a stored title record
			// when the query names one: "opp" picks the source and "str" is the record id. Values
			// "1" to "3" read the same title table with the same mapping. "4" reads the info table
			// and prints its publish time as a short date. Any other value changes nothing. Any
			// exception, including an id that does not parse, is caught and leaves the remaining
			// fields as InitControls set them.
			try
			{
				//获取前面页面参数
				string contentid = Request.QueryString["str"].ToString();
				//清空信源栏目
				txtSubjectIDs.SelectedText = "";
				// Reached only when "str" is present, since the line above throws otherwise.
				// Because this runs after InitControls, it clears any subjects placed in the
				// picker there, whether or not "opp" is given.
				txtSubjectIDs.SelectedValue = "";

				//判断是哪个库信息
				if (Request["opp"] != null)
				{
					switch (Request["opp"].ToString())
					{
						case "1"://首页标题库
							DataAccess.DAOWeb_TB_Title daotitle = new DataAccess.DAOWeb_TB_Title();
							DataCommon.DTOWeb_TB_TITLE dtotitle = daotitle.GetModel(int.Parse(contentid));
							txtTITLE.Text = dtotitle.TI_NAME;
							txtSEQUENCE.Text = dtotitle.TI_SEQUENCE.ToString();
							txtSEQUENCEDate.Text = dtotitle.TI_PUBLISHTIME;
							txtCREATETIME.Text = dtotitle.TI_PUBLISHTIME;
							txtUIWebDate.Text = dtotitle.TI_PUBLISHTIME;
							txtContent.Text = dtotitle.TI_CONTENT;
							break;
						case "2"://信息公开标题库
							DataAccess.DAOWeb_TB_Title daotitle1 = new DataAccess.DAOWeb_TB_Title();
							DataCommon.DTOWeb_TB_TITLE dtotitle1 = daotitle1.GetModel(int.Parse(contentid));
							txtTITLE.Text = dtotitle1.TI_NAME;
							txtSEQUENCE.Text = dtotitle1.TI_SEQUENCE.ToString();
							txtSEQUENCEDate.Text = dtotitle1.TI_PUBLISHTIME;
							txtCREATETIME.Text = dtotitle1.TI_PUBLISHTIME;
							txtUIWebDate.Text = dtotitle1.TI_PUBLISHTIME;
							txtContent.Text = dtotitle1.TI_CONTENT;
							break;
						case "3"://通知公告标题库
							DataAccess.DAOWeb_TB_Title daotitle2 = new DataAccess.DAOWeb_TB_Title();
							DataCommon.DTOWeb_TB_TITLE dtotitle2 = daotitle2.GetModel(int.Parse(contentid));
							txtTITLE.Text = dtotitle2.TI_NAME;
							txtSEQUENCE.Text = dtotitle2.TI_SEQUENCE.ToString();
							txtSEQUENCEDate.Text = dtotitle2.TI_PUBLISHTIME;
							txtCREATETIME.Text = dtotitle2.TI_PUBLISHTIME;
							txtUIWebDate.Text = dtotitle2.TI_PUBLISHTIME;
							txtContent.Text = dtotitle2.TI_CONTENT;
							break;
						case "4"://政务公开标题库
							DataAccess.DAOWeb_TB_Info daoinfo = new DataAccess.DAOWeb_TB_Info();
							DataCommon.DTOWeb_TB_Info dtoinfo = daoinfo.GetModel(int.Parse(contentid));
							txtTITLE.Text = dtoinfo.IN_TITLE;
							txtSEQUENCE.Text = dtoinfo.IN_SEQUENCE.ToString();
							txtSEQUENCEDate.Text = dtoinfo.IN_PUBLISHTIME.ToShortDateString();
							txtCREATETIME.Text = dtoinfo.IN_PUBLISHTIME.ToShortDateString();
							txtUIWebDate.Text = dtoinfo.IN_PUBLISHTIME.ToShortDateString();
							txtContent.Text = dtoinfo.IN_CONTENT;
							break;
						default:
							break;
					}
				}

			}
			catch (System.Exception)
			{
			}

		}
		/// <summary>
		/// 根据页面参数显示或隐藏控件
		/// </summary>
		public void ShowFunctionButton()
		{
			// Turns on the buttons and panels for each mode; anything not set here keeps the
			// visibility from the markup. Modes "1" and "2" also call the static-page helpers,
			// which may show more buttons and set hidCreateHtmlFlag. Modes "7" and "8" set the
			// same controls as "4" and "5". A value outside "1" to "8" changes nothing.
			if (SHOW_TYPE.Value == "1")
			{
				//新增
				BtnAdd.Visible = true;
				BtnClear.Visible = true;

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
				//查看
				pubattach.Visible = true;
			else if (SHOW_TYPE.Value == "4")
			{
				//审批
				BtnNextAdd.Visible = true;
				pubattach.Visible = true;
				BtnBackModify.Visible = true;
				BtnDelete.Visible = true;
				ContentTable.Visible = true;
			}
			else if (SHOW_TYPE.Value == "5")
			{
				//撤稿
				BtnNextAdd.Visible = true;
				pubattach.Visible = true;
				BtnDelete.Visible = true;
				BtnCancelPublish.Visible = true;
			}
			else if (SHOW_TYPE.Value == "6")
			{
				//查看
				BtnNextAdd.Visible = true;
				pubattach.Visible = true;
			}
			else if (SHOW_TYPE.Value == "7")
			{
				//历史文档修改
				BtnNextAdd.Visible = true;
				pubattach.Visible = true;
				BtnBackModify.Visible = true;
				BtnDelete.Visible = true;
				ContentTable.Visible = true;
			}
			else if (SHOW_TYPE.Value == "8")
			{
				//历史文档审稿
				BtnNextAdd.Visible = true;
				pubattach.Visible = true;
				BtnDelete.Visible = true;
				BtnCancelPublish.Visible = true;
			}
		}
		//【绑定数据】
		public void BindDDL()
		{
			// 绑定文件类型
			this.ddl_FileType.Items.Add(new ListItem("纸质", "纸质"));
			// Adds fixed items whose text and value are equal to the three lists; GetContent later
			// selects entries by these values, and CreateContent reads SelectedValue. It is called
			// only on first load and the items reach postbacks through view state; a second call
			// in the same request would add duplicates.
			this.ddl_FileType.Items.Add(new ListItem("胶卷", "胶卷"));
			this.ddl_FileType.Items.Add(new ListItem("磁带", "磁带"));
			this.ddl_FileType.Items.Add(new ListItem("磁盘", "磁盘"));
			this.ddl_FileType.Items.Add(new ListItem("光盘", "光盘"));
			this.ddl_FileType.Items.Add(new ListItem("其他", "其他"));
			// 绑定公开类型
			this.ddl_OpenType.Items.Add(new ListItem("主动公开", "主动公开"));
			this.ddl_OpenType.Items.Add(new ListItem("依申请公开", "依申请公开"));
			// 绑定记录类型
			this.ddl_RecordType.Items.Add(new ListItem("文本", "文本"));
			this.ddl_RecordType.Items.Add(new ListItem("图表", "图表"));
			this.ddl_RecordType.Items.Add(new ListItem("照片", "照片"));
			this.ddl_RecordType.Items.Add(new ListItem("影像", "影像"));
			this.ddl_RecordType.Items.Add(new ListItem("其他", "其他"));
		}
		/// <summary>
		/// 检查是否存在数据集
		/// </summary>
		/// <param name="ds"></param>
		/// <returns></returns>
		private bool CheckDataSet(DataSet ds)
		{
			// True only when the set has a first table with at least one row.
			if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
				return true;
			else
				return false;
		}
		/// <summary>
		/// 绑定CreateHtmlTime
		/// </summary>
		public void GetContentSubject()
		{
			// Reads the link row for the current ContentID and SubjectID and shows its
			// htmlCreateTime, or an empty box when the column is null. With no row, the box is
			// left as it was. UpdateHtmlCreateTime writes the box back.
			DataAccess.DAOWeb_ContentSubject daoWeb_ContentSubject = new DataAccess.DAOWeb_ContentSubject();
			DataSet ds = daoWeb_ContentSubject.GetAllRecordsByCtIDAndSbjID(int.Parse(ContentID.Value), int.Parse(SubjectID.Value));
			if (CheckDataSet(ds))
			{
				if (!ds.Tables[0].Rows[0].IsNull("htmlCreateTime"))
					txtHtmlCreateTime.Text = ds.Tables[0].Rows[0]["htmlCreateTime"].ToString();
				else
					txtHtmlCreateTime.Text = "";
			}
		}
		/// <summary>
		/// 根据subject ID 显示相关信息Name,公开信息提示,信息水印
		/// </summary>
		public void GetSubject()
		{
			//检索subject的信息
			DataAccess.DAOWeb_Subject dao = new DataAccess.DAOWeb_Subject();
			// Loads the current subject after converting SubjectID with Convert.ToInt32. The
			// public-info table is shown only when the subject code starts with
			// AppSettings["PublicInfoFlag"] and is strictly longer than it. With a prefix "AB",
			// the code "AB01" shows the table and "AB" alone hides it. The subject's name and
			// watermark flag are copied into hidden fields for later postbacks. When no row comes
			// back, none of these change.
			int lInt = Convert.ToInt32(SubjectID.Value);
			DataSet ds = dao.GetTheSubject(lInt);
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				DataCommon.DTOWeb_Subject dto = new DataCommon.DTOWeb_Subject(ds.Tables[0].Rows[0]);
				//获取公开信息目录编码
				string publicInfoCode = System.Configuration.ConfigurationSettings.AppSettings["PublicInfoFlag"].ToString();
				if (dto.CODE.Length > publicInfoCode.Length && dto.CODE.Substring(0, publicInfoCode.Length).Equals(publicInfoCode))
				{
					//如果为公开信息目录添加信息,公开类型和记录类型
					publicInfo.Visible = true;
				}
				else
				{
					publicInfo.Visible = false;
				}
				//添加subject的名称和信息是否添加水印
				SubjectName.Value = dto.NAME;
				Need_WaterMark.Value = dto.NEED_WATERMARK.ToString();
			}
		}
		/// <summary>
		/// Copies the stored record for ContentID into the form. A list entry is picked only when
		/// its value matches, so an unknown stored value leaves the default choice. Title sizes are
		/// 1-based: a MainTitleSize of 3 selects Items[2]. The checker picker changes only when
		/// both author fields are non-null. Any exception hides the three save buttons and shows a
		/// read-error message.
		/// </summary>
		public void GetContent()
		{
			try
			{
				DataAccess.DAOWeb_Content dao = new DataAccess.DAOWeb_Content();
				int contentID = Convert.ToInt32(ContentID.Value);
				DataSet ds = dao.GetContentBycontentID(contentID);
				if (ds != null && ds.Tables[0].Rows.Count > 0)
				{
					DataCommon.DTOWeb_Content dto = new DataCommon.DTOWeb_Content(ds.Tables[0].Rows[0]);
					ContentID.Value = dto.contentID.ToString();
					txtContent.Text = dto.CONTENT;
					txtCREATETIME.Text = dto.CREATETIME.ToString();
					txtEndTIME.Text = dto.EndTIME.ToShortDateString();
					txtFileNo.Text = dto.FileNo;
					txtKEYWORDS.Text = dto.KEYWORDS;
					txtMemo.Text = dto.Memo;
					if (ddl_OpenType.Items.FindByValue(dto.OpenType) != null)
						ddl_OpenType.Items.FindByValue(dto.OpenType).Selected = true;
					if (ddl_FileType.Items.FindByValue(dto.FileType) != null)
						ddl_FileType.Items.FindByValue(dto.FileType).Selected = true;
					if (ddl_RecordType.Items.FindByValue(dto.RecordType) != null)
						ddl_RecordType.Items.FindByValue(dto.RecordType).Selected = true;
					txtSerialNo.Text = dto.SerialNo;
					txtSOURCE.Text = dto.SOURCE;
					txtStartTIME.Text = dto.StartTIME.ToShortDateString();
					txtSubTITLE.Text = dto.SubTITLE;
					txtTITLE.Text = dto.TITLE;
					txtURL.Text = dto.URL;
					txtSEQUENCE.Text = dto.SEQUENCE.ToString();
					if (dto.FOCUS_FLAG == 1)
						check_FOCUS_FLAG.Checked = true;
					else
						check_FOCUS_FLAG.Checked = false;

					//显示样式功能
					main_title_size.Items[dto.MainTitleSize - 1].Selected = true;

					mainTitleColor.Text = dto.MainTitleColor;

					vice_title_size.Items[dto.SubTitleSize - 1].Selected = true;

					viceTitleColor.Text = dto.SubTitleColor;

					txtSEQUENCEDate.Text = dto.SEQUENCEDate.ToShortDateString();

					txtUIWebDate.Text = dto.UIWebDate.ToShortDateString();
					if (dto.LinkWithMainTitle == 0)
						RadioButton1.Checked = true;
					else
						Radiobutton2.Checked = true;

					if (dto.AuthorId != null && dto.AuthorName != null)
					{
						SelectChecker.SelectedText = dto.AuthorName;
						SelectChecker.SelectedValue = dto.AuthorId;
					}

					//将该条信息所属的信源列表显示出来
					GetContentSubject(dto.contentID);
					txtIndexNo.Text = dto.IndexNo;
					txtWT.Text = dto.Style;
					hiddenZT.Value = dto.ContentMotif;
					DataAccess.DAOWeb_tb_Code d = new DataAccess.DAOWeb_tb_Code();
					// The theme and the ITB value are stored as list codes, and their display
					// names are looked up through the code table.
					txtZT.Text = d.GetNameByListCode(dto.ContentMotif);
					SBtnITB.SelectedValue = dto.ITB;
					SBtnITB.SelectedText = d.GetNameByListCode(dto.ITB);
				}
			}
			catch (System.Exception)
			{
				btnSave.Visible = false;
				BtnNextAdd.Visible = false;
				btnAddBrows.Visible = false;
				ExeJavaScript("<script language=javascript>showMessage('读取信息失败！');</script>");
			}
		}
		/// <summary>
		/// Joins the ids and names of all linked subjects into comma lists for the picker, then
		/// drops the trailing comma: ids 3 and 7 become "3,7". With no rows, the picker is left
		/// unchanged.
		/// </summary>
		public void GetContentSubject(int ContentID)
		{
			Busi_ContentSubject busi = new Busi_ContentSubject();
			DataSet ds = busi.GetSubjectsByContentID(ContentID);
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				string Ids = string.Empty;
				string Names = string.Empty;
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					Ids = Ids + row["id"].ToString() + ",";
					Names = Names + row["Name"].ToString() + ",";
				}
				Ids = Ids.Substring(0, Ids.Length - 1);
				Names = Names.Substring(0, Names.Length - 1);
				txtSubjectIDs.SelectedValue = Ids;
				txtSubjectIDs.SelectedText = Names;
			}
		}
		/// <summary>
		/// Shows the stored review remark for this item and subject pair in the review box.
		/// </summary>
		public void GetAuditContent(int ContentID, int SubjectID)
		{
			Busi_ContentSubject busi = new Busi_ContentSubject();
			AuditContent.Text = busi.GetAuditContent(ContentID, SubjectID);
		}
		//【控件状态初始化】
		/// <summary>
		/// 初始化控件
		/// </summary>
		public void InitControls()
		{
			//新增默认设定
			if (Session["username"] != null)
				SelectChecker.SelectedText = Session["username"].ToString();
			// Defaults the author picker to the signed-in user from session. GetSubject runs
			// before anything reads SubjectName, and the lists are bound before GetContent so that
			// its FindByValue calls can match. A new item gets today's dates and the current
			// subject. Modes "2", "5" and "6" load the record and its attachments, "3" does the
			// same and disables the inputs, and "4" also loads the review remark. Modes "7" and
			// "8" load nothing here.
			if (Session["ldapStr"] != null)
				SelectChecker.SelectedValue = Session["ldapStr"].ToString();


			//信源
			GetSubject();

			//绑定公开类型,获取类型,记录类型
			BindDDL();

			if (SHOW_TYPE.Value == "1")
			{
				txtStartTIME.Text = System.DateTime.Now.ToShortDateString();
				txtCREATETIME.Text = System.DateTime.Now.ToShortDateString();

				//信源默认值
				txtSubjectIDs.SelectedText = SubjectName.Value;
				txtSubjectIDs.SelectedValue = SubjectID.Value;
				txtSEQUENCEDate.Text = DateTime.Now.ToShortDateString();
				txtUIWebDate.Text = DateTime.Now.ToShortDateString();
			}
			else if (SHOW_TYPE.Value == "2" || SHOW_TYPE.Value == "5" || SHOW_TYPE.Value == "6")
			{
				//绑定编辑信息
				GetContent();
				//绑定附件信息
				GetContentPubattach();
			}
			else if (SHOW_TYPE.Value == "3")
			{
				//信息查看
				//绑定编辑信息
				GetContent();
				//绑定附件信息
				GetContentPubattach();
				//查询状态控制表格显示样式和功能
				txtURL.Enabled = false;
				txtTITLE.Enabled = false;
				txtSubTITLE.Enabled = false;
				txtStartTIME.Enabled = false;
				txtSubjectIDs.Enabled = false;
				txtStartTIME.Enabled = false;
				txtSOURCE.Enabled = false;
				txtSerialNo.Enabled = false;
				txtMemo.Enabled = false;
				txtKEYWORDS.Enabled = false;
				txtFileNo.Enabled = false;
				txtEndTIME.Enabled = false;
				txtCREATETIME.Enabled = false;
				txtContent.Enabled = false;
				check_FOCUS_FLAG.Enabled = false;
			}
			else if (SHOW_TYPE.Value == "4")
			{
				//信息审核
				//绑定编辑信息
				GetContent();
				//绑定附件信息
				GetContentPubattach();

				GetAuditContent(Convert.ToInt32(ContentID.Value), Convert.ToInt32(SubjectID.Value));
			}
		}
		/// <summary>
		/// 绑定附件列表
		/// </summary>
		public void GetContentPubattach()
		{
			// Loads the attachments for ContentID and adds display columns before binding the
			// repeater: a 1-based row number, the extension, and a size with its unit. Sizes use
			// integer division. 3000 bytes show as 2 KB. For 5000000 bytes, 5000000 / 1024 gives
			// 4882, which is not below 1024, so the size shows as 4 MB. With no rows, the repeater
			// is not bound.
			Busi_Content busi = new Busi_Content();
			DataSet ds = busi.GetContentPubattach(Convert.ToInt32(ContentID.Value));
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				ds.Tables[0].Columns.Add("No");
				ds.Tables[0].Columns.Add("Type");
				ds.Tables[0].Columns.Add("Size");
				ds.Tables[0].Columns.Add("Kind");
				for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
				{
					ds.Tables[0].Rows[i]["No"] = (i + 1).ToString();
					string fileName = ds.Tables[0].Rows[i]["FILENAME"].ToString();
					int index;
					if (fileName.Trim() != "")
					{
						// LastIndexOf returns -1 when there is no dot, so index becomes 0 and the
						// whole name is used as the type; "a.b.pdf" gives "pdf".
						index = fileName.LastIndexOf(".") + 1;
						if (index > -1)
							ds.Tables[0].Rows[i]["Type"] = fileName.Substring(index, fileName.Length - index);
					}
					if (!ds.Tables[0].Rows[i].IsNull("CONTENTSIZE"))
					{
						int size = Convert.ToInt32(ds.Tables[0].Rows[i]["CONTENTSIZE"]);
						if (size < 1024)
						{
							ds.Tables[0].Rows[i]["Size"] = size;
							ds.Tables[0].Rows[i]["Kind"] = "字节";
						}
						else
						{
							if ((size / 1024) < 1024)
							{
								ds.Tables[0].Rows[i]["Size"] = size / 1024;
								ds.Tables[0].Rows[i]["Kind"] = "KB";
							}
							else
							{
								if ((size / (1024 * 1024)) >= 1)
								{
									ds.Tables[0].Rows[i]["Size"] = size / (1024 * 1024);
									ds.Tables[0].Rows[i]["Kind"] = "MB";
								}
							}
						}
					}
				}
				rpList.DataSource = ds.Tables[0];
				rpList.DataBind();
			}
		}
		#endregion

		# region ====格式定义====
		/// <summary>
		/// 
		/// </summary>
		/// <param name="e"></param>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// InitializeComponent attaches the Click and Load handlers before base.OnInit, so they
			// are in place before the Load event fires.
			base.OnInit(e);
		}

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.ButKey.Click += new System.EventHandler(this.ButKey_Click);
			this.BtnAddToHtml.Click += new System.EventHandler(this.BtnAddToHtml_Click);
			this.BtnNextAdd.Click += new System.EventHandler(this.BtnNextAdd_Click);
			this.BtnDelete.Click += new System.EventHandler(this.BtnDelete_Click);
			this.BtnClear.Click += new System.EventHandler(this.BtnClear_Click);
			this.BtnBackModify.Click += new System.EventHandler(this.BtnBackModify_Click);
			this.BtnPastAudit.Click += new System.EventHandler(this.BtnPastAudit_Click);
			this.btnAddBrows.Click += new System.EventHandler(this.btnAddBrows_Click);
			this.BtnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			this.BtnPastCheck.Click += new System.EventHandler(this.BtnPastCheck_Click);
			this.BtnCancelPublish.Click += new System.EventHandler(this.BtnCancelPublish_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		/// <summary>
		/// 信息公开添加处理函数,判断是否存入数据库中相关的信息
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnAddToHtml_Click(object sender, System.EventArgs e)
		{
			// Publishes a new item. The upload check runs first, so a rejected file stops the
			// handler before any record is written. After the insert, "websitetrue" replaces
			// result with the outcome of the sub-site page build, while "true" builds a normal
			// page and keeps the insert result. If any step throws, DeleteContent is called with
			// the id on dtoContent and the exception message is shown.
			if (!CheckUploadFile())
				return;
			DataCommon.DTOWeb_Content dtoContent = CreateContent();
			dtoContent.INSERTTIME = System.DateTime.Now;
			System.Collections.ArrayList pubattach = new System.Collections.ArrayList();
			FileUploadControl(dtoContent, pubattach);
			int result;
			try
			{
				//BusContent类为发布信息的业务类
				result = BusContent.InsertContent(dtoContent, txtSubjectIDs.SelectedValue, pubattach);
				//生成html
				switch (hidCreateHtmlFlag.Value.Trim().ToLower())
				{
					case "websitetrue"://生成子网站静态页面

						result = SubwebSiteHtmlCreate(dtoContent.contentID, txtSubjectIDs.SelectedValue);
						break;
					case "true"://生成普通页面
						Common.HtmlGenerate.CreateHtmlFile.ConvertToHtml(dtoContent.contentID.ToString());
						break;
				}

				if (result != 1)
					ExeJavaScript("<script language=javascript>showMessage('发布信息失败！');</script>");
				else
					ExeJavaScript("<script language=javascript>showMessage('发布信息成功！');location.href='InfoList.aspx?Subject_ID=" + EncodeUrlParam(SubjectID.Value) + "&Subject_Name=" + EncodeUrlParam(SubjectName.Value) + "';</script>");
			}
			catch (Exception ex)
			{
				result = BusContent.DeleteContent(dtoContent.contentID);
				if (result == 1)
					ExeJavaScript("<script language=javascript>showMessage('发布信息失败！错误信息为" + ex.Message + "');</script>");
				else
					ExeJavaScript("<script language=javascript>showMessage('发布信息失败！错误信息为" + ex.Message + "，并且删除已添加的记录！');</script>");
			}
		}


		/// <summary>
		/// 执行js语句
		/// </summary>
		/// <param name="strJavaScript"></param>
		private void ExeJavaScript(string strJavaScript)
		{
			// Every call uses the key "alert", and ASP.NET emits only the first client script
			// block registered under a given key in a request. When a handler calls this twice,
			// only the first script runs.
			this.Page.RegisterClientScriptBlock("alert", strJavaScript);
		}

		/// <summary>
		/// 对url参数值进行编码,以便放入脚本字符串中
		/// </summary>
		/// <param name="value">参数值</param>
		/// <returns></returns>
		private static string EncodeUrlParam(string value)
		{
			// HttpUtility.UrlEncode leaves the apostrophe as it is, so it is replaced to keep the
			// value from ending the surrounding single-quoted script string. Example: "a'b c"
			// becomes "a%27b+c". Null becomes an empty string.
			if (value == null)
				return "";
			return HttpUtility.UrlEncode(value).Replace("'", "%27");
		}
		/// <summary>
		/// Turns each uploaded file into an attachment DTO and appends it to pubattach. When the
		/// subject wants watermarks, files whose posted content type is one of the listed image
		/// types get stamped bytes from WaterMark, and every other file gets its raw bytes. The
		/// type checked is the one the browser sent, so an image posted with another type is stored
		/// unstamped.
		/// </summary>
		private void FileUploadControl(DataCommon.DTOWeb_Content dtoContent, System.Collections.ArrayList pubattach)
		{
			if (MultiFileUpload1.Files.Count > 0)
			{
				//获取附件个数，并通过for依次存入
				for (int i = 0; i < MultiFileUpload1.Files.Count; i++)
				{
					DataCommon.DTOWeb_Pubattach pubToAdd = new DataCommon.DTOWeb_Pubattach();
					//表名为"Content"
					pubToAdd.TABLENAME = "Content";
					//获取文件名
					pubToAdd.FILENAME = Split(MultiFileUpload1.Files[i].FileName);
					//获取附件类型
					pubToAdd.CONTENTTYPE = MultiFileUpload1.Files[i].ContentType;
					//获取附件上传时间
					pubToAdd.UPLOADTIME = System.DateTime.Now;
					//获取附件大小
					pubToAdd.CONTENTSIZE = MultiFileUpload1.Files[i].ContentLength;
					//判断是否添加水印
					if (Need_WaterMark.Value == "1")
					{
						if (pubToAdd.CONTENTTYPE == "image/jpg" || pubToAdd.CONTENTTYPE == "image/jpeg" || pubToAdd.CONTENTTYPE == "image/png" || pubToAdd.CONTENTTYPE == "image/pjpeg" || pubToAdd.CONTENTTYPE == "image/gif" || pubToAdd.CONTENTTYPE == "image/bmp" || pubToAdd.CONTENTTYPE == "image/x-png")
							pubToAdd.BINARY = WaterMark(MultiFileUpload1.Files[i].FileName, MultiFileUpload1.Files[i].PostedFile);
						else
						{
							Stream sr = MultiFileUpload1.Files[i].PostedFile.InputStream;
							int lenth = MultiFileUpload1.Files[i].PostedFile.ContentLength;
							Byte[] a = new Byte[lenth];
							sr.Read(a, 0, lenth);
							pubToAdd.BINARY = a;
						}
					}
					else
					{
						Stream sr = MultiFileUpload1.Files[i].PostedFile.InputStream;
						int lenth = MultiFileUpload1.Files[i].PostedFile.ContentLength;
						Byte[] a = new Byte[lenth];
						sr.Read(a, 0, lenth);
						pubToAdd.BINARY = a;
					}
					//把该附件添加到数组当中
					pubattach.Add(pubToAdd);
				}
			}
		}

		/// <summary>
		/// 对当前信息生成子网站静态页面
		/// </summary>
		/// <param name="contentid">当前信息ID</param>
		/// <param name="SubjectIDs">信息发布栏目ids</param>
		/// <returns></returns>
		private int SubwebSiteHtmlCreate(int contentid, string SubjectIDs)
		{
			// For each comma-separated subject id that has a parent subject, copies the parent's
			// directory name and index template onto the subject model, then builds the detail,
			// list and index pages in that order. Returns 1 when at least one subject was built
			// and -1 when none had a parent. It returns 0 when any step throws, even if earlier
			// subjects were built. Example: for "5,9" where only 9 has a parent, the result is 1.
			int result = -1;
			System.Data.DataSet parentSet = null;
			DataAccess.DAOWeb_Subject daosubject = new DataAccess.DAOWeb_Subject();
			DataCommon.DTOWeb_Subject currentSubjectModel = null, parentSubjectModel = null;
			try
			{
				string[] subjectids = SubjectIDs.Split(',');
				for (int i = 0; i < subjectids.Length; i++)
				{
					// Convert.ToInt32 throws on an empty part, such as one left by a trailing
					// comma, which leads to the 0 result.
					parentSet = daosubject.GetParentDsbyId(Convert.ToInt32(subjectids[i]));
					if (Common.PublicMethod.isDSExists(parentSet))
					{
						currentSubjectModel = daosubject.GetSubjectModel(Convert.ToInt32(subjectids[i]));
						parentSubjectModel = daosubject.GetSubjectModel(Convert.ToInt32(parentSet.Tables[0].Rows[0]["ID"]));
						if (parentSubjectModel != null)
						{
							currentSubjectModel.DirectoryName = parentSubjectModel.DirectoryName;
							currentSubjectModel.IndexTemplate = parentSubjectModel.IndexTemplate;
							Common.SubWebSiteHtmlGenerate.StaticModel detailModel = new Common.SubWebSiteHtmlGenerate.StaticModel();//详细页
							Common.SubWebSiteHtmlGenerate.StaticModel listModel = new Common.SubWebSiteHtmlGenerate.StaticModel(); //信息列表页
							Common.SubWebSiteHtmlGenerate.StaticModel indexModel = new Common.SubWebSiteHtmlGenerate.StaticModel();//子网站首页
							Common.SubWebSiteHtmlGenerate.StaticHtml copy = new Common.SubWebSiteHtmlGenerate.StaticHtml();
							detailModel.ContenID = contentid.ToString();
							detailModel.Type = "Detail";
							copy.StartStaticHtml(detailModel, currentSubjectModel);
							listModel.Type = "List";
							copy.StartStaticHtml(listModel, currentSubjectModel);
							indexModel.Type = "Index";
							copy.StartStaticHtml(indexModel, currentSubjectModel);
							// Once set, result stays 1; later subjects without a parent do not
							// reset it.
							result = 1;
						}
					}
				}
			}
			catch (System.Exception)
			{
				result = 0;
			}
			return result;
		}
		/// <summary>
		/// 添加按钮事件处理函数
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnAdd_Click(object sender, System.EventArgs e)
		{
			// Inserts a new item without building static pages. On success, when the page was
			// opened from a title record ("opp" with "str"), that record's delete flag is set to
			// "0" and the browser is sent to the matching list. With no "opp", a success shows no
			// message.
			if (!CheckUploadFile())
				return;
			System.Collections.ArrayList pubattach = new System.Collections.ArrayList();
			//将页面数据读入到数据传输对象中
			DataCommon.DTOWeb_Content dtoContent = CreateContent();
			dtoContent.INSERTTIME = System.DateTime.Now;
			FileUploadControl(dtoContent, pubattach);
			int result = BusContent.InsertContent(dtoContent, txtSubjectIDs.SelectedValue, pubattach);
			if (result != 1)
                this.ExeJavaScript("<script language=javascript>showMessage('发布信息失败！');</script>");
            else
            {
                if (Request["opp"] != null)
                {
                    DataAccess.DAOWeb_TB_Title daowtt = new DataAccess.DAOWeb_TB_Title();
                    //判断是哪个库信息
                    switch (Request["opp"].ToString())
                    {
                        case "1"://首页标题库
                            daowtt.UpdateDeleteflag(Request.QueryString["str"].ToString(), "0");
                            this.ExeJavaScript("<script language=javascript>showMessage('发布信息成功！');location.href='../proclaim/ProclaimList.aspx';</script>");
                            break;
                        case "2"://信息公开标题库
                            daowtt.UpdateDeleteflag(Request.QueryString["str"].ToString(), "0");
                            this.ExeJavaScript("<script language=javascript>showMessage('发布信息成功！');location.href='../layout/layoutlist.aspx';</script>");
                            break;
                        case "3"://通知公告标题库
                            daowtt.UpdateDeleteflag(Request.QueryString["str"].ToString(), "0");
                            this.ExeJavaScript("<script language=javascript>showMessage('发布信息成功！');location.href='../PublicService/publicServiceList.aspx'</script>");
                            break;
                        case "4"://政务公开标题库
                            DataAccess.DAOWeb_TB_Info daowti = new DataAccess.DAOWeb_TB_Info();
                            // The info table uses its own DAO and update method, unlike the three
                            // title sources above.
                            daowti.Updatein_deleteflag(Request.QueryString["str"].ToString(), "0");
                            this.ExeJavaScript("<script language=javascript>showMessage('发布信息成功！');location.href='../Document/DocumentList.aspx'</script>");
                            break;
                    }
                }
			}
		}
		/// <summary>
		/// 更新html生成时间
		/// </summary>
		private void UpdateHtmlCreateTime()
		{
			// Writes the html create time only when the box holds text, using the current
			// ContentID and SubjectID.
			if (txtHtmlCreateTime.Text.Trim() != string.Empty)
			{
				DataAccess.DAOWeb_ContentSubject dao = new DataAccess.DAOWeb_ContentSubject();
				dao.UpdateHtmlCreate(ContentID.Value, SubjectID.Value, txtHtmlCreateTime.Text);
			}
		}
		/// <summary>
		/// 继续添加按钮事件处理函数
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnNextAdd_Click(object sender, System.EventArgs e)
		{
			// Saves edits: attachments ticked for deletion in the repeater are collected by id,
			// new uploads are added, and both lists go to UpdateContent. For "true", the html time
			// is written and a normal page built, keeping the update result. For "websitetrue",
			// the existing sub-site pages are deleted first and the build result replaces the
			// update result. On success it redirects by "direction". Because ExeJavaScript reuses
			// one key, the first script registered is the one that runs, and the last call takes
			// effect only when no earlier one was made.
			DataCommon.DTOWeb_Content dtoContent = CreateContent();
			System.Collections.ArrayList delAttlist = new System.Collections.ArrayList();
			for (int i = 0; i < rpList.Items.Count; i++)
			{
				// Each repeater item must contain controls with the ids "del" and "pubattachID";
				// the casts depend on it.
				CheckBox del = (CheckBox)rpList.Items[i].FindControl("del");
				if (del.Checked)
				{
					DataCommon.DTOWeb_Pubattach oDTOAtt = new DataCommon.DTOWeb_Pubattach();
					HtmlInputHidden p = (HtmlInputHidden)rpList.Items[i].FindControl("pubattachID");
					oDTOAtt.pubattachID = Convert.ToInt32(p.Value);
					delAttlist.Add(oDTOAtt);
				}
			}
			System.Collections.ArrayList pubattach = new System.Collections.ArrayList();
			FileUploadControl(dtoContent, pubattach);
			int result = BusContent.UpdateContent(dtoContent, txtSubjectIDs.SelectedValue, pubattach ,delAttlist);
			//生成html
			//信息公开生成
			if (hidCreateHtmlFlag.Value.Trim().ToLower() == "true")
			{
				UpdateHtmlCreateTime();
				Common.HtmlGenerate.CreateHtmlFile.ConvertToHtml(dtoContent.contentID.ToString());
			}
			else if (hidCreateHtmlFlag.Value.Trim().ToLower() == "websitetrue")//生成子网站静态页面
			{
				//先删除已有的静态html
                Common.SubWebSiteHtmlGenerate.StaticHtmlBase.DeleteSubWebSiteHtml(dtoContent.contentID);
				result = SubwebSiteHtmlCreate(dtoContent.contentID, txtSubjectIDs.SelectedValue);
			}
			if (result != 1)
				ExeJavaScript("<script language=javascript>showMessage('修改发布信息失败！');</script>");
			else
			{
				if (Request.QueryString["direction"] != null && Request.QueryString["direction"] != "")
				{
					if (Request.QueryString["direction"].ToString() == "Info")
						ExeJavaScript("<script language=javascript>showMessage('修改发布信息成功！');location.href='" + hidRefUrl.Value + "';</script>");
					else if (Request.QueryString["direction"].ToString() == "Check")
						ExeJavaScript("<script language=javascript>showMessage('修改发布信息成功！');location.href='../CheckMrg/CheckList.aspx?Code=" + EncodeUrlParam(Request.QueryString["Code"]) + "';</script>");
				}

				ExeJavaScript("<script language=javascript>showMessage('修改发布信息成功！');location.href='../CheckMrg/CheckList.aspx?Code=" + EncodeUrlParam(Request.QueryString["Code"]) + "';</script>");
			}
		}

		/// <summary>
		/// Returns the part after the last backslash, so a posted full path is cut to the file
		/// name: "C:\docs\a.doc" gives "a.doc". A name with no backslash comes back whole, and an
		/// empty name gives "".
		/// </summary>
		public string Split(string strFileName)
		{
			string[] temp;
			string substr = "\\";
			char[] charSeparators = substr.ToCharArray();
			if (strFileName != "")
			{
				temp = strFileName.Split(charSeparators);
				int i = temp.Length;
				return temp[i - 1];
			}
			else
				return "";

		}
		/// <summary>
		/// 清空页面输入
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnClear_Click(object sender, System.EventArgs e)
		{
			// Blanks the text inputs, puts the current subject back in the picker and sets the
			// start and creation dates to today. Lists, style fields and attachments are left as
			// they are.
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
		}
		/// <summary>
		/// 添加flag的图片
		/// </summary>
		/// <param name="strFileName">文件名</param>
		/// <param name="File1">文件</param>
		/// <returns></returns>
		public byte[] WaterMark(string strFileName, HttpPostedFile File1)
		{
			// Draws the flag image at the bottom-right corner of the upload with a 2 pixel margin
			// and returns the new image bytes in the source format. Example: on an 800x600 image,
			// a 100x50 flag is placed at (698, 548). The image is copied into a Bitmap so the
			// source can be disposed while its RawFormat is kept for saving, and so that Graphics
			// can draw on it, which Graphics.FromImage refuses for indexed pixel formats.
			string extName = System.IO.Path.GetExtension(strFileName).ToUpper();
			// Timestamp part of the temporary file name; the GUID added below keeps names apart
			// within the same second.
			string sfilename = DateTime.Now.ToString("yyyyMMddhhmmss");

			System.Drawing.Image sourceFile = System.Drawing.Image.FromStream(File1.InputStream);
			System.Drawing.Imaging.ImageFormat sourceFormat = sourceFile.RawFormat;
			System.Drawing.Image itemp = new System.Drawing.Bitmap(sourceFile);
			sourceFile.Dispose();

			// The flag file name comes from AppSettings["FlagImage"] and is looked up in the
			// upload folder one level above this page.
			System.Drawing.Image flag = System.Drawing.Image.FromFile(Server.MapPath("..") + "\\upload\\" + System.Configuration.ConfigurationSettings.AppSettings["FlagImage"].ToString());


			System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(itemp);

			g.DrawImage(flag, new Rectangle(itemp.Width - flag.Width - 2, itemp.Height - flag.Height - 2, flag.Width, flag.Height), 0, 0, flag.Width, flag.Height, System.Drawing.GraphicsUnit.Pixel);
			g.Dispose();
			flag.Dispose();
			//------首先对图片另存
			string ss = Server.MapPath("..") + "\\upload\\" + sfilename + "_" + System.Guid.NewGuid().ToString("N") + "_new" + extName;
			itemp.Save(ss, sourceFormat);
			itemp.Dispose();
			// The saved file is read back in full and closed before File.Delete, which would fail
			// while a handle is still open.
			FileStream sr = new FileStream(ss, FileMode.Open, FileAccess.Read, FileShare.Read);
			int lenth = Convert.ToInt32(sr.Length);
			Byte[] a = new Byte[lenth];
			sr.Read(a, 0, lenth);
			sr.Close();
			File.Delete(ss);
			return a;
		}

		/// <summary>
		/// 获得对应栏目,也就是修改栏目静态页面时要调用的方法
		/// </summary>
		/// <param name="ContentID">信息ID</param>
		/// <returns>对应的栏目列表</returns>
		public DataTable GetSubjectByContentID(int ContentID)
		{
			// Returns the subjects linked to the item, as read by the html business object;
			// BtnDelete_Click calls it before the delete.
			Busi_CreateHtml busi = new Busi_CreateHtml();
			DataTable tab = busi.UpdateHtmlFile(ContentID);
			return tab;
		}
		/// <summary>
		/// 将信息修改之后,重新生成对应的静态html页面.
		/// </summary>
		/// <param name="dt">栏目列表</param>
		public void UpdateSubjecHtmlFile(DataTable dt)
		{
			// Rebuilds the static pages for the given subjects; any failure is ignored, so the
			// delete result is still reported.
			try
			{
				Busi_CreateHtml busi = new Busi_CreateHtml();
				busi.UpdateHtmlFile(dt);
			}
			catch { }
		}

		/// <summary>
		/// 删除按钮事件处理函数
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnDelete_Click(object sender, System.EventArgs e)
		{
			// Reads the linked subjects before the delete so their pages can be rebuilt
			// afterwards; the rebuild happens only when hidCreateHtmlFlag is exactly "true".
			// Sub-site pages for the item are deleted whatever the delete result, and on success
			// GoBack is given hidRefUrl.
			Busi_ContentSubject busi = new Busi_ContentSubject();
			int ContentId = Convert.ToInt32(ContentID.Value);
			//首先把对应的栏目表存起来
			int result;
			DataTable tab = GetSubjectByContentID(ContentId);
			result = busi.DeleteContent(ContentId);
			if (hidCreateHtmlFlag.Value == "true")
				UpdateSubjecHtmlFile(tab);
			//删除文章时，删除静态的html页面
            Common.SubWebSiteHtmlGenerate.StaticHtmlBase.DeleteSubWebSiteHtml(ContentId);
			if (result != 1)
				ExeJavaScript("<script language=javascript>showMessage('删除操作失败！');</script>");
			else
				ExeJavaScript("<script language=javascript>showMessage('删除信息完成！');GoBack('" + hidRefUrl.Value + "');</script>");
		}

		/// <summary>
		/// Marks the item and subject pair with Check_Status 1, passes the department name from
		/// session, and on success goes to the check list.
		/// </summary>
		private void BtnPastCheck_Click(object sender, System.EventArgs e)
		{
			DataCommon.DTOWeb_ContentSubject dtoContentSubject = new DataCommon.DTOWeb_ContentSubject();
			dtoContentSubject.ContentID = Convert.ToInt32(ContentID.Value);
			dtoContentSubject.SubjectID = Convert.ToInt32(SubjectID.Value);
			dtoContentSubject.Check_Status = 1;
			Common.Busi_ContentSubject busi = new Common.Busi_ContentSubject();
			int result;
			string strDept = Convert.ToString(Session["DeptName"]);
			result = busi.UpdateCheckStatus(dtoContentSubject, strDept);
			if (result != 1)
				ExeJavaScript("<script language=javascript>showMessage('审批操作失败！');</script>");
			else
				ExeJavaScript("<script language=javascript>showMessage('审批通过！');location.href='../CheckMrg/CheckList.aspx?show_type=2';</script>");
		}

		/// <summary>
		/// Sets Audit_Status 2 for the item and subject pair through UpdateBackStatus, and on
		/// success returns to hidRefUrl.
		/// </summary>
		private void BtnBackModify_Click(object sender, System.EventArgs e)
		{
			DataCommon.DTOWeb_ContentSubject dtoContentSubject = new DataCommon.DTOWeb_ContentSubject();
			dtoContentSubject.ContentID = Convert.ToInt32(ContentID.Value);
			dtoContentSubject.SubjectID = Convert.ToInt32(SubjectID.Value);
			dtoContentSubject.Audit_Status = 2;
			//接下来进行业务处理操作
			Common.Busi_ContentSubject busi = new Common.Busi_ContentSubject();
			int result = busi.UpdateBackStatus(dtoContentSubject);
			if (result != 1)
				ExeJavaScript("<script language=javascript>showMessage('退回操作失败！');</script>");
			else
				ExeJavaScript("<script language=javascript>showMessage('退回修改完成！');location.href='" + hidRefUrl.Value + "';</script>");
		}

		/// <summary>
		/// Sets Audit_Status 1 together with the review text and department name through
		/// UpdateAuditStatus.
		/// </summary>
		private void BtnPastAudit_Click(object sender, System.EventArgs e)
		{
			DataCommon.DTOWeb_ContentSubject dtoContentSubject = new DataCommon.DTOWeb_ContentSubject();
			dtoContentSubject.ContentID = Convert.ToInt32(ContentID.Value);
			dtoContentSubject.SubjectID = Convert.ToInt32(SubjectID.Value);
			dtoContentSubject.Audit_Status = 1;
			dtoContentSubject.AuditContent = AuditContent.Text;
			Common.Busi_ContentSubject busi = new Common.Busi_ContentSubject();
			int result;
			string strDept = Convert.ToString(Session["DeptName"]);
			result = busi.UpdateAuditStatus(dtoContentSubject, strDept);
			if (result != 1)
				ExeJavaScript("<script language=javascript>showMessage('审核操作失败！');</script>");
			else
				ExeJavaScript("<script language=javascript>showMessage('审核通过！');location.href='" + hidRefUrl.Value + "';</script>");
		}

		/// <summary>
		/// Sets Check_Status 2 through UpdateCancelPublish. Like the three handlers above, it takes
		/// the subject from the SubjectID hidden field, not from the subject picker.
		/// </summary>
		private void BtnCancelPublish_Click(object sender, System.EventArgs e)
		{
			DataCommon.DTOWeb_ContentSubject dtoContentSubject = new DataCommon.DTOWeb_ContentSubject();
			dtoContentSubject.ContentID = Convert.ToInt32(ContentID.Value);
			dtoContentSubject.SubjectID = Convert.ToInt32(SubjectID.Value);
			dtoContentSubject.Check_Status = 2;
			Common.Busi_ContentSubject busi = new Common.Busi_ContentSubject();
			int result = busi.UpdateCancelPublish(dtoContentSubject);
			if (result != 1)
				ExeJavaScript("<script language=javascript>showMessage('取消发布操作失败！');</script>");
			else
				ExeJavaScript("<script language=javascript>showMessage('取消发布完成！');location.href='" + hidRefUrl.Value + "';</script>");
		}

		/// <summary>
		/// 将页面的数据初始化到网页内容表对象中
		/// </summary>
		/// <returns>网页内容表数据传输对象</returns>
		private DataCommon.DTOWeb_Content CreateContent()
		{
			// Builds the DTO from the form and session. The id comes only from the "ContentID"
			// query value; without it the DTO keeps its default id, which btnAddBrows_Click and
			// btnSave_Click replace from the hidden field in edit mode. Dates and numbers are
			// parsed without checks, so an empty start date, creation date, sequence, sequence
			// date or web date throws. An empty end date becomes a fixed default date.
			DataCommon.DTOWeb_Content dtoContent = new DataCommon.DTOWeb_Content();
			if (Request.QueryString["ContentID"] != null && Request.QueryString["ContentID"] != "")
			{
				dtoContent.contentID = int.Parse(Request.QueryString["ContentID"]);
			}
			dtoContent.URL = txtURL.Text;
			dtoContent.UpdateTime = System.DateTime.Now;
			dtoContent.CONTENT = txtContent.Text;
			string titleStr = txtTITLE.Text;
			// A title over 50 characters is cut to its first 50, and the warning is registered
			// under its own key so it does not block the later "alert" script.
			if (titleStr.Length > 50)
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
			dtoContent.RecordType = ddl_RecordType.SelectedValue;
			dtoContent.OpenType = ddl_OpenType.SelectedValue;
			dtoContent.Memo = txtMemo.Text;
			dtoContent.KEYWORDS = txtKEYWORDS.Text;
			if (check_FOCUS_FLAG.Checked)
				dtoContent.FOCUS_FLAG = 1;
			else
				dtoContent.FOCUS_FLAG = 0;

			dtoContent.FileType = ddl_FileType.SelectedValue;
			dtoContent.FileNo = txtFileNo.Text;
			dtoContent.EndTIME = (txtEndTIME.Text == "") ? Convert.ToDateTime("2050-01-01") : Convert.ToDateTime(txtEndTIME.Text);
			dtoContent.CREATETIME = Convert.ToDateTime(txtCREATETIME.Text);
			dtoContent.CONTENT = txtContent.Text;
			// Session["orgDn"] and Session["ldapStr"] must hold integers; Convert.ToInt32 turns a
			// missing value into 0.
			dtoContent.PublishDeptID = Convert.ToInt32(Session["orgDn"]);
			dtoContent.PublishUserID = Convert.ToInt32(Session["ldapStr"]);
			dtoContent.PublishDeptName = Convert.ToString(Session["DeptName"]);

			dtoContent.MainTitleSize = Convert.ToInt32(main_title_size.SelectedItem.Value);

			dtoContent.MainTitleColor = mainTitleColor.Text;

			dtoContent.SubTitleSize = Convert.ToInt32(vice_title_size.SelectedItem.Value);

			dtoContent.SubTitleColor = viceTitleColor.Text;
			if (RadioButton1.Checked)
				dtoContent.LinkWithMainTitle = 0;
			else
				dtoContent.LinkWithMainTitle = 1;

			dtoContent.AuthorId = SelectChecker.SelectedValue;
			dtoContent.AuthorName = SelectChecker.SelectedText;

			dtoContent.extField = "";
			dtoContent.SEQUENCE = int.Parse(txtSEQUENCE.Text);
			// The news kind is set only when a choice exists; otherwise the DTO keeps its default.
			if (ct_newskind.SelectedValue.ToString() != "")
				dtoContent.NEWSKIND = ct_newskind.SelectedValue.ToString();
			dtoContent.SEQUENCEDate = DateTime.Parse(txtSEQUENCEDate.Text);
			dtoContent.UIWebDate = DateTime.Parse(txtUIWebDate.Text);

			dtoContent.ContentMotif = hiddenZT.Value;
			dtoContent.Style = txtWT.Text;
			dtoContent.ITB = SBtnITB.SelectedValue;
			return dtoContent;
		}

		/// <summary>
		/// 关键字按钮处理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ButKey_Click(object sender, System.EventArgs e)
		{

			// Opens the keyword picker in a 600 by 600 window and passes the current keywords,
			// URL-encoded, in the query.
			string sql = txtKEYWORDS.Text;
			string strOpen = "<script language ='javascript'>";
			strOpen = strOpen + "window.open('../InfoMrg/SelectKey.aspx?sql=" + EncodeUrlParam(sql) + "','newwindow','width=600,height=600')";
			strOpen = strOpen + "</script>";
			this.ExeJavaScript(strOpen);
		}

		/// <summary>
		/// 获取预览地址
		/// </summary>
		/// <param name="contentID">信息ID</param>
		/// <returns></returns>
		private string GetViewUrl(string contentID)
		{
			// Builds the preview address from AppSettings["HtmlWebRootUrl"], the subject's detail
			// url, its code and the item id. For example, a root R, detail url "d.aspx", code X
			// and id 12 give R + "d.aspx?sj_dir=X&ct_id=12". Returns "" when there is no row or
			// the detail url is blank; the callers then change their message.
			DataAccess.DAOWeb_Content daocontent = new DataAccess.DAOWeb_Content();
			DataSet ds = daocontent.GetContentSubjectByID(contentID);
			if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
			{
				//获取目录编码和详细信息目录URL
				string detailurl = ds.Tables[0].Rows[0]["detailurl"].ToString();
				string code = ds.Tables[0].Rows[0]["code"].ToString();
				if (detailurl.Trim() == string.Empty)
					return "";
				//拼接WEB路径
				string loadview = System.Configuration.ConfigurationSettings.AppSettings["HtmlWebRootUrl"] + detailurl + "?sj_dir=" + code + "&ct_id=" + contentID;
				return loadview;

			}
			return "";
		}
		/// <summary>
		/// 查看目录是否需要生成静态页面
		/// </summary>
		/// <param name="id">目录ID</param>
		private void SetHtmlBtnDisplay(string id)
		{
			// Chooses how pages are built for a new item. A subject with "news" sub-subjects gets
			// "true", for normal pages; otherwise a subject with a parent gets "websitetrue", for
			// sub-site pages. Either way the publish and preview buttons are shown. With neither,
			// the flag keeps its markup value and those buttons stay as they are.
			DataAccess.DAOWeb_Subject daowebsubject = new DataAccess.DAOWeb_Subject();
			DataSet dssubject = daowebsubject.GetAllSubSubject("news", id);
			if (dssubject.Tables[0].Rows.Count > 0)
			{
				BtnAddToHtml.Visible = true;
				btnAddBrows.Visible = true;
				//生成的普通的静态文章地址
				hidCreateHtmlFlag.Value = "true";
			}
			else//没有下级栏目
			{
				// The id must be numeric for Convert.ToInt32.
				System.Data.DataSet parentSet = daowebsubject.GetParentDsbyId(Convert.ToInt32(id));
				if (Common.PublicMethod.isDSExists(parentSet))
				{
					BtnAddToHtml.Visible = true;
					btnAddBrows.Visible = true;
					hidCreateHtmlFlag.Value = "websitetrue";
				}
			}
		}

		/// <summary>
		/// Edit-mode twin of SetHtmlBtnDisplay, which shows BtnNextAdd instead of BtnAddToHtml.
		/// </summary>
		private void Edit_HtmlBtnDisplay(string id)
		{

			DataAccess.DAOWeb_Subject daowebsubject = new DataAccess.DAOWeb_Subject();
			DataSet dssubject = daowebsubject.GetAllSubSubject("news", id);
			if (dssubject.Tables[0].Rows.Count > 0)
			{
				BtnNextAdd.Visible = true;
				btnAddBrows.Visible = true;
				hidCreateHtmlFlag.Value = "true";
			}
			else//没有下级栏目
			{

				System.Data.DataSet parentSet = daowebsubject.GetParentDsbyId(Convert.ToInt32(id));
				if (Common.PublicMethod.isDSExists(parentSet))
				{
					BtnNextAdd.Visible = true;
					btnAddBrows.Visible = true;
					hidCreateHtmlFlag.Value = "websitetrue";
				}
			}
		}

		/// <summary>
		/// 改写批量弹出方式添加信息方法
		/// </summary>
		/// <param name="dtoContent">实体</param>
		/// <returns></returns>
		private int AddContent(DataCommon.DTOWeb_Content dtoContent)
		{
			// Inserts the item with attachments built much as in FileUploadControl;
			// btnAddBrows_Click and btnSave_Click use it. For the listed image types in a
			// watermarked subject, it keeps the full posted file name and sets no BINARY. Other
			// files get their raw bytes.
			System.Collections.ArrayList pubattach = new System.Collections.ArrayList();
			if (MultiFileUpload1.Files.Count > 0)
			{
				//获取附件个数，并通过for依次存入
				for (int i = 0; i < MultiFileUpload1.Files.Count; i++)
				{
					DataCommon.DTOWeb_Pubattach pubToAdd = new DataCommon.DTOWeb_Pubattach();
					//表名为"Content"
					pubToAdd.TABLENAME = "Content";
					//获取文件名
					pubToAdd.FILENAME = Split(MultiFileUpload1.Files[i].FileName);
					//获取附件类型
					pubToAdd.CONTENTTYPE = MultiFileUpload1.Files[i].ContentType;
					//获取附件上传时间
					pubToAdd.UPLOADTIME = System.DateTime.Now;
					//获取附件大小
					pubToAdd.CONTENTSIZE = MultiFileUpload1.Files[i].ContentLength;
					//判断是否添加水印
					if (Need_WaterMark.Value == "1")
					{
						if (pubToAdd.CONTENTTYPE == "image/jpg" || pubToAdd.CONTENTTYPE == "image/jpeg" || pubToAdd.CONTENTTYPE == "image/png" || pubToAdd.CONTENTTYPE == "image/pjpeg" || pubToAdd.CONTENTTYPE == "image/gif" || pubToAdd.CONTENTTYPE == "image/bmp" || pubToAdd.CONTENTTYPE == "image/x-png")
							//如果图片加水印则不添加文件原数据
							pubToAdd.FILENAME = MultiFileUpload1.Files[i].FileName;
						else
						{
							Stream sr = MultiFileUpload1.Files[i].PostedFile.InputStream;
							int lenth = MultiFileUpload1.Files[i].PostedFile.ContentLength;
							Byte[] a = new Byte[lenth];
							sr.Read(a, 0, lenth);
							pubToAdd.BINARY = a;
						}
					}
					else
					{
						Stream sr = MultiFileUpload1.Files[i].PostedFile.InputStream;
						int lenth = MultiFileUpload1.Files[i].PostedFile.ContentLength;
						Byte[] a = new Byte[lenth];
						sr.Read(a, 0, lenth);
						pubToAdd.BINARY = a;
					}
					//把该附件添加到数组当中
					pubattach.Add(pubToAdd);
				}
			}
			//BusContent类为发布信息的业务类
			int result = BusContent.InsertContent(dtoContent, txtSubjectIDs.SelectedValue, pubattach);
			return result;
		}
		/// <summary>
		/// 改写批量弹出窗改变信息方法
		/// </summary>
		/// <param name="dtoContent">实体</param>
		/// <returns></returns>
		private int UpdateContent(DataCommon.DTOWeb_Content dtoContent)
		{
			// Collects ticked attachments for deletion and new uploads the same way
			// BtnNextAdd_Click and FileUploadControl do, then calls the business update; it builds
			// no pages.
			System.Collections.ArrayList delAttlist = new System.Collections.ArrayList();
			for (int i = 0; i < rpList.Items.Count; i++)
			{
				CheckBox del = (CheckBox)rpList.Items[i].FindControl("del");
				if (del.Checked)
				{
					DataCommon.DTOWeb_Pubattach oDTOAtt = new DataCommon.DTOWeb_Pubattach();
					HtmlInputHidden p = (HtmlInputHidden)rpList.Items[i].FindControl("pubattachID");
					oDTOAtt.pubattachID = Convert.ToInt32(p.Value);
					delAttlist.Add(oDTOAtt);
				}
			}
			System.Collections.ArrayList pubattach = new System.Collections.ArrayList();
			if (MultiFileUpload1.Files.Count > 0)
			{
				//获取附件个数，并通过for依次存入
				for (int i = 0; i < MultiFileUpload1.Files.Count; i++)
				{
					DataCommon.DTOWeb_Pubattach pubToAdd = new DataCommon.DTOWeb_Pubattach();
					//表名为"Content"
					pubToAdd.TABLENAME = "Content";
					//获取文件名
					pubToAdd.FILENAME = Split(MultiFileUpload1.Files[i].FileName);
					//获取附件类型
					pubToAdd.CONTENTTYPE = MultiFileUpload1.Files[i].ContentType;
					//获取附件上传时间
					pubToAdd.UPLOADTIME = System.DateTime.Now;
					//获取附件大小
					pubToAdd.CONTENTSIZE = MultiFileUpload1.Files[i].ContentLength;
					//判断是否添加水印
					if (Need_WaterMark.Value == "1")
					{
						if (pubToAdd.CONTENTTYPE == "image/jpg" || pubToAdd.CONTENTTYPE == "image/jpeg" || pubToAdd.CONTENTTYPE == "image/png" || pubToAdd.CONTENTTYPE == "image/pjpeg" || pubToAdd.CONTENTTYPE == "image/gif" || pubToAdd.CONTENTTYPE == "image/bmp" || pubToAdd.CONTENTTYPE == "image/x-png")
							pubToAdd.BINARY = WaterMark(MultiFileUpload1.Files[i].FileName, MultiFileUpload1.Files[i].PostedFile);
						else
						{
							Stream sr = MultiFileUpload1.Files[i].PostedFile.InputStream;
							int lenth = MultiFileUpload1.Files[i].PostedFile.ContentLength;
							Byte[] a = new Byte[lenth];
							sr.Read(a, 0, lenth);
							pubToAdd.BINARY = a;
						}
					}
					else
					{
						Stream sr = MultiFileUpload1.Files[i].PostedFile.InputStream;
						int lenth = MultiFileUpload1.Files[i].PostedFile.ContentLength;
						Byte[] a = new Byte[lenth];
						sr.Read(a, 0, lenth);
						pubToAdd.BINARY = a;
					}
					//把该附件添加到数组当中
					pubattach.Add(pubToAdd);
				}
			}
			int result = BusContent.UpdateContent(dtoContent, txtSubjectIDs.SelectedValue, pubattach, delAttlist);
			return result;
		}

		/// <summary>
		/// Saves, then opens a preview. Mode "1" inserts and sends the browser to the list for the
		/// current subject. Mode "2" takes the id from the hidden field, updates, and redirects by
		/// "direction": "Info" goes to hidRefUrl and "Check" to the check list. Preview addresses
		/// come from GetViewUrl, and an empty one only changes the message wording. Other modes do
		/// nothing after the upload check.
		/// </summary>
		private void btnAddBrows_Click(object sender, System.EventArgs e)
		{
			if (!CheckUploadFile())
				return;
			if (SHOW_TYPE.Value == "1")//新增
			{
				DataCommon.DTOWeb_Content dtoContent = CreateContent();
				dtoContent.INSERTTIME = System.DateTime.Now;
				int result = AddContent(dtoContent);
				if (result != 1)
					ExeJavaScript("<script language=javascript>showMessage('发布信息失败！');</script>");
				else
				{
					#region 添加成功打开预览地址
					//获取预览地址
					string loadView = GetViewUrl(dtoContent.contentID.ToString());
					string script = "<script language ='javascript'>";
					if (loadView == "")
						script = script + "showMessage('发布信息成功！详细预览地址为空或者格式错误不能预览');openView('" + loadView + "');";
					else
						script = script + "showMessage('发布信息成功！');openView('" + loadView + "');";
					script = script + "location.href='InfoList.aspx?Subject_ID=" + EncodeUrlParam(SubjectID.Value) + "&Subject_Name=" + EncodeUrlParam(SubjectName.Value) + "';</script>";
					ExeJavaScript(script);
					#endregion
				}
			}
			if (SHOW_TYPE.Value == "2")//修改
			{
				DataCommon.DTOWeb_Content dtoContent = new DataCommon.DTOWeb_Content();
				dtoContent = CreateContent();
				//使用id作为记录删除，避免订阅的额id删除
				dtoContent.contentID = Convert.ToInt32(ContentID.Value);
				int result = UpdateContent(dtoContent);
				if (result != 1)
					ExeJavaScript("<script language=javascript>showMessage('修改发布信息失败！');</script>");
				else
				{
					//也存在信息是从订阅个人中修改的,这个不能让其返回,所以要做特殊的处理方式.
					if (Request.QueryString["direction"] != null && Request.QueryString["direction"] != "")
					{
						if (Request.QueryString["direction"].ToString() == "Info")
						{
							//从信息维护修改
							string loadView = GetViewUrl(dtoContent.contentID.ToString());
							string script = "<script language ='javascript'>";
							if (loadView == "")
								script = script + "showMessage('修改信息成功！详细预览地址为空或者格式错误不能预览');openView('" + loadView + "');";
							else
								script = script + "showMessage('修改信息成功！');openView('" + loadView + "');";
							script = script + "location.href='" + hidRefUrl.Value + "';</script>";
							ExeJavaScript(script);
						}
						else if (Request.QueryString["direction"].ToString() == "Check")
						{
							//从信息审批修改
							string loadView = GetViewUrl(dtoContent.contentID.ToString());
							string script = "<script language ='javascript'>";
							if (loadView == "")
								script = script + "showMessage('修改信息成功！详细预览地址为空或者格式错误不能预览');openView('" + loadView + "');";
							else
								script = script + "showMessage('修改信息成功！');openView('" + loadView + "');";
							script = script + "location.href='../CheckMrg/CheckList.aspx?Code=" + EncodeUrlParam(Request.QueryString["Code"]) + "';</script>";
							ExeJavaScript(script);
						}
					}
				}
			}
		}

		/// <summary>
		/// Follows the same save paths as btnAddBrows_Click but without a preview. A new item
		/// reports only failure, and an edit redirects by "direction" without a message. Neither
		/// path builds static pages.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if (!CheckUploadFile())
				return;
			if (SHOW_TYPE.Value == "1")//新增
			{
				DataCommon.DTOWeb_Content dtoContent = CreateContent();
				dtoContent.INSERTTIME = System.DateTime.Now;
				int result = AddContent(dtoContent);

				if (result != 1)
					ExeJavaScript("<script language=javascript>showMessage('发布信息失败！');</script>");
			}
			if (SHOW_TYPE.Value == "2")//修改
			{
				DataCommon.DTOWeb_Content dtoContent = new DataCommon.DTOWeb_Content();
				dtoContent = CreateContent();
				//使用id作为记录删除，避免订阅的额id删除
				dtoContent.contentID = Convert.ToInt32(ContentID.Value);
				int result = UpdateContent(dtoContent);
				if (result != 1)
					ExeJavaScript("<script language=javascript>showMessage('修改发布信息失败！');</script>");
				else
				{
					//也存在信息是从订阅个人中修改的,这个不能让其返回,所以要做特殊的处理方式.
					if (Request.QueryString["direction"] != null && Request.QueryString["direction"] != "")
					{
						if (Request.QueryString["direction"].ToString() == "Info")
						{
							//从信息维护修改
							string script = "<script language ='javascript'>";
							script = script + "location.href='" + hidRefUrl.Value + "';</script>";
							ExeJavaScript(script);
						}
						else if (Request.QueryString["direction"].ToString() == "Check")
						{
							//从信息审批修改
							string script = "<script language ='javascript'>";
							script = script + "location.href='../CheckMrg/CheckList.aspx?Code=" + EncodeUrlParam(Request.QueryString["Code"]) + "';</script>";
							ExeJavaScript(script);
						}
					}
				}
			}
		}
	}
}
