// A model of catalogue entries of the government information list (table TB_TITLEMODEL), a tree by TM_UPPERID.
namespace DataCommon
{
	public partial class DTOWeb_TB_TITLEMODEL
	{
		public int TM_ID { get; set; }
		public int TM_UPPERID { get; set; }
		public string TM_NAME { get; set; }
		public string TM_CODE { get; set; }
		public int TM_SEQUENCE { get; set; }
		public string TM_DELETEFLAG { get; set; }
	}
}
