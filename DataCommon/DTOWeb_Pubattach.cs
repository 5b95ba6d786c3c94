// An uploaded file kept in the database (table Web_Pubattach), owned by a row of another table (TABLENAME, TABLEID).
using System;

namespace DataCommon
{
	public partial class DTOWeb_Pubattach
	{
		public int pubattachID { get; set; }
		public string TABLENAME { get; set; }
		public int TABLEID { get; set; }
		public string FILENAME { get; set; }
		public string CONTENTTYPE { get; set; }
		public int CONTENTSIZE { get; set; }
		public DateTime UPLOADTIME { get; set; }
		public byte[] BINARY { get; set; }
		public string FILEPATH { get; set; }
	}
}
