// Constructor of SearchProceeding: the proceeding list keeps it in ViewState, and compares PR_NAME with "" (no name typed).
using System;

namespace DataCommon.SearchModel
{
	[Serializable]
	public partial class SearchProceeding
	{
		public SearchProceeding()
		{
			PR_NAME = "";
		}
	}
}
