using System.Collections.Generic;
using JsonFx.Json;
using UnityEngine;
using Xunit;

public class BattleTests : GameFixture
{
    private DotaMatch _match;
    private Hero _mine { get { return Hero.allHeros[0]; } }
    private Hero _opp { get { return Hero.allHeros[1]; } }

    /// <summary>The effects are the JSON of HeroDynamicData.effects.</summary>
    private static HeroDynamicData _Data(int tplID, string action, string layout, int health, int attack, string effects = "[]")
    {
        return new HeroDynamicData { tplID = tplID, action = action, layout = layout, health = health, attack = attack, effects = JsonReader.Deserialize<List<Dictionary<string, object>>>(effects) };
    }

    /// <summary>My hero acts every 0.1 s with the action; the opponents never act and have 1000 health.</summary>
    private void _Start(string action, string layout, int opponents = 1, string mine = "[]", string opp = "[]")
    {
        List<HeroDynamicData> opps = new List<HeroDynamicData>();
        for (int i = 0; i < opponents; i++)
        {
            opps.Add(_Data(2 + i, "ShootBall", "interval=100000;projectile=ball;flySpeed=1000", 1000, 0, opp));
        }
        _match = MatchManager.instance.StartMatch(new List<HeroDynamicData> { _Data(1, action, "interval=10;" + layout, 100, 10, mine) }, opps);
    }

    [Fact]
    public void AMatchRunsUntilOneSideIsDead()
    {
        _match = MatchManager.instance.StartMatch(
            new List<HeroDynamicData> { _Data(1, "ShootBall", "interval=50;projectile=ball;flySpeed=1000", 100, 30, """[{"type": "NoSuchEffect"}, {"type": "InvincibleArmor"}]""") },
            new List<HeroDynamicData> { _Data(2, "ShootBall", "interval=50;projectile=ball;flySpeed=1000", 100, 10) });
        InvincibleArmor effect = _mine.GetComponent<InvincibleArmor>();
        Frames(300);
        Assert.Equal(0, _match.winner);
        Assert.Equal(HeroState.Die, _opp.state);
        Assert.True(_mine.health > 0 && _mine.health < 100);
        // The end of the order takes the effects away.
        Assert.False(effect.isAliving);
    }

    [Theory]
    [InlineData("Qigong", "maxJuqiTime=100;flySpeed=1000;projectile=ball", 10)]
    [InlineData("Rush", "speed=100;separationDistance=100;accelerateLifeTime=100;accelerateVaule=50", 10)]
    [InlineData("RushAndHit", "_fxDelay=10;_speed=100;_distance=100;_hitDistance=100;_rushTarget=5,0,0", 10)]
    [InlineData("ShootBall", "projectile=ball;flySpeed=1000;fxOffset=1,1,0", 10)]
    [InlineData("ShootBallExt", "projectile=ball;flySpeed=1000;magnify=300", 30)]
    [InlineData("MoveAOE", "distance=400;moveSpeed=800;hitRadius=150;hitInterval=100", 10)]
    [InlineData("RepelAction", "distance=1,1,0;moveTime=20;waitTime=10", 10)]
    public void ActionsReachTheirTargetsAndHit(string action, string layout, int firstHit)
    {
        _Start(action, layout);
        int frames = 0;
        while (_opp.health == 1000 && frames++ < 150) { Frames(1); }
        Assert.Equal(1000 - firstHit, _opp.health);
    }

    [Fact]
    public void RushAndHitHitsATargetOncePerDash()
    {
        _Start("RushAndHit", "interval=100000;_fxDelay=10;_speed=100;_distance=100;_hitDistance=100;_rushTarget=8,0,0");
        _mine.StartCoroutine(_mine.mAction.CoroutineDo());
        Frames(60);
        Assert.Equal(990, _opp.health);
        // A hero that dies during its dash stays dead.
        _mine.matchObject.position = Vector3.zero;
        _mine.StartCoroutine(_mine.mAction.CoroutineDo());
        Frames(10);
        _mine.health = 0;
        Frames(60);
        Assert.Equal(HeroState.Die, _mine.state);
    }

