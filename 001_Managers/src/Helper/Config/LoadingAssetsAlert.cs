using System.Collections.Generic;

namespace Helper.Config
{
	/// <summary>
	/// The loading bar over a set of bundle loads.
	/// </summary>
	public class LoadingAssetsAlert
	{
		private List<IBundleLoader> _loaders;

		public void SetTotal(List<IBundleLoader> loaders)
		{
			_loaders = loaders;
		}

		public void HideLoading()
		{
			_loaders = null;
		}
	}
}
