// A bus line (table Web_BusLine).
using System;

namespace DataCommon
{
	public partial class DTOWeb_BusLine
	{
		public int ID { get; set; }
		public string Company { get; set; }
		public string Line { get; set; }
		public string LineRoute { get; set; }
		public string StartPos { get; set; }
		/// <summary>
		/// Start and end times, the bus intervals and the prices are kept as strings, so no time or
		/// number format is enforced here.
		/// </summary>
		public string StartPosTime { get; set; }
		public string EndPos { get; set; }
		public string EndPosTime { get; set; }
		public string BusySpan { get; set; }
		public string FreeSpan { get; set; }
		public string LineSpan { get; set; }
		public string CarNum { get; set; }
		public string OrdPrice { get; set; }
		public string AirPrice { get; set; }
		/// <summary>
		/// AddTime is the only DateTime; a DTO that is never assigned one holds DateTime.MinValue.
		/// </summary>
		public DateTime AddTime { get; set; }
	}
}
