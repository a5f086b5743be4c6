using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The town HUD, at a fixed depth under the windows. A window opened over the town pushes a state
/// that hides parts of the HUD, with the depth it opened at, and pops it on close; the top state
/// rules.
/// </summary>
public class TownUIBase : Panel
{
    public enum State
    {
        Bar_Menu,
        Bar_Menu_DisableTask,
        Bar_DisableMenu,
    }

    public GameObject center;
    public GameObject goRight;
    public GameObject horn;
    public GameObject heroObject;

    protected List<State> _states = new List<State>();
    protected List<int> _depths = new List<int>();
    protected bool _bHornState;

    protected override bool _fixDepth
    {
        get { return true; }
    }

    /// <summary>
    /// The HUD's listeners go with it.
    /// </summary>
    protected override void OnDestroy()
    {
        _Dispose();
        base.OnDestroy();
    }

    public virtual void PushState(State state)
    {
        _depths.Add(AdjustPanelDepth());
        _states.Add(state);
        _UpdateState();
    }

    public void PopState(State state)
    {
        int index = _states.LastIndexOf(state);
        if (index >= 0)
        {
            _states.RemoveAt(index);
            _depths.RemoveAt(index);
        }
        _UpdateState();
    }

    /// <summary>
    /// The top state; Bar_Menu, the whole HUD, when none is pushed.
    /// </summary>
    public State GetCurrentState()
    {
        return _states.Count > 0 ? _states[_states.Count - 1] : State.Bar_Menu;
    }

    protected virtual void _UpdateState()
    {
    }
}
