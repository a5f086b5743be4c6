using System.Collections;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// A part of the game with its scene and mediators. Enter, run by ModuleManager, loads the scene,
/// waits prepareTime and then for as long as it is loading, and starts the module; Dispose ends it.
/// </summary>
public abstract class BaseModule
{
    protected IFacade facade = Facade.Instance;
    protected string _scene;

    /// <summary>
    /// A null scene is the game's scene.
    /// </summary>
    public BaseModule(string scene)
    {
        _scene = scene ?? ResConfig.SceneName.Game.ToString();
    }

    public virtual float prepareTime
    {
        get { return 0; }
    }

    public virtual bool isLoading
    {
        get { return false; }
    }

    public IEnumerator Enter()
    {
        _LoadLevel();
        yield return new WaitForSeconds(prepareTime);
        while (isLoading)
        {
            yield return null;
        }
        _Start();
    }

    public void Dispose()
    {
        _Dispose();
    }

    protected virtual void _LoadLevel()
    {
    }

    protected virtual void _Start()
    {
    }

    protected virtual void _Dispose()
    {
    }
}
