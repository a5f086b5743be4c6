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
        // OnDisable has already called _Dispose when the component is disabled, so it is not
        // called again here.
        if (enabled)
        {
            _Dispose();
        }
    }
}
