/*
 * Binds DataList1 to role entries read from the user-right web service. GetAllRose calls the
 * service at the CentralismUrl address for the session's ldapStr and walks five FirstChild levels
 * down the reply. It hands that node to Getnode, which returns an id/name table for the list.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;

namespace obdeza.admin.skin.skin1
{
	/// <summary>
	/// mian_mishuke 的摘要说明。
	/// </summary>
	public class mian_mishuke : Admin.ParentPage
	{
		protected System.Web.UI.WebControls.DataList DataList1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				GetAllRose();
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


		   #region 获取下层角色
		   public  void GetAllRose()
		   {
				
			   System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            
			   centralism.UserService webService = new centralism.UserService();
			   webService.Url =System.Configuration.ConfigurationSettings.AppSettings["CentralismUrl"].ToString();

			   // Session["ldapStr"] must be set; a null value makes ToString throw before the
			   // call.
			   System.Xml.XmlNode nodeRightResult = webService.getUserRight("mhweb",Session["ldapStr"].ToString(),true,"");
               
			   if(nodeRightResult!=null && nodeRightResult.HasChildNodes)
			   {
				   DataList1.DataSource=Getnode(nodeRightResult.FirstChild.FirstChild.FirstChild.FirstChild.FirstChild);
				   DataList1.DataBind();

			   }

		   }
		   /// <summary>
		   /// Returns one row per direct child of n, with id from the child's code attribute and
		   /// name from its name attribute; each child must carry both attributes.
		   /// </summary>
		   public DataTable Getnode(System.Xml.XmlNode n)
		   {
			   DataTable dt=new DataTable();
			   dt.Columns.Add("id");
			   dt.Columns.Add("name");

			   DataRow dr;
			   foreach(System.Xml.XmlNode node in n.ChildNodes)
			   {
				   dr=dt.NewRow();
				   dr["id"]=node.Attributes["code"].Value;
				   dr["name"]=node.Attributes["name"].Value;
				   dt.Rows.Add(dr);

				   Getnode(node);
			   }
			   return dt;
		   }
		   #endregion

	}
}
