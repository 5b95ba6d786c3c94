/*
 * Adds one category record. On first load, the parent name and id from the query string go into
 * the parent select control and a hidden field. On a button click, the code is checked against the
 * reserved value "1" and against codes already in use, and then a DTO is built and inserted
 * through the type-dictionary DAO. Success sends the browser to the category list for the parent
 * id. Any failure, including an exception, shows an alert and stays on the page.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataCommon;
using DataAccess;


namespace Admin.MailManage
{
	/// <summary>
	/// AddCategory 的摘要说明。
	/// </summary>
	public class AddCategory : AbstractPage
	{
		protected System.Web.UI.WebControls.TextBox tbName;
		protected System.Web.UI.WebControls.Button BtnAdd;
		/// <summary>
		/// Holds the parent id that becomes UpperId. It is seeded from the query string and
		/// overwritten when the user picks a parent.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden PARENTID;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton tbParent;
		private DataAccess.DAOWeb_PubTypeDict typeDao = new DataAccess.DAOWeb_PubTypeDict();
		protected System.Web.UI.WebControls.TextBox tbSequence;
		protected System.Web.UI.WebControls.RegularExpressionValidator orderValidator;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator codeValidator;
		protected System.Web.UI.WebControls.TextBox tbCode;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Runs only on first load, so a postback does not reset a parent the user already
			// picked.
			if(!IsPostBack)
			{
				string parentName = Request.QueryString["ParentName"];
				string parentId = Request.QueryString["parentId"];
				tbParent.SelectedText = parentName;//设置父类名称
				PARENTID.Value = parentId; //设置父类id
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
			this.BtnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		
		//添加新类
		private void BtnAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(tbCode.Text == "1")
				{
					//将代号为“1”移动到总分类时显示错误提示
					Response.Write("<script language=javascript>alert('代号不能为1！');</script>") ;
					return; //代号为“1”,不向数据库提交添加操作直接返回
				}
				// IsCodeExists treats any nonzero value from SelectByCode as a code already in
				// use.
				if(IsCodeExists(tbCode.Text))
				{
					Response.Write("<script language=javascript>alert('代号已存在，请使用其他的代号！');</script>") ;
					return; //代号已存在
				}
				// A parent chosen in the select control takes the place of the query-string id; an
				// empty selection keeps the hidden value.
				if(tbParent.SelectedValue != null && tbParent.SelectedValue != string.Empty)
					PARENTID.Value = tbParent.SelectedValue;
				DataCommon.DTOWeb_PubTypeDict dto = new DataCommon.DTOWeb_PubTypeDict();
				// A blank sequence defaults to 999. Non-numeric text throws and lands in the
				// catch, which shows the failure alert.
				if(tbSequence.Text != string.Empty)
					dto.Sequence = Convert.ToInt32(tbSequence.Text);
				else
					dto.Sequence = 999;
				dto.Name = tbName.Text.Trim();
				// Int32.Parse throws if the hidden field is empty, for example when the page was
				// opened without parentId and no parent was picked; the catch then reports
				// failure.
				dto.UpperId = Int32.Parse(PARENTID.Value);
				dto.Code = tbCode.Text.Trim();
				int result = typeDao.Insert(dto);
				// A result below 1 from Insert is reported as failure.
				if (result < 1)
				{
					Response.Write("<script language=javascript>alert('新增分类失败！');</script>") ;
				}
				else
					Response.Write("<script language=javascript>alert('新增分类成功！');location.href='CategoryList.aspx?parentId="+PARENTID.Value+"';</script>") ;
			}
			catch(Exception )
			{
				Response.Write("<script language=javascript>alert('新增分类失败！');</script>") ;
			}
		}
		
		/// <summary>
		/// Returns false only when SelectByCode gives 0; for example, 1 or 2 both mean the code
		/// exists.
		/// </summary>
		private bool IsCodeExists(string code)
		{
			int retValue = typeDao.SelectByCode(code);
			if(retValue == 0)
				return false;
			else
				return true;
		}
	}
}
