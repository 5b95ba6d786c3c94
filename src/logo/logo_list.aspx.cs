/*
 * Lists ad and logo records a page at a time and handles bulk delete, select-all and saving the
 * sort order. PageDataGrid asks the DAO for one page, binds the grid and feeds the total back to
 * the pager; paging, delete and sort each call it again. Row binding sets header captions from the
 * type request value, builds each row's edit link to logo_info, and ticks row checkboxes while
 * select-all is on. Grid DataKeys supply the record ids for delete and sort.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Beyondbit.CService.WebControls;
using DataCommon;
using DataAccess;

namespace Admin.logo
{
	/// <summary>
	/// logo_list 的摘要说明。
	/// </summary>
	public class logo_list : ParentPage
	{
		#region 数据成员
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected System.Web.UI.HtmlControls.HtmlGenericControl divPublish;

        protected System.Web.UI.WebControls.DataGrid grdLogo;
		protected System.Web.UI.WebControls.Label lblType;
		protected System.Web.UI.WebControls.ImageButton SortSEQUENCE;
		/// <summary>
		/// Backing value for OType; it stays empty when the request has no type.
		/// </summary>
		protected string _oType = string.Empty;
		
		protected DataAccess.DAOWeb_TB_Ad oDao_ad = null;
		#endregion
		
		#region 属性
		public string SubjectID
		{
			get
			{
				return Subject_ID.Value;
			}
		}
		public string SkinPath
		{
			get
			{
				return Skin;
			}
		}
		/// <summary>
		/// 操作类型（add,update）
		/// </summary>
		public string OType
		{
			get
			{
				if(Request["type"] != null && Request["type"].ToString() != string.Empty)
					_oType = Request["type"].ToString();
				return _oType ;
			}
		}
		#endregion

		#region Page_Load
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
			{
				// The icon path is built from the skin folder, one level up from this page.
				SubjectDelete.ImageUrl = "../" +SkinPath+ "/images/delete.gif";
				// The value returned by the client-side del() decides whether the delete postback
				// happens.
				SubjectDelete.Attributes["onClick"]="javascript:return del();";
				
				//绑定datagrid
				PageDataGrid();
			}		
		}
		#endregion
		/// <summary>
		/// Binds the whole GetAll result without paging and sets the type label to Logo.
		/// </summary>
		public void grdDataBinder()
		{
			DataSet oDs = new DataSet();
			
			oDao_ad = new DAOWeb_TB_Ad();
			lblType.Text = "Logo";
			oDs = oDao_ad.GetAll();
			grdLogo.DataSource=oDs ;
			grdLogo.DataBind();
			
		}
		//绑定dataGrid
		public void PageDataGrid()
		{
			oDao_ad = new DAOWeb_TB_Ad();
            System.Data.DataSet DtSet = null;
            int totalcount = 0;  //记录总数
            //取指定父类下的子节点			
            DtSet = GetSubjectBySTID(TPager1.PageSize, TPager1.CurrentPageIndex + 1, ref totalcount);
            grdLogo.DataSource = DtSet;
            grdLogo.DataBind();
            // totalcount was filled by ref inside the DAO call and lets the pager work out its
            // page count.
            this.TPager1.RecordCount = totalcount;
		}

        public DataSet GetSubjectBySTID(int pageSize, int pageIndex, ref int count)
		{
			oDao_ad = new DAOWeb_TB_Ad();
			DataSet oDs = oDao_ad.GetSubjectBySTID(pageSize,pageIndex,ref count);
			// Shows the empty-list message for a null DataSet or zero rows; the result is bound
			// either way.
			if(oDs==null || oDs.Tables[0].Rows.Count==0)
				Msg.Visible=true;
			else
				Msg.Visible=false;
			return oDs;
		}

		#region Code 产生的代码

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
			this.SortSEQUENCE.Click += new System.Web.UI.ImageClickEventHandler(this.SortSEQUENCE_Click);
			this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
            this.grdLogo.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdLogo_ItemDataBound);
			this.TPager1.PagerChanged+=new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		
		
		

		#region 面页事件
		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			PageDataGrid();
		}

		private void grdLogo_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// OType "1" captions column 0 as a logo name; any other value captions it as an ad
			// name.
			if(e.Item.ItemType == ListItemType.Header)
			{
				if(OType == "1")
					grdLogo.Columns[0].HeaderText="Logo名称";
				else
					grdLogo.Columns[0].HeaderText="广告名称";

				grdLogo.Columns[1].HeaderText="Http链接";
			}

			//处理datagrid项
			if(e.Item.ItemType == ListItemType.Item ||e.Item.ItemType == ListItemType.AlternatingItem )
			{
				System.Data.DataRow row = ((System.Data.DataRowView)e.Item.DataItem).Row;
				//表ID
				int TableID = 0;
				// A null ad_Id leaves 0 in the edit link.
				if(row.IsNull("ad_Id") == false)
					TableID = Convert.ToInt32(row["ad_Id"]);

				//编辑按钮事件
				System.Web.UI.HtmlControls.HtmlImage oHtmlImg = new HtmlImage();
				oHtmlImg = (HtmlImage)e.Item.FindControl("EditButton");
				oHtmlImg.Src="../"+SkinPath+"/images/icon3.gif";;		
				oHtmlImg.Attributes["style"] = "cursor:hand";					
				// The list type is URL-encoded into the link as ad_type, so logo_info's redirect
				// returns to this list type.
				oHtmlImg.Attributes["onclick"] = "javascript:window.location='logo_info.aspx?id=" + TableID.ToString() +"&type=update&ad_type="+HttpUtility.UrlEncode(OType)+"'";
				
				//选择"全部"checkbox是否选中，若选中，则DataGrid的checkbox也选中
				if(this.SelectAll.Checked)
				{
					System.Web.UI.HtmlControls.HtmlInputCheckBox cbxIsSelected = new HtmlInputCheckBox();
					cbxIsSelected = (HtmlInputCheckBox)e.Item.FindControl("IsSelected");
					cbxIsSelected.Checked = true;
				}
			}
		}

		//选择“全部”触发的动作
		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			// Sets every row checkbox on the current page to match select-all; rows on other pages
			// are ticked later, when they are bound.
			if(SelectAll.Checked==true)
			{
				//将"全部"的checkbox选中，则包含它checkbox全选
				foreach(DataGridItem di in this.grdLogo.Items)
				{
					System.Web.UI.HtmlControls.HtmlInputCheckBox cbxIsSelected = new HtmlInputCheckBox();
					cbxIsSelected = (HtmlInputCheckBox)di.FindControl("IsSelected");
					cbxIsSelected.Checked = true;
				}
			}
			else
			{
				//将"全部"的checkbox不选中，则包含它checkbox全不选
				foreach(DataGridItem di in this.grdLogo.Items)
				{
					System.Web.UI.HtmlControls.HtmlInputCheckBox cbxIsSelected = new HtmlInputCheckBox();
					cbxIsSelected = (HtmlInputCheckBox)di.FindControl("IsSelected");
					cbxIsSelected.Checked = false;
				}
			}
		}

		//删除按钮
		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			int result=0;
			
			try
			{
				oDao_ad = new DAOWeb_TB_Ad();
				foreach(DataGridItem di in this.grdLogo.Items)
				{
					System.Web.UI.HtmlControls.HtmlInputCheckBox cbxIsSelected = new HtmlInputCheckBox();
					// DataKeys is indexed by ItemIndex, the row's position on the current page.
					string m_Id=this.grdLogo.DataKeys[(int)di.ItemIndex].ToString();
					cbxIsSelected = (HtmlInputCheckBox)di.FindControl("IsSelected");
					 
					// Each checked row is deleted in turn, and result keeps only the last row's
					// return value.
					if(cbxIsSelected.Checked)
					{
						result = oDao_ad.DeleteTB_Ad(m_Id);//根据id进行删除
					}
				}

				//重新绑定
				PageDataGrid();

			}
			catch(Exception)
			{
			}
			
		}
		//保存排序结果
		private void SortSEQUENCE_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			//获取更改后的排列结果
			DataAccess.DAOWeb_TB_Ad sqldao_ad = new DAOWeb_TB_Ad();
			// One DTO is reused for every row; only Id and Seq change between updates.
			DataCommon.DTOWeb_Ad dto_ad = new DataCommon.DTOWeb_Ad();
			
			foreach(DataGridItem di in this.grdLogo.Items)
			{
				int m_Id=Convert.ToInt32(this.grdLogo.DataKeys[(int)di.ItemIndex]);
				dto_ad.Id=m_Id;
				TextBox tb = (TextBox)di.FindControl("txtSequence"); 
				// A missing box or blank text saves sequence 0; non-numeric text throws.
				dto_ad.Seq=(tb!=null && (tb.Text!="")) ? Convert.ToInt32(tb.Text) : 0;
				sqldao_ad.UpdateTB_AdSequence(dto_ad);
			}
            //重新绑定
            PageDataGrid();
		}
		#endregion
	}
}
