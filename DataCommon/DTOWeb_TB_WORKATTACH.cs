// A file handed in with a green channel application (table TB_WORKATTACH).
using System;

namespace DataCommon
{
	public partial class DTOWeb_TB_WORKATTACH
	{
		public string WA_FILENAME { get; set; }
		public byte[] WA_CONTENT { get; set; }
	}
}
