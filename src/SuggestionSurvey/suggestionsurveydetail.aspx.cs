/*
 * Loads one suggestion record, chosen by the id query value, into the page's fields on every
 * request. Page_Load copies the id into session and BindData reads it back from there, so the two
 * must run in that order. The data access object returns a DataSet whose first row supplies each
 * field.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
 

namespace Admin.SuggestionSurvey
{
	/// <summary>
	/// SuggestionSurveyDetail 的摘要说明。
	/// </summary>
	public class SuggestionSurveyDetail : ParentPage
	{
			protected string SkinPath
			{
				get{return base.Skin;}
				set{base.Skin=value;}
			}

			#region 变量定义

			protected System.Web.UI.HtmlControls.HtmlInputHidden CategoryId;
			protected System.Web.UI.WebControls.TextBox tbName;
			protected TextBox tbContent;
			protected TextBox tbCurrentStatus;
			protected TextBox tbSuggester;
			protected TextBox tbAddress;
			protected TextBox tbPhone;
			protected TextBox tbEmail;
			protected CheckBox cbIsOpen;
			protected HtmlTextArea taSuggestion;
			protected string _Title;
			private DataAccess.DAOWeb_ProjectSuggestion suggestionDao = new DataAccess.DAOWeb_ProjectSuggestion();

			public string Title { get{return _Title;} set{_Title = value;} }
			#endregion

			/// <summary>
			/// 页面加载方法
			/// </summary>
			private void Page_Load(object sender, System.EventArgs e)
			{
				// This runs on postbacks too, so the fields are reloaded each time and any text
				// typed into them is replaced.
				Session["id"] = Request.QueryString["id"];
				BindData();
			}

			/// <summary>
			/// 根据id绑定建议信息。
			/// </summary>
			private void BindData()
			{
				try
				{
					// A missing id converts to 0. A non-numeric id throws, and so does a query
					// with no rows when it reaches Rows[0]. In either case the empty catch
					// swallows the error, and the fields keep whatever they already held.
					int id = Convert.ToInt32(Session["id"]);
					DataSet ds = suggestionDao.Select(id);
					DataRow row = ds.Tables[0].Rows[0];
					// Null columns become empty strings rather than DBNull text.
					tbName.Text = row.IsNull("name") ? string.Empty : row["name"].ToString();
					tbContent.Text =  row.IsNull("content") ? string.Empty : row["content"].ToString();
					tbCurrentStatus.Text =  row.IsNull("currentStatus") ? string.Empty : row["currentStatus"].ToString();
					taSuggestion.Value = row.IsNull("suggestion") ? string.Empty : row["suggestion"].ToString();
					tbSuggester.Text = row.IsNull("suggester") ? string.Empty : row["suggester"].ToString();
					tbAddress.Text = row.IsNull("address") ? string.Empty : row["address"].ToString();
					tbPhone.Text = row.IsNull("phone") ? string.Empty : row["phone"].ToString();
					tbEmail.Text = row.IsNull("email") ? string.Empty : row["email"].ToString();
					bool _isOpen;
					// A null isOpen leaves the box unchecked. A stored 1 also leaves it unchecked,
					// and any other number checks it; for example, 0 gives Checked = true.
					if(row.IsNull("isOpen")) _isOpen = false;
					else
					{
						if(Convert.ToInt32(row["isOpen"]) == 1) _isOpen = false;
						else _isOpen = true;
					}
					cbIsOpen.Checked = _isOpen;
				}
				catch(Exception)
				{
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
