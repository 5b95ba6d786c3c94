/*
 * Builds the left-hand menu HTML from the user's rights XML stored in session. Page_Load needs
 * both ldapStr and UserRight in session; otherwise it writes a script that sends the top frame to
 * the site root. With both present, it passes the Code and Menu query values to LoadMenu. LoadMenu
 * finds the element whose code attribute equals Code. Each visible child becomes a clickable
 * header table, and that child's own children become links in a hidden table with id Menu{n},
 * which the header's OpenMenu call targets.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml;
using System.Text;
namespace Admin.skin.skin1
{
	/// <summary>
	/// left 的摘要说明。
	/// 理由module变量来显示相应栏目模块的菜单项
	/// </summary>
	public class left : ParentPage
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl Menu;

		private void Page_Load(object sender, System.EventArgs e)
		{  
			if(!this.IsPostBack){
				if (Session["ldapStr"]!=null && Session["UserRight"]!=null)
				{
					string _ParentMenu= (Request.QueryString["Menu"]==null?"":Request.QueryString["Menu"].ToString());
					string _Code=(Request.QueryString["Code"]==null?"":Request.QueryString["Code"].ToString());

					LoadMenu(_Code,_ParentMenu);
				}else{
					Response.Write("<script>top.location.href='../../';</script>");
				}

			}
		}





		public void LoadMenu(string Code,string ParentMenuName){
			XmlDocument d = new XmlDocument();
			string str = string.Empty;
			str = Session["UserRight"].ToString();
			// LoadXml throws an XmlException when the session value is not XML, e.g. the empty
			// string that logout writes before clearing the session.
			d.LoadXml(str);


			XmlNodeList nl = d.GetElementsByTagName("UserRight");

			// descendant::* searches every depth below the root element, and the first match in
			// document order is used.
			XmlNode n2= d.DocumentElement.SelectSingleNode("descendant::*[@code='"+Code+"']");
			StringBuilder sb=new StringBuilder();
			if(n2!=null && n2.HasChildNodes){
				//循环操作一级菜单
				int i=0;
				// i counts only displayed headers, so the Menu ids run 1, 2, 3 with no gaps even
				// when hidden items sit between them.
				foreach (XmlNode n3 in n2.ChildNodes) 
				{
					// Every first-level node needs a display attribute, because a missing one
					// throws a NullReferenceException. Any value other than "false", in any letter
					// case, is shown.
					if (n3.Attributes["display"].Value.ToLower()!="false")
					{
						i++;

						string url = n3.Attributes["url"].Value;
						if (url.ToLower().IndexOf("http://")!=-1)
						{

						}
						else
						{
							// Chooses the separator and adds the app path, e.g. "a.aspx" under
							// "/App" becomes "/App/a.aspx?Module=X&Menu=Y". "a.aspx?x=1" gets "&"
							// instead of "?". An ApplicationPath of "/" trims to "" and gives
							// "/a.aspx?...".
							url+=url.IndexOf("?")!=-1?"&":"?";
							url=Request.ApplicationPath.TrimEnd('/')+ "/" + url + "Module=" + Server.UrlEncode(ParentMenuName) + "&Menu=" + Server.UrlEncode(n3.Attributes["name"].Value);//路径
						}

						sb.Append("<table width=\"130\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\n");
						sb.Append("<tr>\n<td height=\"4\"></td>\n</tr>\n<tr>\n");

						sb.Append("<td height=\"30\" style=\"CURSOR: hand; \" onclick=\"javascript:OpenMenu(Menu"+i.ToString()+",'"+url+"');\" align=\"center\" valign=\"middle\" background=\"images/index_toptitleleft01.jpg\" class=\"f13h\">"+n3.Attributes["name"].Value+"</td>\n");
						sb.Append("</tr></table>\n");

						// This id must match the Menu{i} passed to OpenMenu in the header above,
						// and the table starts hidden.
						sb.Append(String.Format("<table width=\"124\" style=\"DISPLAY:none \" id=\"Menu{0}\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\n",i));
						sb.Append("<tr>\n<td height=\"8\"><img src=\"images/index_lefttbtop.gif\" width=\"124\" height=\"8\"/></td>\n</tr>\n<tr>\n");
						sb.Append("<td height=\"0\" valign=\"top\" background=\"images/index_lefttbbg.gif\">\n<table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"6\">\n");
						//循环操作二级菜单
						foreach (XmlNode n4 in n3.ChildNodes) 
						{
							// Second-level links carry their own code attribute as Code, with the
							// header's name as Module. These links are not filtered by display.
							url = n4.Attributes["url"].Value;
							if (url.ToLower().IndexOf("http://")!=-1)
							{

							}
							else
							{
								url+=url.IndexOf("?")!=-1?"&":"?";
								url=Request.ApplicationPath.TrimEnd('/') + "/" + url + "Code="+n4.Attributes["code"].Value+"&Module=" + Server.UrlEncode(n3.Attributes["name"].Value) + "&Menu=" + Server.UrlEncode(n4.Attributes["name"].Value);
							}
							sb.Append("<tr>\n<td align=\"center\" valign=\"middle\">\n");
							sb.Append("<A href=\""+url+"\" onmousedown=\"PlaySound.src='sound/NIMOver.wav';\"	onmouseout=\"\" onmouseover=\"\">"+n4.Attributes["name"].Value+"</A></td>\n</tr>\n");
						}
						sb.Append("</table>\n</td>\n</tr>\n	<tr>\n	<td height=\"8\"><img src=\"images/index_lefttbbottom.gif\" width=\"124\" height=\"8\" /></td>\n</tr>\n	");
						sb.Append("</table>\n");


					}
				}
				// InnerHtml is set only when the code node exists and has children; otherwise the
				// Menu element keeps its markup content.
				Menu.InnerHtml=sb.ToString();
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
