using System;
using System.IO;
using System.Net.Http;
using JsonFx.Json;

namespace Helper.Config
{
	/// <summary>
	/// The asset bundles this version of the game should load: the CDN's version list, each bundle
	/// marked cached when the cached list has its version. Offline, the cached list stands.
	/// </summary>
	public class VersionManager
	{
		public const string VERSION_FILE = "version.json";

		public VersionBundle[] shouldLoadBundles = new VersionBundle[0];

		/// <summary>
		/// The cache folder of the bundles and their list.
		/// </summary>
		public static string cachePath
		{
			get { return Path.Combine(GameConfig.CACHE_ASSETS_PATH, "Bundles"); }
		}

		public void Check()
		{
			string file = Path.Combine(cachePath, VERSION_FILE);
			VersionBundle[] cached = File.Exists(file) ? JsonReader.Deserialize<VersionBundle[]>(File.ReadAllText(file)) : new VersionBundle[0];
			try
			{
				shouldLoadBundles = JsonReader.Deserialize<VersionBundle[]>(HttpHelper.client.GetStringAsync(GameConfig.CDN_URL + VERSION_FILE).GetAwaiter().GetResult());
			}
			catch (HttpRequestException)
			{
				shouldLoadBundles = cached;
			}
			foreach (VersionBundle bundle in shouldLoadBundles)
			{
				bundle.isCached = Array.Exists(cached, it => it.id == bundle.id && it.version == bundle.version) && File.Exists(Path.Combine(cachePath, bundle.id));
			}
		}

		/// <summary>
		/// Writes the list of the cached bundles.
		/// </summary>
		public void SaveCached()
		{
			File.WriteAllText(Path.Combine(cachePath, VERSION_FILE), JsonWriter.Serialize(Array.FindAll(shouldLoadBundles, it => it.isCached)));
		}
	}
}
