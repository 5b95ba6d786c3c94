/*
 * Lists the child modules of one parent module in a paged grid and lets the admin reorder or
 * delete them. The parent ID comes from the query string on first load and is kept in the ST_ID
 * hidden field, which every later rebind reads. DataGridBind fetches the current page for display
 * and the full list for the pager's record count. Paging, saving sequence numbers and deleting all
 * end by calling it again, so the grid shows what the database now holds. Row check boxes drive
 * deletion, and the SelectAll box sets or clears them all.
 */
namespace Admin
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Beyondbit.CService.WebControls;

	public class ModuleList : ParentPage
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		/// <summary>
		/// Holds the parent module ID across postbacks; DataGridBind parses it with
		/// Convert.ToInt32, so it must stay a whole number.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden ST_ID;
		protected System.Web.UI.WebControls.Label Msg;
		protected TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlImage BtnOrder;
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton ModuleDelete;
		protected System.Web.UI.WebControls.ImageButton ModuleSequence;

		#region   Web   窗体设计器生成的代码
		public string SkinPath
		{
			get
			{
				return Skin;
			}
		}
		

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				// A missing or empty ST_ID falls back to "1", the same root ID the tree pages
				// start from.
				if (Request.QueryString["ST_ID"]!=null&&Request.QueryString["ST_ID"].ToString()!="")
					ST_ID.Value = Convert.ToString(Request.QueryString["ST_ID"]);
				else 
					ST_ID.Value="1";
				ModuleSequence.ImageUrl="../"+SkinPath+"/images/sort.gif";
				ModuleDelete.ImageUrl="../"+SkinPath+"/images/delete.gif";    
				// false requests the paged query, so the first page is shown.
				DataGridBind(false);
			}
		}

		/// <summary>
		/// Unpaged lookup of rows for the given ID; as a side effect it shows Msg when the result
		/// is null or has no rows, and hides it otherwise.
		/// </summary>
		public DataSet GetModuleBySTID(int Int_ST_ID)
		{
			DataAccess.DAOWeb_Module myDAOWeb_Module = new DataAccess.DAOWeb_Module();
			DataSet ds = myDAOWeb_Module.GetModuleBySTID(Int_ST_ID);
			if(ds==null || ds.Tables[0].Rows.Count == 0)
				Msg.Visible = true;
			else
				Msg.Visible = false;
			return ds;
		}

		/// <summary>
		/// Paged counterpart of the lookup above, with the same Msg side effect; pageIndex is
		/// one-based as passed by DataGridBind.
		/// </summary>
		public DataSet GetModuleBySTID(int Int_ST_ID,int pageSize,int pageIndex)
		{
			DataAccess.DAOWeb_Module myDAOWeb_Module = new DataAccess.DAOWeb_Module();
			DataSet ds = myDAOWeb_Module.GetModuleBySTID(Int_ST_ID,pageSize,pageIndex);
			if(ds==null || ds.Tables[0].Rows.Count == 0)
				Msg.Visible = true;
			else
				Msg.Visible = false;
			return ds;
		}
		
		
		/// <summary>
		/// Binds either the full list (true) or one page (false). The unpaged query always runs
		/// second, so Msg ends up reflecting the full list and TPager1.RecordCount gets the total
		/// row count, e.g. 45 rows with PageSize 20 gives the pager three pages.
		/// </summary>
		public void DataGridBind(bool IsGetAllData)
		{
			DataSet ds = null;
			if(IsGetAllData)
				ds = GetModuleBySTID(Convert.ToInt32(ST_ID.Value));
			else
				ds = GetModuleBySTID(Convert.ToInt32(ST_ID.Value),TPager1.PageSize,TPager1.CurrentPageIndex +1);

			DataSet AllDataSet = null;
			AllDataSet = GetModuleBySTID(Convert.ToInt32(ST_ID.Value));
			DataGrid1.DataSource = ds;
			DataGrid1.DataBind();
			if(AllDataSet != null && AllDataSet.Tables[0].Rows.Count > 0)
				TPager1.RecordCount = AllDataSet.Tables[0].Rows.Count;
			else
				TPager1.RecordCount = 0;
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
			this.SelectAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
			this.ModuleSequence.Click += new System.Web.UI.ImageClickEventHandler(this.ModuleSequence_Click);
			this.ModuleDelete.Click += new System.Web.UI.ImageClickEventHandler(this.ModuleDelete_Click);
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
			{
				// A null ST_ID becomes 0, so the edit link then points at ST_ID=0.
				DataRow myDataRow = ((DataRowView) e.Item.DataItem).Row;
				int Int_ST_ID = 0;
				if(!myDataRow.IsNull("ST_ID"))
					Int_ST_ID = Convert.ToInt32(myDataRow["ST_ID"]);


				HtmlImage EditImg = new HtmlImage();
				EditImg = (HtmlImage) e.Item.FindControl("EditButton");  
				EditImg.Src="../"+SkinPath+"/images/icon3.gif";
				EditImg.Attributes["style"]="cursor:hand";
				// Clicking the edit icon navigates the window to the modify page for this row's ID
				// with type=2.
				EditImg.Attributes["onclick"]="javascript:window.location='Module_Modify.aspx?ST_ID="+Int_ST_ID.ToString()+"&type=2'";

				// When SelectAll is on, rows rebound after paging come up already checked, so the
				// selection carries across pages.
				if(SelectAll.Checked)
				{
					HtmlInputCheckBox myHtmlInputCheckBox = new HtmlInputCheckBox();
					myHtmlInputCheckBox = (HtmlInputCheckBox) e.Item.FindControl("IsSelected"); 
					myHtmlInputCheckBox.Checked = true;
				}
			}
		}

		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			// 用户跳页
			DataGridBind(false);
		}

		private void ModuleSequence_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// 保存列表排序
			DataAccess.DAOWeb_Module myDAOWeb_Module = new DataAccess.DAOWeb_Module();
			DataCommon.DTOWeb_Module myDTOWeb_Module;
			int Int_ST_ID;
			// DataKeys is indexed by ItemIndex, so each row's key pairs with the textbox in that
			// same row.
			foreach (DataGridItem myDataItem in DataGrid1.Items)
			{
				myDTOWeb_Module = new DataCommon.DTOWeb_Module();
				Int_ST_ID = Convert.ToInt32(DataGrid1.DataKeys[myDataItem.ItemIndex]);
				myDTOWeb_Module.ST_ID = Int_ST_ID;
				TextBox myTextBox = (TextBox)myDataItem.FindControl("TXT_ST_SEQUENCE");
                // An empty sequence box saves 0; a row with non-numeric text is skipped.
                if (myTextBox==null || myTextBox.Text=="") 
					myDTOWeb_Module.ST_SEQUENCE = 0;
				else if (!int.TryParse(myTextBox.Text, out int number))
					continue;
				else
					myDTOWeb_Module.ST_SEQUENCE = Convert.ToInt32(myTextBox.Text) ;
				
				// Each row is saved separately; a skipped row keeps its stored sequence.
				myDAOWeb_Module.UpdateModuleSequence(myDTOWeb_Module);   
			}
			// Rebinding reloads the grid so it shows the values read back from the database.
			DataGridBind(false);
		}

		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)//全选
		{
			HtmlInputCheckBox myHtmlInputCheckBox;
			// Both branches set every row's IsSelected box on the current page to match SelectAll.
			if(SelectAll.Checked)
			{
				foreach (DataGridItem myDataItem in DataGrid1.Items)
				{
					myHtmlInputCheckBox = new HtmlInputCheckBox();
					myHtmlInputCheckBox = (HtmlInputCheckBox) myDataItem.FindControl("IsSelected"); 
					myHtmlInputCheckBox.Checked = true;
				}
			}
			else
			{
				foreach(DataGridItem myDataItem in DataGrid1.Items)
				{
					myHtmlInputCheckBox = new HtmlInputCheckBox();
					myHtmlInputCheckBox = (HtmlInputCheckBox) myDataItem.FindControl("IsSelected"); 
					myHtmlInputCheckBox.Checked = false;
				}
			}
		}

		private void ModuleDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			DataAccess.DAOWeb_Module myDAOWeb_Module = new DataAccess.DAOWeb_Module();
			// 删除菜单项目
			int Int_ST_ID;
			int Int_ST_IDNew;
			HtmlInputCheckBox myHtmlInputCheckBox;
			foreach (DataGridItem myDataItem in DataGrid1.Items)
			{
				Int_ST_ID = Convert.ToInt32(DataGrid1.DataKeys[myDataItem.ItemIndex]);
				Int_ST_IDNew = Int_ST_ID;
				myHtmlInputCheckBox = new HtmlInputCheckBox();
				myHtmlInputCheckBox = (HtmlInputCheckBox) myDataItem.FindControl("IsSelected"); 
				// A checked row is deleted only if IsEmpty finds no rows for its ID, that is when
				// the lookup that lists a module's children here and in the tree pages returns
				// nothing; other checked rows stay, with no message.
				if(myHtmlInputCheckBox.Checked)
				{
					if(IsEmpty(Int_ST_IDNew))
						myDAOWeb_Module.DeleteModule(Int_ST_IDNew);
				}
			}
			DataGridBind(false);
		}

		/// <summary>
		/// Returns true when GetModuleBySTID for this ID yields null or no rows; it queries the
		/// data layer directly and does not touch Msg.
		/// </summary>
		public bool IsEmpty (int ST_ID)
		{
			DataAccess.DAOWeb_Module myDAOWeb_Module = new DataAccess.DAOWeb_Module();
			DataSet ds = myDAOWeb_Module.GetModuleBySTID(ST_ID);
			if(ds!=null && ds.Tables[0].Rows.Count > 0)
				return false;
			else
				return true;
		}
	}
}
