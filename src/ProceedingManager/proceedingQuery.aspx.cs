/*
 * Shows a proceeding search form and turns the submitted values into a SearchProceeding object.
 * The object is stored in session under "procSearch", and the request is then transferred to
 * proceedingList.aspx. On first load admins may pick any department, while other users get the
 * selector locked to the department held in their session. The page also fills the work-sort and
 * user-kind drop-downs and two common-work list boxes from the data layer, and wires double-click
 * handlers to client functions.
 */
using System;
using System.Data;


namespace Admin.ProceedingManager
{
	public class proceedingQuery :ParentPage
	{
		protected System.Web.UI.WebControls.DropDownList ddl_userKind;
		protected System.Web.UI.WebControls.DropDownList ddl_SortWork;
		protected System.Web.UI.WebControls.ListBox LbxO1;
		protected System.Web.UI.WebControls.ListBox LbxO2;
		protected System.Web.UI.WebControls.ListBox LbxSel;
		protected System.Web.UI.WebControls.ListBox Listbox1;
		protected System.Web.UI.WebControls.TextBox txt_ProcName;
		protected System.Web.UI.HtmlControls.HtmlInputHidden getSork;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton SelectButton1;
		protected System.Web.UI.WebControls.CheckBox cbx_jqgz;
		protected System.Web.UI.WebControls.CheckBox cbx_ISSCHEDULE;
		protected System.Web.UI.WebControls.CheckBox cbx_ISPBUBLIC;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
		protected string SkinPath 
		{
			get{return base.Skin;}
			set{Skin=value;}
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				//如果是管理员，则单位和部门可选
				if (IsAdmin())
				{
                    SelectButton1.Enabled = true;
				}
				else
				{
					SelectButton1.Enabled = false;
					SelectButton1.Readonly = true;
					// Non-admin users need both "DeptName" and "orgDn" in session; if either is
					// missing, ToString throws.
					SelectButton1.SelectedText = Session["DeptName"].ToString();
					SelectButton1.SelectedValue = Session["orgDn"].ToString();	
				}
				
				//绑定所有下拉框
				dropAllBind();
				
                //添加属性
				addAttributes();
			}
		}
		
		//绑定所有下拉框
		private void dropAllBind()
		{
			//绑定工作分类下拉框
			DataSet DS_SortWork = new DataAccess.DAOWeb_TB_SORTWORK().GetAllSortDs();
			Common.PublicMethod.DataBindDDL(ddl_SortWork,DS_SortWork,"SW_NAME","SW_ID");
			// Inserting "所有" at index 0 after binding makes it the default choice; its text
			// doubles as its value, which Submit1_ServerClick maps to an empty filter.
			ddl_SortWork.Items.Insert(0,"所有");

			//绑定用户类型下拉框
			DataSet DS_userKind =  new  DataAccess.DAOWeb_TB_USERKIND().GetUK_IDFromTB_USERKIND();
			Common.PublicMethod.DataBindDDL(ddl_userKind,DS_userKind,"UK_NAME","UK_ID");

			//绑定办理行为
			DataSet DS_banliHangWei = DataAccess.DAOWeb_TB_COMMONWORK.GetO1Ds();
			Common.PublicMethod.DateBindListBox(LbxO1,DS_banliHangWei,"cw_name","cw_id");

			//绑定结果样本
			DataSet DS_JieGuoYangBan = DataAccess.DAOWeb_TB_COMMONWORK.GetO2Ds();
			Common.PublicMethod.DateBindListBox(LbxO2,DS_JieGuoYangBan,"cw_name","cw_id");
		}

		
		//添加属性方法
		private void addAttributes()
		{
			// Both source list boxes call SelectOne and the selection list calls DelOne; these
			// functions must exist in the page's client script.
			LbxO1.Attributes.Add("ondblclick","SelectOne();");//添加双击事件属性
			LbxO2.Attributes.Add("ondblclick","SelectOne();");//添加双击事件属性
			LbxSel.Attributes.Add("ondblclick","DelOne();");//添加双击事件属性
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
			this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			DataCommon.SearchModel.SearchProceeding proceeding = new DataCommon.SearchModel.SearchProceeding();
			// The value is read from the getSork hidden field through Request.Params, and the
			// literal "undefined" is taken to mean no common-work choice.
			string cw_id = Request.Params["getSork"].ToString();
			if(cw_id == "undefined")
			  proceeding.CW_ID = "";
			else
				proceeding.CW_ID = cw_id.Remove(0,9);
			proceeding.DT_ID = SelectButton1.SelectedValue==""?"":SelectButton1.SelectedValue;
			proceeding.SW_ID = ddl_SortWork.SelectedValue=="所有"?"":ddl_SortWork.SelectedValue;
			proceeding.PR_NAME = txt_ProcName.Text.Trim();
			// Each checkbox becomes "1" when ticked and an empty string when not.
			proceeding.PR_JQGZ = cbx_jqgz.Checked?"1":string.Empty;
			proceeding.PR_ISPUBLIC = cbx_ISPBUBLIC.Checked?"1":string.Empty;
			proceeding.PR_ISSCHEDULE = cbx_ISSCHEDULE.Checked?"1":string.Empty;
			
			// The search object reaches the list page through session, and Server.Transfer keeps
			// that handoff within the same request.
			Session["procSearch"] = proceeding;
			Server.Transfer("proceedingList.aspx");
		}
	}
}
