/*
 * Lists every .gif file in the application's admin/images/menu/Img1 folder as a clickable image.
 * The images go into an HTML table, four per row, which is placed in MenuImage. Clicking an image
 * calls the client-side on_choose with its file name.
 */
using System;
using System.Text;
using System.IO;
using System.Web.UI.HtmlControls;

namespace Admin
{
	/// <summary>
	/// ModuleImageSelect 的摘要说明。
	/// </summary>
	public class ModuleImageSelect : ParentPage
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl MenuImage;
		public  System.Text.StringBuilder Img_StringBuild;
		public string SkinPath{get{return Skin;}}
		#region 页面载入
		/// <summary>
		/// 页面载入
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{	
			this.SetImgStringBuild();	
		}
		#endregion

		#region 设置菜单图片
		/// <summary>
		/// 设置菜单图片
		/// </summary>
		public void SetImgStringBuild()//生成表格
		{
			//得到目录
			string str_path= Request.PhysicalApplicationPath.ToString();
			// GetFiles throws if this folder does not exist under the physical application path.
			str_path+= "/admin/images/menu/Img1";
		
			// 并获得该目录下的gif文件
			System.IO.DirectoryInfo    Dirs=new DirectoryInfo(str_path); 
			System.IO.FileInfo[]  FileArray=Dirs.GetFiles("*.gif");
			//设置table
			Img_StringBuild = new System.Text.StringBuilder();
			Img_StringBuild.Append("<table>\n");
			int nRowNum=0;
			for( int i=0;i<FileArray.Length;i++)
			{
				// A row opens whenever the index is a multiple of 4, and nRowNum closes it after
				// four cells. With 6 files, the first row closes after four images, and the second
				// holds two with no closing tag added.
				if(i%4==0)
					Img_StringBuild.Append("<tr>\n");	
				// The bare file name is used both in the image path and as the on_choose argument.
				Img_StringBuild.Append("<td width='33%'><img src='admin/images/menu/Img1/"+FileArray[i].Name.ToString()+"'align=middle border=0 onclick=on_choose('"+FileArray[i].Name.ToString()+"') style='cursor:hand'></td>\n");
				nRowNum++;
				if(nRowNum%4==0)
				{
					nRowNum=0;
					Img_StringBuild.Append("</tr>\n");	
				}
			}
			Img_StringBuild.Append("</table>\n");
			// The finished markup is also left in the public Img_StringBuild.
			this.MenuImage.InnerHtml=Img_StringBuild.ToString();//发送到页面		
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
