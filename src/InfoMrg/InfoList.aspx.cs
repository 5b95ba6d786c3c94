/*
 * Lists the content items of one subject in a paged grid and lets the user reorder, delete or add
 * them. The subject id and name travel in hidden fields, defaulting to "1" and "网站栏目" when the
 * query string lacks them. Every bind goes through DataGridBind, which asks the data layer for one
 * page and hands the total count to the pager. Deleting removes static HTML for the checked rows,
 * deletes those rows, regenerates the subject's static pages and rebinds. Reordering saves each
 * row's sequence box and then rebinds.
 */
using System;using System.Collections;using System.ComponentModel;using System.Data;using System.Drawing;using System.Web;using System.Web.SessionState;using System.Web.UI;using System.Web.UI.WebControls;using System.Web.UI.HtmlControls;using System.Configuration;using System.Reflection;using DataAccess;using Common;using DataCommon;using Common.SubWebSiteHtmlGenerate;
namespace Admin.InfoMrg
{
	/// <summary>
	/// InfoList 的摘要说明。
	/// </summary>
	public class InfoList : ParentPage
	{
		#region 控件定义
		protected System.Web.UI.WebControls.Button btnAdd;
		protected System.Web.UI.WebControls.Button btnDel;
		protected System.Web.UI.WebControls.DataGrid grdInfoList;
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlGenericControl divPublish;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.WebControls.ImageButton SubjectSequence;
		protected System.Web.UI.WebControls.ImageButton imgPublish;
		#endregion

		private string strWebUrl = System.Configuration.ConfigurationSettings.AppSettings["WebUrl"].ToString();
	
		/// <summary>
		/// Exposes the hidden subject id, which survives postbacks because it lives in a form
		/// field.
		/// </summary>
		public string SubjectID
		{
			get { return Subject_ID.Value; }
		}

        public string SkinPath
		{
			get { return Skin; }
		}

		/// <summary>
		/// The value is read from configuration on each access and is null when the HtmlWebRootUrl
		/// key is absent.
		/// </summary>
		public string WebUrl
		{
			get { return System.Configuration.ConfigurationSettings.AppSettings["HtmlWebRootUrl"]; }
		}

		#region 页面加载
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The current URL, query included, is stored in session on every request, postbacks
			// too, under InfoListUrlReferrer.
			Session["InfoListUrlReferrer"] =Request.RawUrl;
			if(!IsPostBack)
			{
				// The subject id is copied into a hidden field only on the first request; later
				// postbacks rely on the posted field value.
				if(Request.QueryString["Subject_ID"] != null && Request.QueryString["Subject_ID"].ToString()!="")
					Subject_ID.Value = System.Convert.ToString(Request.QueryString["Subject_ID"]);
				else
					Subject_ID.Value = "1" ;
				if(Request.QueryString["Subject_Name"] != null && Request.QueryString["Subject_Name"].ToString()!="")
					Subject_Name.Value = System.Convert.ToString(Request.QueryString["Subject_Name"]);
				else
					Subject_Name.Value = "网站栏目" ;	
				this.imgPublish.ImageUrl="../"+SkinPath+"/images/new.gif";
				this.SubjectDelete.ImageUrl ="../"+SkinPath+"/images/delete.gif";
				this.SubjectSequence.ImageUrl ="../"+SkinPath+"/images/sort.gif";
				// Returning the result of the client del() function lets it cancel the delete
				// postback when it returns false.
				SubjectDelete.Attributes["onClick"]="javascript:return del();";
				// The grid is bound before the subject's children are checked, so the list shows
				// even when the publish area is then hidden.
				DataGridBind(false);
				DataAccess.DAOWeb_ContentSubject objContenSubject = new DataAccess.DAOWeb_ContentSubject();
				DataSet dsSubCount = objContenSubject.GetSubSubjectBySubjectID(Convert.ToInt32(Subject_ID.Value));
				// The publish area is hidden when the subject has any child subject, so new
				// content is offered only for subjects without children.
				if(dsSubCount!=null)
					if(dsSubCount.Tables[0].Rows.Count!=0)
				    divPublish.Visible=false;
			}
		}
		#endregion

