/*
 * Loads typed assets by name, trying asset bundles from the engine's bundle manager first and
 * falling back to Resources paths. Audio and prefab-instantiation helpers are built on that
 * lookup. Bundles are skipped only in the editor when GameConfig.USE_RESOURCES is set.
 */
using UnityEngine;

public class Resourcer {
    //单例
    static Resourcer _instance = new Resourcer();

    public Resourcer() {
        if (_instance != null) {
            Log.Error("请使用instance获取Resourcer");
        }
    }

    public static Resourcer instance {
        get { return _instance; }
    }

    /// <summary>
    /// Lookup order for Get&lt;AudioClip&gt;("AUDIO", "hit"): bundle "AUDIO", else bundle
    /// "AUDIO_hit", then Resources "AUDIO/hit", then each ResConfig.RESDIR entry joined directly to
    /// the name. The first non-null result wins, and null means nothing matched.
    /// </summary>
    public static T Get<T>(string resId, string name) {
        T res = default(T);

        if (!GameConfig.USE_RESOURCES || !Application.isEditor) { //编辑器打apb出来才使用Resources
            var bundle = Engine.Instance.bundleManager.Get(resId);
            if (bundle != null) {
                res = (T) (object) bundle.GetAsset(name, typeof (T));
            }
            else {
                bundle = Engine.Instance.bundleManager.Get(string.Concat(resId, "_", name));
                if (bundle != null) {
                    res = (T) (object) bundle.GetAsset(name, typeof (T));
                }
            }
        }
        if (res == null) {
            res = (T) (object) Resources.Load(string.Concat(resId, "/", name), typeof (T));

            if (res == null) {
                foreach (var dir in ResConfig.RESDIR) {
                    res = (T) (object) Resources.Load(string.Concat(dir, name), typeof (T));
                    if (res != null) {
                        break;
                    }
                }
            }
        }
        return res;
    }

    public static T Get<T>(string name) {
        T res = default(T);

        if (!GameConfig.USE_RESOURCES || !Application.isEditor) {
            res = Engine.Instance.bundleManager.GetAsset<T>(name);
        }
        if (res == null) {
            //向前兼容资源打包前的代码
            foreach (var dir in ResConfig.RESDIR) {
                res = (T) (object) Resources.Load(string.Concat(dir, name), typeof (T));
                if (res != null) {
                    break;
                }
            }
        }
        return res;
    }

    /// <summary>
    /// An index above zero selects a numbered variant, e.g. ("hit", 2) loads "hit_2"; zero or less
    /// uses the bare name.
    /// </summary>
    public static AudioClip GetAudio(string name, int index = 0) {
        if (index > 0) {
            return Get<AudioClip>("AUDIO", string.Concat(name, "_", index.ToString()));
        }
        return Get<AudioClip>("AUDIO", name);
    }


    public static GameObject GetGameObject(string name, string dirName = null) {
        GameObject go = null;
        GameObject prefab = null;

        if (dirName != null) {
            prefab = Get<GameObject>(dirName, name);
        }
        else {
            prefab = Get<GameObject>(name);
        }
        if (prefab != null) {
            // Returns a new instance, renamed to drop Unity's "(Clone)" suffix, or null when no
            // prefab was found.
            go = Object.Instantiate(prefab);
            go.name = name;
        }
        return go;
    }
}
