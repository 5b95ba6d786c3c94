/*
 * A keyword picker window. It pages through all keywords or through those matching txtKEYWORDS and
 * lets the user tick rows. On confirm it writes the chosen keywords into the opener's txtKEYWORDS
 * field and closes. DataGridBind shows the full list and pre-ticks rows named in the sql query
 * value, while Butselect_Click shows search results. The pager handler picks between the two by
 * whether the search box is empty, so paging stays within a search.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Common;
using DataAccess;
using Beyondbit.CService.WebControls;

namespace Admin.InfoMrg
{
	public class SelectKey : ParentPage
	{
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.Label Msg;

		protected System.Web.UI.HtmlControls.HtmlInputHidden CategoryId;
		protected System.Web.UI.WebControls.CheckBox ShowInvalidMailbox;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.WebControls.Button  ButKey;

		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.TextBox txtKEYWORDS;
		protected System.Web.UI.WebControls.Button Butselect;


		private void Page_Load(object sender, System.EventArgs e)
		{

			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				DataGridBind();
				SetDataGridImageUrl();
			}
		}

		private void SetDataGridImageUrl()
		{

			SubjectDelete.ImageUrl = "../"+SkinPath+"/images/delete.gif";
			SubjectDelete.Attributes["onClick"] = "javascript:return del();";
		}

		public string SkinPath
		{
			get{return Skin;}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.Butselect.Click += new System.EventHandler(this.Butselect_Click);
			this.SelectAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
			this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.ButKey.Click += new System.EventHandler(this.ButKey_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion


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

		private void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem) 
			{
				DataRow row = ((DataRowView)e.Item.DataItem).Row;
				int id = 0;
				if(!row.IsNull("ID"))
					id = Convert.ToInt32(row["id"]);

				HtmlImage edit1 = (HtmlImage)e.Item.FindControl("EditButton");
				edit1.Src = "../"+SkinPath+"/images/icon3.gif";
				edit1.Attributes["style"] = "cursor:hand";
				edit1.Attributes["onclick"] = "javascript:window.location='EditKeyword.aspx?Id="+id.ToString()+"'";

				if(SelectAll.Checked)
				{
					((HtmlInputCheckBox)e.Item.FindControl("IsSelected")).Checked = true;
				}
			}		
		}

		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			try
			{
				
				foreach (DataGridItem i in DataGrid1.Items) 
				{
					
					HtmlInputCheckBox checkBox = (HtmlInputCheckBox)i.FindControl("IsSelected");
					if(!checkBox.Checked)
						continue;
					int id = Convert.ToInt32( DataGrid1.DataKeys[i.ItemIndex] );
					keywordDao.Delete(id);
				}
				DataGridBind();
			}
			catch(Exception )
			{
				Response.Write("<script language=javascript>alert('关键字删除失败！');</script>");
			}
		}

		private void DataGridBind()
		{
			DataSet ds = keywordDao.SelectAll(TPager1.PageSize, TPager1.CurrentPageIndex+1);
			DataSet dsCount = keywordDao.SelectAll();
			if(ds == null || ds.Tables[0].Rows.Count == 0)
				Msg.Visible = true;
			else
				Msg.Visible = false;
			DataGrid1.DataSource = InterceptLongText(ds);
			DataGrid1.DataBind();
			if (dsCount != null && dsCount.Tables[0].Rows.Count > 0)
				TPager1.RecordCount = dsCount.Tables[0].Rows.Count;
			else
				TPager1.RecordCount = 0;

			// Pre-ticks rows whose first cell text equals one of the comma-separated values in the
			// sql query string; sql=a,b ticks the rows showing a or b. This runs only here, so
			// search results are never pre-ticked.
			if((Request.QueryString["sql"]!=null)&&(Request.QueryString["sql"].ToString()!=""))
			{
				string sqlkey=Request.QueryString["sql"];
				string[] keystr=sqlkey.Split(",".ToCharArray());

				for(int i=0;i<keystr.Length;i++)
				{

					foreach (DataGridItem item in DataGrid1.Items) 
					{
						HtmlInputCheckBox checkBox = (HtmlInputCheckBox)item.FindControl("IsSelected");
						if(item.Cells[0].Text==keystr[i])
							checkBox.Checked = true;
					}

				}
			

		}
		}

		/// <summary>
		/// 截取长类容
		/// </summary>
		private DataSet InterceptLongText(DataSet ds)
		{
			// A null DataSet passes straight through and is bound as the grid's source.
			if(ds == null)
				return ds;
			foreach (DataRow row in ds.Tables[0].Rows) 
			{

				if(!row.IsNull("keyword")) 
					row["keyword"] = StringUtil.GetSummary(Convert.ToString(row["keyword"]),39);
			}
			return ds;
		}

		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			// Non-empty search text runs the search again for the new page instead of showing the
			// full list.
			if(txtKEYWORDS.Text != "")
				Butselect_Click(sender, EventArgs.Empty);
			else
				DataGridBind();
		}

		private static string JsEncode(string s)
		{
			// Backslashes are escaped first so that the ones added by later replacements are not
			// doubled. < and > become \x3c and \x3e so a value cannot end the script block.
			// Example: it's becomes it\'s.
			return s.Replace("\\","\\\\").Replace("'","\\'").Replace("\"","\\\"").Replace("<","\\x3c").Replace(">","\\x3e").Replace("\r","\\r").Replace("\n","\\n");
		}


		private void Button1_Click(object sender, System.EventArgs e)
		{
				// Only unticks the rows; the SelectAll box keeps its state.
				foreach (DataGridItem item in DataGrid1.Items) 
				{
				HtmlInputCheckBox checkBox = (HtmlInputCheckBox)item.FindControl("IsSelected");
					checkBox.Checked = false;
				}

		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Write("<script>window.opener=null;window.close();</script>");

		}

		private void ButKey_Click(object sender, System.EventArgs e)
		{
			string key="";
			foreach (DataGridItem item in DataGrid1.Items)
			{
				HtmlInputCheckBox checkBox=(HtmlInputCheckBox)item.FindControl("IsSelected");
				if(!checkBox.Checked)
					continue;
				// The keyword is fetched again by id because the grid holds the shortened text.
				int id=Convert.ToInt32(DataGrid1.DataKeys[item.ItemIndex]);
				DataSet ds=new DataSet();
				ds=keywordDao.Select(id);
				// Each pick is followed by a comma, so picking a and b gives "a,b,". With no ticks
				// the result is an empty string.
				key+=ds.Tables[0].Rows[0]["keyword"].ToString()+",";
			}
			Session["result"]=key;
			// The list is also kept in Session["result"]. JsEncode escapes it for the
			// single-quoted script literal.
			Response.Write("<script  language=javascript>window.opener.document.getElementById('txtKEYWORDS').value='"+JsEncode(key)+"';window.close();</script>");
		}


		private void Butselect_Click(object sender, System.EventArgs e)
		{
			string skey=txtKEYWORDS.Text;
			// Same paging rule as DataGridBind: the pager index plus one, with a second unpaged
			// query giving the total count.
			DataSet ds = keywordDao.SelectByKey(skey,TPager1.PageSize, TPager1.CurrentPageIndex+1);
			DataSet dsCount = keywordDao.SelectByKey(skey);

			if(ds == null || ds.Tables[0].Rows.Count == 0)
				Msg.Visible = true;
			else
				Msg.Visible = false;
			DataGrid1.DataSource = InterceptLongText(ds);
			DataGrid1.DataBind();
			if (dsCount != null && dsCount.Tables[0].Rows.Count > 0)
				TPager1.RecordCount = dsCount.Tables[0].Rows.Count;
			else
				TPager1.RecordCount = 0;

		}

		DaoWeb_Keyword keywordDao = new DaoWeb_Keyword();
	}
}