		#region 获得内容
		/// <summary>
		/// 获取栏目内容列表
		/// </summary>
		/// <param name="Int_Subject_ID">主题ID</param>
		public DataSet GetContentByID(int Int_Subject_ID)
		{
			DataSet ds = null;
			DAOWeb_ContentSubject dao = new DAOWeb_ContentSubject();    
			// Both session values must be present; if either is missing, ToString throws a
			// NullReferenceException before any query runs.
			dao.LoginDeptId = Session["orgDn"].ToString();
			dao.LoginUid = Session["username"].ToString();
			ds = dao.GetContentBySubjectID(Int_Subject_ID);
			// The message label is shown for a null result as well as for an empty table; the null
			// test comes first, so Tables is never read on a null DataSet.
			if(ds == null || ds.Tables[0].Rows.Count == 0)
				Msg.Visible=true;
			else
				Msg.Visible=false;    
			return ds;    			
		} 
		
		/// <summary>
		/// 分页获取栏目内容列表
		/// </summary>
		/// <param name="Int_Subject_ID">主题ID</param>
		/// <param name="pageSize">显示记录数</param>
		/// <param name="pageIndex">索引页号</param>
		/// <param name="count">返回记录数</param>
		public DataSet GetContentByID(int Int_Subject_ID,int pageSize,int pageIndex,ref int count)
		{
			DataSet ds = null;
			DAOWeb_ContentSubject dao = new DAOWeb_ContentSubject();    
			dao.LoginDeptId = Session["orgDn"].ToString();
			dao.LoginUid = Session["username"].ToString();
			// The data layer fills count with the total number of matching records, not just the
			// rows on this page.
			ds = dao.GetContentBySubjectID(Int_Subject_ID,pageSize,pageIndex,ref count);
			if(ds == null || ds.Tables[0].Rows.Count == 0)
				Msg.Visible=true;
			else
				Msg.Visible=false;    
			return ds;    			
		} 
		#endregion

		#region DataGrid数据载入控制
		/// <summary>
        /// 触发数据绑定
        /// </summary>
        /// <param name="IsGetAllData"></param>
        public void DataGridBind(bool IsGetAllData)  
		{
			System.Data.DataSet ds=null;
			int count=0;
            // The pager index starts at 0, while the data layer expects pages starting at 1: the
            // third page has CurrentPageIndex 2 and requests page 3.
            ds = GetContentByID(Convert.ToInt32(Subject_ID.Value),TPager1.PageSize, TPager1.CurrentPageIndex + 1, ref count); 
			DataGrid1.DataSource = ds;
			DataGrid1.DataBind();
			// RecordCount is set after binding from the total returned by the query, which lets
			// the pager work out its page count.
			TPager1.RecordCount = count;
		}
		 
		#endregion

