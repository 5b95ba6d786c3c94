// A file attached to a text of the government information list (table TB_INFOATTACH).
using System;

namespace DataCommon
{
	public partial class DTOWeb_TB_InfoAttach
	{
		public int IN_ID { get; set; }
		public string IA_NAME { get; set; }
		public string IA_FILENAME { get; set; }
		public string IA_PATH { get; set; }
		public byte[] IA_CONTENT { get; set; }
	}
}