    [Fact]
    public void RushPullsItsTargetUnlessImmuneToMoving()
    {
        _Start("Rush", "speed=100;separationDistance=50;interval=100000");
        _opp.matchObject.position = new Vector3(4, 0, 0);
        _mine.StartCoroutine(_mine.mAction.CoroutineDo());
        Frames(60);
        Assert.Equal(1f, _opp.position.x - _mine.position.x, 3);
        Assert.Equal(990, _opp.health);
        _opp.AddEffect<ImunityArmor>().extImunity = new[] { (int)ImunityTypeExt.MoveInfluence };
        Vector3 position = _opp.position;
        _mine.matchObject.position = new Vector3(-2, 0, 0);
        _mine.StartCoroutine(_mine.mAction.CoroutineDo());
        Frames(60);
        Assert.Equal(position, _opp.position);
    }

    [Fact]
    public void AHitRunsThroughTheHerosArmors()
    {
        _Start("ShootBall", "interval=100000");
        Hero hero = _opp;
        System.Func<int, bool, int> hit = (damage, isMagic) => { int delta = hero.Armor(damage, _mine, isMagic); hero.health += delta; return delta; };
        RateArmor rate = hero.AddEffect<RateArmor>();
        rate.rate = 0.5f;
        Assert.Equal(-5, hit(10, false));
        Assert.Equal(-10, hero.Armor(10, null, false));
        MatchBehavior.Destroy(rate);
        InvincibleArmor invincible = hero.AddEffect<InvincibleArmor>();
        Assert.Equal(0, hit(10, true));
        Assert.Equal(-10, hit(10, false));
        MatchBehavior.Destroy(invincible);
        // Leech heals what it absorbs; once broken, the rest goes through.
        LeechHurtArmor leech = hero.AddEffect<LeechHurtArmor>();
        leech.armor = 20;
        hero.health = 500;
        hit(15, false);
        Assert.Equal(515, hero.health);
        hit(15, false);
        Assert.Equal(515 + 5 - 10, hero.health);
        Assert.False(leech.isAliving);
        // The explosion on break hurts the enemies in reach.
        ExplosionArmor explosion = hero.AddEffect<ExplosionArmor>();
        explosion.armor = 10;
        explosion.hurt = -7;
        explosion.distance = 5;
        Assert.Equal(-5, hit(15, false));
        Assert.Equal(93, _mine.health);
        // A dodged hit reaches the armors as 0 and gives energy.
        DodgeAddProperty dodge = hero.AddEffect<DodgeAddProperty>();
        dodge.addAmount = 30;
        dodge.propertyType = HeroProperty.EnergyCruiseGain;
        hero.dynamicData.dodge = 10000;
        _match.PushEffects(_mine.mAction, new List<Hero> { hero }, 100, 1);
        Assert.Equal(30, hero.energy);
        Assert.Equal(505, hero.health);
        // The normal shield absorbs from its pool, drawn on its bar, until a bigger hit spends it;
        // its time over, the bar goes back to the pool.
        NormalArmor normal = hero.AddEffect<NormalArmor>();
        normal.isMagic = false;
        normal.physicArmor = 30;
        normal.lifeTime = 1;
        Frames(1);
        Assert.Equal(0, hit(10, false));
        Frames(1);
        Assert.Equal(66, normal.armorBar.phyBar.width);
        Assert.Equal(-5, hit(25, false));
        Assert.Equal(-10, hit(10, false));
        NormalArmor magic = hero.AddEffect<NormalArmor>();
        magic.magicArmor = 30;
        Assert.Equal(-5, hit(35, true));
        Assert.Equal(-10, hit(10, true));
        MatchBehavior.Destroy(magic);
        ArmorBar bar = normal.armorBar;
        Frames(35);
        Assert.False(bar.gameObject.activeSelf || normal.isAliving);
        // The on-die shield holds health at 1 and takes the rest into its pool.
        OnDieArmor onDie = hero.AddEffect<OnDieArmor>();
        onDie.isMagic = false;
        onDie.physicArmor = 100;
        hero.health = 10;
        hit(50, false);
        Assert.Equal(1, hero.health);
        Assert.Equal(59, onDie.physicArmor);
        hero.health = 505;
        // Immune heroes take no hit of that kind.
        hero.AddEffect<ImunityArmor>().isPhy = true;
        hero.dynamicData.dodge = 0;
        _match.PushEffects(_mine.mAction, new List<Hero> { hero }, 100, 1);
        Assert.Equal(505, hero.health);
    }

