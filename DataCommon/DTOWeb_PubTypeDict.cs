// A category of mailboxes (table Web_PubTypeDict), a tree by UpperId.
using System;

namespace DataCommon
{
	public partial class DTOWeb_PubTypeDict
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public string Code { get; set; }
		public int UpperId { get; set; }
		public int Sequence { get; set; }
	}
}
