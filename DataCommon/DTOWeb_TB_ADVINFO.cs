// An advertisement (table TB_ADVINFO): its position, type, period, link, file and priority.
using System;

namespace DataCommon
{
	public partial class DTOWeb_TB_ADVINFO
	{
		public int AI_ID { get; set; }
		public string AI_NAME { get; set; }
		public int AI_TYPE { get; set; }
		public int AI_POSITION { get; set; }
		/// <summary>
		/// The start and end times are non-nullable, so an unset end time reads DateTime.MinValue,
		/// not an open end.
		/// </summary>
		public DateTime AI_START_TIME { get; set; }
		public DateTime AI_END_TIME { get; set; }
		public string AI_MEMO { get; set; }
		public string AI_SCRIPT { get; set; }
		/// <summary>
		/// AI_ISLINK is a string flag, while AI_ISOK on the line below is a bool.
		/// </summary>
		public string AI_ISLINK { get; set; }
		public string AI_URLLINK { get; set; }
		/// <summary>
		/// The priority is an int that is 0 when unset.
		/// </summary>
		public int AI_PRI { get; set; }
		public bool AI_ISOK { get; set; }
		public string AI_FILENAME { get; set; }
		public string AI_FILEPATH { get; set; }
		public DateTime AI_DATE { get; set; }
	}
}
