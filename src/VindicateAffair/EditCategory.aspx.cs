/*
 * Edits one category. On first load it reads the id and parentId query values into hidden fields
 * and fills name, sequence, code and the parent selector from the database. On save it builds a
 * DTO from the form and calls Update. It then alerts and returns to CategoryList.aspx for the
 * stored parentId.
 */
namespace Admin.VindicateAffair
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Beyondbit.CService.WebControls.SelectControl;
	using DataAccess;
	using DataCommon;

	/// <summary>
	/// 编辑分类页面类。
	/// </summary>
	public class EditCategory : AbstractPage
	{
		// 控件声明区
		#region Web Controls
		protected System.Web.UI.WebControls.TextBox tbName;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton tbParent;
		protected System.Web.UI.WebControls.TextBox tbSequence;
		protected System.Web.UI.WebControls.TextBox tbCode;
		protected System.Web.UI.WebControls.Button BtnAdd;
		protected HtmlInputHidden OwnerId;

		protected HtmlInputHidden ParentId;
		protected System.Web.UI.WebControls.RegularExpressionValidator orderValidator;
		#endregion
		private DAOWeb_PubTypeDict pubTypeDictDao = new DAOWeb_PubTypeDict();
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
				InitialCustomer();
		}

		/// <summary>
		/// Any failure here, such as a missing or non-numeric id or no matching row, is swallowed
		/// and leaves the form partly filled.
		/// </summary>
		private void InitialCustomer()
		{
			try
			{
                string tempId = Request.QueryString["id"];
                string tmpParentId = Request.QueryString["parentId"];
				// Kept in hidden fields so BtnAdd_Click can still read them after the postback.
				OwnerId.Value = tempId;
				ParentId.Value = tmpParentId;

                DataSet ds = pubTypeDictDao.Select(int.Parse(tempId));
                DataRow dr = ds.Tables[0].Rows[0];

				//分类名称
				if (!dr.IsNull("name"))
					this.tbName.Text = dr["name"].ToString();

				//排列顺序
				if (!dr.IsNull("sequence"))
					this.tbSequence.Text = dr["sequence"].ToString();

				//分类编码
                if (!dr.IsNull("code"))
                    this.tbCode.Text = dr["code"].ToString();

                if (!dr.IsNull("upperId"))
                {
                    int upperTypeId = int.Parse(dr["upperId"].ToString());

					//初始化上级分类
					InitialParent(upperTypeId);
				}
			}
			catch (Exception) {}
		}

		/// <summary>
		/// Looks up the parent category's own row so the selector shows its name and posts its id.
		/// </summary>
		private void InitialParent(int upperId)
		{
			DataSet dsa = pubTypeDictDao.Select(upperId);
			DataRow drFile = dsa.Tables[0].Rows[0];
			if (!drFile.IsNull("id"))
				tbParent.SelectedValue = drFile["id"].ToString();
			if (!drFile.IsNull("name"))
				tbParent.SelectedText = drFile["name"].ToString();
		}

		#region Web Form Designer generated code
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

		/// <summary>
		/// Reads the category id from the hidden field stored on first load, not from the query
		/// string.
		/// </summary>
		private void BtnAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
				DTOWeb_PubTypeDict topic = new DTOWeb_PubTypeDict();
                topic.Id = int.Parse(OwnerId.Value.Trim());
				// With no parent selected, the category is saved under UpperId 1.
				if (tbParent.SelectedValue != null && tbParent.SelectedValue != string.Empty)
					topic.UpperId = Convert.ToInt32(tbParent.SelectedValue);
				else
					topic.UpperId = 1;
				
				// An empty sequence saves 999, the same default that CategoryList uses.
				if (tbSequence.Text != string.Empty)
					topic.Sequence = Convert.ToInt32(tbSequence.Text);
				else
					topic.Sequence = 999;

				topic.Name = tbName.Text.Trim();
				topic.Code = tbCode.Text.Trim();
				// Only a result of exactly 1 counts as success; any other count shows the failure
				// alert.
				int iResult = pubTypeDictDao.Update(topic);
				if (iResult != 1)
				{
					Response.Write("<script language=javascript>alert('分类更新失败！');</script>");
				}
				else
				{
					// Returns to the list for the parentId that opened this page, escaped for the
					// script string.
					Response.Write("<script language=javascript>alert('分类更新成功！');location.href='CategoryList.aspx?parentId=" + HttpUtility.JavaScriptStringEncode(ParentId.Value)+"';</script>");
				}
			}
			catch (Exception)
			{
				Response.Write("<script language=javascript>alert('分类更新失败！');</script>");
			}
		}
	}
}
