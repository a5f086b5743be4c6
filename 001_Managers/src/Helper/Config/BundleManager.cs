using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Helper.Config
{
	/// <summary>
	/// The loaded asset bundles, by id. Loads opens the asked bundles from the cache over the next
	/// frame, then calls back.
	/// </summary>
	public class BundleManager
	{
		private Dictionary<string, BundleLoader> _loaded = new Dictionary<string, BundleLoader>();

		/// <summary>
		/// The loaded bundle of that id, or null.
		/// </summary>
		public BundleLoader Get(string bundleId)
		{
			BundleLoader loader;
			return _loaded.TryGetValue(bundleId, out loader) ? loader : null;
		}

		/// <summary>
		/// The asset of that name from the first loaded bundle that holds it.
		/// </summary>
		public T GetAsset<T>(string name)
		{
			foreach (BundleLoader loader in _loaded.Values)
			{
				object asset = loader.GetAsset(name, typeof(T));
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
				loaders.Add(Get(bundle.id) ?? new BundleLoader(bundle));
			}
			Engine.Instance.StartCoroutine(_Load(loaders, onDone, onFail));
			return loaders;
		}

		private IEnumerator _Load(List<IBundleLoader> loaders, Action onDone, Action onFail)
		{
			yield return null;
			bool failed = false;
			foreach (BundleLoader loader in loaders)
			{
				if (loader.isLoaded || loader.Load())
				{
					_loaded[loader.id] = loader;
				}
				else
				{
					failed = true;
				}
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
