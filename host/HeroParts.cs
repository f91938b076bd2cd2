using UnityEngine;
using UnityEngine.UI;

// The hero's parts that its scripts read beyond the body: the hurt box that enemy damage hits
// (DamageTaken), the feet that sound the steps (StepHero), the status bars over the hero and on
// the screen (StatusBarScript), the pistol's bullet, the kick-down splash, the level, exp, points,
// play time and kills on the hero menu, the level-up text and the help shown at level 2 with its
// button.
public partial class Location
{
    void MakeHeroParts()
    {
        var hurt = Build.Obj("HeroHurtBox", hero, 0, 1);
        Build.Box(hurt, 1, 2, true);
        Build.Add<DamageTaken>(hurt).hero = hero;

        var feet = Build.Obj("Feet", hero, 0, 0);
        Build.Box(feet, 0.8f, 0.2f, true);
        var steps = Build.Add<StepHero>(feet);
        steps.hero = hero;
        Build.FillAssets(steps);

        var bar = hero.GetComponent<StatusBarScript>();
        bar.barObject = Build.Ui<Image>("DebuffBar", worldCanvas, false).gameObject;
        bar.barDuration = Build.Ui<Image>("DebuffDuration", bar.barObject);
        bar.textObject = Build.Text("DebuffText", bar.barObject);
        bar.buffObject = Build.Ui<Image>("BuffBar", canvas, false).gameObject;
        bar.buffDuration = Build.Ui<Image>("BuffDuration", bar.buffObject);
        bar.buffTextObject = Build.Text("BuffText", bar.buffObject);
        bar.iceDestroyEffect = Build.Prefab("IceDestroyEffect");
        bar.iceDestroySpawn = stats.centerHero;

        controller.PistolBullet = Build.Prefab("PistolBullet");
        controller.PistolBullet.tag = "Missile";
        Build.Box(controller.PistolBullet, 0.5f, 0.2f, true);
        Build.Add<Rigidbody2D>(controller.PistolBullet).bodyType = RigidbodyType2D.Kinematic;
        var bullet = Build.Add<SpellDamage>(controller.PistolBullet);
        bullet.speed = 40;
        bullet.type = SpellDamage.MissileType.destroy;
        Build.FillAssets(bullet);
        Build.Add<destrMissile>(controller.PistolBullet); // gone once out of the camera's view
        controller.PistolBulletEffect = Build.Prefab("PistolBulletEffect");
        controller.PistolBulletSpawn = Build.Obj("PistolBulletSpawn", hero, 1, 1.2f).transform;

        // The dust that the weapon raises where a swing strikes the ground (its collider on in
        // the swing's middle).
        var dust = Build.Obj("WeaponDust", hero, 1.5f, 0);
        Build.Box(dust, 2, 0.6f, true).enabled = false;
        var wd = Build.Add<weaponDust>(dust);
        wd.hero = hero;
        wd.weapDust = Build.Prefab("WeaponDustCloud");
        Build.Add<EffectClip>(wd.weapDust).length = 0.5f;
        wd.spawnPos = Build.Obj("WeaponDustSpawn", dust, 2, 0).transform;
        wd.min = 0.7f;
        wd.max = 1.2f;
        wd.startActive = 0.6f;
        wd.endActive = 1.2f;
        wd.sound = new AudioClip("weaponDust");

        controller.kickDownSplash = Build.Prefab("KickDownSplash");
        controller.kickDownSplash.tag = "Missile";
        Build.Box(controller.kickDownSplash, 6, 2, true, 0, 1);
        Build.Add<Rigidbody2D>(controller.kickDownSplash).bodyType = RigidbodyType2D.Kinematic;
        Build.Add<SpellDamage>(controller.kickDownSplash).damageType = SpellDamage.DamageType.kickDown;
        Build.FillAssets(controller.kickDownSplash.GetComponent<SpellDamage>());
        Build.Add<EffectClip>(controller.kickDownSplash).length = 0.3f;

        stats.levelCounterInMenu = Build.Text("MenuLevel", canv.heroMenuObject);
        stats.ExpCounterInMenu = Build.Text("MenuExp", canv.heroMenuObject);
        stats.expPointTextInMenu = Build.Text("MenuPoints", canv.heroMenuObject);
        stats.timeTextInMenu = Build.Text("MenuTime", canv.heroMenuObject);
        stats.killsTextInMenu = Build.Text("MenuKills", canv.heroMenuObject);
        stats.levelUpText = Prefab<Text>("LevelUpText");
        stats.Level_2_Help = Message("Level2Help", "Новый уровень! Очки тратятся в меню героя (Esc)", "A new level! Spend its points in the hero menu (Esc)");
    }
}

// The animator's part in an effect: its clip plays for a while and the object is gone.
public class EffectClip : MonoBehaviour
{
    public float length;
    float timer;

    void Update()
    {
        timer += Time.deltaTime;
        if (timer >= length) Destroy(gameObject);
    }
}
