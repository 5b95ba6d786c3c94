// Search conditions of the template sort list: the parent sort and the public flag.
using System;

namespace DataCommon.SearchModel
{
	[Serializable]
	public partial class SearchTemplateSort : BaseSearch
	{
		public string UpperID { get; set; }
		public string IsPublic { get; set; }
	}
}
