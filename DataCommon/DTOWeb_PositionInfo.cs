// A job position offered on the portal (table Web_PositionInfo); isAudit "0" pending, "1" approved, "2" rejected.
using System;

namespace DataCommon
{
	[Serializable]
	public partial class DTOWeb_PositionInfo
	{
		/// <summary>
		/// A DTO that is never assigned its values keeps ID and PersonCount at 0 and ReleaseDate
		/// and CloseDate at DateTime.MinValue, because these are value types.
		/// </summary>
		public int ID { get; set; }
		public string CompanyName { get; set; }
		public string PositionName { get; set; }
		public int PersonCount { get; set; }
		public string Age { get; set; }
		public string Education { get; set; }
		public string Domicile { get; set; }
		public string ForeignLanguage { get; set; }
		public string CurrentAddress { get; set; }
		public string Sex { get; set; }
		public string JobType { get; set; }
		public string Marriage { get; set; }
		public string MonthlySalary { get; set; }
		/// <summary>
		/// Release and close dates are non-nullable DateTime; a date-less posting cannot be
		/// represented except by a sentinel value.
		/// </summary>
		public DateTime ReleaseDate { get; set; }
		public DateTime CloseDate { get; set; }
		public string Linkman { get; set; }
		public string LinkPhone { get; set; }
		public string Email { get; set; }
		public string WorkTime { get; set; }
		public string Demand { get; set; }
		public string CompanyInfo { get; set; }
		/// <summary>
		/// The review state is a string, so code compares it as text, for example isAudit == "1".
		/// </summary>
		public string isAudit { get; set; }
	}
}
