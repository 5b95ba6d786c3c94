/*
 * Adds or edits one code entry, picked by the type query value: "1" adds under the parent given by
 * _ID, and "2" edits the entry given by Subject_ID. On first load, add mode fills only the parent
 * name and hidden parent id. Edit mode loads the whole entry through initBind. On save,
 * init_tb_Code turns the form into a DTO, which is passed to Add or Update on DAOWeb_tb_Code. A
 * result above zero counts as success. The outcome and the escaped return path are then handed to
 * the client-side GoToNextPage.
 */
using System;
using DataCommon;
using DataAccess;

namespace Admin.infoopen
{
	/// <summary>
	/// 编辑添加类
	/// </summary>
	public class AddInfo : ParentPage
	{
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.TextBox txtType;
		protected System.Web.UI.WebControls.TextBox txtCode;
		protected System.Web.UI.WebControls.TextBox txtParent;
		protected System.Web.UI.WebControls.TextBox txtSequence;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Parentid_ID;
		protected System.Web.UI.WebControls.Button bntOK;
		protected System.Web.UI.WebControls.TextBox txtListCode;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		//皮肤
		protected string SkinPath
		{
			// Reads and writes the inherited Skin, so setting this changes the page's skin itself.
			get{return this.Skin;}
			set{this.Skin=value;}
		}
		//代码处理
		DAOWeb_tb_Code _dao_tb_code = new DAOWeb_tb_Code();
		/// <summary>
		/// A single DTO per request; init_tb_Code overwrites its fields on each call rather than
		/// creating a new one.
		/// </summary>
		DTOWeb_tb_Code _dto_tb_code = new DTOWeb_tb_Code();

		//返回路径

		public string  _RetPath
		{ 
			get 
			{ 
				// A missing retPath becomes empty, so JsStringEncode never receives null from
				// here.
				return Request["retPath"] == null ? "" : Request["retPath"]; 
			} 
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Form fields are filled only on first load so that the user's edits survive the save
			// postback.
			if (!IsPostBack)
			{
					//如果不为空且是添加界面
					if (Request["type"] !="" && Request["type"] =="1")
					{
						//如果父节点不为空
						if (Request["_ID"] != null && Request["_ID"] != "") 
						{
							//赋值给Parentid_ID
							Parentid_ID.Value=Request["_ID"].ToString();
							//如果parentid为－1，显示根节点名称
							if(Parentid_ID.Value == "-1")
								txtParent.Text = "信息公开数据字典";
							else
							//根据id获取节点name
							txtParent.Text = _dao_tb_code.GetListByID(int.Parse(Parentid_ID.Value)); 
						}
					}
					//如果是编辑界面
					else if (Request["type"] !="" && Request["type"] =="2") 
					{
						// int.Parse on the id throws for non-numeric text; an absent or empty
						// Subject_ID leaves the form blank.
						if (Request["Subject_ID"] != null && Request["Subject_ID"] != "") 
							initBind(Request["Subject_ID"]);
					}
			}
		}
		//根据id绑定节点
		public void initBind(string id)
		{
			//DAO获得节点实体
			DTOWeb_tb_Code _model = new DTOWeb_tb_Code();
			// The entry is read by its numeric id, and its fields are copied into the text boxes.
			_model = _dao_tb_code.GetModel( int.Parse(id));
			//绑定节点信息
			txtName.Text = _model.name;
			txtCode.Text = _model.code;
            
			txtListCode.Text = _model.listcode;
			txtSequence.Text=_model.sequence.ToString();
			//根据父节点id获取父节点name
			txtParent.Text= _dao_tb_code.GetListByID( int.Parse(_model.parentid.ToString()));
			// The hidden field keeps the parent id, which init_tb_Code reads back on save, so an
			// edit keeps the same parent.
			Parentid_ID.Value=_model.parentid.ToString();
			//绑定type
			txtType.Text=_model.type;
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
			this.bntOK.Click += new System.EventHandler(this.bntOK_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		//保存操作
		private void bntOK_Click(object sender, System.EventArgs e)
		{
			//如果是添加操作
			if (Request["type"] !="" && Request["type"] =="1")
			{
				//得到填写的信息赋给DTO,然后调用DAOadd方法
				//返回值赋给res
				int res =_dao_tb_code.Add(init_tb_Code());
				//如果res>0添加成功
				if (res>0)
				{
					//提示添加成功
					this.Page.RegisterClientScriptBlock("1"
						, "<script language='javascript'>GoToNextPage('成功','" + JsStringEncode(_RetPath) + "');</script>");
				}
				else
				{
					//提示添加失败
					this.Page.RegisterClientScriptBlock("1"
						, "<script language='javascript'>GoToNextPage('失败','" + JsStringEncode(_RetPath)  + "');</script>");
				}
				
			}
				//如果是编辑操作
			else if (Request["type"] !="" && Request["type"] =="2") 
			{
				//得到填写的信息赋给DTO,然后调用DAOupdate方法
				//返回值赋给res
				int res =_dao_tb_code.Update(init_tb_Code());
				//如果res>0编辑成功
				if (res>0)
				{
					//提示编辑成功
					this.Page.RegisterClientScriptBlock("1"
						, "<script language='javascript'>GoToNextPage('成功','" + JsStringEncode(_RetPath) + "');</script>");
				}
				else
				{
					//提示编辑失败
					this.Page.RegisterClientScriptBlock("1"
						, "<script language='javascript'>GoToNextPage('失败','" + JsStringEncode(_RetPath)  + "');</script>");
				}
			}

		}
		//将字符串转换为可放入JS单引号字符串的形式
		private static string JsStringEncode(string s)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(s.Length);
			foreach (char c in s)
			{
				if (char.IsLetterOrDigit(c) || "/?=&.-_:%#,;+~".IndexOf(c) >= 0)
					sb.Append(c);
				else
					sb.Append("\\u").Append(((int)c).ToString("x4"));
			}
			return sb.ToString();
		}
		//根据页面填写的信息构造DTO对象
		public DTOWeb_tb_Code init_tb_Code()
		{
			// The id is set only when Subject_ID is present, as in edit mode; in add mode the
			// DTO's id keeps whatever value it already had.
			if (Request["Subject_ID"] != null && Request["Subject_ID"] != "") 
					_dto_tb_code.id=int.Parse(Request["Subject_ID"]);
			//绑定
			_dto_tb_code.name=txtName.Text;
			_dto_tb_code.type = txtType.Text;
			_dto_tb_code.code = txtCode.Text;
			// Convert.ToInt32 throws FormatException for non-numeric text in the hidden parent id
			// or the sequence box.
			_dto_tb_code.parentid = Convert.ToInt32(Parentid_ID.Value);
			_dto_tb_code.sequence=Convert.ToInt32(txtSequence.Text);
			_dto_tb_code.listcode=txtListCode.Text;
			return _dto_tb_code;
		}
		
	}
}
