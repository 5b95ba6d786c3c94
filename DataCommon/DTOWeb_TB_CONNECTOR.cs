// One contact person of a department (table TB_CONNECTOR), as DAOWeb_TB_CONNECTOR reads and writes it.
using System;

namespace DataCommon
{
	[Serializable]
	public partial class DTOWeb_TB_CONNECTOR
	{
		public int TC_ID { get; set; }
		public string TC_NAME { get; set; } = "";
		public string TC_UID { get; set; } = "";
		public string TC_PASSWORD { get; set; } = "";
		public string TC_TEL { get; set; } = "";
		public string TC_MAIL { get; set; } = "";
		public int TC_SEQUENCE { get; set; }
		public string TC_CONNEV { get; set; } = "";
		public string TC_ENTITY { get; set; } = "";
		public int SJ_ID { get; set; }
		public DateTime DATECREATED { get; set; } = DateTime.Now;
	}
}
