// Paging of the greening application list (LHJ_VirescenceEaa).
using System;
using DataCommon.SearchModel;

namespace DataCommon.LhjModel.SearchModel
{
	[Serializable]
	public partial class SearchVirescenceEaa : BaseSearch
	{
	}
}
