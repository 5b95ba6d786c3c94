/*
 * Code-behind for an admin form that adds, edits or deletes one section row. On first load,
 * Page_Load copies the mode from the type query value into SHOW_TYPE. SetSubjectID then passes the
 * Subject_ID query value to InitControlValue, which fills the controls either with defaults for a
 * new child section or with the stored row, its template names, its approver lists and its mapped
 * sections. Hidden inputs carry the ids, the mode and the approver lists across postbacks. The add
 * and update handlers build a DTO through CreateSubject and hand it to Busi_Subject, while delete
 * calls DAOWeb_Subject directly; each reports the outcome in a script alert and redirects on
 * success.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataCommon;
using DataAccess;
using Beyondbit.CService.WebControls.SelectControl;
using System.Configuration;
using NUnit.Framework;
using System.Text.RegularExpressions;

namespace Admin
{
	/// <summary>
	/// The page class also carries the NUnit TestFixture attribute, so a test runner can load it
	/// and run TestReg without a web request.
	/// </summary>
	[TestFixture]
	public class Subject : ParentPage
	{
		/// <summary>
		/// Holds the id of the section a new one is created under. It is set only in add mode
		/// (SHOW_TYPE "1"), and the add handler uses it to build the list page it redirects to.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden PARENTID;
		/// <summary>
		/// Holds the id of the section being edited. It is set only in edit mode, and both update
		/// and delete read it back with Convert.ToInt32, so it must hold a number when those
		/// buttons post.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		/// <summary>
		/// Holds the page mode across postbacks: "1" adds a child section and "2" edits an existing
		/// one. ShowFunctionButton, SetSubjectID and InitControlValue branch on it; any other value
		/// leaves those methods doing nothing.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden SHOW_TYPE;
		/// <summary>
		/// Keeps the stored ordering value of the edited section. CreateSubject sets SEQUENCE to 0,
		/// and the update handler then overwrites it with this value so an edit does not reset the
		/// order.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden SEQUENCE;
		protected System.Web.UI.WebControls.Button BtnUpdate;
		protected System.Web.UI.WebControls.Button BtnDel;
		/// <summary>
		/// Comma-separated ids of the approvers whose access rows have AuditType 0, loaded from the
		/// access table in edit mode and reset from SelectAuditer by the add and update handlers.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden AuditMan;
        /// <summary>
        /// Comma-separated ids of the approvers whose access rows have AuditType 1, filled the same
        /// way as AuditMan but from SelectChecker.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden CheckMan;
        protected System.Web.UI.WebControls.TextBox TXT_Name;
        protected SelectButton ParentSubjectButton;
        protected System.Web.UI.WebControls.TextBox TXT_URL;
        protected System.Web.UI.WebControls.TextBox TXT_CODE;
        protected System.Web.UI.WebControls.RadioButton DEPART_CHECK_YES;
        protected System.Web.UI.WebControls.RadioButton DEPART_CHECK_NO;
        protected System.Web.UI.WebControls.RadioButton AUDIT_YES;
        protected System.Web.UI.WebControls.RadioButton AUDIT_NO;
        protected SelectButton SelectChecker;
        protected System.Web.UI.WebControls.RadioButton DISPLAY_YES;
        protected System.Web.UI.WebControls.RadioButton DISPLAY_NO;
        protected System.Web.UI.WebControls.RadioButton NEED_WATERMARK_YES;
        protected System.Web.UI.WebControls.RadioButton NEED_WATERMARK_NO;
        protected System.Web.UI.WebControls.RadioButton IS_BOOK_YES;
        protected System.Web.UI.WebControls.RadioButton IS_BOOK_NO;
        protected System.Web.UI.WebControls.RadioButton FORUM_YES;
        protected System.Web.UI.WebControls.RadioButton FORUM_NO;
        protected SelectButton MapSubjectButton;
        protected System.Web.UI.WebControls.TextBox tbFee;
        /// <summary>
        /// Its IsValid state gates the add and update handlers, so CreateSubject only runs
        /// Convert.ToDecimal on fee text this validator accepted.
        /// </summary>
        protected System.Web.UI.WebControls.RegularExpressionValidator feeValidator;
        protected System.Web.UI.WebControls.TextBox TXT_DESC;

		protected System.Web.UI.WebControls.TextBox TXT_DETAILURL;
		protected System.Web.UI.WebControls.TextBox TXT_NDEX;
		protected System.Web.UI.WebControls.TextBox TXT_REVIEW;
		protected System.Web.UI.WebControls.TextBox TXT_FORMART;
        protected string indexpreview = string.Empty;
        protected string listpreview = string.Empty;
        protected string detailpreview = string.Empty;
        protected string tablename = "SUBJECT"; 
        protected System.Web.UI.WebControls.TextBox TXT_Devide;
        protected SelectButton SelectAuditer;
        protected System.Web.UI.WebControls.RadioButtonList rbsCounseling_Flag;
        protected System.Web.UI.WebControls.RadioButtonList rblIsDept;
        protected SelectButton SlectDept; 
        protected System.Web.UI.WebControls.Button BtnAdd;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidFormat;
        protected System.Web.UI.HtmlControls.HtmlTableRow subwebsite;
        protected System.Web.UI.WebControls.TextBox TXT_DomainName;
        protected System.Web.UI.WebControls.TextBox TXT_DirectoryName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden IsSubWebSite;
        protected System.Web.UI.HtmlControls.HtmlInputHidden IsSubWebSiteSubjct;
        protected SelectButton SelectBtn_IndexTemplate;
        protected SelectButton SelectBtn_ListTemplate;
        protected SelectButton SelectBtn_DetailTemplate;
        protected System.Web.UI.HtmlControls.HtmlTableRow indexTemplate;
        protected System.Web.UI.WebControls.TextBox TXT_ListCode;
        /// <summary>
        /// Set to the parent id in add mode and to the section's own id in edit mode.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden HDListCode;
        protected System.Web.UI.HtmlControls.HtmlGenericControl websiteAttribute;
        protected System.Web.UI.HtmlControls.HtmlGenericControl templateAttribute;
        protected System.Web.UI.HtmlControls.HtmlGenericControl staticoldAttribute;
        protected System.Web.UI.HtmlControls.HtmlGenericControl permissionAttribute;
        protected System.Web.UI.HtmlControls.HtmlGenericControl infoopenAttribute;
        protected System.Web.UI.WebControls.RadioButtonList rdb_issubwebsite;
        protected System.Web.UI.WebControls.RadioButtonList rbt_SubjectIsCreateHtml;
        protected System.Web.UI.WebControls.RadioButtonList rbt_IsVirtualSubject;
        protected System.Web.UI.WebControls.TextBox txt_AssociateCategoryValue;

        /// <summary>
        /// Checks the fee pattern. The regex needs one or more digits, an optional dot and then at
        /// least one more digit, so "111111.1111111" matches. A single digit such as "5" does not,
        /// because the two \d+ groups need two digits in all.
        /// </summary>
        [Test]
        public void TestReg()
        {
            string strReg = @"^\d+\.?\d+$";
            string price = "111111.1111111";
            Regex reg = new Regex(strReg);
            Assert.IsTrue(reg.IsMatch(price));
        }
		/// <summary>
		/// Public read-only view of the inherited Skin value, so code outside the class can read
		/// it.
		/// </summary>
		public string SkinPath
		{
			get
			{
                return Skin;
			}
		}
         
		 
		#region 获取特定值
         
        
		/// <summary>
		/// Looks up a template by the code stored on the section and returns the trimmed
		/// TemplatName of the first row. It returns an empty string when no row comes back or the
		/// column is null or empty, so a section without a template shows a blank label instead of
		/// failing.
		/// </summary>
		private string GetTemplateNameByTemplateID( string code)
		{
			string templatename=string.Empty;
			DataAccess.DAOWeb_TB_SubWebSiteTemplate daotemplat=new DataAccess.DAOWeb_TB_SubWebSiteTemplate();
			DataSet ds=daotemplat.SelectByTemplatid( code);
            if (Common.PublicMethod.isDSExists(ds))
            {
                if (ds.Tables[0].Rows[0]["TemplatName"] != null && ds.Tables[0].Rows[0]["TemplatName"].ToString() != "")
                {
                    templatename = ds.Tables[0].Rows[0]["TemplatName"].ToString().Trim();
                }		 
            }
			return templatename;
		}
		/// <summary>
		/// Looks up the same template row as GetTemplateNameByTemplateID but returns its numeric
		/// Templatid. It returns -1 when no row or no value is found. A value that is not an
		/// integer makes int.Parse throw.
		/// </summary>
		private int  GetTemplatidByCode(  string code)
		{
			int templatid=-1;
			DataAccess.DAOWeb_TB_SubWebSiteTemplate daotemplat=new DataAccess.DAOWeb_TB_SubWebSiteTemplate();
			DataSet ds=daotemplat.SelectByTemplatid( code);
            if (Common.PublicMethod.isDSExists(ds))
            {
                if (ds.Tables[0].Rows[0]["Templatid"] != null && ds.Tables[0].Rows[0]["Templatid"].ToString() != "")
                {
                    templatid = int.Parse(ds.Tables[0].Rows[0]["Templatid"].ToString());
                }
            }
			return templatid;
		}

		private string previewPhoto(int Templatid)
		{
			return string.Empty;
		}

		/// <summary>
		/// Checks a return address before it is used in a redirect. Characters up to and including
		/// space are dropped only for the check, and the scheme is whatever comes before a colon
		/// that appears before any '/', '?' or '#'. The original string is returned unless that
		/// scheme exists and is neither http nor https (case-insensitive), in which case "#" is
		/// returned.
		/// </summary>
		private static string ReturnPath(string path)
		{
			System.Text.StringBuilder probe = new System.Text.StringBuilder();
			foreach (char c in path)
			{
				// Removes tabs, line breaks and spaces so that a scheme split by such characters,
				// for example "java\tscript:", is still read as one word.
				if (c > ' ') probe.Append(c);
			}
			string p = probe.ToString();
			int colon = p.IndexOf(':');
			int end = p.IndexOfAny(new char[] { '/', '?', '#' });
			if (colon >= 0 && (end < 0 || colon < end))
			{
				string scheme = p.Substring(0, colon);
				if (string.Compare(scheme, "http", true) != 0 && string.Compare(scheme, "https", true) != 0)
				{
					return "#";
				}
			}
			return path;
		}

		private static string ScriptString(string value)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(value.Length);
			foreach (char c in value)
			{
				if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || "/?=&.-_#%:,;~+".IndexOf(c) >= 0)
				{
					sb.Append(c);
				}
				else
				{
					sb.Append("\\u").Append(((int)c).ToString("x4"));
				}
			}
			return sb.ToString();
		}
		 
		#endregion
		/// <summary>
		/// Runs on every request, including postbacks. Only the first GET stores the return path
		/// and mode and loads the form; after that, the controls and hidden inputs hold their
		/// values through view state and posted data.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{ 
			// On a postback this reads the posted choice, so the client-side check follows the
			// current sub-site setting. On the first load the list has not been filled yet, which
			// is why InitControlValue sets these handlers again once it has loaded the row.
			if(this.rdb_issubwebsite.SelectedValue=="1") 
			{
				this.BtnAdd.Attributes["onclick"]="javascript:return CheckSubWebsite();";
				this.BtnUpdate.Attributes["onclick"]="javascript:return CheckSubWebsite();";
			}
			else
			{
				this.BtnAdd.Attributes["onclick"]="javascript:return check();";
				this.BtnUpdate.Attributes["onclick"]="javascript:return check();";
			}

			// The attribute key here is spelled "onClick" while the two lines above use "onclick".
			// Attributes keys ignore case, so this also sets the same onclick attribute.
			BtnDel.Attributes["onClick"]="javascript:return del();";
            
			if(!IsPostBack)
			{
                // The return path is stored only if view state does not have one yet, so the value
                // from the first request survives every later postback.
                if (this.ViewState["retPath"] == null || this.ViewState["retPath"].ToString().Trim() == "")
                {
                    // A missing or blank retPath query value becomes "#". The update and delete
                    // handlers then pass it through ReturnPath and ScriptString before writing it
                    // into a redirect.
                    this.ViewState["retPath"] = (Request.QueryString["retPath"] != null && !(Request.QueryString["retPath"].ToString().Trim() == "")) ? Request.QueryString["retPath"].ToString() : "#";
                }
				
                // With no type in the query the page opens in add mode; any other given value is
                // stored as it is.
                if(Request.QueryString["type"]==null)SHOW_TYPE.Value="1";
                else SHOW_TYPE.Value=Request.QueryString["type"].ToString();
                ShowFunctionButton();
				this.SetSubjectID();

			}
		}

		/// <summary>
		/// Shows only Add in mode "1" and only Update and Delete in mode "2". For any other mode
		/// the buttons keep whatever visibility the markup gives them.
		/// </summary>
		public void ShowFunctionButton()
		{
            if(SHOW_TYPE.Value=="1")
			{
				BtnUpdate.Visible=false;
				BtnDel.Visible=false;
				BtnAdd.Visible=true;
			}
            else if (SHOW_TYPE.Value == "2")
            {
                BtnAdd.Visible = false;
                BtnDel.Visible = true;
                BtnUpdate.Visible = true;
            }
		}

		/// <summary>
		/// Both modes need a Subject_ID query value holding an integer. If it is missing, ToString
		/// on null throws; if it is not a number, Convert.ToInt32 throws before any control is
		/// filled.
		/// </summary>
		public void SetSubjectID()
		{
            if (SHOW_TYPE.Value == "1")
			{
				// In add mode the query id names the parent, so it goes into PARENTID and
				// Subject_ID stays empty.
				PARENTID.Value=Request.QueryString["Subject_ID"].ToString();
                this.InitControlValue(Convert.ToInt32(PARENTID.Value));
                this.HDListCode.Value = this.PARENTID.Value;
               
			}
            else if (SHOW_TYPE.Value == "2")
            {
                Subject_ID.Value = Request.QueryString["Subject_ID"].ToString();
                //存储栏目的ID号
                this.InitControlValue(Convert.ToInt32(Subject_ID.Value));
                this.HDListCode.Value = this.Subject_ID.Value;
              
            }
		}
		
		

		/// <summary>
		/// Loads one section row and fills the form from it. In mode "1" the row is the future
		/// parent: most fields get fixed defaults and only the parent selector and the list and
		/// detail templates come from the row. In mode "2" the row is the section being edited, and
		/// every field, the approver lists and the map selector are filled from it and from related
		/// queries. If no row is found, the form is left as the markup declares it.
		/// </summary>
		public void InitControlValue(Int32 Subject_ID)
		{
            BindTemplate();

            DAOWeb_Subject daoweb_sub = new DAOWeb_Subject();
            DataSet dst = new DataSet();
            dst = daoweb_sub.GetTheSubject(Subject_ID);


            // Only the first table and its first row are read; an id with no row skips all
            // filling.
            if ((dst != null) && (dst.Tables[0].Rows.Count > 0))
            {
                DataCommon.DTOWeb_Subject subtable = new DataCommon.DTOWeb_Subject(dst.Tables[0].Rows[0]);
                if (SHOW_TYPE.Value == "1")
                {
                    rdb_issubwebsite.SelectedValue = "0";
                    rbt_SubjectIsCreateHtml.SelectedValue = "1";
                    this.rbt_IsVirtualSubject.SelectedValue = "0";

                    string sSiteValue = string.Empty;
                    // The configured sub-site code is compared with the parent's CODE. When the
                    // setting is absent, sSiteValue stays an empty string.
                    if (ConfigurationSettings.AppSettings["SubWebSiteCode"] != null)
                    {
                        sSiteValue = ConfigurationSettings.AppSettings["SubWebSiteCode"].ToString();
                    }
                    DAOWeb_Subject daosubsite = new DAOWeb_Subject();
                    if (subtable.CODE == sSiteValue)
                    {
                        websiteAttribute.Attributes.Add("style", "display=''");
                    }
                    else
                    {
                        // When the parent is not the configured code, the sub-site block is still
                        // shown if both tree checks on the parent return "0".
                        if (daosubsite.IsWebSiteParentTreeByID(subtable.id) == "0" && daosubsite.IsWebSiteSubTreeByCode(subtable.CODE) == "0")
                        {
                            websiteAttribute.Attributes.Add("style", "display=''");
                        }
                    }

                    // A new child starts with its parent's list and detail templates, looked up by
                    // code to show their names.
                    this.SelectBtn_DetailTemplate.SelectedValue = subtable.DetailTemplate;
                    this.SelectBtn_DetailTemplate.SelectedText = GetTemplateNameByTemplateID(subtable.DetailTemplate);
                    this.SelectBtn_ListTemplate.SelectedValue = subtable.ListTemplate;
                    this.SelectBtn_ListTemplate.SelectedText = GetTemplateNameByTemplateID(subtable.ListTemplate);
                    AUDIT_NO.Checked = true;
                    DISPLAY_YES.Checked = true;
                    FORUM_NO.Checked = true;
                    rbsCounseling_Flag.SelectedValue = "0";
                    DEPART_CHECK_NO.Checked = true;
                    IS_BOOK_NO.Checked = true;
                    NEED_WATERMARK_NO.Checked = true;
                    // The parent selector is preset to the loaded row, so CreateSubject later
                    // reads this row's id as the new section's PARENTID.
                    ParentSubjectButton.SelectedText = subtable.NAME;
                    ParentSubjectButton.SelectedValue = subtable.id.ToString();
                    SelectAuditer.Visible = false;
                    SelectChecker.Visible = false;
                    rblIsDept.SelectedValue = "0";
                }
                else if (SHOW_TYPE.Value == "2")
                {
                    // The sub-site block is shown only when the stored flag is 1; with any other
                    // value it stays as the markup sets it.
                    if (subtable.IsSubWebSite == 1)
                    {
                        this.websiteAttribute.Attributes.Add("style", "display=''");
                        this.rdb_issubwebsite.SelectedValue = "1";
                    }
                    if (subtable.IndexTemplate != string.Empty)
                    {
                        SelectBtn_IndexTemplate.SelectedValue = subtable.IndexTemplate;
                        SelectBtn_IndexTemplate.SelectedText = GetTemplateNameByTemplateID(subtable.IndexTemplate);
                        indexpreview = previewPhoto(this.GetTemplatidByCode(subtable.IndexTemplate));
                    }
                    SelectBtn_IndexTemplate.SelectedValue = subtable.IndexTemplate;
                    SelectBtn_IndexTemplate.SelectedText = GetTemplateNameByTemplateID(subtable.IndexTemplate);
                    indexpreview = previewPhoto(this.GetTemplatidByCode(subtable.IndexTemplate));
                    SelectBtn_DetailTemplate.SelectedValue = subtable.DetailTemplate;
                    SelectBtn_DetailTemplate.SelectedText = GetTemplateNameByTemplateID(subtable.DetailTemplate);
                    detailpreview = previewPhoto(this.GetTemplatidByCode(subtable.DetailTemplate));
                    SelectBtn_ListTemplate.SelectedValue = subtable.ListTemplate;
                    SelectBtn_ListTemplate.SelectedText = GetTemplateNameByTemplateID(subtable.ListTemplate);
                    listpreview = previewPhoto(this.GetTemplatidByCode(subtable.ListTemplate));
                    TXT_DomainName.Text = subtable.DomainName;
                    TXT_DirectoryName.Text = subtable.DirectoryName;
                    // The radio lists take their values from the integer flags as text. A stored
                    // value with no matching item would make SelectedValue throw, so the stored
                    // flags are expected to match the list items.
                    this.rdb_issubwebsite.SelectedValue = subtable.IsSubWebSite.ToString();
                    this.rbt_SubjectIsCreateHtml.SelectedValue = subtable.SubjectIsCreateHtml.ToString();
                    this.rbt_IsVirtualSubject.SelectedValue = subtable.IsVirtualSubject.ToString();
                    this.txt_AssociateCategoryValue.Text = subtable.AssociateCategoryValue;

                    // The click handlers are set again here because Page_Load chose them before
                    // this list had its stored value.
                    if (this.rdb_issubwebsite.SelectedValue == "1")
                    {
                        this.BtnAdd.Attributes["onclick"] = "javascript:return CheckSubWebsite();";
                        this.BtnUpdate.Attributes["onclick"] = "javascript:return CheckSubWebsite();";
                    }
                    else
                    {
                        this.BtnAdd.Attributes["onclick"] = "javascript:return check();";
                        this.BtnUpdate.Attributes["onclick"] = "javascript:return check();";
                    }


                    // This hidden id is what the update and delete handlers send back to the data
                    // layer.
                    this.Subject_ID.Value = subtable.id.ToString();
                    TXT_CODE.Text = subtable.CODE;
                    TXT_DESC.Text = subtable.SUBJECT_DESC;
                    this.TXT_DETAILURL.Text = subtable.Detail_Url;
                    TXT_Name.Text = subtable.NAME;
                    // Stored so that the update handler can write the same order back instead of
                    // the 0 that CreateSubject sets.
                    SEQUENCE.Value = subtable.SEQUENCE.ToString();
                    tbFee.Text = subtable.Fee.ToString();
                    
                    TXT_Devide.Text = subtable.devide;
                    this.TXT_ListCode.Text = subtable.ListCode;
                    // An empty flag leaves the list's current selection, which in edit mode is
                    // whatever the markup declares.
                    if (subtable.counseling_flag.Trim() != "")
                    {
                        rbsCounseling_Flag.SelectedValue = subtable.counseling_flag.Trim();
                    }
                    if (subtable.isDept.Trim() != "")
                    {
                        rblIsDept.SelectedValue = subtable.isDept.Trim();
                    }

                    // The department selector is filled only when a bound department id is
                    // present; otherwise it stays blank.
                    if (subtable.BindDeptID != "" && subtable.BindDeptID != null)
                    {
                        SlectDept.SelectedValue = subtable.BindDeptID;
                        SlectDept.SelectedText = subtable.BindDeptName;
                    }

                    // The same row is read again to take columns that are read by name here rather
                    // than through the DTO. The URL set a few lines above from Detail_Url is
                    // replaced by the raw "detailurl" column.
                    DataSet ds = daoweb_sub.GetTheSubject(subtable.id);
                    if ((ds != null) && (ds.Tables[0].Rows.Count > 0))
                    {                        
                        this.TXT_DETAILURL.Text = ds.Tables[0].Rows[0]["detailurl"].ToString();
                        this.TXT_REVIEW.Text = ds.Tables[0].Rows[0]["ReviewUrl"].ToString();
                        this.TXT_NDEX.Text = ds.Tables[0].Rows[0]["NdexUrl"].ToString();
                        this.TXT_FORMART.Text = ds.Tables[0].Rows[0]["FileNameFormat"].ToString();
                        // The hidden copy keeps the file-name format as loaded. The update handler
                        // compares it with the text box to decide whether stored file paths must
                        // be rebuilt.
                        this.hidFormat.Value=ds.Tables[0].Rows[0]["FileNameFormat"].ToString();
                    }
                    // The parent selector is filled only when the parent row exists. A top-level
                    // section whose parent id finds no row leaves it as it is.
                    DataSet ds1 = daoweb_sub.GetTheSubject(subtable.PARENTID);
                    if ((ds1 != null) && (ds1.Tables[0].Rows.Count > 0))
                    {
                    this.ParentSubjectButton.SelectedText = ds1.Tables[0].Rows[0]["NAME"] == DBNull.Value || ds1.Tables[0].Rows[0]["NAME"] == null ? "" : ds1.Tables[0].Rows[0]["NAME"].ToString();
                    this.ParentSubjectButton.SelectedValue = ds1.Tables[0].Rows[0]["id"] == DBNull.Value || ds1.Tables[0].Rows[0]["id"] == null ? "" : ds1.Tables[0].Rows[0]["id"].ToString();
                    }
                    ds1.Dispose();
                    ds1 = null;
                    TXT_URL.Text = subtable.URL;

                    Common.Busi_Subject busi_subject = new Common.Busi_Subject();

                    DataSet accessTable = busi_subject.GetSubjectAccess(subtable.id);
                    if ((accessTable != null) && (accessTable.Tables[0].Rows.Count > 0))
                    {
                        // Access rows are split by AuditType: type 0 rows fill the DEPART_CHECK
                        // pair, SelectAuditer and AuditMan, and type 1 rows fill the AUDIT pair,
                        // SelectChecker and CheckMan.
                        DataRow[] departRows = accessTable.Tables[0].Select("AuditType=0");
                        if (departRows.Length > 0)
                        {
                            DEPART_CHECK_NO.Checked = false;
                            DEPART_CHECK_YES.Checked = true;
                            string auditMans = string.Empty;
                            string auditNames=string.Empty;
                            foreach(DataRow accessRow in departRows)
                            {
                                auditMans+=(accessRow["Auditer"]==DBNull.Value||accessRow["Auditer"]==null?"":accessRow["Auditer"].ToString())+",";
                                auditNames+=(accessRow["AuditName"]==DBNull.Value||accessRow["AuditName"]==null?"":accessRow["AuditName"].ToString())+",";
                            }
                            // Each id is followed by a comma, and the last comma is then removed.
                            // Example: rows with Auditer 5 and 9 build "5,9," and store "5,9". The
                            // names go through the same steps, so both lists stay in the same
                            // order.
                            AuditMan.Value = auditMans.Substring(0,auditMans.Length-1);
                            SelectAuditer.Visible = true;
                            this.SelectAuditer.SelectedValue = AuditMan.Value;
                            this.SelectAuditer.SelectedText = auditNames.Substring(0,auditNames.Length-1);
                        }
                        else
                        {
                            DEPART_CHECK_NO.Checked = true;
                            DEPART_CHECK_YES.Checked = false;
                            SelectAuditer.Visible = false;
                        }

                        // Same steps as the type 0 rows, for the second approver list.
                        DataRow[] auditRows = accessTable.Tables[0].Select("AuditType=1");
                        if (auditRows.Length > 0)
                        {
                            AUDIT_NO.Checked = false;
                            AUDIT_YES.Checked = true;
                            string checkMans = string.Empty;
                            string checkNames = string.Empty;
                            foreach (DataRow accessRow in auditRows)
                            {
                                checkMans += (accessRow["Auditer"] == DBNull.Value || accessRow["Auditer"] == null ? "" : accessRow["Auditer"].ToString()) + ",";
                                checkNames += (accessRow["AuditName"] == DBNull.Value || accessRow["AuditName"] == null ? "" : accessRow["AuditName"].ToString()) + ",";
                            }
                            // Example: one row with Auditer 12 gives "12," and then "12". An empty
                            // Auditer still adds a comma, so positions in the id and name lists
                            // stay paired.
                            CheckMan.Value = checkMans.Substring(0, checkMans.Length - 1);
                            SelectChecker.Visible = true;

                            this.SelectChecker.SelectedValue = CheckMan.Value;
                            this.SelectChecker.SelectedText = checkNames.Substring(0, checkNames.Length - 1);
                        }
                        else
                        {
                            //设置文章定稿人表为不可用
                            AUDIT_NO.Checked = true;
                            AUDIT_YES.Checked = false;
                            SelectChecker.Visible = false;
                        }                        
                    }
                    else
                    {
                        //设置文章定稿人表,起草人表为不可用
                        AUDIT_NO.Checked = true;
                        AUDIT_YES.Checked = false;
                        DEPART_CHECK_NO.Checked = true;
                        DEPART_CHECK_YES.Checked = false;
                        SelectAuditer.Visible = false;
                        SelectChecker.Visible = false;
                    }
                    accessTable.Dispose();
                    accessTable = null;


                    // Each stored flag maps 1 to the YES button and every other value to NO, which
                    // matches the 1/0 values CreateSubject writes back.
                    if (subtable.DISPLAY_FLAG == 1)
                    {
                        DISPLAY_YES.Checked = true;
                        DISPLAY_NO.Checked = false;
                    }
                    else
                    {
                        DISPLAY_YES.Checked = false;
                        DISPLAY_NO.Checked = true;
                    }

                    if (subtable.ALLOW_FORUM == 1)
                    {
                        FORUM_NO.Checked = false;
                        FORUM_YES.Checked = true;
                    }
                    else
                    {
                        FORUM_NO.Checked = true;
                        FORUM_YES.Checked = false;
                    }

                    if (subtable.IS_BOOK == 1)
                    {
                        IS_BOOK_NO.Checked = false;
                        IS_BOOK_YES.Checked = true;
                    }
                    else
                    {
                        IS_BOOK_NO.Checked = true;
                        IS_BOOK_YES.Checked = false;
                    }

                    if (subtable.NEED_WATERMARK == 1)
                    {
                        NEED_WATERMARK_NO.Checked = false;
                        NEED_WATERMARK_YES.Checked = true;
                    }
                    else
                    {
                        NEED_WATERMARK_NO.Checked = true;
                        NEED_WATERMARK_YES.Checked = false;
                    }

                    // Fills the map selector from the stored comma-separated list of mapped
                    // section ids.
                    MapIDSplit(subtable.MAP_ID);

                }
            }			
		}

		
		/// <summary>
		/// Turns the comma-separated list of mapped section ids into ids and names for the map
		/// selector. Any non-empty list is split, so a single id without a comma is also used. An
		/// empty string leaves the selector blank.
		/// </summary>
		public void MapIDSplit(string MAP_ID)
		{
			string TempMAP_ID = "";
			string TempMAP_NAME = "";
			string[] map_id = null;
			string sp = ",";
			char[] ss = sp.ToCharArray();			
			// An empty string leaves map_id null, so the lookup loop is skipped and the selector
			// gets empty text and value.
			if (MAP_ID != "")
			{
				map_id = MAP_ID.Split(ss);
			}			
			if( map_id != null && map_id.Length > 0)
			{		
				DAOWeb_Subject daoweb_sub = new DAOWeb_Subject();
				DataSet dst = null;
				for (int i=0; i< map_id.Length; i++) 
				{
                    // Each piece must be an integer, or Convert.ToInt32 throws. Ids that find no
                    // row are skipped, so their names do not appear.
                    dst = daoweb_sub.GetTheSubject(Convert.ToInt32(map_id[i]));
					if ((dst != null) && (dst.Tables[0].Rows.Count > 0)) 
					{
						DataCommon.DTOWeb_Subject subtable = new DataCommon.DTOWeb_Subject(dst.Tables[0].Rows[0]);
						TempMAP_ID = TempMAP_ID + subtable.id.ToString() + ",";
						TempMAP_NAME = TempMAP_NAME + subtable.NAME + ",";
					}
					dst.Dispose();
					dst = null;
				}	
				// Removes the trailing comma the loop adds after each found section. Example:
				// "3,7" with both found builds "3,7," and gives "3,7", with the names joined in
				// the same order.
				TempMAP_ID = TempMAP_ID.Substring(0, TempMAP_ID.Length - 1);
				TempMAP_NAME = TempMAP_NAME.Substring(0, TempMAP_NAME.Length - 1);
			}
			MapSubjectButton.SelectedValue = TempMAP_ID;
			MapSubjectButton.SelectedText = TempMAP_NAME;
		}

		//绑定模版
		public void BindTemplate()
		{
            DataTable ds = new DataTable();
            ds.Columns.Add("id",typeof(int));
            ds.Columns.Add("name",typeof(string));
            for (int i = 1; i <= 5; i++)
            {
                DataRow dr= ds.NewRow();
                dr["id"] = i;
                dr["name"]="模板"+i.ToString();
                ds.Rows.Add(dr);
            }
		}
		


		#region Overloads: OnInit (EventArgs)
        /// <summary>
        /// 此调用是 ASP.NET Web 窗体设计器所必需的。
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // InitializeComponent runs before base.OnInit, so the button, radio and Load handlers
            // are attached before the Load event that calls Page_Load.
            InitializeComponent();
            base.OnInit(e);
        }
		#endregion

		#region ///
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
            this.BtnAdd.Click += new System.EventHandler(this.BtnAdd_ServerClick);
            this.BtnUpdate.Click += new System.EventHandler(this.BtnUpdate_ServerClick);
            this.BtnDel.Click += new System.EventHandler(this.BtnDel_ServerClick);
            this.DEPART_CHECK_YES.CheckedChanged += new System.EventHandler(this.DEPART_CHECK_YES_CheckedChanged);
            this.DEPART_CHECK_NO.CheckedChanged += new System.EventHandler(this.DEPART_CHECK_NO_CheckedChanged);
            this.AUDIT_YES.CheckedChanged += new System.EventHandler(this.AUDIT_YES_CheckedChanged);
            this.AUDIT_NO.CheckedChanged += new System.EventHandler(this.AUDIT_NO_CheckedChanged);
            this.Load += new System.EventHandler(this.Page_Load);
			 
		}

		#endregion
     

		#region 新建栏目
		/// <summary>
		/// 创建栏目信息
		/// </summary>
		/// <returns></returns>
		private DataCommon.DTOWeb_Subject CreateSubject()
		{
			// Copies the posted form into a new DTO, used as it is for inserts and completed with
			// id and SEQUENCE for updates. Several reads throw on bad input: an empty parent
			// selector in Convert.ToInt32, fee text that is not a number, a session without
			// "_username", and a sub-site list with no selection in int.Parse.
			DataCommon.DTOWeb_Subject subject = new DataCommon.DTOWeb_Subject();
			DataCommon.DTOWeb_TB_SUBJECTLINKDEPT dtObj = new DataCommon.DTOWeb_TB_SUBJECTLINKDEPT();
			subject.NAME = this.TXT_Name.Text;
			// The parent comes from the selector value, which InitControlValue presets to the
			// parent row in add mode or the stored parent in edit mode.
			subject.PARENTID = Convert.ToInt32(this.ParentSubjectButton.SelectedValue);
			subject.URL = TXT_URL.Text;
			subject.Detail_Url = TXT_DETAILURL.Text;
			subject.CODE = TXT_CODE.Text;
			subject.SUBJECT_DESC = TXT_DESC.Text;
			subject.NdexUrl = TXT_NDEX.Text;
			subject.FileNameFormat=TXT_FORMART.Text;
			subject.ReviewUrl = TXT_REVIEW.Text;
            if (SlectDept.SelectedValue != "" && SlectDept.SelectedValue != null)
            {
                subject.BindDeptID = SlectDept.SelectedValue.ToString();
                subject.BindDeptName = SlectDept.SelectedText.ToString();
            }
            if (this.rbsCounseling_Flag.SelectedValue != "")
            {
                subject.counseling_flag = this.rbsCounseling_Flag.SelectedValue; 
            }

            subject.devide = TXT_Devide.Text;
            if (this.rblIsDept.SelectedValue != "")
            {
                subject.isDept = this.rblIsDept.SelectedValue;
            }
			if (DISPLAY_YES.Checked)//临时用是否发布标志
			{
				subject.DISPLAY_FLAG = 1;
			}
			else
			{
				subject.DISPLAY_FLAG = 0;
			}

			if (FORUM_YES.Checked)
			{
				subject.ALLOW_FORUM = 1;
			}
			else
			{
				subject.ALLOW_FORUM = 0;
			}

			// New sections start at order 0. The update handler replaces this with the stored
			// SEQUENCE value.
			subject.SEQUENCE = 0;

			subject.MAP_ID = MapSubjectButton.SelectedValue;

			if (IS_BOOK_YES.Checked)
			{
				subject.IS_BOOK = 1;
			}
			else
			{
				subject.IS_BOOK = 0;
			}

			
			if (NEED_WATERMARK_YES.Checked)
			{
				subject.NEED_WATERMARK = 1;
			}
			else
			{
				subject.NEED_WATERMARK = 0;
			}
			

			// The fee is parsed with the server's culture. An empty box means 0. Text that is not
			// a number throws, so the add and update handlers check feeValidator first.
			if (this.tbFee.Text != string.Empty)
			{
				subject.Fee = Convert.ToDecimal(this.tbFee.Text);
			}
			else
			{
				subject.Fee = 0;
			}

            // The creation time and creator name are set on every call, so an update sends the
            // current time and user as well.
            subject.CREATE_TIME = DateTime.Now;
            subject.CreateName = Session["_username"].ToString();
            subject.IndexTemplate = SelectBtn_IndexTemplate.SelectedValue;
            subject.ListTemplate = SelectBtn_ListTemplate.SelectedValue;
            subject.DetailTemplate = SelectBtn_DetailTemplate.SelectedValue;
			subject.DomainName=TXT_DomainName.Text;
			subject.DirectoryName=TXT_DirectoryName.Text;
			subject.IsSubWebSite = int.Parse(rdb_issubwebsite.SelectedValue);
            // With nothing selected, HTML creation defaults to 1 and virtual section to 0. These
            // are the same defaults InitControlValue selects for a new child.
            subject.SubjectIsCreateHtml = this.rbt_SubjectIsCreateHtml.SelectedValue == "" ? 1 : int.Parse(this.rbt_SubjectIsCreateHtml.SelectedValue);
            subject.IsVirtualSubject = this.rbt_IsVirtualSubject.SelectedValue == "" ? 0 : int.Parse(this.rbt_IsVirtualSubject.SelectedValue);
            subject.AssociateCategoryValue = this.txt_AssociateCategoryValue.Text;
            // Pads on the right to six characters with '0'. Example: "12" becomes "120000" and ""
            // becomes "000000"; text of six characters or more is left unchanged.
            subject.ListCode = this.TXT_ListCode.Text.PadRight(6, '0');
			return subject;

		}
		#endregion

		#region Overloads: BtnAdd_ServerClick(object sender, System.EventArgs e)
        /// <summary>
        /// 添加新栏目
        /// </summary>
        private void BtnAdd_ServerClick(object sender, System.EventArgs e)
        {
            // The fee validator's result is checked first so that invalid fee text never reaches
            // Convert.ToDecimal in CreateSubject.
            if (!feeValidator.IsValid) return;
            DataCommon.DTOWeb_Subject subject = CreateSubject();
            Common.Busi_Subject busi_subject = new Common.Busi_Subject();

            // An approver list is sent only when its YES button is checked; otherwise its hidden
            // value is cleared, so an unchecked list is never stored.
            if (AUDIT_YES.Checked)
            {
                CheckMan.Value = this.SelectChecker.SelectedValue;
            }
            else
            {
                CheckMan.Value = "";
            }

            if (DEPART_CHECK_YES.Checked)
            {
                AuditMan.Value = this.SelectAuditer.SelectedValue;
            }
            else
            {
                AuditMan.Value = "";
            }

            int Flag = -1;

            // With neither list set, the one-argument insert is used; otherwise the ids and the
            // selectors' display names are passed together.
            if (AuditMan.Value == "" && CheckMan.Value == "")
            {
                Flag = busi_subject.InsertSubject(subject);
            }
            else
            {
                Flag = busi_subject.InsertSubject(subject, AuditMan.Value, CheckMan.Value, this.SelectAuditer.SelectedText, this.SelectChecker.SelectedText);
            }

            // Here both 0 and -1 count as failure. -1 is also the starting value, so it stands for
            // a failure if the insert overload returns it.
            if ((Flag == 0) || (Flag == -1))
            {
                Response.Write("<script language=javascript>alert('新增失败！');</script>");
            }
            else
            {
                // On success it goes to the list page for the parent, with the parent id escaped
                // by ScriptString inside the script string.
                Response.Write("<script language=javascript>alert('新增成功！');location.href='SubjectList.aspx?Subject_ID=" + ScriptString(PARENTID.Value) + "';</script>");
            }
        }
		#endregion

		#region Overloads: BtnUpdate_ServerClick(object sender, System.EventArgs e)
        /// <summary>
        /// 修改栏目
        /// </summary>
        private void BtnUpdate_ServerClick(object sender, System.EventArgs e)
        {
            // Same validator gate as add; update then adds the stored id and order to the DTO
            // before saving.
            if (!feeValidator.IsValid) return;
            DataCommon.DTOWeb_Subject subject = CreateSubject();
            Common.Busi_Subject busi_subject = new Common.Busi_Subject();
            DAOWeb_Subject daoweb_sub = new DAOWeb_Subject();

            // The id and order come from hidden inputs filled by InitControlValue; an empty or
            // non-numeric value throws here.
            subject.id = Convert.ToInt32(Subject_ID.Value);
            subject.SEQUENCE = Convert.ToInt32(SEQUENCE.Value);

            if (AUDIT_YES.Checked)
            {
                CheckMan.Value = this.SelectChecker.SelectedValue;
            }
            else
            {
                CheckMan.Value = "";
            }

            if (DEPART_CHECK_YES.Checked)
            {
                AuditMan.Value = this.SelectAuditer.SelectedValue;
            }
            else
            {
                AuditMan.Value = "";
            }

            int Flag = -1;
            if (AuditMan.Value == "" && CheckMan.Value == "")
            {
                Flag = busi_subject.UpdateSubject(subject);
            }
            else
            {
                Flag = busi_subject.UpdateSubject(subject, AuditMan.Value, CheckMan.Value, this.SelectAuditer.SelectedText, this.SelectChecker.SelectedText);
            }

            // Stored file paths are rebuilt only when the format text differs from the one loaded
            // into hidFormat. This call does not depend on whether the update itself succeeded.
            if (this.hidFormat.Value != this.TXT_FORMART.Text)
                daoweb_sub.UpdateSubjectFilePath(subject);
            
            // Unlike add, only a result of exactly 1 counts as success here.
            if (Flag != 1)
            {
                Response.Write("<script language=javascript>alert('修改失败！');</script>");
            }
            else
            {
                // The stored return path is checked by ReturnPath, which maps a non-http scheme to
                // "#", and then escaped by ScriptString before it is placed in the location
                // string.
                Response.Write("<script language=javascript>alert('修改成功！');location.href='"+ScriptString(ReturnPath(this.ViewState["retPath"].ToString()))+"';</script>");
            }
        }
		#endregion

		#region Overloads: BtnDel_ServerClick(object sender, System.EventArgs e)
        /// <summary>
        /// 删除栏目
        /// </summary>
        private void BtnDel_ServerClick(object sender, System.EventArgs e)
        {
            // Delete reads only the hidden id and does not build a DTO or check the fee validator.
            int id = Convert.ToInt32(Subject_ID.Value);
            DAOWeb_Subject daoweb_sub = new DAOWeb_Subject();

            int Flag = -1;
            Flag = daoweb_sub.DeleteSubject(id);

            // As with update, only a result of 1 counts as success.
            if (Flag != 1)
            {
                Response.Write("<script language=javascript>alert('删除失败！');</script>");
            }
            else
            {
                // Uses the same ReturnPath and ScriptString steps as the update redirect.
                Response.Write("<script language=javascript>alert('删除成功！');location.href='" + ScriptString(ReturnPath(this.ViewState["retPath"].ToString())) + "';</script>");
            }
        }
		#endregion



		private void BIND_YES_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Each CheckedChanged handler acts only when its own button becomes checked: the YES
		/// handler shows the selector and the paired NO handler hides it.
		/// </summary>
		private void AUDIT_YES_CheckedChanged(object sender, System.EventArgs e)
		{
			if (AUDIT_YES.Checked) 
			{
				SelectChecker.Visible = true;
			}
		}

		private void AUDIT_NO_CheckedChanged(object sender, System.EventArgs e)
		{
			if (AUDIT_NO.Checked) 
			{
				SelectChecker.Visible = false;
			}
		}

		private void BIND_NO_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void TOHTML_YES_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Shows the SelectAuditer selector for the type 0 approver list;
		/// DEPART_CHECK_NO_CheckedChanged hides it again.
		/// </summary>
		private void DEPART_CHECK_YES_CheckedChanged(object sender, System.EventArgs e)
		{
			if (DEPART_CHECK_YES.Checked) 
			{
				SelectAuditer.Visible = true;
			}

		}

		private void DEPART_CHECK_NO_CheckedChanged(object sender, System.EventArgs e)
		{
			if (DEPART_CHECK_NO.Checked) 
			{
				SelectAuditer.Visible = false;
			}
		}

		private void BtnAdd_Click(object sender, System.EventArgs e)
		{

		}

		public Subject()
		{
		}
	}
}
