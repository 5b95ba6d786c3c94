// Period of the portal registration log (table JK_USERREGISTER) that TimeQuery hands to uRegisterList (kept in ViewState, so serializable).
using System;

namespace DataCommon
{
	[Serializable]
	public partial class DTOWeb_JK_USERREGISTER
	{
		/// <summary>First day (picker text).</summary>
		public string TIME { get; set; }
		/// <summary>Last day, included (picker text).</summary>
		public string TIMEEND { get; set; }
	}
}
