// A company of the enterprise directory (table companyInfo): profile, account, review state (isAudit) and sort number.
using System;

namespace DataCommon
{
	public partial class DTOWeb_CompanyInfo
	{
		public int ID { get; set; }
		public string account { get; set; }
		/// <summary>
		/// Held as a plain string alongside account; nothing in this class transforms it.
		/// </summary>
		public string pwd { get; set; }
		public string property { get; set; }
		public string CompanyName { get; set; }
		public string EnglishName { get; set; }
		/// <summary>
		/// regTime is a non-nullable DateTime, so an unset value is DateTime.MinValue rather than
		/// null.
		/// </summary>
		public DateTime regTime { get; set; }
		public string regSheng { get; set; }
		public string regAddress { get; set; }
		public string regMoney { get; set; }
		public string bossName { get; set; }
		public string principal { get; set; }
		/// <summary>
		/// employeeNum and tecNum are ints, so blank form input has to be converted before it is
		/// assigned.
		/// </summary>
		public int employeeNum { get; set; }
		public int tecNum { get; set; }
		public string address { get; set; }
		public string postcode { get; set; }
		public string tel { get; set; }
		public string fax { get; set; }
		public string companyUrl { get; set; }
		public string iso { get; set; }
		public string gaoxin { get; set; }
		public string other { get; set; }
		public string desc { get; set; }
		public string linkMan { get; set; }
		public string linkTel { get; set; }
		public string email { get; set; }
		/// <summary>
		/// The sort number is an int, separate from the review and status flags below.
		/// </summary>
		public int sequence { get; set; }
		/// <summary>
		/// isOK, isMarket, IsOEM and isAudit are strings, not booleans or ints, so code that tests
		/// them compares text values.
		/// </summary>
		public string isOK { get; set; }
		public string isMarket { get; set; }
		public string Product { get; set; }
		public string Project { get; set; }
		public string Brand { get; set; }
		public string Client { get; set; }
		public string IsOEM { get; set; }
		public string FRCode { get; set; }
		public string isAudit { get; set; }
	}
}
