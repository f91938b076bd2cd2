using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class ScratchA
{
    readonly ITestOutputHelper o;
    public ScratchA(ITestOutputHelper o) { this.o = o; }

    [Theory]
    [InlineData("EliteWar")]
    [InlineData("EliteExec")]
    public void Probe(string kind)
    {
        Location l = EnemyKit.Scene();
        l.ghoul.SetActive(false);
        var build = (System.Func<Location, float, float, GameObject>)typeof(Enemies).GetMethod(kind).CreateDelegate(typeof(System.Func<Location, float, float, GameObject>));
        GameObject e = EnemyKit.Place(l, build);
        var es = EnemyKit.Stats(e);
        l.stats.maxExp = 10000;
        o.WriteLine("walk " + EnemyKit.WalkIn(l, e));
        float h = l.stats.health;
        o.WriteLine("hurt " + EnemyKit.Until(() => l.stats.health < h, 15) + " t=" + Time.time + " h " + l.stats.health);
        EnemyKit.Arm(l, Equipment.weapType.Sword);
        var c = l.controller;
        bool free = EnemyKit.Until(() => !c.attack && !c.cooldownAttackBool && !c.damageTaken && !c.damageTakenCD && !c.roll, 3);
        o.WriteLine("free " + free + " " + c.attack + c.cooldownAttackBool + c.damageTaken + c.damageTakenCD + c.roll + " hero " + l.hero.transform.position + " e " + e.transform.position);
        float before = es.health;
        EnemyKit.Face(l, e);
        Program.Press(KeyCode.G);
        for (int i = 0; i < 80; i++) { if (es.health == before) EnemyKit.Face(l, e); Program.Run(1); if (i % 4 == 0) o.WriteLine(i + " att " + c.attack + " anim " + c.attackAnim + " w " + l.weapon.activeSelf + " hero " + l.hero.transform.position + " e " + e.transform.position + " hp " + es.health + " dmgTaken " + c.damageTaken + " dmgCd " + es.dmgCd + " ghost " + es.ghost); }
        foreach (var x in Runtime.errors) o.WriteLine(x.ToString());
    }
}
