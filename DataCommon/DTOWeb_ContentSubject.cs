// An article placed in a section (table Web_ContentSubject), with its audit and publish state.
using System;

namespace DataCommon
{
	public partial class DTOWeb_ContentSubject
	{
		public int ContentID { get; set; }
		public int SubjectID { get; set; }
		public int Audit_Status { get; set; }
		public string AuditContent { get; set; }
		public int Check_Status { get; set; }
	}
}
