// Keyword record (TB_KEYWORD) of the information keyword list.
namespace DataCommon
{
	public partial class DTOWeb_KeyWord
	{
		public int Id { get; set; }
		public string Keyword { get; set; }
	}
}
