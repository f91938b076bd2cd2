using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Scene 11, the boss rush (the scene after the ten locations that the menu's texts name), built
// on scene 1's camera, hero, canvas, catalogue and room, with the room's own contents (but its
// ground) and the level around it put away: the start, where BossRushScr's trigger takes the hero to the first boss; the
// eleven bosses, each in its arena far along (off until its turn; fought in boss-rush mode, each
// death's BRdead handing the hero on with BossRushScr.TRANS); the skies that change on the way;
// and the end room, where brEnd shows the run's time and the record over the black back.
public partial class Location
{
    public BossRushScr bossRush;

    // The bosses in the order that BossRushScr fights them.
    public static readonly Func<Location, float, bool, GameObject>[] BossRushOrder =
    {
        Enemies.Maneater, Enemies.Champ, Enemies.SwampMon, Enemies.StoneGuards, Enemies.Illusion, Enemies.Geldar,
        Enemies.IceMonster, Enemies.Crazy, Enemies.Artugis, Enemies.WildHunger, Enemies.MoriatRune
    };

    public static Location MakeBossRush()
    {
        Location l = Make();
        foreach (GameObject g in Runtime.Objects.Where(g => g.transform.parent == l.roomObjects.transform && g != l.ground
            || g.transform.parent == null && g.name == "Level").ToList())
            g.SetActive(false);

        var start = Build.Obj("BossRushStart", l.roomObjects, 0, 1);
        var scr = Build.Obj("BossRush", l.roomObjects, 10, 1);
        Build.Box(scr, 2, 6, true);
        var br = l.bossRush = Build.Add<BossRushScr>(scr);
        br.hero = l.hero;
        br.StartObj = start;
        br.blackBack = Build.Ui<Image>("BossRushBlackBack", l.canvas).gameObject;
        Build.Add<Animator>(br.blackBack);
        for (int i = 0; i < BossRushOrder.Length; i++)
        {
            GameObject arena = BossRushOrder[i](l, 1000 + 400 * i, true).transform.parent.gameObject;
            arena.SetActive(false);
            typeof(BossRushScr).GetField("boss_" + (i + 1)).SetValue(br, arena);
        }
        br.sky_1_5 = Build.Ui<Image>("Sky1", l.canvas).gameObject;
        foreach (int n in new[] { 2, 3, 4, 10, 11 })
            typeof(BossRushScr).GetField("sky_" + n).SetValue(br, Build.Ui<Image>("Sky" + n, l.canvas, false).gameObject);
        br.color_7 = new Color(0.2f, 0.3f, 0.5f, 1);
        br.color_8 = new Color(0.3f, 0.1f, 0.1f, 1);
        br.defoultColor = Color.white;
        br.consumables = l.items.Take(10).ToArray();

        br.EndObj = Build.Obj("BossRushEndRoom", l.roomObjects, 6000, 1);
        var floor = Build.Obj("BossRushEndFloor", br.EndObj, 6000, -1);
        floor.tag = "Ground";
        Build.Box(floor, 60, 2);
        Build.Add<LinkToObjects>(br.EndObj).Obj_1 = Build.Obj("BossRushEndSpot", br.EndObj, 5990, 1);
        var panel = Build.Ui<Image>("BossRushEnd", l.canvas, false).gameObject;
        br.timeText = Build.Text("BossRushTime", panel);
        br.recordText = Build.Text("BossRushRecord", panel);
        Build.Button("BossRushMenu", panel, () => l.canv.loadScen(Scenes.Menu));
        var endTrigger = Build.Obj("BossRushEndTrigger", br.EndObj, 6005, 1);
        Build.Box(endTrigger, 2, 6, true);
        var end = Build.Add<brEnd>(endTrigger);
        end.EndObj = panel;
        end.blackBack = br.blackBack;
        br.EndObj.SetActive(false);
        return l;
    }
}
