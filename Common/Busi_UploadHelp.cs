// Saves uploaded attachments as files under upload/ of the site folder (appSettings WebDirPath, served at WebDirPathX), with an optional thumbnail, and maps stored paths back.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using DataCommon;

namespace Common
{
	/// <summary>Width and height of the thumbnail made beside an uploaded picture.</summary>
	public partial class ThumbnailSize
	{
		public int Width = 120;
		public int Height = 90;
	}

	public partial class Busi_UploadHelp
	{
		public const string SmallPrefix = "small_";

		private bool _isThumbnail;
		private ThumbnailSize _smallThumbnail = new ThumbnailSize();
		private string _uploadDirPath;
		private string _uploadUrl;

		/// <summary>When true, AddFile also writes a thumbnail of each picture.</summary>
		public bool IsThumbnail
		{
			get { return _isThumbnail; }
			set { _isThumbnail = value; }
		}

		public ThumbnailSize SmallThumbnail
		{
			get { return _smallThumbnail; }
		}

		/// <summary>Physical folder stored paths are relative to: the site folder (appSettings WebDirPath) unless set.</summary>
		public string UploadDirPath
		{
			get
			{
				if (_uploadDirPath == null)
					_uploadDirPath = HtmlGenerate.StaticPage.WebDir;
				return _uploadDirPath;
			}
			set { _uploadDirPath = value; }
		}

		/// <summary>URL the upload folder is served under; appSettings WebDirPathX unless set.</summary>
		public string UploadUrl
		{
			get
			{
				if (_uploadUrl == null)
					_uploadUrl = HtmlGenerate.StaticPage.WebUrl;
				return _uploadUrl;
			}
			set { _uploadUrl = value; }
		}

		/// <summary>
		/// Writes a copy of the attachment's bytes to upload/TABLENAME/yyyyMM/ under the site folder and sets FILEPATH
		/// to that relative path, so the file is served at WebDirPathX + FILEPATH (pages read FILEPATH when BINARY is null).
		/// </summary>
		public void AddFile(DTOWeb_Pubattach dto)
		{
			if (dto.BINARY == null)
				return;
			string ext = Path.GetExtension(dto.FILENAME ?? "").ToLower();
			string folder = "upload/" + (dto.TABLENAME == null || dto.TABLENAME == "" ? "file" : dto.TABLENAME) + "/" + DateTime.Now.ToString("yyyyMM");
			string name = DateTime.Now.ToString("yyyyMMddHHmmssfff") + Guid.NewGuid().ToString("N").Substring(0, 6) + ext;
			string relative = folder + "/" + name;
			string physical = GetFilePath(relative);
			Directory.CreateDirectory(Path.GetDirectoryName(physical));
			File.WriteAllBytes(physical, dto.BINARY);
			if (IsThumbnail && IsPicture(dto.CONTENTTYPE, ext))
				MakeThumbnail(physical, GetFilePath(folder + "/" + SmallPrefix + name));
			dto.FILEPATH = relative;
		}

		/// <summary>Physical path of a stored relative path.</summary>
		public string GetFilePath(string filePath)
		{
			string relative = (filePath ?? "").Replace('\\', '/').TrimStart('/');
			return Path.Combine(UploadDirPath ?? "", relative.Replace('/', Path.DirectorySeparatorChar));
		}

		/// <summary>URL of the thumbnail of a stored picture, or of the picture itself when it has no thumbnail.</summary>
		public string GetSmallPicFilePath(string filePath)
		{
			if (filePath == null || filePath.Trim() == "")
				return "";
			string relative = filePath.Replace('\\', '/').TrimStart('/');
			int slash = relative.LastIndexOf('/');
			string small = relative.Substring(0, slash + 1) + SmallPrefix + relative.Substring(slash + 1);
			if (File.Exists(GetFilePath(small)))
				relative = small;
			return PublicMethod.ReplaceDoubleSlash(UploadUrl + "/" + relative);
		}

		private static bool IsPicture(string contentType, string ext)
		{
			string type = (contentType ?? "").ToLower();
			if (type.StartsWith("image/"))
				return true;
			return ext == ".jpg" || ext == ".jpeg" || ext == ".gif" || ext == ".png" || ext == ".bmp";
		}

		/// <summary>Scales the picture down to fit SmallThumbnail, keeping its proportions.</summary>
		private void MakeThumbnail(string source, string target)
		{
			using (Image image = Image.FromFile(source))
			{
				double scale = Math.Min((double)SmallThumbnail.Width / image.Width, (double)SmallThumbnail.Height / image.Height);
				if (scale > 1)
					scale = 1;
				int width = Math.Max(1, (int)(image.Width * scale));
				int height = Math.Max(1, (int)(image.Height * scale));
				using (Bitmap small = new Bitmap(width, height))
				{
					using (Graphics g = Graphics.FromImage(small))
					{
						g.InterpolationMode = InterpolationMode.HighQualityBicubic;
						g.DrawImage(image, 0, 0, width, height);
					}
					small.Save(target, ImageFormat.Jpeg);
				}
			}
		}
	}
}
