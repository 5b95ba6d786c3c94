// A person of the greening register (table LHJ_RJRY): name, birth date, sex, contact and street.
using System;

namespace DataCommon.LhjModel
{
	public partial class DTO_LHJ_RJRY
	{
		public int ID { get; set; }
		public string Name { get; set; }
		public DateTime BronDate { get; set; }
		public string Sex { get; set; }
		public string Tel { get; set; }
		public string Email { get; set; }
		public string Address { get; set; }
	}
}
