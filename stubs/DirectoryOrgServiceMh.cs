// Stand-in for the directory's department service proxy under its other namespace (mh.orgService), the one the gazette pages import; same service as obdeza.orgService.OrgService.
namespace mh.orgService
{
	public class OrgService : obdeza.orgService.OrgService
	{
	}
}
