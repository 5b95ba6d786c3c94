/*
 * Lists content items that match search criteria held in session (start time, end time, category
 * and keyword), one page at a time through the TPager, and lets the user edit them or delete the
 * ticked ones. Page_Load records the current URL and puts the login identity on the data-access
 * object, then binds on first load. Paging and deletion rebind through BindData. Row binding
 * builds each row's title link and an edit link that carries Subject_ID, Subject_Name and this
 * page's URL to the editor.
 */
using System;
using System.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.OleDb;
using Common;
using Beyondbit.CService.WebControls;

namespace Admin.InfoMrg
{
	public class InfoSearchResult : ParentPage 
	{
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden  Subject_ID  ;
		protected System.Web.UI.HtmlControls.HtmlInputHidden  Subject_Name  ;

		protected System.Web.UI.HtmlControls.HtmlGenericControl divPublish;
		public string SkinPath
		{
			get{return Skin;}
			set{Skin=value;}
		}
		/// <summary>
		/// Read once per page instance and put in front of each row's detail link. The WebUrl app
		/// setting must exist, or ToString throws while the page is being built.
		/// </summary>
		string strWebUrl = System.Configuration.ConfigurationSettings.AppSettings["WebUrl"].ToString();
		DataAccess.DAOWeb_Content contentDao = new DataAccess.DAOWeb_Content();

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Copied before any binding so that the pager's page count and the grid's page length
			// agree.
			TPager1.PageSize = DataGrid1.PageSize;
			//保存用户返回列表页
			Session["InfoListUrlReferrer"] = Request.RawUrl;
			
			// Runs on every request, postbacks included, so the DAO has the login identity before
			// Search or a delete. The session must hold orgDn and username, or ToString throws.
			contentDao.LoginDeptId = Session["orgDn"].ToString();
			contentDao.LoginUid = Session["username"].ToString();

			if(!IsPostBack)
			{
				SubjectDelete.ImageUrl = "../"+SkinPath+"/images/delete.gif";
				SubjectDelete.Attributes["onClick"] = "javascript:return del();";

				BindData();
			}
		}

		/// <summary>
		/// Cuts text by display width: code points 1 to 125 count as one and all others as two.
		/// When the running width passes length minus 3, the last character is dropped and "..." is
		/// added. With length 10, "abcdefghij" passes 7 at its eighth character and gives
		/// "abcdefg...". Input that never passes the limit comes back unchanged.
		/// </summary>
		private string GetTitleSummary(string input, int length)
		{
			string postfix = "...";
			char[] charArray = input.ToCharArray();
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			int currLen=0;
			for(int i=0;i<charArray.Length;i++)
			{
				if(charArray[i]>0&&charArray[i]<126)
				{
					currLen ++;
				}
				else
				{
					//非ASCII码，算2个字符
					currLen = currLen + 2;
				}
				sb.Append(charArray[i]);
				if(currLen>(length-postfix.Length))
				{
					sb.Remove(sb.Length-1,1);
					return sb.ToString()+postfix;
				}
			}
			return input;
		}

		private void BindData()
		{
			string publishTime = Convert.ToString(Session["startTime"]);
			string expireTime = Convert.ToString(Session["endTime"]);
			string categoryId = Convert.ToString(Session["categoryId"]);
			string strKeyword = Convert.ToString(Session["keyword"]);
			int recordCount = 0;

			// The pager's index starts at zero and Search takes a page number that starts at one,
			// hence the +1. recordCount comes back by ref and becomes the pager's total.
			DataSet ds = contentDao.Search( publishTime,  expireTime,  categoryId,  strKeyword,  TPager1.PageSize,  TPager1.CurrentPageIndex+1,  ref recordCount);
			if(ds == null || ds.Tables[0].Rows.Count == 0)
				Msg.Visible = true;
			else
				Msg.Visible = false;
			DataGrid1.DataSource = ds;
			DataGrid1.DataBind();
			TPager1.RecordCount = recordCount;
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.SelectAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
			this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			BindData();
		}


		private void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			// Only data rows carry a DataRowView, so header, footer and pager items are skipped.
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem ) 
			{
				DataRow row = ((DataRowView)e.Item.DataItem).Row;
				int contentID = 0;
				if(!row.IsNull("contentID"))
					contentID = Convert.ToInt32(row["contentID"]);
				HyperLink linkBtn2 = e.Item.FindControl("HyperLink2") as HyperLink;
				linkBtn2.Text = PublicMethod.CutReplaceStr(row["title"].ToString(), 50);
				HyperLink linkBtn1 = e.Item.FindControl("Hyperlink1") as HyperLink;
				// The row's code value is sent as both sj_dir and pic_code.
				linkBtn1.NavigateUrl = strWebUrl + row["detailurl"] + "?ct_id=" + row["contentid"] + "&sj_dir=" + row["code"] + "&pic_code=" + row["code"];

				//编辑
				HtmlImage edit1 = (HtmlImage)e.Item.FindControl("EditButton");
				edit1.Src = "../"+SkinPath+"/images/icon3.gif";
				edit1.Attributes["style"] = "cursor:hand";
				// The URL sits inside a single-quoted JavaScript string, so every query value goes
				// through EncodeQueryValue. retPath is the current raw URL.
				edit1.Attributes["onclick"] = "javascript:window.location='AddInfo_infoopen.aspx?direction=Info&ContentID="+contentID.ToString()+ "&type=2&Subject_ID=" + EncodeQueryValue(Subject_ID.Value) + "&Subject_Name=" + EncodeQueryValue(Subject_Name.Value) + "&retPath=" + EncodeQueryValue(Request.RawUrl) +"'";

				// While select-all stays ticked, this re-ticks each row whenever the grid is bound
				// again, after paging or after a delete.
				if(SelectAll.Checked)
				{
					((HtmlInputCheckBox)e.Item.FindControl("IsSelected")).Checked = true;
				}
			}
		}


		/// <summary>
		/// Null becomes an empty string. Server.UrlEncode leaves apostrophes as they are, so they
		/// are turned into %27 and cannot end the quoted onclick string.
		/// </summary>
		private string EncodeQueryValue(string value)
		{
			if(value == null)
				return "";
			return Server.UrlEncode(value).Replace("'", "%27");
		}

		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			if(SelectAll.Checked)
			{
				foreach (DataGridItem item in DataGrid1.Items) 
				{
					HtmlInputCheckBox checkBox = (HtmlInputCheckBox)item.FindControl("IsSelected");
					checkBox.Checked = true;
				}

			}
			else
			{
				foreach (DataGridItem item in DataGrid1.Items) 
				{
					HtmlInputCheckBox checkBox = (HtmlInputCheckBox)item.FindControl("IsSelected");
					checkBox.Checked = false;
				}
			}
		}

		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			try
			{
				Busi_Content busi_Content = new Busi_Content();
				foreach (DataGridItem i in DataGrid1.Items) 
				{
					int contentId = Convert.ToInt32( DataGrid1.DataKeys[i.ItemIndex] );
					int id1=contentId;
					HtmlInputCheckBox checkBox = (HtmlInputCheckBox)i.FindControl("IsSelected");
					if(checkBox.Checked)
						busi_Content.DeleteContent(id1);
				}
				BindData();
			}
			catch(Exception )
                        {
                            // An exception ends the loop. Rows deleted before it stay deleted, the
                            // grid is not bound again, and only an alert is written.
                            Response.Write("<script language=javascript>alert('信息删除失败！');</script>");
			}
		}
	}
}
