/*
 * Base for effects attached to a hero. It finds the Hero on the same object and removes itself
 * when the hero dies or the current order ends, each controlled by a flag. It also manages one
 * persistent visual whose frame-instruction id is kept in _fxID. Subclasses call AddPersistentFX
 * once to show the visual and Occur to flash it, and teardown pushes its removal.
 */
using UnityEngine;

public class HeroEffect : MatchBehavior {
    private Hero _mHero;
    /// <summary>
    /// fx真实挂载的脚本的位置
    /// </summary>
    public EffectPos fxPos = EffectPos.Ground; 
    private int _fxID = -1; //哪条帧指令特效持续显示，因为特效的播放出处等只有HeroEffect知道，这里记录帧指令的索引
		protected bool _isDestroyWhenHeroDie = true;//该特效是否在英雄死后被destroy
		protected bool _isDestroyWhenOrderOver = true;//该特效是否在英雄检测技能命中后被destroy

    protected bool _isAliving = true;

    protected Hero mHero
    {
        get
        {
            if (_mHero == null)
            {
                // Looked up once and cached; while no Hero is found, every access repeats the
                // lookup.
                _mHero = GetComponent<Hero>();
            }
            return _mHero;
        }
    }

	protected DotaProxy _dotaProxy{
		get{
			
			// Fetched from the PureMVC facade on every access rather than cached.
			return PureMVC.Patterns.Facade.Instance.RetrieveProxy(DotaProxy.NAME) as DotaProxy;
		}
	}
    #region comp
    protected override void _Start()
    {
        mHero.die += mHero_die;
		_dotaProxy.onCurrentOrderOver += _dotaProxy_onCurrentOrderOver;
    }

	void _dotaProxy_onCurrentOrderOver ()
	{
		if (_isDestroyWhenOrderOver) {
			Destroy ( this);
		}
	}

	void mHero_die ()
	{
		if (_isDestroyWhenHeroDie) {
			Destroy (this);
		}
		
	}

    protected override void _Destroy()
    {
        _isAliving = false;
        mHero.die -= mHero_die;
		if(_dotaProxy!=null)	_dotaProxy.onCurrentOrderOver -= _dotaProxy_onCurrentOrderOver;
        if (_fxID > 0)
        {
				MatchManager.instance.PushFrameData(new FFXDie(_fxID));
        }
        base._Destroy();
    }
    #endregion

    protected void Occur()
    {
        if (_fxID > 0)
        {
				MatchManager.instance.PushFrameData(new FFXOccor(_fxID));
        }
    }
    //Main
    //'Main'
    protected void AddPersistentFX(string fx,Hero actor)
    {
        // A null or empty fx leaves _fxID at -1. Occur and teardown push instructions only for ids
        // above 0.
        if (string.IsNullOrEmpty(fx)) return;
        _fxID = mHero.AddHeroFX(fx, fxPos,actor, _isDestroyWhenOrderOver);
    }
    //Public
    //'Public'
    public bool isAliving
    {
        get
        {
            return _isAliving;
        }
    }

}
