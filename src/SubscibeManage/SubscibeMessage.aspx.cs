/*
 * Manages subjects that are open to subscription. On first load, IDs in the ids query string are
 * marked as subscribable, and then the grid is bound one page at a time. The sort button saves
 * each row's sequence box, and the delete button cancels subscription for the checked rows. The
 * select-all box checks or clears every row checkbox. Both buttons rebind the grid afterwards.
 * Each row links to the subject list and to the info list for that subject.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;

namespace Admin.SubscibeManage
{
	/// <summary>
	/// SubscibeMessage 的摘要说明。
	/// </summary>
	public class SubscibeMessage : ParentPage
	{
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.WebControls.ImageButton SubjectSequence;
		protected System.Web.UI.WebControls.ImageButton imbSubject;
		protected System.Web.UI.WebControls.DataGrid grdSubscibe;
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton txtSubjectIDs;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;

		#region 皮肤
		/// <summary>
		/// 皮肤路径设置。由BasePage进行初始化。
		/// </summary>
		protected string SkinPath 
		{
			get{return this.Skin;}
			set{this.Skin = value;}
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				// IDs may be split by '.' or ',', so "3,7.9" updates 3, 7 and 9. An empty piece
				// such as in "3," makes Convert.ToInt32 throw FormatException.
				if(Request.QueryString["ids"]!=null&&Request.QueryString["ids"].ToString()!="")
				{
					string ID_Set=Request.QueryString["ids"].ToString();
					string[] ID_Arr=ID_Set.Split('.',',');
					int returnValue=0;
					for(int i=0;i<ID_Arr.Length;i++)
					{
					 DataAccess.DAOWeb_SubSubscibeManage subsubscibeMge=new DataAccess.DAOWeb_SubSubscibeManage();
					 returnValue=subsubscibeMge.UpdateSubjectIS_BOOK(Convert.ToInt32(ID_Arr[i]));
					}
					// Only the last update's return value decides whether the alert appears.
					if(returnValue==1)Response.Write("<script language=javascript>javascript:alert('已将栏目设置了可订阅');</script>");
				}
				// Image paths come from the skin folder, so a skin path "blue" gives
				// "../blue/images/sort.gif".
				SubjectSequence.ImageUrl="../"+SkinPath+"/images/sort.gif";
				SubjectDelete.ImageUrl="../"+SkinPath+"/images/delete.gif";
				
				// The client-side del() result decides whether the delete postback happens at all.
				SubjectDelete.Attributes["onClick"]="javascript:return del();";
				
				grdSubscibeDataBinder();
				PageDataGrid();		
			}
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
			this.grdSubscibe.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdSubscibe_ItemDataBound);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void SubjectSequence_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			DataAccess.DAOWeb_SubSubscibeManage subsubscibeMge=new DataAccess.DAOWeb_SubSubscibeManage();
			
			foreach (System.Web.UI.WebControls.DataGridItem dgi in grdSubscibe.Items)
			{
				
				DataCommon.DTOWeb_Subject subjectMge=new DataCommon.DTOWeb_Subject();
				// DataKeys is indexed by the row's ItemIndex to get that subject's ID.
				int subjectId=Convert.ToInt32(grdSubscibe.DataKeys[dgi.ItemIndex]);
				subjectMge.id=subjectId;
				TextBox txtSEQUENCEdsType=(TextBox)dgi.FindControl("TXT_SEQUENCE");
				string txtValue= txtSEQUENCEdsType.Text;
				
				// A row whose box fails IsNumeric is skipped and its sequence is not saved.
				if(IsNumeric(txtValue))
				{
					// Digits that pass the pattern but exceed the int range, such as
					// "99999999999", make Convert.ToInt32 throw OverflowException.
					subjectMge.SUBSEQUENCE=(txtSEQUENCEdsType!=null&&txtSEQUENCEdsType.Text!="")?Convert.ToInt32(txtSEQUENCEdsType.Text):0;
				}
				else
				{
					continue;
				}
			
				subsubscibeMge.UpdateSubjectSequence(subjectMge);
			}
		
	 	  grdSubscibeDataBinder();
		  PageDataGrid();
		}

		/// <summary>
		/// Matches an optional leading minus and then one or more digits: "-12" and "7" match,
		/// while "+3", "1.5" and "" do not.
		/// </summary>
		private static bool IsNumeric(string str)
		{
			Regex objNotPositivePattern=new Regex("^[-]?\\d+$");
			return objNotPositivePattern.IsMatch(str);
		}

		public void grdSubscibeDataBinder()
		{
			DataAccess.DAOWeb_SubSubscibeManage daowebsubscibe=new DataAccess.DAOWeb_SubSubscibeManage();
			DataSet ds=new DataSet();
			ds=daowebsubscibe.SelectAllInfoSubject();
			grdSubscibe.DataSource= ds;
			grdSubscibe.DataBind();
		}
		
		/// <summary>
		/// Cancels subscription for each checked row, one call per row. returnValue keeps only the
		/// last call's result, so the success alert depends on that call alone. With nothing
		/// checked no alert appears. Any exception shows the failure alert, and cancellations
		/// already made earlier in the loop are not undone by this handler.
		/// </summary>
		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			int returnValue=0;
			try
			{
				DataAccess.DAOWeb_SubSubscibeManage subsubscibeMge=new DataAccess.DAOWeb_SubSubscibeManage();
				foreach (System.Web.UI.WebControls.DataGridItem dgi in grdSubscibe.Items)
			 	{
					System.Web.UI.HtmlControls.HtmlInputCheckBox formSelect=new HtmlInputCheckBox();
					int subjectId=Convert.ToInt32(grdSubscibe.DataKeys[dgi.ItemIndex]);
					formSelect=(HtmlInputCheckBox)dgi.FindControl("IsSelected");
					if(formSelect.Checked == true )
					{
				  	int index=subjectId;
					returnValue=subsubscibeMge.CancelInfoSubject(index);
					}
				}
				grdSubscibeDataBinder();
				PageDataGrid();
				if(returnValue==1)Response.Write("<script language=javascript>alert('栏目取消订阅成功！');</script>");
			}
			catch(Exception)
			{
				Response.Write("<script language=javascript>alert('栏目取消订阅失败！');</script>");
			}
		}

		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			HtmlInputCheckBox formSelect=new HtmlInputCheckBox();
			// Only rows currently bound in grdSubscribe.Items are changed.
			if(SelectAll.Checked==true)
			{
				foreach (System.Web.UI.WebControls.DataGridItem dgi in grdSubscibe.Items)
				{
					  formSelect=new HtmlInputCheckBox();
					  formSelect=(HtmlInputCheckBox)dgi.FindControl("IsSelected");
					  formSelect.Checked =true;
				}
			}
			else
			{
				foreach (System.Web.UI.WebControls.DataGridItem dgi in grdSubscibe.Items)
				{
					formSelect=new HtmlInputCheckBox();
					formSelect=(HtmlInputCheckBox)dgi.FindControl("IsSelected");
					formSelect.Checked =false;
				}
			}
		}

		public void PageDataGrid()
		{
			DataAccess.DAOWeb_SubSubscibeManage subsubscibeMge=new DataAccess.DAOWeb_SubSubscibeManage();
			// The page number passed is one-based, so pager index 0 asks for page 1.
			DataSet dsn=subsubscibeMge.pagination(TPager1.PageSize,TPager1.CurrentPageIndex+1);
			DataSet ds=subsubscibeMge.SelectAllInfoSubject();
			if(dsn==null || dsn.Tables[0].Rows.Count==0)
				Msg.Visible=true;
			else
				Msg.Visible=false;
			grdSubscibe.DataSource=dsn;
			grdSubscibe.DataBind();
			if(ds!=null && ds.Tables[0].Rows.Count>0){
				// The total is the full subject count, used by the pager to work out the number of
				// pages.
				TPager1.RecordCount = ds.Tables[0].Rows.Count;
			}
			else
			{
				TPager1.RecordCount=0;
			}
		}

		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			PageDataGrid();
		}
	

	
		private void grdSubscibe_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if (e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.AlternatingItem)
			{
				// Column 0 is the subject ID, column 1 is the info-link text, column 3 is the
				// subject-link text and column 17 is the sequence value.
				DataRow row = ((System.Data.DataRowView)e.Item.DataItem).Row;
				HyperLink subjectId =(e.Item.FindControl("Subjectid") as HyperLink);
				HyperLink hyperLinkURL =(e.Item.FindControl("HyperLinkURL") as HyperLink);
				TextBox txtSEQUENCE =(e.Item.FindControl("TXT_SEQUENCE") as TextBox);
				
				hyperLinkURL.Text=row.ItemArray[3].ToString();	
				string myID=row.ItemArray[0].ToString();
				//******栏目管理********
				hyperLinkURL.NavigateUrl="../SubjectList.aspx?Subject_ID="+ myID;
				
				//*******信息管理*********
				subjectId.Text=row.ItemArray[1].ToString();
				subjectId.NavigateUrl="../InfoMrg/InfoList.aspx?Subject_ID="+ myID;
				
				//******排序***********
				txtSEQUENCE.Text=row.ItemArray[17].ToString();
				int id =0;
				if (!row.IsNull("id"))
					id =Convert.ToInt32(row["id"]);
				//******编辑***********	
				System.Web.UI.HtmlControls.HtmlImage editImage = new System.Web.UI.HtmlControls.HtmlImage();
				editImage = (System.Web.UI.HtmlControls.HtmlImage)e.Item.FindControl("EditButton");
				editImage.Src ="../"+SkinPath+"/images/icon3.gif";
				editImage.Attributes["style"] = "cursor:hand";
				// The edit icon opens the same info list as the subject link.
				editImage.Attributes["onclick"] = "javascript:window.location='../InfoMrg/InfoList.aspx?Subject_ID="+myID+"'";
				
				// Rows bound while the select-all box is checked start out checked, so a page
				// change keeps everything selected.
				if(SelectAll.Checked==true)
				{
					System.Web.UI.HtmlControls.HtmlInputCheckBox chkIsSelect = new HtmlInputCheckBox();
					chkIsSelect =(System.Web.UI.HtmlControls.HtmlInputCheckBox) e.Item.FindControl("IsSelected");
					chkIsSelect.Checked=true;
				}
			}
		}
	}
}
