// An application to the greening office (table LHJ_VirescenceEaa), typed in or imported from the on-line acceptance system (NetAcceptId).
using System;

namespace DataCommon.LhjModel
{
	public partial class DTO_LHJ_VirescenceEaa
	{
		public int VE_ID { get; set; }
		public string NetAcceptId { get; set; }
		public string Title { get; set; }
		public string ProjName { get; set; }
		public string Unit { get; set; }
		public string LinkMan { get; set; }
		public string Tel { get; set; }
		public string Address { get; set; }
		public string Proceeding { get; set; }
		public string ProceedingAddress { get; set; }
		public string Excuse { get; set; }
		public string FiatNumber { get; set; }
		public string AcceptMan { get; set; }
		public DateTime AcceptTime { get; set; }
		public DateTime AcceptDate { get; set; }
		public string RestoreContent { get; set; }
		public string BusinessFlag { get; set; }
	}
}
