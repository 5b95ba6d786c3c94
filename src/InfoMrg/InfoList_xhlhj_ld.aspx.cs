/*
 * Lists the content items of one subject in a paged grid for editing, deleting and reordering,
 * with edit links pointing at AddInfo_xhlhj_ld.aspx. Page_Load fixes the subject from the query
 * string on the first request and keeps it in hidden fields that the postback handlers read back.
 * DataGridBind fills DataGrid1 with the page that TPager1 selects, and the grid's ItemDataBound
 * handler wires each row's edit image. The sort handler validates every row before it saves any
 * row, so a save is all or nothing. Both the sort and delete handlers rebind afterwards.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Configuration;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using DataCommon;
using Common;
using System.Text;


namespace Admin.InfoMrg
{
	/// <summary>
	/// InfoList_xhlhj_ld 的摘要说明。
	/// </summary>
	public class InfoList_xhlhj_ld : ParentPage
	{
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.Button btnDel;
        protected System.Web.UI.WebControls.DataGrid grdInfoList;
        protected System.Web.UI.WebControls.CheckBox SelectAll;
        protected System.Web.UI.WebControls.ImageButton SubjectDelete;
        protected System.Web.UI.WebControls.Label Msg;

        /// <summary>
        /// The edit link built in DataGrid1_ItemDataBound opens this page, with the content id,
        /// subject, subject name and return path as query parameters.
        /// </summary>
        private string _AddInfoUrl = "AddInfo_xhlhj_ld.aspx";

		/// <summary>
		/// A missing WebUrl key gives null from AppSettings, and ToString then throws during page
		/// construction.
		/// </summary>
		private string strWebUrl = System.Configuration.ConfigurationSettings.AppSettings["WebUrl"].ToString();
		/// <summary>
		/// Value of the hidden field, which view state carries across postbacks; Page_Load sets it
		/// once.
		/// </summary>
		public string SubjectID
		{
			get 
			{
				return Subject_ID.Value;
			}
		}

		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlGenericControl divPublish;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.WebControls.ImageButton SubjectSequence;
		public string SkinPath
		{
			get 
			{
				return Skin;
			}
		}
		/// <summary>
		/// Returns null, without throwing, when the HtmlWebRootUrl key is absent.
		/// </summary>
		public string WebUrl
		{
			get 
			{
				return ConfigurationSettings.AppSettings["HtmlWebRootUrl"];
			}
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Written on every request, so the session holds the latest raw URL of this list.
			Session["InfoListUrlReferrer"]=Request.RawUrl;
			// Runs once per visit. The Subject_ID default is 1, and a default label is used for
			// Subject_Name when the query string lacks it.
			if(!IsPostBack)
			{
				//默认查询内容
				if(Request.QueryString["Subject_ID"] != null && Request.QueryString["Subject_ID"].ToString() != "")
					Subject_ID.Value=Convert.ToString(Request.QueryString["Subject_ID"]);
				else
					Subject_ID.Value="1";
				
				if(Request.QueryString["Subject_Name"]!= null && Request.QueryString["Subject_Name"].ToString()!="")
					Subject_Name.Value=Convert.ToString(Request.QueryString["Subject_Name"]);
				else
					Subject_Name.Value="网站栏目";

				SubjectDelete.ImageUrl = "../" + SkinPath + "/images/delete.gif";
				SubjectSequence.ImageUrl = "../" + SkinPath + "/images/sort.gif";

                // The client-side del() decides the postback; a false return stops the delete.
                SubjectDelete.Attributes["onClick"] = "javascript:return del();";

				DataGridBind(false);
				
				DAOWeb_ContentSubject dao=new DAOWeb_ContentSubject();
				// Convert.ToInt32 throws if Subject_ID holds non-numeric text from the query
				// string.
				DataSet ds=dao.GetSubSubjectBySubjectID(Convert.ToInt32(Subject_ID.Value));
				// At least one sub-subject hides the publish area; null or no rows keeps it shown.
				if((ds!=null)&&(ds.Tables[0].Rows.Count!=0))
					divPublish.Visible=false;

			}
		
		}
		//取信息列表
		public DataSet GetContentByID(int Int_Subject_ID)
		{
			DAOWeb_ContentSubject dao=new DAOWeb_ContentSubject();
			// orgDn and username must both be in the session, since ToString on a missing entry
			// throws.
			dao.LoginDeptId = Session["orgDn"].ToString();
			dao.LoginUid = Session["username"].ToString();

			DataSet ds = dao.GetContentBySubjectID(Int_Subject_ID); 
			// Msg is made visible for a null DataSet or an empty first table.
			if(ds==null || ds.Tables[0].Rows.Count==0)
			{
				Msg.Visible=true;
			}
			else
			{
				Msg.Visible=false;;
			}
			return ds;
		}
		public DataSet GetContentByID(int Int_Subject_ID, int pageSize, int pageIndex, ref int count)
		{
			DAOWeb_ContentSubject dao=new DAOWeb_ContentSubject();
			dao.LoginDeptId = Session["orgDn"].ToString();
			dao.LoginUid = Session["username"].ToString();

			// The data layer sets count through ref; it becomes the pager's RecordCount.
			DataSet ds = dao.GetContentBySubjectID(Int_Subject_ID, pageSize, pageIndex, ref count); 
			if(ds==null || ds.Tables[0].Rows.Count==0)
			{
				Msg.Visible=true;
			}
			else
			{
				Msg.Visible=false;;
			}
			return ds;
		}
		//数据绑定
		public void DataGridBind(bool IsGetAllData)
		{
			DataSet InfoDS=null;

			int count=0;
			// Pager index 0 is requested as page 1, index 1 as page 2, and so on.
			InfoDS=GetContentByID(Convert.ToInt32(Subject_ID.Value), TPager1.PageSize, TPager1.CurrentPageIndex + 1, ref count);
			DataGrid1.DataSource=InfoDS;
			DataGrid1.DataBind();
			// The pager receives the total record count, not the number of rows on this page.
			this.TPager1.RecordCount = count;
		}

		//构造摘要
		private string GetTitleSummary(string input,int length)
		{
			// Truncation marker; its 3 characters are reserved from length.
			string symble="...";
			char[] array=input.ToCharArray();

			StringBuilder sb=new StringBuilder();
			int counter=0;
     
			for(int i=0;i<array.Length;i++)
			{
				// Codes 1 to 125 take one column, and everything else, including CJK and code 0,
				// takes two.
				if(!(array[i]>0 && array[i]<126)) //非ASCII字符计为两个宽度
					counter+=2; 
				else
					counter++;

				sb.Append(array[i]); 
				// Example: with length 10 the limit is 7; "abcdefghij" reaches 8 at 'h', which is
				// dropped, giving "abcdefg...".
				if(counter>length -symble.Length)
				{
					sb.Remove(sb.Length-1,1);
					return sb.ToString()+symble;
				}
			}
			// Input within the limit is returned unchanged.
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
            this.SubjectSequence.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectSequence_Click);
            this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
            this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
            this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
   
        private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            // Only data rows carry a DataRowView; header and footer items are skipped.
            if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
            {
                DataRow myRow = ((DataRowView)e.Item.DataItem).Row;
                int contentID = 0;
                // A null contentID leaves 0 as the id in the link.
                if (!myRow.IsNull("contentID"))
                    contentID = System.Convert.ToInt32(myRow["contentID"]);

                //编辑点击事件
                HtmlImage sd = new HtmlImage();
                // A row template without EditButton makes FindControl return null, and the next
                // line then throws.
                sd = (HtmlImage)e.Item.FindControl("EditButton");
                sd.Src = "../" + this.SkinPath + "/images/icon3.gif";
                sd.Attributes["style"] = "cursor:hand";
                // Encoded values cannot break out of the quoted window.location string; retPath is
                // this list's raw URL.
                sd.Attributes["onclick"] = "javascript:window.location='" + this._AddInfoUrl + "?ContentID=" + contentID.ToString() + "&type=2&direction=Info&Subject_ID=" + EncodeUrlParam(Subject_ID.Value) + "&Subject_Name=" + EncodeUrlParam(Subject_Name.Value) + "&retPath=" + EncodeUrlParam(Request.RawUrl) + "'";

                // Re-ticks rows on each bind while SelectAll is checked, so the selection persists
                // across paging.
                if (SelectAll.Checked == true)
                {
                    HtmlInputCheckBox isSelected = new HtmlInputCheckBox();
                    isSelected = (HtmlInputCheckBox)e.Item.FindControl("IsSelected");
                    isSelected.Checked = true;
                }
            }
        }
   
        private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
        {
            this.DataGridBind(false);
        }

        private string EncodeUrlParam(string value)
        {
            // UrlEncode, using the request encoding, leaves apostrophes unescaped, so they become
            // %27 here; null is treated as empty.
            return HttpUtility.UrlEncode(value ?? string.Empty, Request.ContentEncoding).Replace("'", "%27");
        }

        private void SubjectSequence_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            DAOWeb_Content dao = new DAOWeb_Content();
            foreach (DataGridItem item in DataGrid1.Items)
            {
                TextBox tbCheck = (TextBox)item.FindControl("TXT_SEQUENCE");
                int seqValue;
                // First pass only checks the rows. If any row's non-empty text is not a whole
                // number, the handler returns with nothing saved and no rebind.
                if ((tbCheck != null) && (tbCheck.Text != "") && !int.TryParse(tbCheck.Text, out seqValue))
                    return;
            }
            // Every box is now empty or holds an integer, so Convert.ToInt32 below cannot fail on
            // format or overflow.
            foreach (DataGridItem item in DataGrid1.Items)
            {
                DTOWeb_Content dto = new DTOWeb_Content();
                // DataKeys follows the row order of the last bind.
                int intContentID = System.Convert.ToInt32(DataGrid1.DataKeys[item.ItemIndex]);
                dto.contentID = intContentID;
                TextBox tbSeq = (TextBox)item.FindControl("TXT_SEQUENCE");
                // Empty saves 0; non-numeric text in any row stops the sort before any row is saved.
                dto.SEQUENCE = ((tbSeq != null) && (tbSeq.Text != "")) ? System.Convert.ToInt32(tbSeq.Text) : 0;
                dao.UpdateContentSequence(dto);
            }

            // Refreshes the grid from storage after the sequences are written.
            DataGridBind(false);

        }

        private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
        {
            if (SelectAll.Checked == true)
            {
                // Affects only the rows now in the grid; rows bound later pick up the state in
                // DataGrid1_ItemDataBound.
                foreach (DataGridItem item in DataGrid1.Items)
                {
                    HtmlInputCheckBox isSelected = new HtmlInputCheckBox();
                    isSelected = (HtmlInputCheckBox)item.FindControl("IsSelected");
                    isSelected.Checked = true;
                }
            }
            else
            {
                foreach (DataGridItem item in DataGrid1.Items)
                {
                    HtmlInputCheckBox isSelected = new HtmlInputCheckBox();
                    isSelected = (HtmlInputCheckBox)item.FindControl("IsSelected");
                    isSelected.Checked = false;
                }
            }
        }

        private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            Busi_ContentSubject busi = new Busi_ContentSubject();
            foreach (DataGridItem item in DataGrid1.Items)
            {
                int intContentID = System.Convert.ToInt32(DataGrid1.DataKeys[item.ItemIndex]);
                int intContentId = intContentID;
                HtmlInputCheckBox isSelected = new HtmlInputCheckBox();
                isSelected = (HtmlInputCheckBox)item.FindControl("IsSelected");
                // Each ticked row is deleted with its own DeleteContent call.
                if (isSelected.Checked == true)
                    busi.DeleteContent(intContentId);
            }
            // Rebinds the same pager index to show the remaining items.
            DataGridBind(false);
        }


        private void DataGrid1_ItemDataBound_1(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {

        }

    }

}
