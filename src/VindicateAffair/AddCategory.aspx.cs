/*
 * Adds a category under a parent through DAOWeb_PubTypeDict. On first load, the parent name and id
 * arrive in the query string and fill the selector and the hidden PARENTID field. On Add, a code
 * of "1" or a code already in use is refused; otherwise the record is inserted and the browser
 * goes to CategoryList.aspx for the parent.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.VindicateAffair
{
	/// <summary>
	/// AddCategory 的摘要说明。
	/// </summary>
	public class AddCategory : AbstractPage
	{
		#region 添加到 OnInit 代码的自定义声明
		
		protected System.Web.UI.WebControls.TextBox tbName;
		protected System.Web.UI.WebControls.Button BtnAdd;

		protected System.Web.UI.HtmlControls.HtmlInputHidden PARENTID;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton tbParent;
		protected System.Web.UI.WebControls.TextBox tbSequence;
		protected System.Web.UI.WebControls.RegularExpressionValidator orderValidator;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator codeValidator;
		protected System.Web.UI.WebControls.TextBox tbCode;


		#endregion 添加到 OnInit 代码的自定义声明

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				// Read only on first load; after that, PARENTID carries the value across postbacks
				// as a hidden form field.
				string ParentName = Request.QueryString["ParentName"];
				string ParentId = Request.QueryString["parentId"];
				tbParent.SelectedText = ParentName;
				PARENTID.Value = ParentId;
			}
		}

		private DataAccess.DAOWeb_PubTypeDict typeDao = new DataAccess.DAOWeb_PubTypeDict();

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
				// The code "1" is rejected outright, before the duplicate check.
				if (tbCode.Text == "1")
				{
					Response.Write("<script language=javascript>alert('代号不能为1！');</script>");
					return;
				}
				if (IsCodeExists(tbCode.Text))
				{
					Response.Write("<script language=javascript>alert('代号已存在，请使用其他的代号！');</script>");
					return;
				}

				// A parent picked in the selector replaces the one that came from the query
				// string.
				if (tbParent.SelectedValue != null && tbParent.SelectedValue != string.Empty)
					PARENTID.Value = this.tbParent.SelectedValue;
				DataCommon.DTOWeb_PubTypeDict typeDict=new DataCommon.DTOWeb_PubTypeDict();
				
				// An empty sequence becomes 999; non-numeric text throws and ends in the failure
				// alert.
				if(tbSequence.Text != string.Empty)
					typeDict.Sequence = Convert.ToInt32(tbSequence.Text);
				else
					typeDict.Sequence = 999;
				
				typeDict.Name = tbName.Text.Trim();
				// int.Parse throws if PARENTID is empty or not a number, which also lands in the
				// catch.
				typeDict.UpperId = int.Parse(PARENTID.Value);
				typeDict.Code = tbCode.Text.Trim();
				
				int i = typeDao.Insert(typeDict);
				if (i < 1)
				{
					Response.Write("<script language=javascript>alert('新增分类失败！');</script>");
				}
				else
				{
					Response.Write("<script language=javascript>alert('新增分类成功！');location.href='CategoryList.aspx?parentId=" + this.PARENTID.Value + "';</script>");
				}
			}
			catch(Exception)
			{
				Response.Write("<script language=javascript>alert('新增分类失败！');</script>");
			}
		}

		/// <summary>
		/// SelectByCode returns a count of rows with this code, and any nonzero count means the
		/// code is taken.
		/// </summary>
		private bool IsCodeExists(string code)
		{
			int count = typeDao.SelectByCode(code);
			if (count == 0)
				return false;
			return true;

		}
        
    }
}
