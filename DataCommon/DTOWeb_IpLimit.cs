// An IP address range of a department (table Web_IpLimit): start/end as typed and as numbers.
using System;

namespace DataCommon
{
	[Serializable]
	public partial class DTOWeb_IpLimit
	{
		public int ip_id { get; set; }
		public int dept_id { get; set; }
		public string dept_name { get; set; }
		public string s_id { get; set; }
		public string e_id { get; set; }
		public string s_id_s { get; set; }
		public string e_id_e { get; set; }
		public int islimit { get; set; }
	}
}
