// Period of the portal sign-in log (table JK_USERLOGIN) that TimeQuery hands to webLoginList (kept in ViewState, so serializable).
using System;

namespace DataCommon
{
	[Serializable]
	public partial class DTOWeb_JK_USERLOGIN
	{
		/// <summary>First day.</summary>
		public DateTime LOGINTIME { get; set; }
		/// <summary>Last day, included.</summary>
		public DateTime LoginEndTIme { get; set; }
	}
}
