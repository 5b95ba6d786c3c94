/*
 * Edits one category. On the first load the code reads the row named by the id query value and
 * fills the name, sequence, code and parent selector. The button sends the edited values through
 * pubTypeDictDao.Update. The id and parentId are kept in hidden fields between the two requests.
 * An exception while loading is caught with no message, which can leave the form partly filled,
 * while an exception while saving ends in a failure alert.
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
using Beyondbit.CService.WebControls.SelectControl;

namespace Admin.MailManage
{
	public class EditCategory : AbstractPage
	{
		protected System.Web.UI.WebControls.TextBox tbName;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton tbParent;
		protected System.Web.UI.WebControls.TextBox tbSequence;
		protected System.Web.UI.WebControls.TextBox tbCode;
		private DAOWeb_PubTypeDict pubTypeDictDao=new DAOWeb_PubTypeDict();
		protected System.Web.UI.WebControls.Button BtnAdd;
		protected System.Web.UI.HtmlControls.HtmlInputHidden OwnerId;
		protected System.Web.UI.WebControls.RegularExpressionValidator orderValidator;
		protected System.Web.UI.HtmlControls.HtmlInputHidden ParentId;


		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
				InitialCustomer();
		}

		#region InitialCustomer -- Page初始化
		private void InitialCustomer()
		{
			try
			{
				string id=Request.QueryString["id"];
				string parentId = Request.QueryString["parentId"];
				
				OwnerId.Value=id;
				ParentId.Value=parentId;

				DataSet ds = pubTypeDictDao.Select(int.Parse(id));
				DataRow row = ds.Tables[0].Rows[0];
				if(!row.IsNull("name"))
					tbName.Text=row["name"].ToString();
				if(!row.IsNull("sequence"))
					tbSequence.Text=row["sequence"].ToString();
				if(!row.IsNull("code"))
					tbCode.Text=row["code"].ToString();

				// upperId holds the parent's id, and the parent row is read again so the selector
				// can show the parent's name as well as its id.
				if(!row.IsNull("upperId"))
				{
					int upperId=int.Parse(row["upperId"].ToString());
					InitialParent(upperId);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Reads the parent row and shows it in tbParent. An id with no row throws on Rows[0], and
		/// InitialCustomer's catch absorbs that exception.
		/// </summary>
		private void InitialParent(int upperId)
		{
			DataSet ds = pubTypeDictDao.Select(upperId);
			DataRow row = ds.Tables[0].Rows[0];
			if(!row.IsNull("id"))
				tbParent.SelectedValue=row["id"].ToString();
			if(!row.IsNull("name"))
				tbParent.SelectedText=row["name"].ToString();
			
		}
		#endregion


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
			this.BtnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void BtnAdd_Click(object sender, System.EventArgs e)
		{
			try
			{

				DTOWeb_PubTypeDict dtoobj = new DTOWeb_PubTypeDict();
				// OwnerId was set from the query id on the first load. An empty value makes
				// int.Parse throw, and the save then ends in the failure alert.
				dtoobj.Id = int.Parse(this.OwnerId.Value.Trim());
				// With no parent selected, the category is stored under 1, the default parent that
				// CategoryList also uses.
				if(tbParent.SelectedValue!=null && tbParent.SelectedValue!=string.Empty)
					dtoobj.UpperId = Convert.ToInt32(tbParent.SelectedValue);
				else
					dtoobj.UpperId = 1;
				if(tbSequence.Text!=string.Empty)
					dtoobj.Sequence = Convert.ToInt32(tbSequence.Text);
				else
					dtoobj.Sequence = 999;
				dtoobj.Name = tbName.Text.Trim();
				dtoobj.Code = tbCode.Text.Trim();


                int intResult = pubTypeDictDao.Update(dtoobj);
				// Only exactly one affected row counts as success. The page then returns to
				// CategoryList for the same parent, with the parent id URL-encoded and then
				// escaped for the script string.
				if(intResult !=1)
				{
					Response.Write("<script language=javascript>alert('分类更新失败！');</script>");
				}
				else
					Response.Write("<script language=javascript>alert('分类更新成功！');location.href='CategoryList.aspx?parentId=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(ParentId.Value)) +"';</script>");
			}
			catch(Exception)
			{
				Response.Write("<script language=javascript>alert('分类更新失败！');</script>");
			}
		}
	}
}