    [Fact]
    public void ArmorsOfOneActorMergeOrReplaceAndOthersStack()
    {
        _Start("ShootBall", "interval=100000");
        Hero hero = _opp;
        LeechHurtArmor leech = hero.AddEffect<LeechHurtArmor>();
        leech.actor = _mine;
        leech.armor = 10;
        DodgeAddProperty dodge = hero.AddEffect<DodgeAddProperty>();
        dodge.actor = _mine;
        dodge.addAmount = 30;
        RateArmor rate = hero.AddEffect<RateArmor>();
        rate.actor = _mine;
        rate.rate = 0.5f;
        NormalArmor normal = hero.AddEffect<NormalArmor>();
        normal.actor = _mine;
        normal.physicArmor = 30;
        Frames(1);
        LeechHurtArmor leechAgain = hero.AddEffect<LeechHurtArmor>();
        leechAgain.actor = _mine;
        leechAgain.armor = 5;
        hero.AddEffect<LeechHurtArmor>().actor = hero;
        DodgeAddProperty dodgeAgain = hero.AddEffect<DodgeAddProperty>();
        dodgeAgain.actor = _mine;
        dodgeAgain.addAmount = 20;
        DodgeAddProperty dodgeOther = hero.AddEffect<DodgeAddProperty>();
        dodgeOther.actor = _mine;
        dodgeOther.propertyType = HeroProperty.EnergyCruiseGain;
        RateArmor rateAgain = hero.AddEffect<RateArmor>();
        rateAgain.actor = _mine;
        rateAgain.rate = 0.5f;
        rateAgain.lifeTime = 1;
        RateArmor rateOther = hero.AddEffect<RateArmor>();
        rateOther.actor = hero;
        NormalArmor normalAgain = hero.AddEffect<NormalArmor>();
        normalAgain.actor = _mine;
        normalAgain.physicArmor = 20;
        Frames(1);
        Assert.Equal(15, leech.armor);
        Assert.Equal(2, hero.GetComponents<LeechHurtArmor>().Count);
        Assert.Equal(50, dodge.addAmount);
        Assert.Equal(2, hero.GetComponents<DodgeAddProperty>().Count);
        // Mine is replaced, the other actor's stays beside it.
        Assert.True(rateOther.isAliving && !rate.isAliving);
        // The new shield takes over the old one's bar; no second bar.
        Assert.Null(normalAgain.armorBar);
        Assert.Equal(20, normal.physicArmor);
        Frames(35);
        Assert.False(rateAgain.isAliving);
    }

    [Fact]
    public void StatesHoldTheHeroForTheirTimeOnePerActor()
    {
        _Start("ShootBall", "projectile=ball;flySpeed=1000;canBeSilended=true");
        Hero hero = _mine;
        Stunned stun = hero.AddEffect<Stunned>();
        stun.actor = _opp;
        stun.hideHero = true;
        Frames(1);
        Assert.Equal(HeroState.Idle, hero.state);
        Assert.False(hero.isAnimationActive);
        Stunned again = hero.AddEffect<Stunned>();
        again.actor = _opp;
        again.hideHero = true;
        Frames(2);
        Assert.Single(hero.GetComponents<Stunned>());
        Frames(32);
        Assert.NotEqual(HeroState.Idle, hero.state);
        Assert.True(hero.isAnimationActive);

        Polymorphed polymorph = hero.AddEffect<Polymorphed>();
        polymorph.actor = _opp;
        polymorph.lifeTime = 0.5f;
        polymorph.polymorphedAnimation = "sheep";
        Frames(1);
        hero.SetState(HeroState.Cast);
        Assert.Equal(HeroState.Idle, hero.state);
        Assert.Equal("sheep", hero.skeleton);
        Frames(17);
        Assert.Null(hero.skeleton);
        Assert.NotEqual(HeroState.Idle, hero.state);

        hero.AddEffect<Silenced>().lifeTime = 1.5f;
        Frames(15);
        int health = _opp.health;
        Frames(25);
        Assert.Equal(health, _opp.health);
        Frames(40);
        Assert.True(_opp.health < health);

        Senescence senescence = _opp.AddEffect<Senescence>();
        senescence.color = Color.red;
        senescence.lifeTime = 1;
        Frames(1);
        Assert.Equal(Color.red, _opp.color);
        Assert.Equal(-20, _opp.Armor(10, hero, true));
        Assert.True(hero.GetComponent<HeroAction>() is ShootBall && !new ActionTarget(hero, 1).IsLegalTarget(_opp));
        Frames(35);
        Assert.Equal(Color.white, _opp.color);
        Assert.Equal(-10, _opp.Armor(10, hero, true));
        Assert.True(new ActionTarget(hero, 1).IsLegalTarget(_opp));
    }

