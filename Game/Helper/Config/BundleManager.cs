using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Helper.Config
{
	/// <summary>
	/// The asset bundles, by id. Loads downloads and opens the asked bundles one after another, then
	/// calls back.
	/// </summary>
	public class BundleManager
	{
		private Dictionary<string, BundleLoader> _loaders = new Dictionary<string, BundleLoader>();

		/// <summary>
		/// The loaded bundle of that id, or null.
		/// </summary>
		public BundleLoader Get(string bundleId)
		{
			BundleLoader loader;
			return _loaders.TryGetValue(bundleId, out loader) && loader.isLoaded ? loader : null;
		}

		/// <summary>
		/// The asset of that name from the first loaded bundle that holds it.
		/// </summary>
		public T GetAsset<T>(string name)
		{
			foreach (BundleLoader loader in _loaders.Values)
			{
				object asset = loader.isLoaded ? loader.GetAsset(name, typeof(T)) : null;
				if (asset != null)
				{
					return (T)asset;
				}
			}
			return default(T);
		}

		public List<IBundleLoader> Loads(List<VersionBundle> bundles, Action onDone, Action onFail)
		{
			List<IBundleLoader> loaders = new List<IBundleLoader>();
			foreach (VersionBundle bundle in bundles)
			{
				BundleLoader loader;
				if (!_loaders.TryGetValue(bundle.id, out loader))
				{
					loader = _loaders[bundle.id] = new BundleLoader(bundle);
				}
				loaders.Add(loader);
			}
			Engine.Instance.StartCoroutine(_Load(loaders, onDone, onFail));
			return loaders;
		}

		private IEnumerator _Load(List<IBundleLoader> loaders, Action onDone, Action onFail)
		{
			bool failed = false;
			foreach (BundleLoader loader in loaders)
			{
				yield return Engine.Instance.StartCoroutine(loader.Load());
				failed |= !loader.isLoaded;
			}
			if (failed)
			{
				onFail();
			}
			else
			{
				onDone();
			}
		}
	}
}
