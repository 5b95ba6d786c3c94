// What one sub-site generation run builds: Type "Detail", "List", "CodeIndex", "portalIndex" (or "Index"), one article (ContenID) or all.
namespace Common.SubWebSiteHtmlGenerate
{
	public partial class StaticModel
	{
		private string _type = "";
		private string _contenID = "";
		private bool _isAllCreat;

		public string Type
		{
			get { return _type; }
			set { _type = value; }
		}

		/// <summary>The one article a "Detail" run builds; empty builds the section's articles.</summary>
		public string ContenID
		{
			get { return _contenID; }
			set { _contenID = value; }
		}

		/// <summary>True rebuilds every article (every list page); false only the articles not yet generated (the first list page).</summary>
		public bool IsAllCreat
		{
			get { return _isAllCreat; }
			set { _isAllCreat = value; }
		}
	}
}
