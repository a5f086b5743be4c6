using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Views by prefab name: a closed view is kept inactive and handed out again. UI goes under the UI
/// layer of Scene.
/// </summary>
public static class Pool
{
    static Dictionary<string, List<GameObject>> _free = new Dictionary<string, List<GameObject>>();
    static Dictionary<string, GameObject> _single = new Dictionary<string, GameObject>();

    public static GameObject GetUI(string prefabName)
    {
        return Get(prefabName, Scene.Instance.uiLayer2D.transform);
    }

    public static T GetUI<T>(string prefabName) where T : Component
    {
        return GetComponent<T>(GetUI(prefabName));
    }

    /// <summary>
    /// With isSingle the view is shown once at most: while the last one handed out is shown, it is
    /// handed out again.
    /// </summary>
    public static T GetUI<T>(string prefabName, bool isSingle) where T : Component
    {
        GameObject go;
        if (!isSingle || !_single.TryGetValue(prefabName, out go) || go == null || !go.activeSelf)
        {
            go = _single[prefabName] = GetUI(prefabName);
        }
        return GetComponent<T>(go);
    }

    /// <summary>
    /// A free object of the prefab, else a new one, made active under parent.
    /// </summary>
    public static GameObject Get(string prefabName, Transform parent)
    {
        List<GameObject> free = _Free(prefabName);
        // One that its owner turned on again is no longer free.
        free.RemoveAll(it => it == null || it.activeSelf);
        GameObject go;
        if (free.Count > 0)
        {
            go = free[free.Count - 1];
            free.RemoveAt(free.Count - 1);
        }
        else
        {
            go = Resourcer.GetGameObject(prefabName);
        }
        go.transform.SetParent(parent, false);
        go.SetActive(true);
        return go;
    }

    /// <summary>
    /// The object's T, added if it has none.
    /// </summary>
    public static T GetComponent<T>(GameObject go) where T : Component
    {
        T component = go.GetComponent<T>();
        if (component == null)
        {
            component = go.AddComponent<T>();
        }
        return component;
    }

    public static T GetComponent<T>(Component component) where T : Component
    {
        return GetComponent<T>(component.gameObject);
    }

    /// <summary>
    /// Closes a view; a window leaves the open lists first, and one that may not be pooled is
    /// destroyed.
    /// </summary>
    public static void Recycle(GameObject go)
    {
        Panel panel = go.GetComponent<Panel>();
        if (panel != null)
        {
            panel.PreRecycle();
        }
        go.SetActive(false);
        if (panel != null && !panel.canPool)
        {
            Object.Destroy(go);
        }
        else if (!_Free(go.name).Contains(go))
        {
            _Free(go.name).Add(go);
        }
    }

    static List<GameObject> _Free(string prefabName)
    {
        List<GameObject> free;
        if (!_free.TryGetValue(prefabName, out free))
        {
            free = _free[prefabName] = new List<GameObject>();
        }
        return free;
    }
}
