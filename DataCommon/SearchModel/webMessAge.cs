// Search model of messages about one record (greenchannelInfo): by record, type, sender or receiver.
using System;

namespace DataCommon.SearchModel
{
	[Serializable]
	public partial class webMessAge
	{
		public string MA_PRIMARYID { get; set; }
		public string MA_TYPE { get; set; }
		public string MA_SENDERID { get; set; }
		public string MA_RECEIVERID { get; set; }
	}
}
