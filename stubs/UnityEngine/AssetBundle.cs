// Stand-in for Unity's AssetBundle: a zip of files in the Resources form, read as Resources reads
// its folder.
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    /// <summary>
    /// Reads a zip, not Unity's bundle format. Unload ignores its flag and only closes the zip,
    /// where Unity with true also destroys loaded assets.
    /// </summary>
    public class AssetBundle : Object
    {
        private ZipArchive _zip;

        /// <summary>Null when the file is missing or not a bundle.</summary>
        public static AssetBundle LoadFromFile(string path)
        {
            try
            {
                return new AssetBundle { _zip = ZipFile.OpenRead(path), name = Path.GetFileName(path) };
            }
            catch (System.Exception e) when (e is IOException || e is InvalidDataException)
            {
                return null;
            }
        }

        public Object LoadAsset(string name, System.Type type)
        {
            Object asset = Resources.Read(ext => _Read(name, ext), type);
            if (asset != null)
            {
                asset.name = name;
            }
            return asset;
        }

        private string _Read(string name, string ext)
        {
            foreach (ZipArchiveEntry entry in _zip.Entries)
            {
                if (ext == ".*" ? Path.GetFileNameWithoutExtension(entry.FullName) == name : entry.FullName == name + ext)
                {
                    using (StreamReader reader = new StreamReader(entry.Open()))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
            return null;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            _zip.Dispose();
        }
    }
}
