// One house exchange record (table Web_HouseExchange): the columns as properties.
using System;

namespace DataCommon
{
	[Serializable]
	public partial class DTOWeb_HouseExchange
	{
		public int id { get; set; }
		public string NAME { get; set; }
		public string bussinessType { get; set; }
		public int SetCount { get; set; }
		public float Area { get; set; }
		public decimal Money { get; set; }
		public DateTime StatTime { get; set; }
		public DateTime AddTime { get; set; }
		public string Memo { get; set; }
	}
}
