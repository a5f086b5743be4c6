using UnityEngine;

/// <summary>
/// 可循环类，物体SetActive时自动刷新操作
/// </summary>
public abstract class Repeater : MonoBehaviour
{
    /// <summary>
    /// OnEnable also fires before Start on the first activation; this flag stops _Init from running
    /// twice then.
    /// </summary>
    bool _isStarted = false;

    void Start()
    {
        _isStarted = true;
        _Init();
    }

    void OnEnable()
    {
        if (_isStarted)
        {
            _Init();
        }
    }

    protected virtual void _Init()
    { }

    protected virtual void _Dispose()
    { }

    void OnDisable()
    {
        _Dispose();
    }

    void OnDestroy()
    {
        // OnDisable runs before OnDestroy while the component is active and enabled, and has then
        // already called _Dispose, so it is not called again here.
        if (isActiveAndEnabled)
        {
            _Dispose();
        }
    }
}
