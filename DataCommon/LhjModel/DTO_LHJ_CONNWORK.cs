// An on-line consultation (table LHJ_CONNWORK).
using System;

namespace DataCommon.LhjModel
{
	public partial class DTO_LHJ_CONNWORK
	{
		public int ID { get; set; }
		public string Name { get; set; }
		public string Tel { get; set; }
		public string Address { get; set; }
		public string Email { get; set; }
		public string Title { get; set; }
		public string Content { get; set; }
		/// <summary>
		/// AddTime reads DateTime.MinValue until set, unlike DTO_TELLAREX_CONNWORK.CreateTime,
		/// which starts at DateTime.Now.
		/// </summary>
		public DateTime AddTime { get; set; }
	}
}