    [Fact]
    public void OverTimeEffectsActEveryIntervalForTheirTime()
    {
        _Start("ShootBall", "interval=100000", opp: """[{"type": "OnFire", "color": {"r": 1, "a": 1}}, {"type": "OnFrozen", "damage": 5}, {"type": "OnCure", "cure": 3}, {"type": "RateArmor", "influentPhy": false}]""");
        Frames(1);
        Assert.Equal(1000 - 0 - 5 + 3, _opp.health);
        Assert.Equal(Color.red, _opp.color);
        Frames(40);
        Assert.Equal(1000 - 5 * 5 + 5 * 3, _opp.health);
        Assert.Equal(Color.white, _opp.color);
        Assert.Empty(_opp.GetComponents<DurationEffect>());
    }

    [Fact]
    public void TargetEffectsDecideWhoMayBeAttacked()
    {
        _Start("ShootBall", "projectile=ball;flySpeed=1000", 2);
        Hero summon = Hero.allHeros[2];
        Summoned summoned = summon.AddEffect<Summoned>();
        summoned.actor = _opp;
        summoned.isDefenseMode = true;
        _opp.AddEffect<Unreachable>();
        Frames(40);
        Assert.Equal(HeroState.Motion, summon.state);
        Assert.Equal(1000, _opp.health);
        Assert.Equal(1000, summon.health);
        MatchBehavior.Destroy(_opp.GetComponent<Unreachable>());
        LimitTimes limit = _opp.AddEffect<LimitTimes>();
        limit.tplID = 1;
        limit.maxCount = 2;
        Frames(120);
        Assert.Equal(980, _opp.health);
        MatchBehavior.Destroy(limit);
        _mine.AddEffect<CannotAction>();
        Frames(40);
        Assert.Equal(980, _opp.health);
        _opp.health = 0;
        Assert.Equal(HeroState.Die, summon.state);
    }

    [Fact]
    public void DeathRunsThePreDieActionThenResurrectionByChance()
    {
        _Start("ShootBall", "projectile=ball;flySpeed=1000;interval=100000", 1, """[{"type": "OnDieResurrect"}]""",
            """[{"type": "OnPreDieDoAction", "action": "ShootBall"}, {"type": "OnDieResurrect", "probability": 10000, "health": 50, "delay": 50}]""");
        _opp.dynamicData.attack = 5;
        OnDieResurrect resurrect = _opp.GetComponent<OnDieResurrect>();
        Frames(1);
        _opp.health = 0;
        Assert.Equal(HeroState.Alive, _opp.state);
        Frames(40);
        Assert.Equal(95, _mine.health);
        Assert.Equal(HeroState.Die, _opp.state);
        Frames(50);
        Assert.Equal(HeroState.Alive, _opp.state);
        Assert.Equal(50, _opp.health);
        Assert.False(resurrect.isAliving);
        Assert.Equal(-1, _match.winner);
        // No luck: my hero stays dead, and its side loses.
        _mine.health = 0;
        Frames(90);
        Assert.Equal(HeroState.Die, _mine.state);
        Assert.Equal(1, _match.winner);
    }

    [Fact]
    public void ActionWatchKillsItsHeroAfterMaxCountUses()
    {
        _Start("ShootBall", "projectile=ball;flySpeed=1000", mine: """[{"type": "ActionWatch", "maxCount": 2}]""");
        Frames(40);
        Assert.NotEqual(HeroState.Die, _mine.state);
        Frames(40);
        Assert.Equal(HeroState.Die, _mine.state);
        Assert.Equal(980, _opp.health);
    }
}
