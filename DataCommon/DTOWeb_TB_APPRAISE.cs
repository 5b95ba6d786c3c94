// One appraisal of a department (table TB_APPRAISE).
using System;

namespace DataCommon
{
	public partial class DTOWeb_TB_APPRAISE
	{
		public int AP_ID { get; set; }
		public int AD_ID { get; set; }
		public int AP_RESULT { get; set; }
		public string AP_IDEA { get; set; }
		public DateTime AP_TIME { get; set; }
	}
}
