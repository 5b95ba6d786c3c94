// A department the public appraises (table TB_APPRAISEDEPT).
using System;

namespace DataCommon
{
	public partial class DTOWeb_TB_APPRAISEDEPT
	{
		public int AD_ID { get; set; }
		public string AD_NAME { get; set; }
		public int AD_SEQUENCE { get; set; }
	}
}
