/*
 * Builds the top menu from the user-right XML kept in Session["UserRight"]. When that XML or
 * ldapStr is missing, Page_Load sends the whole window to the site root. Otherwise LoadMenu turns
 * every displayed child of each Right element coded platformSystem into a row and binds the rows
 * to rpList in sortnum order.
 */
using System;
using System.Data;
using System.Xml;
using Common;
using DataAccess;

namespace Admin.skin.skin1
{
	/// <summary>
	/// Admin_WebTree 的摘要说明。
	/// </summary>
	public class top : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Repeater rpList;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Menu;

		int _MenuCount;
		public int MenuCount
		{
			get{return _MenuCount;}
			set{_MenuCount=value;}
		}


		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				if(Session["ldapStr"]!=null && Session["UserRight"]!=null)
				{
					LoadMenu();
				}
				else
				{
					// top.location moves the outermost window, so a page shown inside frames
					// leaves the frameset too.
					Response.Write("<script>top.location.href='../../';</script>");
				}
			}
		}
        
		public void LoadMenu()
		{
			DataTable dt=new DataTable();
			dt.Columns.Add("index");
			dt.Columns.Add("code");
			dt.Columns.Add("name");
			// sortnum is typed int so the sort is numeric, putting 2 before 10; a non-integer
			// sortnum attribute fails when the row is filled.
			dt.Columns.Add("sortnum",typeof(int));
			//取角色字符串
			XmlDocument xmlDoc=new XmlDocument();
			string RightResult=string.Empty;
			RightResult=Session["UserRight"].ToString();
			xmlDoc.LoadXml(RightResult);
			int Index=0;
			XmlNodeList rightList=xmlDoc.GetElementsByTagName("Right");
			if(rightList.Count>0)
			{
				for(int i=0;i<rightList.Count;i++)
				{
					XmlNode node=rightList.Item(i);

					// Each Right element needs a code attribute, and each child of a matching
					// element needs display, code, name and sortnum attributes, or the lookup
					// throws.
					if(node.Attributes["code"].Value.ToString()=="platformSystem")
					{

						foreach(XmlNode childNode in node.ChildNodes)
						{
							string display = childNode.Attributes["display"].Value;
							if(display.ToLower()!="false")
							{
								Index++;
								DataRow dr=dt.NewRow();
								// index follows XML order among displayed children only and is set
								// before sorting. With children A (sortnum 5), B (hidden) and C
								// (sortnum 1), A gets 1, C gets 2, and the repeater shows C first.
								dr["index"]=Index.ToString();
								dr["code"]=childNode.Attributes["code"].Value;
								dr["name"]=childNode.Attributes["name"].Value;
								dr["sortnum"]=childNode.Attributes["sortnum"].Value;
								dt.Rows.Add(dr);
							}
						}	
					}

				}
			}
			MenuCount=Index;

			// The default view sorts the rows by sortnum and leaves dt in its original order.
			dt.DefaultView.Sort="sortnum asc";
			rpList.DataSource=dt.DefaultView;
			rpList.DataBind();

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
