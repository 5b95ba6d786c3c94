// Paging of the greening register of persons (LHJ_RJRY).
using System;
using DataCommon.SearchModel;

namespace DataCommon.LhjModel.SearchModel
{
	[Serializable]
	public partial class SearchLHJ_RJRY : BaseSearch
	{
	}
}
