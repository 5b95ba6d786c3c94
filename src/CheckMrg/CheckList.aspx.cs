/*
 * Shows content items in a paged grid with two tabs, for one of two views chosen by the hidden
 * SHOW_TYPE value. View 1 fetches through GetContentTheAudited, using the session's orgDn and
 * ldapStr as the department and user IDs. View 2 fetches through GetContentTheChecked, using
 * ldapStr alone. SetWebTitle picks the view and title from the query string on every request, and
 * SetTabStrip labels the tabs and resets PublishStatus to 0 on the first load. DataGridBind then
 * reads the hidden fields to fetch one page, plus the full list for the pager count. Tab and pager
 * events only change the status or page and rebind, and each row's edit icon links to
 * AddInfo.aspx.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Microsoft.Web.UI.WebControls;
using Common;


namespace Admin.CheckMrg
{
	/// <summary>
	/// CheckList 的摘要说明。
	/// </summary>
	public class CheckList : ParentPage
	{
       
        protected System.Web.UI.WebControls.DataGrid DataGrid1;
        protected System.Web.UI.WebControls.Label Msg; 
        protected Beyondbit.CService.WebControls.TPager TPager1;  
        protected Microsoft.Web.UI.WebControls.TabStrip TabStrip1;
        protected System.Web.UI.HtmlControls.HtmlInputHidden SHOW_TYPE;
        public head Head1;
        protected System.Web.UI.HtmlControls.HtmlInputHidden PublishDeptID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden PublishStatus;
        protected System.Web.UI.HtmlControls.HtmlInputHidden UserID;
        /// <summary>
        /// Backs Title and is set only in SetWebTitle; it stays unset when the administrator or
        /// empty menu is used without Code=XXHP_Manage.
        /// </summary>
        protected string _Title;

        protected string SkinPath
        {
            get { return Skin; }
            set { Skin = value; }
        }

        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

		/// <summary>
		/// SetWebTitle runs on every request, postbacks included, so SHOW_TYPE is recomputed from
		/// the query string before any tab or pager handler reads it.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{		
            SetWebTitle();
			//根据routh人员和系统管理员显示不同的未审查标题
            if (!IsPostBack)
            {
                // SetTabStrip can override SHOW_TYPE from the Code value and sets PublishStatus to
                // 0; DataGridBind reads both, so it has to run afterwards.
                SetTabStrip();                
                // SHOW_TYPE is set first by SetWebTitle or SetTabStrip.
                DataGridBind(false, Convert.ToInt32(SHOW_TYPE.Value));
            }
		}

        //设置网站信息维护后台标题
        public void SetWebTitle()
        {
            string Module;
            string Menu;
            //如果有管理模块或菜单项则以管理模块或菜单项为标题
            Module = (Request.QueryString["Module"] == null) ? "" : Request.QueryString["Module"].ToString();
            // Missing Module or Menu query values become empty strings before they are passed to
            // Head1.SetTitle.
            Menu = (Request.QueryString["Menu"] == null) ? "" : Request.QueryString["Menu"].ToString();
            Head1.SetTitle(Module, Menu);
            //以采编管理为标题
            if (Menu == ConfigurationSettings.AppSettings["CheckWebAdministrator"].ToString() || Menu == null || Menu == "")
            {
                //判断是否是信息管理
                if (Request.QueryString["Code"] == "XXHP_Manage")
                {
                    // When Menu is empty or equals the CheckWebAdministrator setting,
                    // Code=XXHP_Manage gives view 2 and the administrator title; otherwise
                    // show_type=2 gives view 2 and any other value gives view 1. Any other Menu
                    // gives view 1 with the CheckDepartment title. For example, an empty Menu with
                    // show_type=2 and no Code gives view 2 and leaves Title unchanged.
                    SHOW_TYPE.Value = "2";
                    Title = ConfigurationSettings.AppSettings["CheckWebAdministrator"].ToString();
                }
                else
                    SHOW_TYPE.Value = Request.QueryString["show_type"] == "2" ? "2" : "1";
            }
            else
            {
                SHOW_TYPE.Value = "1";
                Title = ConfigurationSettings.AppSettings["CheckDepartment"].ToString();
            }
        }

        /// <summary>
        /// Each fetch helper shows or hides Msg as a side effect, so the last helper called
        /// decides. In DataGridBind the full-list call always runs last, so Msg reflects whether
        /// any row exists at all, not whether the current page has rows.
        /// </summary>
        public DataSet GetContentTheAudited(int PublishDeptID, int UserID, int Status)
        {         
            Busi_ContentSubject busi_ContentSubject = new Busi_ContentSubject();
            DataSet defDs = busi_ContentSubject.GetContentTheAudited(PublishDeptID, UserID, Status);

            if (defDs == null || defDs.Tables[0].Rows.Count == 0)
            {
                Msg.Visible = true;
            }
            else
            {
                Msg.Visible = false;
            }
            return defDs; 
        }

        /// <summary>
        /// Paged form of the audited fetch; DataGridBind passes TPager1.CurrentPageIndex + 1 as
        /// pageIndex.
        /// </summary>
        public DataSet GetContentTheAudited(int PublishDeptID, int UserID, int Status, int pageSize, int pageIndex)
        {  
            Busi_ContentSubject busi_ContentSubject = new Busi_ContentSubject();
            DataSet defDs = busi_ContentSubject.GetContentTheAudited(PublishDeptID, UserID, Status, pageSize, pageIndex);
            if (defDs == null || defDs.Tables[0].Rows.Count == 0)
            {
                Msg.Visible = true;
            }
            else
            {
                Msg.Visible = false;
            }
            return defDs; 
        }
        /// <summary>
        /// Same pattern for the checked list, which is filtered by user and status only, with no
        /// department ID.
        /// </summary>
        public DataSet GetContentTheChecked(int UserID, int Status)
        {            
            Busi_ContentSubject busi_ContentSubject = new Busi_ContentSubject();
            DataSet defDs = busi_ContentSubject.GetContentTheChecked(UserID, Status);
            if (defDs == null || defDs.Tables[0].Rows.Count == 0)
            {
                Msg.Visible = true;
            }
            else
            {
                Msg.Visible = false;
            }
            return defDs; 
        }

        public DataSet GetContentTheChecked(int UserID, int Status, int pageSize, int pageIndex)
        {
            Busi_ContentSubject busi_ContentSubject = new Busi_ContentSubject();
            DataSet defDs = busi_ContentSubject.GetContentTheChecked(UserID, Status, pageSize, pageIndex);
            if (defDs == null || defDs.Tables[0].Rows.Count == 0)
            {
                Msg.Visible = true;
            }
            else
            {
                Msg.Visible = false;
            }
            return defDs;            
        }

        /// <summary>
        /// For each row, asks the UserService at the CentralismUrl setting about the session's
        /// ldapStr and looks for the element whose dn attribute equals that same string. If such an
        /// element is found, its company attribute is written into the row's Department column. The
        /// lookup depends only on the session user, so every row receives the same value, and the
        /// service is called once per row. The rows are changed in place and nothing is returned.
        /// </summary>
        public void ChangeData(DataSet ds)
        {
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                System.Xml.XmlDocument orgXML = new System.Xml.XmlDocument();
                obdeza.centralism.UserService defSv = new obdeza.centralism.UserService();
                defSv.Url = ConfigurationSettings.AppSettings["CentralismUrl"].ToString();                
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    orgXML.LoadXml(defSv.getUserInfo(Session["ldapStr"].ToString(), "").OuterXml);
                    System.Xml.XmlNode node = orgXML.DocumentElement.SelectSingleNode("descendant::*[@dn='" + Session["ldapStr"].ToString() + "']");
                    if (node != null)
                        dr["Department"] = node.Attributes["company"].Value;
                }
            }
        }

        /// <summary>
        /// Index is the view number from SHOW_TYPE; any value other than 1 or 2 leaves both data
        /// sets null, so the grid binds to nothing and RecordCount becomes 0. IsGetAllData true
        /// binds the whole list instead of one page, but every call here passes false.
        /// </summary>
        public void DataGridBind(bool IsGetAllData, int Index)
        {
            DataSet ds = null;
            DataSet count = null;
            if (Index == 1)
            {
                // Session orgDn and ldapStr must hold integer text, because both are passed
                // through Convert.ToInt32 below; PublishStatus comes from SetTabStrip or the tab
                // handler.
                PublishDeptID.Value = Session["orgDn"].ToString();
                UserID.Value = Session["ldapStr"].ToString();
                if(IsGetAllData)
                    ds = GetContentTheAudited(Convert.ToInt32(PublishDeptID.Value), Convert.ToInt32(UserID.Value), Convert.ToInt32(PublishStatus.Value));
                else
                    ds = GetContentTheAudited(Convert.ToInt32(PublishDeptID.Value), Convert.ToInt32(UserID.Value), Convert.ToInt32(PublishStatus.Value), TPager1.PageSize, TPager1.CurrentPageIndex + 1);
                // The unpaged list is fetched again only for its row count, which becomes the
                // pager's RecordCount.
                count = GetContentTheAudited(Convert.ToInt32(PublishDeptID.Value), Convert.ToInt32(UserID.Value), Convert.ToInt32(PublishStatus.Value));
            }
            else if (Index == 2)
            {         
                UserID.Value = Session["ldapStr"].ToString();                
                if (IsGetAllData)
                    ds = GetContentTheChecked(Convert.ToInt32(UserID.Value), Convert.ToInt32(PublishStatus.Value));
                else
                    ds = GetContentTheChecked(Convert.ToInt32(UserID.Value), Convert.ToInt32(PublishStatus.Value), TPager1.PageSize, TPager1.CurrentPageIndex + 1);
                count = GetContentTheChecked(Convert.ToInt32(UserID.Value), Convert.ToInt32(PublishStatus.Value));
            }
           
            DataGrid1.DataSource = ds;
            DataGrid1.DataBind();
            // For example, 23 matching items give a RecordCount of 23 whichever page is shown.
            if (count != null && count.Tables[0].Rows.Count > 0)
                TPager1.RecordCount = count.Tables[0].Rows.Count;
            else
                TPager1.RecordCount = 0;
        }

        public void SetTabStrip()
        {
            Tab loadingTab = new Tab();
            Tab DisposingTab = new Tab();
            TabStrip1.Items.Clear();
            // Code=XXSH_Manage forces view 1 and Code=XXHP_Manage forces view 2; any other or
            // missing Code keeps the view that SetWebTitle chose.
            if (Request.QueryString["Code"] != null && Request.QueryString["Code"] != "")
                if (Request.QueryString["Code"].ToString() == "XXSH_Manage")
                    SHOW_TYPE.Value = "1";
                else if (Request.QueryString["Code"].ToString() == "XXHP_Manage")
                    SHOW_TYPE.Value = "2";

            // View 1 gets review tabs and view 2 gets approval tabs. Both use the IDs TabItemF and
            // TabItemT at positions 0 and 1, which TabStrip1_SelectedIndexChange maps to
            // PublishStatus 0 and 1.
            if (SHOW_TYPE.Value == "1")
            {
                loadingTab.Text = "未审核";
                loadingTab.TabIndex = 0;
                loadingTab.ToolTip = "未通过上报单位审核";
                loadingTab.ID = "TabItemF";
                TabStrip1.Items.Add(loadingTab);
                DisposingTab.Text = "已审核";
                DisposingTab.TabIndex = 1;
                DisposingTab.ToolTip = "已通过上报单位审核";
                DisposingTab.ID = "TabItemT";
                TabStrip1.Items.Add(DisposingTab);
            }
            else
            {              
                loadingTab.Text = "未审批";
                loadingTab.TabIndex = 0;
                loadingTab.ToolTip = "未通过网站管理员审批";
                loadingTab.ID = "TabItemF";
                TabStrip1.Items.Add(loadingTab);
                DisposingTab.Text = "已审批";
                DisposingTab.TabIndex = 1;
                DisposingTab.ToolTip = "已通过网站管理员审批";
                DisposingTab.ID = "TabItemT";
                TabStrip1.Items.Add(DisposingTab);
            }
            // Sets the strip's TabIndex property, which is its keyboard tab order and not the
            // selected tab.
            TabStrip1.TabIndex = 0;

            PublishDeptID.Value = Session["orgDn"].ToString();
            // The first load always starts with status 0, matching tab 0.
            PublishStatus.Value = "0";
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.TabStrip1.SelectedIndexChange += new System.EventHandler(this.TabStrip1_SelectedIndexChange);
            this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
            this.DataGrid1.SelectedIndexChanged += new System.EventHandler(this.DataGrid1_SelectedIndexChanged);
            this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
            this.Load += new System.EventHandler(this.Page_Load);
		}

        /// <summary>
        /// The tab index maps directly onto PublishStatus. TPager1's current page is not reset, so
        /// switching tabs requests the same page number from the other list.
        /// </summary>
        private void TabStrip1_SelectedIndexChange(object sender, System.EventArgs e)
        {
            if (TabStrip1.SelectedIndex == 0)
            {
                PublishStatus.Value = "0";
                DataGridBind(false, Convert.ToInt32(SHOW_TYPE.Value));
            }
            else if (TabStrip1.SelectedIndex == 1)
            {
                PublishStatus.Value = "1";
                DataGridBind(false, Convert.ToInt32(SHOW_TYPE.Value));
            }
        }

        private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
        {
            // The new page index is read from TPager1 inside DataGridBind; the view and status
            // come from the hidden fields.
            DataGridBind(false, Convert.ToInt32(SHOW_TYPE.Value));
        }		

        private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            // 绑定发布信息表
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                DataRow thisRow = ((DataRowView)e.Item.DataItem).Row;
                
                int contentID = 0;
                int Subject_ID = 0;
                // A null contentID or SubjectID is sent as 0 in the edit link.
                if (!thisRow.IsNull("contentID"))
                    contentID = Convert.ToInt32(thisRow["contentID"]);
                if (!thisRow.IsNull("SubjectID"))
                    Subject_ID = Convert.ToInt32(thisRow["SubjectID"]);
                System.Web.UI.HtmlControls.HtmlImage EditButton = new System.Web.UI.HtmlControls.HtmlImage();

                EditButton = (System.Web.UI.HtmlControls.HtmlImage)e.Item.FindControl("EditButton");
                EditButton.Src = "../" + SkinPath + "/images/icon3.gif";
                EditButton.Attributes["style"] = "cursor:hand";
                // typeValue is 3 plus the view number: view 1 gives type=4 and view 2 gives
                // type=5.
                int typeValue = 3 + Convert.ToInt32(SHOW_TYPE.Value);
                // Code, RawUrl and Status pass through EncodeQueryValue, while contentID,
                // Subject_ID and typeValue are integers and are appended as they are; retPath
                // carries this page's own URL.
                EditButton.Attributes["onclick"] = "javascript:window.location='../InfoMrg/AddInfo.aspx?ContentID=" + contentID.ToString() + "&direction=Check&Subject_ID=" + Subject_ID.ToString() + "&Code=" + EncodeQueryValue(Request.QueryString["Code"]) + "&type="+typeValue+"&retPath=" + EncodeQueryValue(Request.RawUrl) + "&Status=" + EncodeQueryValue(PublishStatus.Value) + "'";
            }

        }

        /// <summary>
        /// After URL encoding, apostrophes are replaced with %27 so that no raw apostrophe can end
        /// the single-quoted JavaScript string in the onclick attribute. A null value becomes an
        /// empty string, so an absent Code yields "Code=".
        /// </summary>
        private static string EncodeQueryValue(string value)
        {
            return HttpUtility.UrlEncode(value == null ? "" : value).Replace("'", "%27");
        }
        private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e){}
	}
}
