// A form or sample file of a proceeding (table TB_PROCEEDINGATTACH).
using System;

namespace DataCommon
{
	public partial class DTOWeb_TB_PROCEEDINGATTACH
	{
		public int PR_ID { get; set; }
		public string PA_NAME { get; set; }
		public string PA_FILENAME { get; set; }
		public string PA_PATH { get; set; }
		public string PA_CONTENTTYPE { get; set; }
		public int PA_CONTENTSIZE { get; set; }
		public DateTime PA_UPLOADTIME { get; set; }
		public byte[] PA_CONTENT { get; set; }
	}
}
