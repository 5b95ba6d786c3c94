/*
 * Lists the records that DAOWeb_Subject.GetSubjectBySTID returns for one category id in a paged
 * grid, and lets an administrator edit, renumber or delete them. The id comes from the Subject_ID
 * query string on first load and is kept in a hidden field, which DataGridBind reads on every
 * rebind. Paging, renumbering and deleting all end by calling DataGridBind, so the grid shows what
 * the database now holds. Each bound row gets an edit link to Subject.aspx that carries the
 * current URL, escaped by JsStringEncode. The select-all box ticks the visible rows and also
 * pre-ticks rows bound later.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using DataAccess;
using DataCommon;
using Beyondbit.CService.WebControls;
using Beyondbit.CService.WebControls.TreeControl;

using Common;

namespace Admin
{
	/// <summary>
	/// SubjectList 的摘要说明。
	/// </summary>
    public class SubjectList : ParentPage
    {
        #region 控件定义

        protected System.Web.UI.WebControls.DataGrid DataGrid1;
        /// <summary>
        /// Holds the category id between postbacks. It is set once on first load and read by
        /// SubjectID and DataGridBind.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlImage BtnOrder;
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.ImageButton ModuleSequence;
        protected System.Web.UI.WebControls.ImageButton ModuleDelete;        

        #endregion 控件定义

		//ID
        protected System.Web.UI.HtmlControls.HtmlInputHidden ST_ID;
		protected System.Web.UI.WebControls.ImageButton SubjectSequence;

		/// <summary>
		/// 皮
		/// </summary>
		public string SkinPath
		{
			get{return Skin;}
		}

        /// <summary>
        /// 栏目ID
        /// </summary>
        public string SubjectID
        {
            get{return this.Subject_ID.Value;}
        }

		/// <summary>
		/// 页面加载
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Setup runs only on the first request, and a missing or empty Subject_ID falls back
			// to "1". On postbacks the grid keeps its rows through view state until a handler
			// rebinds it.
			if (!this.IsPostBack)
			{	
				//获取栏目ID
				if(this.Request.QueryString["Subject_ID"]!=null && this.Request.QueryString["Subject_ID"].ToString()!="")
						this.Subject_ID.Value = Convert.ToString(this.Request.QueryString["Subject_ID"]);
				else
						this.Subject_ID.Value="1";
				
				

				//图像
				this.SubjectSequence.ImageUrl = "../" + this.SkinPath + "/images/sort.gif";
				this.SubjectDelete.ImageUrl = "../" + this.SkinPath + "/images/delete.gif";

				// Returning false from the client del() function cancels the delete postback,
				// because the onclick value returns its result.
				this.SubjectDelete.Attributes["onClick"] = "javascript:return del();";

				this.DataGrid1.PageSize = 10;
				// DataGridBind sends TPager1.PageSize to the query, so copying the grid's size
				// keeps both at 10 rows per page.
				this.TPager1.PageSize = this.DataGrid1.PageSize;
				this.DataGridBind(false);
			}
		}

        /// <summary>
        /// 根据栏目ID查询新闻信息(不带分页)
        /// </summary>
        /// <param name="Int_Subject_ID">栏目ID</param>
        /// <returns></returns>
		public System.Data.DataSet GetSubjectBySTID(string Int_Subject_ID)
        {
            DAOWeb_Subject dao=new DAOWeb_Subject();
			// Convert.ToInt32 throws a FormatException if the id is not numeric. Msg is made
			// visible when the result is null or its first table has no rows, and hidden
			// otherwise.
			DataSet ds=dao.GetSubjectByCode(Convert.ToInt32(Int_Subject_ID));
			if(ds==null ||ds.Tables[0].Rows.Count==0)
			 this.Msg.Visible =true;
			else
				this.Msg.Visible =false;
			return ds;
        }

        /// <summary>
        /// 根据栏目ID查询新闻信息(带分页)
        /// </summary>
        /// <param name="Int_Subject_ID">栏目ID</param>
        /// <param name="pageSize">每页显示记录数</param>
        /// <param name="pageIndex">当前页面索引</param>
        /// <param name="count">查询的记录总数</param>
        /// <returns></returns>
        public System.Data.DataSet GetSubjectBySTID(int Int_Subject_ID,int pageSize,int pageIndex,ref int count)
        {
            DAOWeb_Subject dao=new DAOWeb_Subject();			
			// Uses the same Msg handling as the overload above. The data layer fills count through
			// the ref parameter with the number of records found by the query.
			DataSet ds=dao.GetSubjectBySTID(Int_Subject_ID,pageSize,pageIndex,ref count);
			if(ds==null ||ds.Tables[0].Rows.Count==0)
			 this.Msg.Visible =true;
			else
				this.Msg.Visible =false;
			return ds;
        }

		/// <summary>
		/// 栏目记录绑定
		/// </summary>
		///<param name="IsGetAllData">若为true则读出所有记录否则读出当前页的记录</param>
		public void DataGridBind(bool IsGetAllData)
		{
			DataSet ds=null;
			int count=0;	
			// The pager index is passed plus one, so pager index 0 asks the data layer for page 1
			// and index 2 asks for page 3.
			ds=this.GetSubjectBySTID(Convert.ToInt32(this.Subject_ID.Value),this.TPager1.PageSize, this.TPager1.CurrentPageIndex+1, ref count);
			this.DataGrid1.DataSource = ds;
			this.DataGrid1.DataBind();
			// RecordCount is taken from the ref count filled by the query, so the pager knows how
			// many records exist beyond this page.
			this.TPager1.RecordCount = count;					
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit so that Page_Load and the control
			// handlers are attached before the page raises those events.
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.SelectAll.CheckedChanged+=new System.EventHandler(this.SelectAll_CheckedChanged);
			this.SubjectSequence.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectSequence_Click);
			this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
            this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
            this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		

        #region 控件事件处理

		/// <summary>
		/// 绑定整列数据
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Header, footer and pager rows carry no data item, so only item and alternating rows
			// are handled.
			if (e.Item.ItemType ==ListItemType.Item || e.Item.ItemType ==ListItemType.AlternatingItem)
			{
				DataRow dr = ((DataRowView)e.Item.DataItem).Row;
				int id=0;
				// A NULL ID stays 0, and the edit link then opens Subject_ID=0.
				if(!dr.IsNull("ID"))
					id=Convert.ToInt32(dr["ID"]);
                HtmlImage img = new HtmlImage();
                img = (HtmlImage)e.Item.FindControl("EditButton");
                img.Src = "../" + this.SkinPath + "/images/icon3.gif";
                img.Attributes["style"] = "cursor:hand";
                // The return path is the raw URL escaped for a single-quoted JavaScript string, so
                // a quote or backslash in it cannot end the string early.
                img.Attributes["onclick"] ="javascript:window.location='Subject.aspx?Subject_ID="+id.ToString()+"&type=2&retPath="+JsStringEncode(this.Request.RawUrl)+"'";   //手动添加
				// Rows bound while select-all is ticked start ticked, so paging or rebinding keeps
				// the selection visible.
				if(this.SelectAll.Checked)
				{
					HtmlInputCheckBox checkbox = new HtmlInputCheckBox();
					checkbox = (HtmlInputCheckBox)e.Item.FindControl("IsSelected");
					checkbox.Checked = true;
				}
			}
		}

		/// <summary>
		/// 转义 JavaScript 字符串中的特殊字符
		/// </summary>
		private static string JsStringEncode(string s)
		{
			if(s==null)
				return string.Empty;
			// Each character that could close the string or the HTML attribute around it is
			// written as a \xNN hex escape. For example, a single quote becomes \x27 and a newline
			// becomes \x0a. Other characters are copied unchanged, and null input gives an empty
			// string.
			System.Text.StringBuilder sb = new System.Text.StringBuilder(s.Length);
			foreach(char c in s)
			{
				if(c=='\\' || c=='\'' || c=='"' || c=='<' || c=='>' || c=='&' || c=='\r' || c=='\n')
					sb.Append("\\x" + ((int)c).ToString("x2"));
				else
					sb.Append(c);
			}
			return sb.ToString();
		}

		/// <summary>
		/// 页面值发生变化
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TPager1_PagerChanged(object sender, PageChangedEventArgs e)
		{				
			this.DataGridBind(false);
		}

		/// <summary>
		/// 排序
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SubjectSequence_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{				
			DAOWeb_Subject dao = new DAOWeb_Subject();
			foreach(DataGridItem dgItem in DataGrid1.Items)
			{
                DTOWeb_Subject subject = new DTOWeb_Subject();
				// DataKeys is indexed by the row's position on the current grid page, which gives
				// the key stored for that row.
				int id=Convert.ToInt32(DataGrid1.DataKeys[dgItem.ItemIndex]);
				subject.id = id;
				TextBox text = (TextBox)dgItem.FindControl("TXT_SEQUENCE");
				// An empty or missing sequence box saves 0; a row whose text is not a number is skipped.
				if(text!=null && text.Text!="" && !int.TryParse(text.Text, out int number))
					continue;
				subject.SEQUENCE = (text!=null&&text.Text!="")?Convert.ToInt32(text.Text):0;
				// Rows are written one at a time, so an exception on one row leaves the earlier
				// rows already updated.
				dao.UpdateSubjectSequence(subject);
			}
			// Rebinding reloads the page's rows after all updates.
			DataGridBind(false);
		}

		/// <summary>
		/// 全选
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only rows on the current grid page change here. Rows bound later are ticked by
			// DataGrid1_ItemDataBound.
			if(this.SelectAll.Checked)
			{
				foreach(DataGridItem dgItem in DataGrid1.Items)
				{
					HtmlInputCheckBox check = new HtmlInputCheckBox();
					check=(HtmlInputCheckBox)dgItem.FindControl("IsSelected");
					check.Checked = true;
				}
			}
			else
			{
				foreach(DataGridItem dgItem in DataGrid1.Items)
				{
					HtmlInputCheckBox check = new HtmlInputCheckBox();
					check =(HtmlInputCheckBox)dgItem.FindControl("IsSelected");
					check.Checked = false;
				}
			}
		}

		/// <summary>
		/// 删除
		/// </summary>
		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{     
			DAOWeb_Pubattach dao = new DAOWeb_Pubattach();
			Busi_Subject subjectService = new Busi_Subject();

			foreach(DataGridItem dgItem in DataGrid1.Items)
			{
				// The row's data key is the code passed both to DeleteSubject and to the
				// attachment delete.
				int subjectid = Convert.ToInt32(DataGrid1.DataKeys[dgItem.ItemIndex]);

				int code=subjectid;
				HtmlInputCheckBox check = new HtmlInputCheckBox();;
				check = (HtmlInputCheckBox)dgItem.FindControl("IsSelected");
				int x=-1;
				// Unchecked rows keep x at -1 and are not touched.
				if(check.Checked)
				{
				x=subjectService.DeleteSubject(code);

				// DeleteSubject results handled here: 3 means the category has published items, 2
				// means it has subcategories, 0 means failure; any other value is treated as
				// success, and only then are its attachments with table name "SUBJECT" removed.
				if(x==3)
				{
					// Response.Write emits the alert script before the page markup, so each row
					// that fails produces its own alert.
					Response.Write("<script language=javascript>alert('编号 "+code.ToString()+" 栏目存在发布信息！');</script>");
				}
				else if(x==2)
				{
					Response.Write("<script language=javascript>alert('编号 "+code.ToString()+" 栏目存在下级栏目！');</script>");
				}
				else if(x==0)
				{
					Response.Write("<script language=javascript>alert('编号 "+code.ToString()+" 栏目删除失败！');</script>");
				}                            
				else
					dao.DeletePubattachByTableID(code,"SUBJECT");
                }
			}
			// Rebinding after all deletions removes the deleted rows from view and refreshes the
			// pager count.
			DataGridBind(false);
		}

        #endregion
	}
}
