// Keywords of catalogue entries of the government information list; the pages only create this DAO, they call none of its members.
namespace DataAccess
{
	public partial class DAOWeb_TB_TitleKeyWord
	{
	}
}
