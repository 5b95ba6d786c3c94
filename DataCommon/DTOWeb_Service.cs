// Data of one common work's service page: the item, its department and sort, and the common works it was and is linked to.
using System;

namespace DataCommon
{
	[Serializable]
	public partial class DTOWeb_Service
	{
		public string Pr_id { get; set; }
		public string Cw_id { get; set; }
		public string Name { get; set; }
		public string Cw_idnew { get; set; }
		public string Namenew { get; set; }
		public string Dt_id { get; set; }
		public string Govname { get; set; }
		public string Viretyname { get; set; }
	}
}
