// String helpers of the keyword lists: cuts long text to a summary.
namespace Common
{
	public partial class StringUtil
	{
		/// <summary>Returns the text cut to at most length characters, with "..." when it was cut.</summary>
		public static string GetSummary(string text, int length)
		{
			if (text == null || text.Length <= length)
				return text;
			return text.Substring(0, length) + "...";
		}
	}
}
