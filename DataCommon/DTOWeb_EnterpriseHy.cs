// One enterprise of the industry directory (table Web_EnterpriseHy): the columns as properties.
using System;

namespace DataCommon
{
	[Serializable]
	public partial class DTOWeb_EnterpriseHy
	{
		public int ID { get; set; }
		public string EnterpriseType { get; set; }
		public string EnterpriseCompany { get; set; }
		public string EnterpriseProducts { get; set; }
		public string EnterpriseRoad { get; set; }
		public string EnterprisePhone { get; set; }
	}
}
