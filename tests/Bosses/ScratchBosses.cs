using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class ScratchBosses
{
    readonly ITestOutputHelper o;
    public ScratchBosses(ITestOutputHelper o) { this.o = o; }

    void T(string what, int n = 100)
    {
        var sw = System.Diagnostics.Stopwatch.StartNew();
        Program.Run(n);
        o.WriteLine(what + " " + sw.ElapsedMilliseconds * 1.0 / n + " ms/frame");
    }

    [Fact]
    public void Probe()
    {
        Game.Fresh();
        Game.Load(Scenes.BossRush);
        T("br");
        Time.timeScale = 0;
        T("br no physics");
        Time.timeScale = 1;
        foreach (var g in Runtime.Objects.Where(g => g.GetComponent<Collider2D>() != null && g.activeInHierarchy && g.GetComponent<HeroStats>() == null && g.tag != "Ground")) g.SetActive(false);
        T("br no colliders");
        o.WriteLine("colliders live " + Runtime.Objects.Count(g => g.activeInHierarchy && g.GetComponent<Collider2D>() != null));
        Game.Load(Scenes.FirstLocation);
        T("loc");
        o.WriteLine("colliders live " + Runtime.Objects.Count(g => g.activeInHierarchy && g.GetComponent<Collider2D>() != null));
    }
}
