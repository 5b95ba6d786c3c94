// One entry of the full-text index (IndexManager): id, title, content and creation time, as strings.
namespace DataCommon
{
	public partial class DTOWeb_IndexModel
	{
		public string INDEX_ID { get; set; }
		public string INDEX_TITLE { get; set; }
		public string INDEX_CONTENT { get; set; }
		public string INDEX_CREATETIME { get; set; }
	}
}
