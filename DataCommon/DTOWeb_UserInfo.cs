// A personal member account of the portal (table Web_UserInfo).
using System;

namespace DataCommon
{
	[Serializable]
	public partial class DTOWeb_UserInfo
	{
		public int ID { get; set; }
		public string NAME { get; set; }
		public string PWD { get; set; }
		public string EMAIL { get; set; }
	}
}
