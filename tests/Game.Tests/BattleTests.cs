using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BattleTests : GameFixture
{
    private static HeroDynamicData H(int tplID, string action, string layout, int health = 100, int attack = 10)
    {
        return new HeroDynamicData { tplID = tplID, action = action, layout = layout, health = health, attack = attack };
    }

    [Fact]
    public void Smoke()
    {
        Match match = MatchManager.instance.StartMatch(
            new List<HeroDynamicData> { H(1, "ShootBall", "interval=50;projectile=ball;flySpeed=1000;fxDelay=10", 100, 30) },
            new List<HeroDynamicData> { H(2, "ShootBall", "interval=100;projectile=ball;flySpeed=1000", 100, 10) });
        for (int i = 0; i < 600 && match.winner < 0; i++) { Frames(1); }
        foreach (Hero h in Hero.allHeros) System.Console.WriteLine(h.name + " " + h.health + " " + h.state);
        System.Console.WriteLine(MatchManager.instance.frameData.Count + " frames " + Time.frameCount);
        Assert.Equal(0, match.winner);
    }
}
