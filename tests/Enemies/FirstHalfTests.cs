using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The enemy kinds Archer to Giant (and the ghoul of scene 1): each aggroes, attacks and hurts
// the hero, takes its weapon, dies for exp and a kill, and stays dead after a save.
public class FirstHalfTests
{
    static readonly Dictionary<string, Func<Location, float, float, GameObject>> Kinds = new Dictionary<string, Func<Location, float, float, GameObject>>
    {
        ["Archer"] = (l, x, y) => Enemies.Archer(l, x, y),
        ["Arachnid"] = (l, x, y) => Enemies.Arachnid(l, x, y),
        ["Berserk"] = (l, x, y) => Enemies.Berserk(l, x, y),
        ["Citizen"] = (l, x, y) => Enemies.Citizen(l, x, y),
        ["Dissected"] = (l, x, y) => Enemies.Dissected(l, x, y),
        ["EliteExec"] = (l, x, y) => Enemies.EliteExec(l, x, y),
        ["EliteMage"] = (l, x, y) => Enemies.EliteMage(l, x, y),
        ["EliteWar"] = (l, x, y) => Enemies.EliteWar(l, x, y),
        ["Exper"] = (l, x, y) => Enemies.Exper(l, x, y),
        ["Fencer"] = (l, x, y) => Enemies.Fencer(l, x, y),
        ["FireGolem"] = (l, x, y) => Enemies.FireGolem(l, x, y),
        ["FireMage"] = (l, x, y) => Enemies.FireMage(l, x, y),
        ["Frostbitten"] = (l, x, y) => Enemies.Frostbitten(l, x, y),
        ["Giant"] = (l, x, y) => Enemies.Giant(l, x, y),
    };

    // The kind in scene 1, alone (the scene's ghoul sent away).
    static GameObject Place(Location l, string kind)
    {
        if (kind == "Ghoul") return l.ghoul;
        l.ghoul.SetActive(false);
        return EnemyKit.Place(l, Kinds[kind]);
    }

    [Theory]
    [InlineData("Ghoul")]
    [InlineData("Archer")]
    [InlineData("Arachnid")]
    [InlineData("Berserk")]
    [InlineData("Citizen")]
    [InlineData("Dissected")]
    [InlineData("EliteExec")]
    [InlineData("EliteMage")]
    [InlineData("EliteWar")]
    [InlineData("Exper")]
    [InlineData("Fencer")]
    [InlineData("FireGolem")]
    [InlineData("FireMage")]
    [InlineData("Frostbitten")]
    [InlineData("Giant")]
    public void Fight(string kind)
    {
        Location l = EnemyKit.Scene();
        GameObject e = Place(l, kind);
        EnemyStats es = EnemyKit.Stats(e);
        l.stats.maxExp = 10000;

        Assert.True(EnemyKit.WalkIn(l, e), kind + " aggroes");
        float health = l.stats.health;
        Assert.True(EnemyKit.Until(() => l.stats.health < health, 15), kind + " hurts the hero");

        EnemyKit.Arm(l, Equipment.weapType.Sword);
        Assert.True(EnemyKit.Strike(l, e) > 0, kind + " takes the sword");

        EnemyKit.Kill(l, e);
        Assert.Equal(1, l.stats.kills);
        Assert.True(es.giveExp == l.stats.exp, kind + " gives " + es.giveExp + " exp, hero has " + l.stats.exp);
        Assert.True(es.bestiaryButton.interactable);

        l = EnemyKit.SaveAndReload(l);
        e = Place(l, kind);
        Program.Run(2);
        Assert.False(e.activeSelf, kind + " stays dead");
        EnemyKit.Stats(e).enemyLoad();
        Assert.True(EnemyKit.Stats(e).bestiaryButton.interactable);
        Assert.Empty(Runtime.errors);
    }
}
