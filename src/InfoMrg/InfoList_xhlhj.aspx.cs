/*
 * Lists the content items of one subject in a paged grid where they can be edited, deleted and
 * reordered. On the first request Page_Load takes the subject id and name from the query string
 * and stores them in hidden fields. Every later handler reads the subject back from Subject_ID and
 * Subject_Name. DataGridBind fetches one page, sized and positioned by TPager1, and binds it to
 * DataGrid1, whose ItemDataBound handler points each row's edit image at AddInfo_xhlhj.aspx. The
 * sort and delete handlers act on the rows of the current page and then call DataGridBind again,
 * so the grid shows the stored state.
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
	/// InfoList_xhlhj 的摘要说明。
	/// </summary>
	public class InfoList_xhlhj : ParentPage
	{
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.Button btnDel;
        protected System.Web.UI.WebControls.DataGrid grdInfoList;
        protected System.Web.UI.WebControls.CheckBox SelectAll;
        protected System.Web.UI.WebControls.ImageButton SubjectDelete;
        protected System.Web.UI.WebControls.Label Msg;

        /// <summary>
        /// Target of the edit link built in DataGrid1_ItemDataBound; the content id, subject id,
        /// subject name and return path are appended as query parameters.
        /// </summary>
        private string _AddInfoUrl = "AddInfo_xhlhj.aspx";

		/// <summary>
		/// The WebUrl key must exist in appSettings: a missing key gives null, and ToString then
		/// throws while the page object is being constructed.
		/// </summary>
		private string strWebUrl = System.Configuration.ConfigurationSettings.AppSettings["WebUrl"].ToString();
		/// <summary>
		/// Reads the hidden field, so the value survives postbacks; it is set only on the first
		/// request in Page_Load.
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
		/// <summary>
		/// Skin comes from ParentPage; the image URLs below are built as ../ + SkinPath +
		/// /images/....
		/// </summary>
		public string SkinPath
		{
			get 
			{
				return Skin;
			}
		}
		/// <summary>
		/// Read from appSettings on each access and not passed through ToString, so a missing key
		/// yields null here instead of throwing.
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
			// Stored on every request, postbacks included, so the session always holds this list's
			// full URL with its query string.
			Session["InfoListUrlReferrer"]=Request.RawUrl;
			// Setup runs only on the first request; on postbacks the hidden fields keep their
			// values from view state. A missing or empty Subject_ID falls back to 1.
			if(!IsPostBack)
			{
				//默认查询内容
				if(Request.QueryString["Subject_ID"] != null && Request.QueryString["Subject_ID"].ToString() != "")
					Subject_ID.Value=Convert.ToString(Request.QueryString["Subject_ID"]);
				else
					Subject_ID.Value="1";
				
				// A missing or empty Subject_Name falls back to a fixed default label.
				if(Request.QueryString["Subject_Name"]!= null && Request.QueryString["Subject_Name"].ToString()!="")
					Subject_Name.Value=Convert.ToString(Request.QueryString["Subject_Name"]);
				else
					Subject_Name.Value="网站栏目";

				SubjectDelete.ImageUrl = "../" + SkinPath + "/images/delete.gif";
				SubjectSequence.ImageUrl = "../" + SkinPath + "/images/sort.gif";

                // The postback for delete goes ahead only if the client-side del() returns true; a
                // false return cancels the click in the browser.
                SubjectDelete.Attributes["onClick"] = "javascript:return del();";

				DataGridBind(false);
				
				DAOWeb_ContentSubject dao=new DAOWeb_ContentSubject();
				// Subject_ID must be numeric at this point, because Convert.ToInt32 throws on text
				// such as "abc" taken from the query string.
				DataSet ds=dao.GetSubSubjectBySubjectID(Convert.ToInt32(Subject_ID.Value));
				// The publish area is hidden when the subject has at least one sub-subject; a null
				// result or an empty first table leaves it visible.
				if((ds!=null)&&(ds.Tables[0].Rows.Count!=0))
					divPublish.Visible=false;

			}
		
		}
		//取信息列表
		public DataSet GetContentByID(int Int_Subject_ID)
		{
			DAOWeb_ContentSubject dao=new DAOWeb_ContentSubject();
			// Both session values must be set, or ToString throws; the data layer receives them as
			// the logged-in department and user.
			dao.LoginDeptId = Session["orgDn"].ToString();
			dao.LoginUid = Session["username"].ToString();

			DataSet ds = dao.GetContentBySubjectID(Int_Subject_ID); 
			// Msg is the no-data label. It is shown when the call returns null or a first table
			// with no rows, and hidden otherwise.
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

			// count is passed by ref and filled by the data layer; DataGridBind hands it to the
			// pager as the record total.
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
			// The pager index starts at 0 and is sent as index + 1, so pager index 0 requests page
			// 1.
			InfoDS=GetContentByID(Convert.ToInt32(Subject_ID.Value), TPager1.PageSize, TPager1.CurrentPageIndex + 1, ref count);
			DataGrid1.DataSource=InfoDS;
			DataGrid1.DataBind();
			// The total from the data layer, not the number of rows bound, goes to the pager.
			this.TPager1.RecordCount = count;
		}

		//构造摘要
		private string GetTitleSummary(string input,int length)
		{
			// Shortens input to fit a width of length with a trailing "...". Characters with codes
			// 1 to 125 count as one column, and all others, CJK included, count as two. A null
			// input throws here.
			string symble="...";
			char[] array=input.ToCharArray();

			StringBuilder sb=new StringBuilder();
			int counter=0;
     
			for(int i=0;i<array.Length;i++)
			{
				if(!(array[i]>0 && array[i]<126)) //非ASCII字符计为两个宽度
					counter+=2; 
				else
					counter++;

				sb.Append(array[i]); 
				// The method stops once the running width exceeds length - 3 and drops the
				// character that crossed the limit. Example: "abcdefgh" with length 8 gives a
				// limit of 5; 'f' brings the count to 6, so the result is "abcde...". "中文字" with
				// length 6 gives "中...".
				if(counter>length -symble.Length)
				{
					sb.Remove(sb.Length-1,1);
					return sb.ToString()+symble;
				}
			}
			// The whole string fits, so it is returned unchanged, without the ellipsis.
			return input;
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// Handlers, Load included, are attached before base.OnInit runs, so they are in place
			// for the rest of the page life cycle.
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
            // Header, footer and separator items carry no data row, so only Item and
            // AlternatingItem are handled.
            if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
            {
                DataRow myRow = ((DataRowView)e.Item.DataItem).Row;
                int contentID = 0;
                // A null contentID leaves 0 in the edit link.
                if (!myRow.IsNull("contentID"))
                    contentID = System.Convert.ToInt32(myRow["contentID"]);

                //编辑点击事件
                HtmlImage sd = new HtmlImage();
                // Every data row's template needs an EditButton image; if it is missing,
                // FindControl returns null and setting Src throws.
                sd = (HtmlImage)e.Item.FindControl("EditButton");
                sd.Src = "../" + this.SkinPath + "/images/icon3.gif";
                sd.Attributes["style"] = "cursor:hand";
                // Values taken from the page go through EncodeUrlParam so they cannot close the
                // single-quoted JavaScript string; the content id is an integer and is appended as
                // is. retPath carries this page's raw URL.
                sd.Attributes["onclick"] = "javascript:window.location='" + this._AddInfoUrl + "?ContentID=" + contentID.ToString() + "&type=2&direction=Info&Subject_ID=" + EncodeUrlParam(Subject_ID.Value) + "&Subject_Name=" + EncodeUrlParam(Subject_Name.Value) + "&retPath=" + EncodeUrlParam(Request.RawUrl) + "'";

                // Keeps rows ticked after any rebind, such as paging, sorting or deleting, while
                // SelectAll is checked.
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
            // Rebinds with the pager's new CurrentPageIndex.
            this.DataGridBind(false);
        }

        private string EncodeUrlParam(string value)
        {
            // Null becomes an empty string. UrlEncode uses the request's content encoding and
            // leaves apostrophes as they are, so each one is replaced with %27 by hand.
            return HttpUtility.UrlEncode(value ?? string.Empty, Request.ContentEncoding).Replace("'", "%27");
        }

        private void SubjectSequence_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            DAOWeb_Content dao = new DAOWeb_Content();
            foreach (DataGridItem item in DataGrid1.Items)
            {
                DTOWeb_Content dto = new DTOWeb_Content();
                // DataKeys holds the keys from the last bind in row order, so ItemIndex picks this
                // row's content id.
                int intContentID = System.Convert.ToInt32(DataGrid1.DataKeys[item.ItemIndex]);
                dto.contentID = intContentID;
                TextBox tbSeq = (TextBox)item.FindControl("TXT_SEQUENCE");
                // An empty or missing sequence box saves 0; a row whose text is not a whole number is skipped.
                if ((tbSeq != null) && (tbSeq.Text != "") && !int.TryParse(tbSeq.Text, out int number))
                    continue;
                dto.SEQUENCE = ((tbSeq != null) && (tbSeq.Text != "")) ? System.Convert.ToInt32(tbSeq.Text) : 0;
                dao.UpdateContentSequence(dto);
            }

            // Rebinds so the grid shows the data as it is now stored.
            DataGridBind(false);

        }

        private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
        {
            // Sets the boxes only for the rows of the current page; rows bound later take the
            // state from DataGrid1_ItemDataBound.
            if (SelectAll.Checked == true)
            {
                foreach (DataGridItem item in DataGrid1.Items)
                {
                    HtmlInputCheckBox isSelected = new HtmlInputCheckBox();
                    // If a row has no IsSelected box, FindControl returns null and setting Checked
                    // throws.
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
                // Only rows whose IsSelected box is ticked go to DeleteContent, with one call per
                // row.
                int intContentID = System.Convert.ToInt32(DataGrid1.DataKeys[item.ItemIndex]);
                int intContentId = intContentID;
                HtmlInputCheckBox isSelected = new HtmlInputCheckBox();
                isSelected = (HtmlInputCheckBox)item.FindControl("IsSelected");
                if (isSelected.Checked == true)
                    busi.DeleteContent(intContentId);
            }
            // Rebinds at the same pager index, so the grid shows what remains.
            DataGridBind(false);
        }


        private void DataGrid1_ItemDataBound_1(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {

        }

    }

}
