// Sizes of folders and free space of disks for the site-file statistics.
using System.IO;

namespace Common
{
	public class FileOperate
	{
		/// <summary>Total bytes of the files in the folder and all its subfolders; 0 when it does not exist.</summary>
		public static long GetDirectoryLength(string dirPath)
		{
			if (!Directory.Exists(dirPath))
				return 0;
			long len = 0;
			DirectoryInfo di = new DirectoryInfo(dirPath);
			foreach (FileInfo fi in di.GetFiles())
				len += fi.Length;
			foreach (DirectoryInfo sub in di.GetDirectories())
				len += GetDirectoryLength(sub.FullName);
			return len;
		}

		/// <summary>Free space, in whole MB, of the disk that holds the given root (such as "C:" or "/").</summary>
		public static long GetFreeDiskSpace(string diskName)
		{
			DriveInfo drive = new DriveInfo(diskName);
			return drive.AvailableFreeSpace / 1024 / 1024;
		}
	}
}