		/// <summary>
		/// GetTitleSummary获得文章的标题简介
		/// </summary>
		/// <param name="input">文章标题</param>
		/// <param name="length">截取标题的长度</param>
		/// <returns>截取后的标题</returns>
		private string GetTitleSummary(string input,int length)
		{
			string strPlus = "...";
			char[] strArr = input.ToCharArray();
			System.Text.StringBuilder myStr = new System.Text.StringBuilder();
			int n=0;
			for (int i=0; i<strArr.Length; i++)
			{
				//中英文区分字符保存
				if ((strArr[i] > 0) && (strArr[i] < 126))
					n++;
				else
					n+=2;
				myStr.Append(strArr[i]);
				//超长截取
				if ((n + strPlus.Length - length)*2 > 0)
				{
					myStr.Remove(myStr.Length-1, 1);
					return myStr.ToString() + strPlus;
				}
			}
			return input;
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
			this.imgPublish.Click += new System.Web.UI.ImageClickEventHandler(this.imgPublish_Click);
			this.SubjectSequence.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectSequence_Click);
			this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);
			
		}
		#endregion

		#region DataGrid1_ItemDataBound
		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{	
			// Only data rows are handled; header, footer and pager rows have no DataItem.
			if(e.Item.ItemType == ListItemType.AlternatingItem ||  e.Item.ItemType == ListItemType.Item)
			{
				System.Data.DataRow row = ((System.Data.DataRowView)e.Item.DataItem).Row;
				int contentID = 0;
				// A null contentID leaves 0 in the edit link.
				if(!row.IsNull("contentID")) 
				{
					contentID = Convert.ToInt32(row["contentID"]);
				}
				System.Web.UI.HtmlControls.HtmlImage button1 = new System.Web.UI.HtmlControls.HtmlImage();
				button1 = (System.Web.UI.HtmlControls.HtmlImage)e.Item.FindControl("EditButton");
				button1.Src = "../"+SkinPath+"/images/icon3.gif";
				button1.Attributes["style"]="cursor:hand";
				// The link carries the subject id and name, plus the current raw URL as retPath,
				// each passed through EncodeUrlParam because the URL sits inside a single-quoted
				// script string.
				button1.Attributes["onclick"] = 
					"javascript:window.location='AddInfo_infoopen.aspx?ContentID="+ contentID +
					"&type=2&direction=Info&Subject_ID="+EncodeUrlParam(Subject_ID.Value) +
					"&Subject_Name="+EncodeUrlParam(Subject_Name.Value) +
					"&retPath="+EncodeUrlParam(Request.RawUrl)+"'";
				// When Select All is on, each row is checked as it binds, so the selection carries
				// over to rows bound after paging or a rebind.
				if (SelectAll.Checked)
				{
					System.Web.UI.HtmlControls.HtmlInputCheckBox Iselect = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					Iselect = (System.Web.UI.HtmlControls.HtmlInputCheckBox)e.Item.FindControl("IsSelected");
					Iselect.Checked = true;
				}
		}
		}
		#endregion

		private static string EncodeUrlParam(string value)
		{
			if (value == null)
				return String.Empty;
			// HttpUtility.UrlEncode leaves apostrophes as they are, so each one is replaced by %27
			// to keep it from ending the quoted script string; "A'B C" becomes "A%27B+C", and null
			// becomes an empty string.
			return HttpUtility.UrlEncode(value).Replace("'", "%27");
		}

		#region 分页控制
		/// <summary>
		/// 按页重新加载数据
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			// Rebinding reads the pager's new CurrentPageIndex, which is how the page change takes
			// effect.
			DataGridBind(false);
		}
		#endregion

		/// <summary>
		/// 更新内容排序
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SubjectSequence_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			DAOWeb_Content content = new DAOWeb_Content();
			DTOWeb_Content dtoContent ;
			int contentID ;
			foreach(DataGridItem dgItem in DataGrid1.Items) 
			{
				dtoContent = new DTOWeb_Content();
				// The row's content id comes from the grid's DataKeys at the row's index, not from
				// a cell.
				contentID = Convert.ToInt32(DataGrid1.DataKeys[dgItem.ItemIndex]);
				dtoContent.contentID = contentID;
				TextBox txtTemp = (TextBox)dgItem.FindControl("TXT_SEQUENCE");
				// A blank sequence box saves 0; a row with non-numeric text is skipped.
				if((txtTemp!=null)&&(txtTemp.Text!="")&&!int.TryParse(txtTemp.Text, out int number))
					continue;
				dtoContent.SEQUENCE=(txtTemp!=null)&&(txtTemp.Text!="")?Convert.ToInt32(txtTemp.Text):0;
				// Each row is saved with its own call, so rows written before an exception stay
				// updated.
				content.UpdateContentSequence(dtoContent);		
			}
			// The rebind shows the list in its new order.
			DataGridBind(false);			
		}

		/// <summary>
		/// 是否全部被选中
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			// The branches differ only in the value written, and every row on the current page
			// gets it.
			if (this.SelectAll.Checked)
			{
				foreach(System.Web.UI.WebControls.DataGridItem dgItem in this.DataGrid1.Items)
				{
					System.Web.UI.HtmlControls.HtmlInputCheckBox Iselect = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					Iselect = (System.Web.UI.HtmlControls.HtmlInputCheckBox)dgItem.FindControl("IsSelected");
					Iselect.Checked = true;
				}
			}
			else
			{
				foreach(System.Web.UI.WebControls.DataGridItem dgItem in this.DataGrid1.Items)
				{
					System.Web.UI.HtmlControls.HtmlInputCheckBox Iselect = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					Iselect = (System.Web.UI.HtmlControls.HtmlInputCheckBox)dgItem.FindControl("IsSelected");
					Iselect.Checked = false;
				}				
			}
		}

		/// <summary>
		/// 删除被选的内容
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
            /////删除静态化页面
            System.Collections.ArrayList deleteHtml = new System.Collections.ArrayList();
            // This first pass collects the ids of the checked rows and deletes their static pages
            // while the rows still exist.
            foreach (System.Web.UI.WebControls.DataGridItem dgItem in this.DataGrid1.Items)
            {
                int ContentID = Convert.ToInt32(DataGrid1.DataKeys[dgItem.ItemIndex]);
                int list= ContentID;
                System.Web.UI.HtmlControls.HtmlInputCheckBox Iselect = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
                Iselect = (System.Web.UI.HtmlControls.HtmlInputCheckBox)dgItem.FindControl("IsSelected");
                if (Iselect.Checked)
                    deleteHtml.Add(list);
            }
            // The static pages for all checked ids are removed in a single call before any content
            // row is deleted.
            Common.SubWebSiteHtmlGenerate.StaticHtmlBase.DeleteSubWebSiteHtml(deleteHtml);
			//删除其中的投票和调查
			Busi_ContentSubject conSubject=new Busi_ContentSubject();
			// This second pass reads the same checkboxes again and deletes each checked content
			// item one at a time, votes and surveys included.
			foreach(System.Web.UI.WebControls.DataGridItem dgItem in this.DataGrid1.Items)
			{
                int ContentID = Convert.ToInt32(DataGrid1.DataKeys[dgItem.ItemIndex]);
                int list = ContentID;
                System.Web.UI.HtmlControls.HtmlInputCheckBox Iselect = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
                Iselect = (System.Web.UI.HtmlControls.HtmlInputCheckBox)dgItem.FindControl("IsSelected");
                if (Iselect.Checked)
                    conSubject.DeleteContent(list);//删除内容(新闻调查和投票)
			}
			// The subject's static pages are regenerated after the deletions and before the grid
			// is rebound.
			CreatHtmlAfterDelete();
			DataGridBind(false);
		}

        /// <summary>
        /// 新闻栏目删除完内容后，更新栏目生成的静态页面   
        /// </summary>        
        private void CreatHtmlAfterDelete()
        {
            //查找父栏目的目录
            DataSet dsParentSubject = null;
            DAOWeb_Subject objSubject = new DAOWeb_Subject();
            DTOWeb_Subject dtoSubjectDelete = null;
            DTOWeb_Subject dtoSubjectParent = null;
            int subjectId = int.Parse(Subject_ID.Value);
            dsParentSubject = objSubject.GetParentDsbyId(subjectId);
            // When no parent row comes back, the subject is a root and no pages are regenerated.
            if (PublicMethod.isDSExists(dsParentSubject))// 如果父栏目不存在则此栏目已经是个根目录
            {
                dtoSubjectDelete = objSubject.GetSubjectModel(subjectId);
                dtoSubjectParent = objSubject.GetSubjectModel(Convert.ToInt32(dsParentSubject.Tables[0].Rows[0]["ID"]));
                // The subject model takes the parent's directory name in memory before generation,
                // so the pages are written using the parent's directory; nothing here saves the
                // changed model.
                dtoSubjectDelete.DirectoryName = dtoSubjectParent.DirectoryName;
                StaticHtml staticHtml = new StaticHtml();
                StaticModel m = new StaticModel();
                m.Type = "List";
                // The first run rebuilds every list page, using the subject's own index template.
                m.IsAllCreat = true;
                staticHtml.StartStaticHtml(m, dtoSubjectDelete);
                StaticModel m1 = new StaticModel();
                m1.Type = "portalIndex";
                // The index template is swapped for the parent's only after the list run, so it
                // affects only the portal-index generation.
                dtoSubjectDelete.IndexTemplate = dtoSubjectParent.IndexTemplate;
                staticHtml.StartStaticHtml(m1, dtoSubjectDelete);
            }
        }

		private void DataGrid1_ItemDataBound_1(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			
		}

		/// <summary>
		/// 跳转到发布页面
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void imgPublish_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Subject_ID is put into the URL without encoding, and type=1 is passed;
			// Response.Redirect ends the current request.
			Response.Redirect("AddInfo_infoopen.aspx?Subject_ID="+Subject_ID.Value+"&type=1");
		}
	}
}
