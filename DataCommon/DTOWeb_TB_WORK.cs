// DTO of table TB_WORK: a green-channel application for a proceeding.
using System;

namespace DataCommon
{
	[Serializable]
	public partial class DTOWeb_TB_WORK
	{
		public int WO_ID { get; set; }
		public int PR_ID { get; set; }
		/// <summary>
		/// US_ID is a string here, but DTOWeb_TBUSER.US_ID is an int.
		/// </summary>
		public string US_ID { get; set; }
		public string WO_PROJECTNAME { get; set; }
		public string WO_APPLYPEOPLE { get; set; }
		public string WO_CONTACTPEOPLE { get; set; }
		public string WO_ADDRESS { get; set; }
		public string WO_POSTCODE { get; set; }
		public string WO_TEL { get; set; }
		public string WO_IDCARD { get; set; }
		public string WO_APPERTAIN { get; set; }
		/// <summary>
		/// The apply, signed and finish times are non-nullable, so an unfinished application reads
		/// DateTime.MinValue.
		/// </summary>
		public DateTime WO_APPLYTIME { get; set; }
		/// <summary>
		/// The status, finish and seen flags are strings; SearchGreenchannl.WO_STATUS filters on a
		/// string.
		/// </summary>
		public string WO_STATUS { get; set; }
		public string WO_ISFINISH { get; set; }
		public string WO_ISSEE { get; set; }
		/// <summary>
		/// The seen time is text, not a DateTime.
		/// </summary>
		public string WO_SEETIME { get; set; }
		public DateTime WO_SIGNEDTIME { get; set; }
		public DateTime WO_FINISHTIME { get; set; }
		public string WO_OPINION { get; set; }
	}
}
