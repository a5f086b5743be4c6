using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Helper.Config
{
	/// <summary>
	/// The loading bar over a set of bundle loads: the view GUI_LoadingAssets, its bar and percent
	/// following the loaders, weighted by their size.
	/// </summary>
	public class LoadingAssetsAlert
	{
		private List<IBundleLoader> _loaders;
		private GameObject _view;

		public void SetTotal(List<IBundleLoader> loaders)
		{
			_loaders = loaders;
			if (_view == null)
			{
				_view = Pool.GetUI("GUI_LoadingAssets");
				Engine.Instance.StartCoroutine(_Show());
			}
		}

		public void HideLoading()
		{
			_loaders = null;
			if (_view != null)
			{
				Pool.Recycle(_view);
				_view = null;
			}
		}

		private IEnumerator _Show()
		{
			UIProgressBar bar = _view.GetComponentInChildren<UIProgressBar>();
			UILabel label = _view.GetComponentInChildren<UILabel>();
			while (_loaders != null)
			{
				float total = 0, done = 0;
				foreach (IBundleLoader loader in _loaders)
				{
					total += loader.versionBundle.size;
					done += loader.versionBundle.size * loader.GetProgress();
				}
				bar.value = total > 0 ? done / total : 0;
				label.text = (bar.value * 100).ToString("0") + " %";
				yield return null;
			}
		}
	}
}
