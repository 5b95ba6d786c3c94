// Stand-in for the maker's pager control Beyondbit.CService.WebControls.TPager and its event types.
using System;

namespace Beyondbit.CService.WebControls
{
	public class TPager : Stubs.Web.PagerBase
	{
		public delegate void PageChangedEventHandler(object sender, PageChangedEventArgs e);

		public event PageChangedEventHandler PagerChanged;

		protected override void OnPageChanged()
		{
			if (PagerChanged != null) PagerChanged(this, new PageChangedEventArgs());
		}
	}

	public class PageChangedEventArgs : EventArgs
	{
	}
}
