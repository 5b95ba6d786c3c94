// A registered user of the public site (table TB_USER), as the user pages of the admin site fill it.
using System;

namespace DataCommon
{
	[Serializable]
	public partial class DTOWeb_TBUSER
	{
		public int US_ID { get; set; }
		public string UK_ID { get; set; }
		public string US_UID { get; set; }
		public string US_PWD { get; set; }
		public string US_NAME { get; set; }
		public string US_NICKNAME { get; set; }
		public string US_SEX { get; set; }
		public string US_TEL { get; set; }
		public string US_ADDRESS { get; set; }
		public string US_ZIP { get; set; }
		public string US_EMAIL { get; set; }
		public string US_CELLPHONENUMBER { get; set; }
		public string US_QUESTION { get; set; }
		public string US_ANSWER { get; set; }
		public decimal US_ISOK { get; set; }
		public string US_REGTIME { get; set; }
		public string US_ENTERPRISECODE { get; set; }
		public string US_CORPORATIONNAME { get; set; }
		public string US_CORPORATIONIDCARD { get; set; }
		public string US_ADGUID { get; set; }
	}
}
