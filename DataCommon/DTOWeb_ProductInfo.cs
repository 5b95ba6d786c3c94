// A product of a company (table productInfo): description, type, review state (isAudit), recommendation (isCheck) and sort number (Seq).
using System;

namespace DataCommon
{
	public partial class DTOWeb_ProductInfo
	{
		public int ID { get; set; }
		public int companyID { get; set; }
		public string productName { get; set; }
		public string model { get; set; }
		public string type { get; set; }
		public string typeCode { get; set; }
		public string desc { get; set; }
		public string Brand { get; set; }
		public string Price { get; set; }
		public string Address { get; set; }
		public string isAudit { get; set; }
		public string isCheck { get; set; }
		public int Seq { get; set; }
		public byte[] BINARY { get; set; }
	}
}
