using System;
using System.Collections.Generic;

/// <summary>
/// Runs the modules: one main module at a time, and additional ones opened over it.
/// </summary>
public class ModuleManager
{
    private static ModuleManager _instance = new ModuleManager();
    public static ModuleManager instance
    {
        get { return _instance; }
    }

    private BaseModule _module;
    private List<BaseModule> _additionalModules = new List<BaseModule>();

    /// <summary>
    /// Ends the main module and runs a new one of the type.
    /// </summary>
    public void ChangeModule(Type moduleType)
    {
        if (_module != null)
        {
            _module.Dispose();
        }
        _module = _Run(moduleType);
    }

    public void AddAdditionalModule(Type moduleType)
    {
        _additionalModules.Add(_Run(moduleType));
    }

    public void RemoveAdditionalModule(Type moduleType)
    {
        BaseModule module = _additionalModules.Find(it => it.GetType() == moduleType);
        if (module != null)
        {
            _additionalModules.Remove(module);
            module.Dispose();
        }
    }

    private BaseModule _Run(Type moduleType)
    {
        BaseModule module = (BaseModule)Activator.CreateInstance(moduleType);
        Engine.Instance.StartCoroutine(module.Enter());
        return module;
    }
}
