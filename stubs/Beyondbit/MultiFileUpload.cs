// Stand-in for the maker's upload control Beyondbit.CService.WebControls.UploadControl (MultiFileUpload, PostedFileInfo, PostedFileInfoCollection).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Beyondbit.CService.WebControls.UploadControl
{
	/// <summary>One uploaded file with the name the user gave it.</summary>
	public class PostedFileInfo
	{
		HttpPostedFile postedFile;
		string customName;

		public PostedFileInfo(HttpPostedFile postedFile, string customName)
		{
			this.postedFile = postedFile;
			this.customName = customName;
		}

		public HttpPostedFile PostedFile
		{
			get { return postedFile; }
		}

		public string FileName
		{
			get { return postedFile.FileName; }
		}

		public string ContentType
		{
			get { return postedFile.ContentType; }
		}

		public int ContentLength
		{
			get { return postedFile.ContentLength; }
		}

		/// <summary>The name typed beside the file; the file's own name when none was typed.</summary>
		public string CustomName
		{
			get { return string.IsNullOrEmpty(customName) ? Path.GetFileName(postedFile.FileName) : customName; }
		}
	}

	public class PostedFileInfoCollection : IEnumerable
	{
		List<PostedFileInfo> list = new List<PostedFileInfo>();

		internal void Add(PostedFileInfo file)
		{
			list.Add(file);
		}

		public int Count
		{
			get { return list.Count; }
		}

		public PostedFileInfo this[int index]
		{
			get { return list[index]; }
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}

	/// <summary>
	/// File inputs (one to start, more with the add button), each with a name box; Files holds the files
	/// posted with this request. ImageUrl is the picture of a row's remove button.
	/// </summary>
	public class MultiFileUpload : WebControl
	{
		PostedFileInfoCollection files;

		public string ImageUrl
		{
			get { return (string)ViewState["ImageUrl"] ?? ""; }
			set { ViewState["ImageUrl"] = value; }
		}

		public PostedFileInfoCollection Files
		{
			get
			{
				if (files != null) return files;
				files = new PostedFileInfoCollection();
				HttpRequest req = Context.Request;
				string prefix = UniqueID + "$f";
				foreach (string key in req.Files.AllKeys)
				{
					if (key == null || !key.StartsWith(prefix)) continue;
					HttpPostedFile f = req.Files[key];
					if (f == null || string.IsNullOrEmpty(f.FileName)) continue;
					files.Add(new PostedFileInfo(f, req.Form[UniqueID + "$n" + key.Substring(prefix.Length)]));
				}
				return files;
			}
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			if (Page.Form != null) Page.Form.Enctype = "multipart/form-data";
			Page.ClientScript.RegisterClientScriptBlock(typeof(MultiFileUpload), "bbup",
@"function bbUpAdd(id,uid,img){var box=document.getElementById(id+'_rows'),n=box.getAttribute('data-n')*1+1;box.setAttribute('data-n',n);
var d=document.createElement('div');d.innerHTML='名称 <input type=""text"" name=""'+uid+'$n'+n+'""> <input type=""file"" name=""'+uid+'$f'+n+'""> '
+(img?'<img src=""'+img+'"" alt=""删除"" style=""cursor:pointer"" onclick=""this.parentNode.parentNode.removeChild(this.parentNode)"">':'<input type=""button"" value=""删除"" onclick=""this.parentNode.parentNode.removeChild(this.parentNode)"">');box.appendChild(d);}
", true);
		}

		protected override HtmlTextWriterTag TagKey
		{
			get { return HtmlTextWriterTag.Div; }
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			string img = ImageUrl == "" ? "" : ResolveClientUrl(ImageUrl);
			writer.Write("<div id=\"" + ClientID + "_rows\" data-n=\"0\"><div>名称 <input type=\"text\" name=\"" + UniqueID + "$n0\"> <input type=\"file\" name=\""
				+ UniqueID + "$f0\"></div></div><input type=\"button\" value=\"添加附件\" onclick=\"bbUpAdd('" + ClientID + "','" + UniqueID + "','"
				+ HttpUtility.JavaScriptStringEncode(img) + "')\">");
		}
	}
}
