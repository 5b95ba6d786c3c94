/*
 * Adds or edits one IP range record tied to a department and a limit flag. On the first request
 * with opp set to edit, Page_Load calls initBind, which loads the record whose id comes from the
 * str query value and fills the inputs; later postbacks keep the typed values through view state.
 * bntOK_Click turns both addresses into numbers with IP2A and rejects a start above the end. It
 * then requires a department from SelectDept and saves through Update or Add, reporting success
 * when the returned id is not zero. The department-list methods fetch organisations from a web
 * service and filter them for ddlDept.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataCommon;
using DataAccess;
using System.Data.SqlClient;

namespace Admin.IPRangeManage
{
	/// <summary>
	/// Layout 的摘要说明。
	/// </summary>
	public class LayoutInfo : ParentPage
	{
		protected System.Web.UI.WebControls.Button bntOK;
		protected System.Web.UI.WebControls.DropDownList ddlDept;
		/// <summary>
		/// A fresh record object for each request; initBind replaces it with the loaded record, and
		/// bntOK_Click fills it before saving.
		/// </summary>
		private DataCommon.DTOWeb_IpLimit myDTOWeb_IpLimit = new DTOWeb_IpLimit();
		private DataAccess.DAOWeb_IpLimit myDAOWeb_IpLimit = new DAOWeb_IpLimit();
		private DataAccess.DAOWeb_Subject myDAOWeb_Subject = new DAOWeb_Subject();
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.DropDownList ddlislimit;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton SelectDept;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		#region 界面属性
		//皮肤文件路径
		protected string SkinPath
		{
			get
			{
				return Skin;
			}
			set
			{
				Skin = value;
			}
		}
		//得到参数
		public string opp
		{
			get
			{
				// A missing opp means add mode; only the exact value edit switches Page_Load and
				// bntOK_Click to editing.
				return Request.QueryString["opp"] == null ? "add" : Request.QueryString["opp"].ToString();
			}
		}
		public string _id
		{
			get
			{
				// Id of the record to edit, taken from the str query value and defaulting to "0";
				// callers parse it with int.Parse, so non-numeric text throws.
				return Request.QueryString["str"] == null ? "0" : Request.QueryString["str"].ToString();
			}
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!this.IsPostBack && this.opp == "edit")
			{
				// Filled only on the first GET, because refilling on postback would overwrite what
				// the user has typed.
				initBind();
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
			this.bntOK.Click += new System.EventHandler(this.bntOK_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region 最近修改的内容,如今已经无用

		private DataSet GetNEWDeptDs()//改成部门
		{
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			obdeza.OrgService2.OrgService2 ws = new obdeza.OrgService2.OrgService2();
			ws.Url =  System.Configuration.ConfigurationSettings.AppSettings["OrgServiceUrlNew"].ToString();
			// Asks the service at the OrgServiceUrlNew setting for the organisations below node
			// "1" and rebuilds them as a DataSet from the XML text.
			doc.LoadXml(ws.getLowerOrg("1", false).OuterXml);
			DataSet ds = Common.PublicMethod.GetDsFromXml(doc.InnerXml);
			return ds;
		}
		private DataSet EditedDataView(DataSet ds)
		{
			DataView dv = ds.Tables[0].DefaultView;
			dv.RowStateFilter = DataViewRowState.CurrentRows;

			//去掉不在教育网的无用部门	
			dv.RowFilter = "parentOrgDn =192 or  parentOrgDn =193 or parentOrgDn =194 or parentOrgDn =195";
			// The RowFilter stays on Tables[0].DefaultView, so the returned DataSet carries the
			// filter and ddlDeptBind binds only the matching rows.
			return  ds;
		}
		//绑定下拉菜单
		public void ddlDeptBind()
		{
			DataSet ds = EditedDataView(GetNEWDeptDs());
			this.ddlDept.DataSource = ds.Tables[0].DefaultView;
			this.ddlDept.DataValueField = "dn";
			this.ddlDept.DataTextField = "name";
			this.ddlDept.DataBind();
			// DataBind has already copied the rows into list items, so clearing the DataSet leaves
			// the dropdown filled.
			ds.Clear();
		}
		#endregion
		//绑定修改值
		public void initBind()
		{
			myDTOWeb_IpLimit = myDAOWeb_IpLimit.GetModel(int.Parse(_id));
			this.TextBox1.Text = myDTOWeb_IpLimit.s_id;
			this.TextBox2.Text = myDTOWeb_IpLimit.e_id;
			// Both selectors are set, but bntOK_Click reads the department only from SelectDept.
			this.ddlDept.SelectedValue = myDTOWeb_IpLimit.dept_id.ToString();
			this.SelectDept.SelectedValue = myDTOWeb_IpLimit.dept_id.ToString();
			this.SelectDept.SelectedText = myDTOWeb_IpLimit.dept_name;
			this.ddlislimit.SelectedValue = myDTOWeb_IpLimit.islimit.ToString();
		}
		//新添IP
		private void bntOK_Click(object sender, System.EventArgs e)
		{
			ulong starip = IP2A(this.TextBox1.Text);//IP2A
			ulong endip  = IP2A(this.TextBox2.Text);//IP2A
			//对输入内容进行合法判断
			if (starip > endip)
			{
				AlertMessage("起始IP不能大于结束IP");
				return;
			}
			//继续判断
			if (this.SelectDept.SelectedValue == "")
			{
				AlertMessage("请选择部门!");
			}
			else 
			{
				// The department id must be numeric; the selected name is stored alongside it.
				myDTOWeb_IpLimit.dept_id = int.Parse(SelectDept.SelectedValue);
				myDTOWeb_IpLimit.dept_name = SelectDept.SelectedText;
				myDTOWeb_IpLimit.s_id = this.TextBox1.Text;
				myDTOWeb_IpLimit.e_id = this.TextBox2.Text;
				// The typed text is what initBind shows again, and the numeric form is stored as a
				// decimal string.
				myDTOWeb_IpLimit.s_id_s= starip.ToString();
				myDTOWeb_IpLimit.e_id_e= endip.ToString();
				myDTOWeb_IpLimit.islimit = int.Parse(this.ddlislimit.SelectedValue);
				int lastid=0;
				if (opp=="edit")
				{
					myDTOWeb_IpLimit.ip_id = int.Parse(this._id);
					lastid=myDAOWeb_IpLimit.Update(myDTOWeb_IpLimit);
				}
				else
				{
					lastid=this.myDAOWeb_IpLimit.Add(myDTOWeb_IpLimit);
				}
				// A zero result shows no message and leaves the form as it is.
				if (lastid != 0)
				{
					AlertMessage("操作成功!","IPRangeList.aspx",false);
				}
			}
		}
		//IP地址转换函数
		public static ulong IP2A(string ip)
		{
			byte[] bit = System.Net.IPAddress.Parse(ip).GetAddressBytes();
			ulong rt = 0;
			foreach(byte i in bit)
			{
				rt <<= 8;
				rt |= i;
			}
			return rt;
		}

	}
}
