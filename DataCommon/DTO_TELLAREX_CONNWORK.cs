// One interaction record collected by the TELLAREX form (table TELLAREX_CONNWORK), as DAO_TELLAREX_CONNWORK reads and writes it.
using System;

namespace DataCommon.TellarexModel
{
	[Serializable]
	public partial class DTO_TELLAREX_CONNWORK
	{
		public int ID { get; set; }
		public string Name { get; set; } = "";
		public string Tel { get; set; } = "";
		public string Address { get; set; } = "";
		public string Email { get; set; } = "";
		public string Title { get; set; } = "";
		public string Content { get; set; } = "";
		public DateTime CreateTime { get; set; } = DateTime.Now;
	}
}
