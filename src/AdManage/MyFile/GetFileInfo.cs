/*
 * Static helpers for uploaded ad files: rename an upload to a GUID while keeping its extension,
 * save it under FileImg, classify extensions, enforce a size limit and delete files. ExName,
 * GuName and strPath are static, so every call in the application overwrites the same values.
 */
using System;
using System.Web;
using System.IO;
using System.Web.UI.HtmlControls;
using AjaxPro;

namespace Admin.AdManage.MyFile
{
	public class GetFileInfo
	{
		public GetFileInfo()
		{
		}
		public static string ExName = null,GuName=null,strPath=null;
		//获取文件路径
		public static  string GetFilePath(string strFileName,HtmlInputFile File1,string dirName)
		{
			// The path is relative, so MapPath resolves it against the current request's folder,
			// and the folder is created if it does not exist.
			string dir="FileImg/"+dirName+"/";
			if(!Directory.Exists(System.Web.HttpContext.Current.Server.MapPath(dir)))
			{
				Directory.CreateDirectory(System.Web.HttpContext.Current.Server.MapPath(dir));
			}
			// The file is saved to this physical path, and the strPath field is then reassigned to
			// the site-relative path that is returned.
			strPath=System.Web.HttpContext.Current.Server.MapPath(dir) + strFileName;
			File1.PostedFile.SaveAs(strPath);
			strPath = "/AdManage/FileImg/advInfo/"+strFileName;
			return strPath;
		}
		//获取文件名，重命名
		public static string GetFileName(string strFileName)
		{
			//从传进来的源文件名中获取扩展名
			FileInfo fi=new FileInfo(strFileName);
			ExName = fi.Extension;
			// For example, "banner.jpg" becomes "<new guid>.jpg"; only the extension of the
			// original name is kept.
			GuName = Guid.NewGuid().ToString();
			strFileName = GuName+ExName;	//修改文件名
			return strFileName;
		}
		//设置fileName扩展名
		[AjaxMethod]
		public static string SetFileExName(string strFileName)
		{
			FileInfo fi=new FileInfo(strFileName);
			ExName= fi.Extension;
			// Returns "1" for image extensions, "2" for .swf and "3" for anything else. The
			// comparison is case-sensitive, so ".JPG" yields "3".
			if(ExName==".gif"||ExName==".jpg"||ExName==".png"|ExName==".bmp")
				return "1";
			else if(ExName==".swf")
				return "2";
			else 
				return "3";
		}
		//设置文件大小
		public static bool SetFileSize(HtmlInputFile File1)
		{
			// The limit is 10000 bytes; a file of exactly 10000 bytes passes.
			if(File1.PostedFile.ContentLength>10000)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
		//获取fileName的扩展名
		public static string GetExName(string fileName)
		{
			FileInfo fi=new FileInfo(fileName);
			ExName = fi.Extension;
			// These codes differ from SetFileExName: here .swf is "1", .gif is "2", and every
			// other extension returns null.
			if(ExName==".swf")
				return "1";
			else if(ExName==".gif")
				return "2";
			else
				return null;
		}
		//删除文件
		[AjaxMethod]
		public static bool DeleteFile(string fileName)
		{
			try
			{
				string strPath="";
				// Path.GetFileName drops any directory part, so the name resolves inside
				// FileImg/advInfo under the current request's folder.
				strPath= HttpContext.Current.Server.MapPath("FileImg/advInfo/" + Path.GetFileName(fileName));
				FileInfo fi=new FileInfo(strPath);
				fi.Delete();
				return true;
			}
			catch(Exception)
			{
				// Any exception, such as a denied deletion, returns false; FileInfo.Delete on a
				// file that does not exist does not throw, so that case returns true.
				return false;
			}
		}
	}
}
