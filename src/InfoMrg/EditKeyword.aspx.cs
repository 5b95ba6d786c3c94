/*
 * Edits one keyword. The first load reads the id from the query string, keeps it in a hidden field
 * and fills the text box from the matching row. The OK click builds a record from that hidden id
 * and the box text, updates it, and alerts the result, returning to KeyAdmin.aspx on success.
 */
using System;using System.Collections;using System.ComponentModel;using System.Data;using System.Drawing;using System.Web;using System.Web.SessionState;using System.Web.UI;using System.Web.UI.WebControls;using System.Web.UI.HtmlControls;using DataCommon;using DataAccess;

namespace Admin.InfoMrg
{
	/// <summary>
	/// EditKeyword 的摘要说明。
	/// </summary>
	public class EditKeyword : ParentPage
	{
		protected System.Web.UI.WebControls.TextBox tbKey;
		protected System.Web.UI.HtmlControls.HtmlInputHidden keywordId;
		protected System.Web.UI.WebControls.Button btnOk;

		DaoWeb_Keyword keywordDao = new DaoWeb_Keyword();

		private void Page_Load(object sender, System.EventArgs e)
		{
			System.Data.DataSet ds ;
			if(!IsPostBack)
			{
				try
				{
					// With no id, Convert.ToInt32 of a null string gives 0; a non-numeric id
					// throws a FormatException, which the empty catch swallows, leaving the box
					// blank.
					string id = Request.QueryString["id"];
					// The id goes into the hidden field before the lookup, so the postback still
					// carries it even if the lookup fails.
					keywordId.Value = id;
					ds = keywordDao.Select( Convert.ToInt32(id) );
					if(ds.Tables[0].Rows.Count == 0)
						return;
					System.Data.DataRow dr =ds.Tables[0].Rows[0] ;
					
					// A null keyword column leaves the box empty rather than showing an empty
					// string from DBNull.
					if(!dr.IsNull("keyword"))
						this.tbKey.Text = dr["keyword"].ToString();
					
				}
				catch(Exception)
				{

				}
			}
		}

		public String SkinPath
		{
			get { return Skin; }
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
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				DTOWeb_KeyWord dtoKeyword = new DTOWeb_KeyWord();
				
				dtoKeyword.Keyword = this.tbKey.Text;
                if (keywordId.Value == null)
                    return;
				// A non-numeric hidden value throws here and ends in the failure alert below.
				dtoKeyword.Id = Convert.ToInt32(keywordId.Value);
			
				int ret = keywordDao.Update(dtoKeyword);

				// Update's count below 1 means no row changed, for example when no keyword has
				// that id.
				if(ret < 1)
					Response.Write("<script language=javascript>alert('更新关键字失败！');</script>");
				else
					Response.Write("<script language=javascript>alert('更新关键字成功！');location.href='KeyAdmin.aspx';</script>");
			}
			catch(Exception)
			{
				Response.Write("<script language=javascript>alert('更新关键字失败！');</script>");
			}

		}
	}
}
