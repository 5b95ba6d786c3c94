// A subject's link to a department (TB_SUBJECTLINKDEPT); Subject.aspx only creates one, the binding itself is kept on the subject (BindDeptID/BindDeptName).
namespace DataCommon
{
	public partial class DTOWeb_TB_SUBJECTLINKDEPT
	{
	}
}
