// Stand-in for the maker's older upload control Quanoto.CService.WebControls.UploadControl.MultiFileUpload.
namespace Quanoto.CService.WebControls.UploadControl
{
	public class MultiFileUpload : Beyondbit.CService.WebControls.UploadControl.MultiFileUpload
	{
	}
}
