// A position where advertisements are shown (table TB_ADVPOSITION), with its size, form and default picture.
namespace DataCommon
{
	public partial class DTOWeb_TB_ADVPOSITION
	{
		public int AP_ID { get; set; }
		public string AP_NAME { get; set; }
		public string AP_CODE { get; set; }
		public string AP_WIDTH { get; set; }
		public string AP_HEIGHT { get; set; }
		public string AP_MEMO { get; set; }
		public string AP_DISPLAY { get; set; }
		public int AP_FORM { get; set; }
		public int AP_TYPE { get; set; }
		public string AP_FILENAME { get; set; }
		public string AP_FILEPATH { get; set; }
	}
}
