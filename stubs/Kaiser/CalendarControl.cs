// Stand-in for the date box Kaiser.DateControl.CalendarControl.
namespace Kaiser.DateControl
{
	/// <summary>A text box holding a date, with a date chooser beside it.</summary>
	public class CalendarControl : Beyondbit.CService.WebControls.TimeControl.DatePicker
	{
	}
}
