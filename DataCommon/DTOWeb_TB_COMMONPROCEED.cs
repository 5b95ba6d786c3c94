// One link between a proceeding (PR_ID) and a common work (CW_ID): table TB_COMMONPROCEED.
using System;

namespace DataCommon
{
	[Serializable]
	public partial class DTOWeb_TB_COMMONPROCEED
	{
		public int PR_ID { get; set; }
		public int CW_ID { get; set; }
	}
}
