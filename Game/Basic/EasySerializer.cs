using System.IO;
using JsonFx.Json;

namespace Basic
{
	/// <summary>
	/// Arrays of records in files named by the table: the version tag on the first line, then the
	/// array as JSON.
	/// </summary>
	public static class EasySerializer
	{
		public static void SerializeObjectToFile(object obj, string name, string version)
		{
			Directory.CreateDirectory(GameConfig.CACHE_ASSETS_PATH);
			File.WriteAllText(Path.Combine(GameConfig.CACHE_ASSETS_PATH, name), version + "\n" + JsonWriter.Serialize(obj));
		}

		public static T[] DeserializeObjectFromFile<T>(string name, string version, out bool isMatch)
		{
			return DeserializeObjectFromFile<T>(GameConfig.CACHE_ASSETS_PATH, name, version, out isMatch);
		}

		/// <summary>
		/// Null when there is no file. The stored array is given even when its version differs;
		/// isMatch tells whether it matched.
		/// </summary>
		public static T[] DeserializeObjectFromFile<T>(string dir, string name, string version, out bool isMatch)
		{
			string file = Path.Combine(dir, name);
			isMatch = false;
			if (!File.Exists(file))
			{
				return null;
			}
			string[] parts = File.ReadAllText(file).Split(new char[] { '\n' }, 2);
			isMatch = parts[0] == version;
			return JsonReader.Deserialize<T[]>(parts[1]);
		}
	}
}
