// One piece of service information for residents (table Web_ServiceInfo): the columns as properties.
using System;

namespace DataCommon
{
	[Serializable]
	public partial class DTOWeb_ServiceInfo
	{
		public int id { get; set; }
		public string InfoType { get; set; }
		public string NAME { get; set; }
		public string Address { get; set; }
		public string Phone { get; set; }
		public string Code { get; set; }
		public string WorkTime { get; set; }
	}
}
