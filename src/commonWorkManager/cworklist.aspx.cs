/*
 * Paged list of common-work entries with select-all, bulk delete, inline sort-order editing and
 * links to the edit page. The search criteria DTO lives in ViewState, so it survives postbacks. On
 * first load it is taken once from the cwork session entry if present, and a blank one is used
 * otherwise. PageDataGrid runs the count and page queries with that DTO and rebinds the grid, and
 * grdBusLine_ItemDataBound decorates each row. The delete and sort handlers find each row's record
 * through DataKeys.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Beyondbit.CService.WebControls;
using DataAccess;
using DataCommon;
using Common;


namespace Admin.commonWorkManager
{
	/// <summary>
	/// CworkList 的摘要说明。
	/// </summary>
	public class CworkList : ParentPage
	{

	

		protected System.Web.UI.WebControls.ImageButton SortSEQUENCE;
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.DataGrid grdBusLine;
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;






		protected string SkinPath
		{
			set
			{
				Skin = value;
			}

			get{return Skin;}
		}

		
		#region 页面全选或取消操作

        /// <summary>
        /// Sets the IsSelected box in every row of the current page to match SelectAll.
        /// </summary>
        private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.SelectAll.Checked == true)
            {
                foreach (DataGridItem display in this.grdBusLine.Items)
                {
                    HtmlInputCheckBox style = new HtmlInputCheckBox();

                    style = (HtmlInputCheckBox) display.FindControl("IsSelected");

                    style.Checked = true;
                }
            }

            else
            {
                foreach (DataGridItem display in this.grdBusLine.Items)
                {
                    HtmlInputCheckBox style = new HtmlInputCheckBox();

                    style = (HtmlInputCheckBox) display.FindControl("IsSelected");

                    style.Checked = false;
                }
            }
        }
		#endregion
		
		#region 删除行数据
		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			//处理删除返回结果
			int resultValue = 0;
			try
			{
				
				DAOWeb_TB_COMMONWORK tbCommonWork = new DAOWeb_TB_COMMONWORK();

				//在datagrid中找出已经选择的checkbox

				foreach (DataGridItem display in this.grdBusLine.Items)
				{
					HtmlInputCheckBox style = new HtmlInputCheckBox();

					int nID = System.Convert.ToInt32(this.grdBusLine.DataKeys[display.ItemIndex]);
				
					style = (HtmlInputCheckBox) display.FindControl("IsSelected");

					if (style.Checked)
					{
                        // resultValue holds only the last delete's result. With nothing selected
                        // it stays 0 and the failure message is shown.
                        resultValue = tbCommonWork.DeleteCWork(nID);
					}
				}

				if(resultValue == 1)
					this.AlertMessage("常用办事删除成功！","CworkList.aspx",false);
				else
					this.AlertMessage("常用办事删除失败！");

			}
			catch(Exception)
			{
				this.AlertMessage("常用办事删除失败！");
				return;
			}

		}
		#endregion


        private void TPager1_PagerChanged(object sender, PageChangedEventArgs e)
        {
			
			// Every page change re-queries with the stored criteria.
			this.PageDataGrid();
        }

        

        /// <summary>

        /// datagrid行项的数据绑定函数

        /// </summary>

        /// <param name="sender"></param>

        /// <param name="e"></param>

        private void grdBusLine_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
           // Only data rows are decorated, so header, footer and separator items are skipped.
           if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
           {
                DataRow drv = ((System.Data.DataRowView) e.Item.DataItem).Row;//从grdBusLine获取当前绑定记录的dataRow

                int linkID = 0;//设置变量为临时php信息表的记录ID

                // A null CW_ID leaves 0, and the edit link then points at cwid=0.
                if (!drv.IsNull("CW_ID"))

                    linkID = Convert.ToInt32(drv["CW_ID"]);//该记录频道ID不为空值，取得频道ID的数值



                HtmlImage temp = new HtmlImage();

                temp = (HtmlImage) e.Item.FindControl("EditButton");

                temp.Attributes["style"] = "cursor:hand";

                // The edit image navigates to CworkModify.aspx with the row's CW_ID.
                temp.Attributes["onclick"] = "javascript:window.location='CworkModify.aspx?cwid=" + linkID.ToString() + "'";



                // Keeps rows checked after a rebind while SelectAll is on.
                if (this.SelectAll.Checked == true)
                {
                    HtmlInputCheckBox style = new HtmlInputCheckBox();

                    style = (HtmlInputCheckBox) e.Item.FindControl("IsSelected");

                    style.Checked = true;

                }



                // Column 2 holds a code mapped to a display name. Codes o1, o2, o3 and o11 are
                // known, and any other value is shown as unknown.
                string flag=e.Item.Cells[2].Text;

                

                switch (flag)
                {
                    case "o1"://网站首页菜单

                       
                        e.Item.Cells[2].Text="市民服务";

                        break;
                    case "o2"://网站首页菜单

                        
                        e.Item.Cells[2].Text="企业服务";
                        break;
                    case "o3"://常规栏目

                        
                        e.Item.Cells[2].Text="投资本区";
                        break;
                    case "o11":
                        

                        e.Item.Cells[2].Text = "观光购物";
                        break;
                    default:
                        
                        e.Item.Cells[2].Text = "未知";
                        break;
                }

				// In column 4, "0" is shown as not enabled and any other value as enabled.
				e.Item.Cells[4].Text = e.Item.Cells[4].Text == "0"?"未启用":"启用";

            }



        }

        /// <summary>

        /// 主页面加载时无PostBack的状态下查询共享频道及频道所属栏目

        /// </summary>

        /// <param name="sender"></param>

        /// <param name="e"></param>

        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
            {
				if(Session["cwork"] != null)
				{
					DTOWeb_TB_COMMONWORK conditonReturn = new DTOWeb_TB_COMMONWORK();
				
					conditonReturn = (DTOWeb_TB_COMMONWORK) Session["cwork"];

					// Removed after it is read, so only this first load uses the saved criteria.
					Session.Remove("cwork");

					search = conditonReturn;
					this.PageDataGrid();
				}
				else
				{
					DTOWeb_TB_COMMONWORK newSearch = new DTOWeb_TB_COMMONWORK();
					search = newSearch;
					this.PageDataGrid();
				}

				this.SubjectDelete.ImageUrl = "../"+this.SkinPath+"/images/delete.gif";
				this.SubjectDelete.Attributes["onClick"]="javascript:return del();";
            }
        }     
           
		#region page查询
		public void PageDataGrid()
		{
		
			DAOWeb_TB_COMMONWORK daoCWork = new DAOWeb_TB_COMMONWORK();

			// Postbacks clear IsGetRecordCount on the stored criteria.
			if(IsPostBack)
				this.search.IsGetRecordCount = false;

			// The pager index is zero-based and the DTO page number is one-based, so pager index 0
			// requests page 1.
			this.search.CurrentPage = this.TPager1.CurrentPageIndex + 1;
			this.search.IsPagination =true;
			this.search.RecordCount = daoCWork.SelectCount(this.search);
			DataSet dsGetCWorks = daoCWork.SelectViewByCWID(this.search);//查询创作列表
			
			//如果栏目对应的创作列表存在，则显示栏目对应的创作列表，否则显示空

			if(PublicMethod.isDSExists(dsGetCWorks))
				this.Msg.Visible = false;
			else
				this.Msg.Visible = true;

			//添加序列列

			dsGetCWorks.Tables[0].Columns.Add("col");

			// Numbers rows from 1 within the fetched page, so the first row of every page shows 1.
			for(int i=0; i<dsGetCWorks.Tables[0].Rows.Count;i++)

				dsGetCWorks.Tables[0].Rows[i]["col"]=(i+1).ToString();//初始化col

			PublicMethod.DataBindGrid(this.grdBusLine,dsGetCWorks);
			// SelectCount runs again here to size the pager.
			this.TPager1.RecordCount = daoCWork.SelectCount(this.search);
		
		}
		#endregion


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
			this.SortSEQUENCE.Click += new System.Web.UI.ImageClickEventHandler(this.SortSEQUENCE_Click);
			this.SelectAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
			this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
			this.grdBusLine.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdBusLine_ItemDataBound);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void SortSEQUENCE_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			DAOWeb_TB_COMMONWORK daoCWork = new DAOWeb_TB_COMMONWORK();

			DTOWeb_TB_COMMONWORK dto = new DTOWeb_TB_COMMONWORK();

			foreach(DataGridItem dgi in this.grdBusLine.Items)
			{
				int nID = System.Convert.ToInt32(this.grdBusLine.DataKeys[dgi.ItemIndex]);
				// One DTO is reused for all rows, and each row overwrites CW_ID and CW_SEQUENCE
				// before its update.
				dto.CW_ID = nID;

				TextBox txtSequence = (TextBox) dgi.FindControl("txtSequence");
				
				// A non-numeric entry skips the row, and an empty or missing box stores 0.
				// Example: "abc" leaves the row unchanged, "" sets 0 and "3" sets 3.
				if(txtSequence != null && txtSequence.Text != "" && !int.TryParse(txtSequence.Text, out int number))
					continue;
				dto.CW_SEQUENCE = txtSequence == null || txtSequence.Text == ""?0:System.Convert.ToInt32(txtSequence.Text);

				daoCWork.UpdateCWorkSequence(dto);
			
			}
			
			// Rebinds so the grid reflects the new order.
			this.PageDataGrid();
		}

		#region 状态控制

		private DTOWeb_TB_COMMONWORK search
		{
			get 
			{
				// Criteria are kept in ViewState, so the DTO must be serializable. A missing entry
				// is created and stored on first access.
				if(this.ViewState["search"] == null)
				{
	
					DTOWeb_TB_COMMONWORK dto = new DTOWeb_TB_COMMONWORK();
					this.ViewState["search"] = dto;
					return dto;
				}
				else
					return this.ViewState["search"] as DTOWeb_TB_COMMONWORK;
			}
			set{this.ViewState["search"] = value;}
		
		}
		#endregion

	}
}
