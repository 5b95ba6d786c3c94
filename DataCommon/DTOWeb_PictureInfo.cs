// A front-page picture (table TB_PictureInfo): its slot type, link, stored file, order and whether it is shown.
namespace DataCommon
{
	public partial class DTOWeb_PictureInfo
	{
		public int ID { get; set; }
		public string Pic_type { get; set; }
		public string Pic_url { get; set; }
		public string Pic_path { get; set; }
		public string CreateTime { get; set; }
		public string ModifyTime { get; set; }
		public int Sequence { get; set; }
		public string Pic_ispublic { get; set; }
	}
}
