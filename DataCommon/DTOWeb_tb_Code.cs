// One entry of the information-disclosure code lists (table tb_Code).
using System;

namespace DataCommon
{
	public partial class DTOWeb_tb_Code
	{
		public int id { get; set; }
		public string name { get; set; }
		public string code { get; set; }
		public string listcode { get; set; }
		public int parentid { get; set; }
		public int sequence { get; set; }
		public string type { get; set; }
	}
}
