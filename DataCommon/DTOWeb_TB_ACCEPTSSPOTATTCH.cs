// The picture of an acceptance point (table TB_ACCEPTSSPOTATTCH).
using System;

namespace DataCommon
{
	public partial class DTOWeb_TB_ACCEPTSSPOTATTCH
	{
		public int AA_AS_ID { get; set; }
		public string AA_FILENAME { get; set; }
		public string AA_ImageContentType { get; set; }
		public int AA_CONTENTSIZE { get; set; }
		public DateTime AA_UPLOADTIME { get; set; }
		public byte[] AA_ImageContent { get; set; }
	}
}
