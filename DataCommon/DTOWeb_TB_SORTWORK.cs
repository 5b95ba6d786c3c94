// A sort (category) of proceedings: table TB_SORTWORK.
using System;

namespace DataCommon
{
	[Serializable]
	public partial class DTOWeb_TB_SORTWORK
	{
		public int SW_ID { get; set; }
		public string SW_NAME { get; set; }
		public decimal SW_SEQUENCE { get; set; }
	}
}
