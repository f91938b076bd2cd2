using System;
using System.Linq;
using System.Reflection;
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
        var f = new Fight(Enemies.Champ);
        var c = f.Cont<ChampCont>();
        var bf = BindingFlags.NonPublic | BindingFlags.Instance;
        string[] names = { "attack_1", "attack_2", "attack_3", "attack_4", "attack_5", "flips", "roll", "jump", "stun", "inStage_2", "stage_2" };
        Func<string> st = () => "cd " + c.cooldown + " start " + c.start + " " + string.Join(" ", names.Where(n => (bool)typeof(ChampCont).GetField(n, bf).GetValue(c))) + " hp " + f.stats.health + " pos " + f.boss.transform.position.x + " hero " + f.l.hero.transform.position.x;
        f.Agr();
        for (int i = 0; i < 5; i++) { Program.Wait(0.5f); o.WriteLine(" " + st()); }
        f.stats.health = f.stats.maxHealth / 2;
        for (int i = 0; i < 12; i++) { Program.Wait(0.5f); o.WriteLine(" " + st()); }
        foreach (var x in Runtime.errors.Select(x => x.GetType().Name + " " + x.Message + " @ " + (x.StackTrace ?? "").Split('\n')[0]).Distinct()) o.WriteLine("ERR " + x);
    }
}
