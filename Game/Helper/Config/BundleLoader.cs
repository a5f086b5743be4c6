using System.Collections;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

namespace Helper.Config
{
	/// <summary>
	/// One asset bundle: downloaded from the CDN into the cache unless the cache holds its version,
	/// then opened.
	/// </summary>
	public class BundleLoader : IBundleLoader
	{
		public readonly string id;
		private readonly VersionBundle _versionBundle;
		private AssetBundle _bundle;
		private Task _download;
		private long _received;
		private bool _isLoadEnd;

		public BundleLoader(VersionBundle versionBundle)
		{
			id = versionBundle.id;
			_versionBundle = versionBundle;
		}

		public VersionBundle versionBundle
		{
			get { return _versionBundle; }
		}

		public bool isLoadEnd
		{
			get { return _isLoadEnd; }
		}

		/// <summary>
		/// The share downloaded, by the bundle's listed size.
		/// </summary>
		public float GetProgress()
		{
			return _isLoadEnd ? 1 : _versionBundle.size > 0 ? Mathf.Min(1f, (float)_received / _versionBundle.size) : 0;
		}

		public bool isLoaded
		{
			get { return _bundle != null; }
		}

		/// <summary>
		/// Runs until the bundle is open or has failed; a second caller waits for the same download.
		/// </summary>
		public IEnumerator Load()
		{
			if (_download == null)
			{
				_isLoadEnd = false;
				_received = 0;
				_download = _versionBundle.isCached ? Task.CompletedTask : _Download();
			}
			Task download = _download;
			while (!download.IsCompleted)
			{
				yield return null;
			}
			if (_bundle == null && download.IsCompletedSuccessfully)
			{
				_bundle = AssetBundle.LoadFromFile(Path.Combine(VersionManager.cachePath, id));
			}
			if (_bundle != null && !_versionBundle.isCached)
			{
				_versionBundle.isCached = true;
				Engine.Instance.versionManager.SaveCached();
			}
			if (_bundle == null)
			{
				_download = null;
			}
			_isLoadEnd = true;
		}

		private async Task _Download()
		{
			Directory.CreateDirectory(VersionManager.cachePath);
			using (HttpResponseMessage response = await HttpHelper.client.GetAsync(GameConfig.CDN_URL + id, HttpCompletionOption.ResponseHeadersRead))
			{
				response.EnsureSuccessStatusCode();
				using (Stream from = await response.Content.ReadAsStreamAsync())
				using (FileStream to = File.Create(Path.Combine(VersionManager.cachePath, id)))
				{
					byte[] buffer = new byte[4096];
					int read;
					while ((read = await from.ReadAsync(buffer, 0, buffer.Length)) > 0)
					{
						await to.WriteAsync(buffer, 0, read);
						_received += read;
					}
				}
			}
		}

		public object GetAsset(string name, System.Type type)
		{
			return _bundle.LoadAsset(name, type);
		}
	}
}
