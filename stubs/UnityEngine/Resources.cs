// Stand-in for Unity's Resources: assets are files under the Resources folder beside the program.
// "path.txt" is a TextAsset; "path.json" is a ScriptableObject of the asked type (its public fields)
// or a prefab (see Prefab); any other file at the path is blank art of the asked type.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class Resources
    {
        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");
        private static readonly Dictionary<string, Object> _loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        /// <summary>Null when no file fits the path and type. An asset is read once and then shared.</summary>
        public static Object Load(string path, Type type)
        {
            string file = Path.Combine(root, path);
            string key = type.FullName + ":" + file;
            Object asset;
            if (_loaded.TryGetValue(key, out asset))
            {
                return asset;
            }
            asset = Read(ext => _ReadFile(file, ext), type);
            if (asset != null)
            {
                asset.name = Path.GetFileName(path);
                _loaded[key] = asset;
            }
            return asset;
        }

        /// <summary>
        /// An asset of the type from the files of one path: read(".txt") gives the text of
        /// "path.txt", or null where there is none; read(".*") tells whether any file is there.
        /// </summary>
        internal static Object Read(Func<string, string> read, Type type)
        {
            string text = type.IsAssignableFrom(typeof(TextAsset)) ? read(".txt") : null;
            if (text != null)
            {
                return new TextAsset(text);
            }
            string json = read(".json");
            if (json == null)
            {
                if ((typeof(Texture).IsAssignableFrom(type) || typeof(AudioClip).IsAssignableFrom(type)) && read(".*") != null)
                {
                    return (Object)Activator.CreateInstance(type == typeof(Texture) ? typeof(Texture2D) : type);
                }
                return null;
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                ScriptableObject so = ScriptableObject.CreateInstance(type);
                JsonConvert.PopulateObject(json, so);
                return so;
            }
            if (type.IsAssignableFrom(typeof(GameObject)))
            {
                return Prefab.Read(json);
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                return Prefab.Read(json).GetComponent(type);
            }
            return null;
        }

        private static string _ReadFile(string file, string ext)
        {
            if (ext == ".*")
            {
                string dir = Path.GetDirectoryName(file);
                return Directory.Exists(dir) && Directory.GetFiles(dir, Path.GetFileName(file) + ".*").Length > 0 ? "" : null;
            }
            return File.Exists(file + ext) ? File.ReadAllText(file + ext) : null;
        }

        public static void UnloadUnusedAssets()
        {
        }
    }
}
