// Period of the admin sign-in log that TimeQuery hands to sysLoginList (kept in ViewState, so serializable).
using System;

namespace DataCommon
{
	[Serializable]
	public partial class DTOWeb_JK_SYSLOGIN
	{
		/// <summary>First day (picker text).</summary>
		public string LOGINTIME { get; set; }
		/// <summary>Last day, included (picker text).</summary>
		public string LOGINTIME_END { get; set; }
	}
}
