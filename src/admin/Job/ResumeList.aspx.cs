/*
 * Lists resumes for review one page at a time, filtered by the check status chosen through a
 * three-tab strip: 0 pending, 1 passed, 2 not passed. The current status lives in the hidden field
 * audit_status so it survives postbacks; the tab and pager handlers both rebind through
 * PageDataGrid with that value. Each grid row's edit image gets a click script that opens
 * ResumeDetail.aspx for that row's id.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Common ;
using DataAccess;
using Beyondbit.CService.WebControls;
namespace Admin.admin.Job
{
	/// <summary>
	/// ResumeList 的摘要说明。
	/// </summary>
	public class ResumeList : ParentPage
	{
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.DataGrid grdUserResume;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		/// <summary>
		/// Holds the status filter between requests; the tab handler writes it and the pager
		/// handler reads it.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden audit_status;
		public Admin.head Head1;//头文件(继承类)
		
		#region 页面控件
		protected Microsoft.Web.UI.WebControls.TabStrip TabStrip1;
		#endregion
		protected string SkinPath
		{
			get
			{
				return Skin;
			}
			set
			{
				Skin = value;
			}
		}
		//定义业务对象,或引用业务对象
		private DAOWeb_User_Resume DAOUserResume = new DAOWeb_User_Resume();
		#region Load 事件
		private void Page_Load(object sender, System.EventArgs e)
		{
			string pageTitle1 = string.Empty;//一级标题
			string pageTitle2 = string.Empty;//二级标题

			#region 头文件初始化

			pageTitle1 = "招聘信息管理";
			pageTitle2 = "个人简历列表";
			Head1.SetTitle(pageTitle1,pageTitle2) ;

			#endregion
			// Tabs are built and the pending list is bound only on first load; later binds come
			// from the tab and pager handlers.
			if(!IsPostBack)
			{  
				//栏目设置,分为待审核、审核通过和审核不通过三个栏目
				SetTabStrip();
				audit_status.Value = "0";
				//分页，绑定列表
				PageDataGrid(audit_status.Value);
			}
		}
		#endregion

		#region 栏目设置
		
		/// <summary>
		/// 栏目设置
		/// </summary>
		public void SetTabStrip()
		{
			Microsoft.Web.UI.WebControls.Tab tbItemFirst = new Microsoft.Web.UI.WebControls.Tab();
			Microsoft.Web.UI.WebControls.Tab tbItemTwo = new Microsoft.Web.UI.WebControls.Tab();
			Microsoft.Web.UI.WebControls.Tab tbItemThree = new Microsoft.Web.UI.WebControls.Tab();
			//清空原有选项
			this.TabStrip1.Items.Clear();
			//设置跳转栏目
			tbItemFirst.Text = "待审核";
			tbItemFirst.TabIndex = 0;
			tbItemFirst.ToolTip = "待审核";
			//ID 属性用于设置客户端脚本时，唯一地标识控件
			tbItemFirst.ID = "TabItemF";
			this.TabStrip1.Items.Add (tbItemFirst);
            
			tbItemTwo.Text = "审核通过";
			tbItemTwo.TabIndex = 1;
			tbItemTwo.ToolTip = "审核通过";
			//ID 属性用于设置客户端脚本时，唯一地标识控件
			tbItemTwo.ID = "TabItemT";
			this.TabStrip1.Items.Add (tbItemTwo);

			tbItemThree.Text = "审核不通过";
			tbItemThree.TabIndex = 2;
			tbItemThree.ToolTip = "审核不通过";
			//ID 属性用于设置客户端脚本时，唯一地标识控件
			tbItemThree.ID = "TabItemN";
			this.TabStrip1.Items.Add (tbItemThree);

			TabStrip1.TabIndex = 0 ; 
		}
		#endregion			

		/// <summary>
		/// 绑定列表
		/// </summary>
		public void PageDataGrid(string checkstatus)
		{
			DataSet ds = null;
			int recordCount = 0;

			ds = DAOUserResume.GetUserResumeList( checkstatus,TPager1.PageSize, TPager1.CurrentPageIndex + 1, ref recordCount );

			//显示暂无数据
			if (ds == null || ds.Tables[0].Rows.Count == 0)
				Msg.Visible = true; 
			else 
				Msg.Visible = false;

			grdUserResume.DataSource = ds;
			grdUserResume.DataBind();
			TPager1.RecordCount = recordCount;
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.TabStrip1.SelectedIndexChange += new System.EventHandler(this.TabStrip1_SelectedIndexChange);
			this.grdUserResume.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdUserResume_ItemDataBound);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		#region TPager1_PagerChanged 事件
		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			PageDataGrid(audit_status.Value);
		}
		#endregion

		#region ItemDataBound 事件
		/// <summary>
		/// Only normal and alternating data rows are handled, because header, footer and pager
		/// items carry no DataItem. A row whose id is DBNull links with ResumeID=0.
		/// </summary>
		private void grdUserResume_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.AlternatingItem || e.Item.ItemType==ListItemType.Item)
			{
				///获取状态对象主键
				DataRow currentRow = ((DataRowView)e.Item.DataItem).Row;
				int states_ID=0;
				//状态对象主键赋值
				if (!currentRow.IsNull("id")) 
					states_ID = Convert.ToInt32(currentRow["id"]); 

				HtmlImage id=new HtmlImage();
				// The item template must contain an HtmlImage with ID EditButton; if FindControl
				// returns null, the next line throws NullReferenceException.
				id=(System.Web.UI.HtmlControls.HtmlImage)e.Item.FindControl("EditButton");
				id.Attributes["style"]="cursor:hand";
				id.Attributes["onclick"]="javascript:window.location='ResumeDetail.aspx?ResumeID="+states_ID.ToString()+"'";
			}	  
		}
		#endregion

		#region TabStrip1_SelectedIndexChange 事件
		/// <summary>
		/// Every tab resets the pager to the first page before binding, so switching from page 5 of
		/// one status never asks for page 5 of another.
		/// </summary>
		private void TabStrip1_SelectedIndexChange(object sender, System.EventArgs e) 
		{
			//待审核
			if (TabStrip1.SelectedIndex == 0)
			{
				TPager1.CurrentPageIndex = 0;
				audit_status.Value = "0";
				PageDataGrid(audit_status.Value);
			}

			//审核通过
			if (TabStrip1.SelectedIndex == 1)
			{
				TPager1.CurrentPageIndex = 0;
				audit_status.Value = "1";
				PageDataGrid(audit_status.Value);
			}

			//审核不通过
			if (TabStrip1.SelectedIndex == 2)
			{				
				TPager1.CurrentPageIndex = 0;
				audit_status.Value = "2";
				PageDataGrid(audit_status.Value);
			}
		}
		#endregion
	}
}
