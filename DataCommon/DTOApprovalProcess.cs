// One approval process (table Web_ApprovalProcess): the columns as properties.
using System;

namespace DataCommon
{
	[Serializable]
	public partial class DTOApprovalProcess
	{
		public int ID { get; set; }
		public DateTime BidDate { get; set; }
		public string CompanyName { get; set; }
		public string Addressee { get; set; }
		public string Attn { get; set; }
		public string Telephone { get; set; }
		public string Handling { get; set; }
	}
}
