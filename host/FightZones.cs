using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The fight zones. FightZone: a lattice across the way on each side that shuts (its animator on,
// the ways on trans_1 and trans_2 off) when the hero comes in and aggroes its enemies, and opens
// once each of them is dead (their deaths tell it); saved at a save point, it stays open (off)
// after a load. FirstFightZone: the game's first fight, played by its script: the hero, come from
// the east, is turned back east, where a ghoul runs in and the lattice shuts behind it, a dialogue
// (its button gives the control back and sets the ghoul on), and once the ghoul is dead the
// lattice opens for a second ghoul and a toxic one that run in from the west; when they are dead
// the lattice opens for good. A closed lattice is solid. Beside them: a jump zone, the ghoul of a
// clip, the enemies that a boss's clip sets on.
public static partial class Enemies
{
    public static FightZone Zone(Location l, string name, float x, params GameObject[] enemies)
    {
        var z = Build.Obj(name, l.roomObjects, x, 1);
        Build.Box(z, 2, 8, true);
        Build.Add<Animator>(z).enabled = false;
        var zone = Build.Add<FightZone>(z);
        zone.hero = l.hero;
        zone.zoneName = name;
        for (int i = 0; i < enemies.Length; i++) Set(zone, "enemy_" + (i + 1), enemies[i]);
        zone.trans_1 = Build.Obj(name + "Way1", l.roomObjects, x - 10, 1);
        zone.trans_2 = Build.Obj(name + "Way2", l.roomObjects, x + 40, 1);
        zone.latticeCycle = new AudioClip(name + "Lattice");
        Lattice(z, null, x - 10, x + 50);
        return zone;
    }

    // The lattice's bars at the two sides of a fight, solid while its animator's clip has it
    // shut: while the bool `closed` is on, or with none (FightZone) while the animator is on
    // until "Open".
    static void Lattice(GameObject lattice, string closed, params float[] sides)
    {
        var clip = Build.Add<LatticeClip>(lattice);
        clip.animator = lattice.GetComponent<Animator>();
        clip.closed = closed;
        clip.bars = sides.Select(x => Build.Box(Build.Obj(lattice.name + "Bars", lattice, x, 10), 2, 24)).ToArray();
        foreach (Collider2D bars in clip.bars) bars.enabled = false;
    }

    public static FirstFightZone FirstFight(Location l, float x)
    {
        var z = Build.Obj("FirstFight", l.roomObjects, x, 1);
        Build.Box(z, 2, 8, true);
        Build.Add<PlotObject>(z).plotName = "FirstFight";
        var f = Build.Add<FirstFightZone>(z);
        f.hero = l.hero;
        // the first ghoul runs 18 west, the second wave 22 east
        f.ghoul_1 = Scripted(l, Ghoul(l, x + 22, 1));
        f.ghoul_1.transform.rotation = Quaternion.Euler(0, 180, 0);
        f.ghoul_2 = Scripted(l, Ghoul(l, x - 26, 1));
        f.toxic = Scripted(l, Toxic(l, x - 30, 1));
        f.rightCamPos = Build.Obj("FirstFightCamRight", l.roomObjects, x + 10, 5).transform;
        f.leftCamPos = Build.Obj("FirstFightCamLeft", l.roomObjects, x - 20, 5).transform;
        f.lattice = Build.Obj("FirstFightLattice", l.roomObjects, x, 1);
        Build.Add<Animator>(f.lattice);
        Lattice(f.lattice, "Closed", x - 12, x + 18);
        f.trans_1 = Build.Obj("FirstFightWay1", l.roomObjects, x - 40, 1);
        f.trans_2 = Build.Obj("FirstFightWay2", l.roomObjects, x + 40, 1);
        f.dialogue_1 = Build.Ui<Image>("FirstFightDialogue", l.canvas, false).gameObject;
        GameObject dialogue = f.dialogue_1, ghoul = f.ghoul_1;
        Build.Button("FirstFightGo", dialogue, () =>
        {
            dialogue.SetActive(false);
            l.canv.ControlObject.SetActive(true);
            l.controller.contOn(true);
            ghoul.GetComponent<GhoulCont>().AGR();
        });
        f.nonNGbutton = Build.Ui<Image>("FirstFightTip", f.dialogue_1).gameObject;
        f.NGbutton = Build.Ui<Image>("FirstFightTipNG", f.dialogue_1, false).gameObject;
        f.cycleSound = new AudioClip("latticeCycle");
        f.CycleTime = 0.12f;
        return f;
    }

    // A zone where the enemies that EnemyJump knows jump, once set on and between their blows.
    public static EnemyJump JumpZone(Location l, float x)
    {
        var z = Build.Obj("JumpZone", l.roomObjects, x, 1);
        Build.Box(z, 4, 4, true);
        var jump = Build.Add<EnemyJump>(z);
        jump.jump = 30;
        return jump;
    }

    // A ghoul that a clip brings: the clip (its animator on while the hero is near, ActiveUI)
    // ends in SWITCH, which puts the ghoul in its place; it fights as any ghoul.
    public static ghoulSwitch GhoulInClip(Location l, float x)
    {
        GameObject ghoul = Scripted(l, l.Enemy(Ghoul, x), true);
        var clip = Build.Obj("GhoulInAnim", l.roomObjects, x, 1);
        var sw = Build.Add<ghoulSwitch>(clip);
        sw.ghoulInAnim = clip;
        sw.ghoul_2 = ghoul;
        var play = Build.Add<EnemyClip>(clip);
        play.animator = Build.Add<Animator>(clip);
        play.state = "On";
        play.events = new[] { "SWITCH" };
        play.at = new[] { 1.2f };
        var near = Build.Obj("GhoulInAnimNear", l.roomObjects, x, 1);
        Build.Box(near, 30, 8, true);
        Build.Add<ActiveUI>(near).UIobj = clip;
        return sw;
    }

    // A boss's start clip (while its animator is on) brings the enemies beside it in its arena
    // (1.4 s in) and sets them on (bossesEnemyAg.animAgr, 1.5 s in); neither a waking trigger nor
    // their own agr triggers are in play. Gone with the arena once the boss is dead.
    public static bossesEnemyAg BossCall(Location l, GameObject boss, GameObject enemy_1, GameObject enemy_2)
    {
        var call = Build.Add<bossesEnemyAg>(boss);
        var beside = Build.Obj(boss.name + "Beside", boss.transform.parent.gameObject);
        beside.SetActive(false);
        foreach (GameObject e in new[] { enemy_1, enemy_2 })
        {
            Scripted(l, e).transform.SetParent(beside.transform);
            e.SetActive(true);
        }
        call.enemy_1 = enemy_1;
        call.enemy_2 = enemy_2;
        var clip = Build.Add<EnemyClip>(boss);
        clip.animator = boss.GetComponent<Animator>();
        clip.part = beside;
        clip.from = 1.4f;
        clip.to = float.MaxValue;
        clip.events = new[] { "animAgr" };
        clip.at = new[] { 1.5f };
        return call;
    }

    // An enemy that a script brings in and sets on (the first fight's, a clip's): off, and neither
    // the room's waking trigger nor, unless `agr`, its own agr trigger (the triggers whose field
    // `enemy` is it) in play.
    internal static GameObject Scripted(Location l, GameObject e, bool agr = false)
    {
        foreach (MonoBehaviour m in Runtime.Objects.Where(g => g.transform.parent == l.roomObjects.transform)
            .SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList())
        {
            var f = m.GetType().GetField("enemy");
            if (f != null && (Object)f.GetValue(m) == e && (!agr || m is EnemyActive)) m.gameObject.SetActive(false);
        }
        e.SetActive(false);
        return e;
    }
}

// The animator's part in a lattice: its clip shuts it, its bars solid, and opens it again.
public class LatticeClip : MonoBehaviour
{
    public Animator animator;
    public string closed;
    public Collider2D[] bars;

    void Update()
    {
        bool shut = closed != null ? animator.GetBool(closed) : animator.enabled && !animator.GetBool("Open");
        foreach (Collider2D b in bars) b.enabled = shut;
    }
}
