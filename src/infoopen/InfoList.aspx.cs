/*
 * Shows a paged grid of the code entries whose parent is the _ID query value, with -1 used when it
 * is absent. The parent id is kept in a hidden field so that paging postbacks query the same
 * parent. DataGridBind asks DAOWeb_tb_Code for one page and feeds the total count to the TPager.
 * ItemDataBound links each row's edit icon to AddInfo.aspx in edit mode, and ticks the row's
 * checkbox while SelectAll is on. SelectAll_CheckedChanged sets or clears the checkboxes of the
 * rows already rendered.
 */
using System;
using Admin;
using DataCommon;
using DataAccess;
using Beyondbit.CService.WebControls;

namespace Admin.infoopen
{
	/// <summary>
	/// 代码查询显示
	/// </summary>
	public class InfoList : ParentPage
	{
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectSequence;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		//皮肤
		public string SkinPath
		{
			get{return this.Skin;}
		}
		//通过Subject_ID获得id
		public string SubjectID
		{
			// The hidden field's value round-trips in the form, so the parent chosen on first load
			// stays in force on later postbacks.
			get{return Subject_ID.Value;}
		}
		//从Subject_Name中获得值
		public string SubjectName
		{
			get{return Subject_Name.Value;}
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{	//如果id不为空，那么把Request.QueryString["_ID"].ToString()给Subject_ID
				if(Request.QueryString["_ID"] != null && Request.QueryString["_ID"].ToString() != "")
					Subject_ID.Value=System.Convert.ToString(Request.QueryString["_ID"]);
				else
					Subject_ID.Value="-1";
				//设置顺序和删除列表的图片
				SubjectSequence.ImageUrl= "../"+SkinPath+"/images/sort.gif";
				// Image paths are built from the current skin folder, one level up from this page.
				SubjectDelete.ImageUrl= "../"+SkinPath+"/images/delete.gif";
				//设置JS
				SubjectDelete.Attributes["onClick"] = "javascript:return del();";
				//设置page大小
				DataGrid1.PageSize=10;
				// The pager's size must match the grid's, or the pager's page count would not fit
				// the rows shown.
				TPager1.PageSize=DataGrid1.PageSize;
				//绑定
				DataGridBind();
			}
		}

		//绑定DataGrid1
		public void DataGridBind()
		{
			//获得tb_code
			DAOWeb_tb_Code _tb_Code =new DAOWeb_tb_Code();
			// Filled through the out argument with the total number of matching rows, not just
			// those on this page.
			System.Data.DataSet ds=null;		
			int iRecordCount=0;
			//获得数据集
			ds=_tb_Code.GetCodeListByParentid(TPager1.PageSize,TPager1.CurrentPageIndex+1,SubjectID,out iRecordCount);
			//如果数据集为空或没有信息那么提示没记录
			if( ds==null || ds.Tables[0].Rows.Count==0)
				Msg.Visible=true;
			else
				Msg.Visible=false;

			//绑定datagrid1.table默认为第一个
			DataGrid1.DataSource = ds;
			// The call passes CurrentPageIndex + 1, so pager index 0 requests page 1. A null or
			// empty result shows Msg; a null DataSource binds no rows.
			DataGrid1.DataBind();
			// The pager gets the full record count, from which it works out the number of pages.
			TPager1.RecordCount=iRecordCount;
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
			this.SelectAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
			this.SubjectSequence.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectSequence_Click);
			this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			//根据datagrid条目类型
			//设置编辑图标及其链接
			//如果全选则选中该行的checkbox
			if (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item ||  e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem)
			{
				// Only data rows have a DataRowView; header, footer and pager items are skipped by
				// the check above.
				System.Data.DataRow drowView = ((System.Data.DataRowView)e.Item.DataItem).Row;
				// Stays 0 when the row's ID is null, so the edit link then carries Subject_ID=0.
				int iID =0;
				if (!drowView.IsNull("ID")) 
					iID = Convert.ToInt32(drowView["id"]);

				System.Web.UI.HtmlControls.HtmlImage _HtmlImage=new System.Web.UI.HtmlControls.HtmlImage();
				_HtmlImage=(System.Web.UI.HtmlControls.HtmlImage)e.Item.FindControl("EditButton");
				//已经查找到的HTML控件的“src”属性指向 images 文件夹
				_HtmlImage.Src = "../"+SkinPath+"/images/icon3.gif";
				//已经查找到的HTML控件的“style”属性指向 cursor:hand，鼠标指向时的指针样式
				_HtmlImage.Attributes["style"] = "cursor:hand"; 
				//单击时跳转到编辑页面，并传递Subject_ID、type和retPath
				_HtmlImage.Attributes["onclick"] = "javascript:window.location='AddInfo.aspx?Subject_ID=" + iID.ToString()+"&type=2&retPath=" + Server.UrlEncode(Request.RawUrl).Replace("'", "%27") + "'";

				// Rows rebound while SelectAll is on, for example after a page change, come out
				// already ticked.
				if (SelectAll.Checked == true) 
				{
					//获得该行的checkbox
					System.Web.UI.HtmlControls.HtmlInputCheckBox IsSelected=new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					IsSelected=(System.Web.UI.HtmlControls.HtmlInputCheckBox)e.Item.FindControl("IsSelected");
					//checkbox控件为选中
					IsSelected.Checked = true;
				}
			}
		}

		//TPager1选择分页改变事件处理句柄
		//如果改变事件发生，DataGridBind()
		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			// Rebinding reads the pager's new CurrentPageIndex and fetches that page.
			DataGridBind();
		}

		//顺序
		private void SubjectSequence_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			
		}
		//选择事件
		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			//如果全选
			if (SelectAll.Checked == true) 
			{
				//遍历所有的项
				foreach ( System.Web.UI.WebControls.DataGridItem _myDataItem in DataGrid1.Items) 
				{
					//获得该行的checkbox
					System.Web.UI.HtmlControls.HtmlInputCheckBox IsSelected=new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					// Only rows already in the grid are changed; no rebinding happens here.
					IsSelected=(System.Web.UI.HtmlControls.HtmlInputCheckBox)_myDataItem.FindControl("IsSelected");
					//设置选择为真
					IsSelected.Checked = true;
				}
				
			}
			else
			{
				//遍历所有的项
				foreach ( System.Web.UI.WebControls.DataGridItem _myDataItem in DataGrid1.Items) 
				{
					//获得该行的checkbox
					System.Web.UI.HtmlControls.HtmlInputCheckBox IsSelected=new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					IsSelected=(System.Web.UI.HtmlControls.HtmlInputCheckBox)_myDataItem.FindControl("IsSelected");
					//设置选择为假
					IsSelected.Checked = false;
				}
			}

		}
		//按确定删除
		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			
		}
	}
}
