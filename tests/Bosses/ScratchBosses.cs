using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class ScratchBosses
{
    readonly ITestOutputHelper o;
    public ScratchBosses(ITestOutputHelper o) { this.o = o; }

    [Fact]
    public void Probe()
    {
        var f = new Fight(Enemies.Illusion);
        var i = f.Cont<IllusionCont>();
        f.Talk();
        Program.Wait(1.1f);
        EnemyKit.Arm(f.l, Equipment.weapType.Sword);
        var stg = typeof(IllusionCont).GetField("stg", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        for (int k = 0; k < 10; k++)
        {
            float d = EnemyKit.Strike(f.l, f.boss);
            o.WriteLine("hit " + d + " stg " + stg.GetValue(i) + " cast " + i.cast + " dmg " + f.Anim("DmgTaken") + " castOn " + i.castObj.GetComponent<Animator>().GetBool("On") + " boss " + f.boss.transform.position + " hero " + f.l.hero.transform.position + " hp " + f.stats.health + " herohp " + f.l.stats.health);
        }
        foreach (var x in Runtime.errors.Select(x => x.GetType().Name + " " + x.Message + " @ " + (x.StackTrace ?? "").Split('\n')[0]).Distinct()) o.WriteLine("ERR " + x);
    }
}
