// One file-statistics snapshot of the generated site (table fileSata).
namespace DataCommon
{
	public partial class DTOWeb_fileSata
	{
		public int id { get; set; }
		/// <summary>Space the site folder takes, in MB.</summary>
		public string impropriateDiskSpace { get; set; }
		/// <summary>Free space of its disk, in MB.</summary>
		public string freeDiskSpace { get; set; }
		/// <summary>"n个文件; m个文件夹".</summary>
		public string htmlCount { get; set; }
		/// <summary>Per-extension counts joined by "|".</summary>
		public string htmlTypeCount { get; set; }
	}
}
