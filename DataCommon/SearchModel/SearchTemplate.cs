// Search conditions of the template list: the sort and the public flag.
using System;

namespace DataCommon.SearchModel
{
	[Serializable]
	public partial class SearchTemplate : BaseSearch
	{
		public string TemplateSortId { get; set; }
		public string IsPublic { get; set; }
	}
}
