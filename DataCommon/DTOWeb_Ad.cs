// A logo (table TB_Ad): its name, link, order and whether it is shown; its picture is a Web_Pubattach row (TABLENAME 'TB_Ad').
namespace DataCommon
{
	public partial class DTOWeb_Ad
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public string Path { get; set; }
		public int Seq { get; set; }
		public int Ispublic { get; set; }
	}
}
