/*
 * Checks the hero's stats through levelling, stat points, health and stamina limits, buffs,
 * debuffs, saving and enemy bars, mostly by calling HeroStats methods directly and then letting
 * frames run. Each test starts on its own fresh first location. Each level adds 3 max health, 2
 * max stamina, 1 damage and 0.75 armour, which the expected numbers below build on. Every test
 * ends by asserting that no runtime errors were logged.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ProgressionTests
{
    Location l = Game.Location();

    float Stat(string name)
    {
        // The field is found by name through reflection and its value unboxed straight to float,
        // so each name passed in must be a public float field of HeroStats, or the cast throws
        // InvalidCastException.
        return (float)typeof(HeroStats).GetField(name).GetValue(l.stats);
    }

    [Fact]
    public void KillGivesExpAndLevelUpPointsGoToStats()
    {
        // A ghoul with 15 health dies to one 20-damage strike and gives 190 exp: 150 fills level
        // 1, leaving 40 toward level 2's maxExp of 150 + 100 + 12 × 2 = 274, with 2 points.
        EnemyStats ghoul = Enemies.Ghoul(l, 2, 1).GetComponent<EnemyStats>();
        ghoul.health = 15;
        ghoul.giveExp = 190;
        Program.Run(1);
        Program.Press(KeyCode.G);
        Program.Wait(0.5f);
        Assert.Equal(1, l.stats.kills);
        Assert.Equal(2, l.stats.level);
        Assert.Equal(40, l.stats.exp);
        Assert.Equal(274, l.stats.maxExp);
        Assert.Equal(2, l.stats.expPoint);
        Assert.Equal("40/274", l.stats.ExpCounterInMenu.text);
        Assert.Contains(Runtime.Objects, g => g.name == "LevelUpText(Clone)");

        // A second later the level-2 help shows with time stopped. After it is dismissed and the
        // menu opened, Up1 and Up3 spend both points and Up2 is refused. Health ends at 100 + 3
        // (level) + 8 (point), damage at 20 + 1 + 2.5.
        Program.Wait(1);
        Assert.True(l.stats.Level_2_Help.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Program.Click("Level2HelpOk"));
        Program.Press(KeyCode.Escape);
        Assert.True(Program.Click("Up1"));
        Assert.True(Program.Click("Up3"));
        Assert.False(Program.Click("Up2"));
        Assert.Equal(100 + 3 + 8, l.stats.maxHealth);
        Assert.Equal(20 + 1 + 2.5f, l.stats.damage);
        Assert.Equal(0, l.stats.expPoint);
        Assert.Equal("0", l.stats.expPointTextInMenu.text);
        Assert.Empty(Runtime.errors);
    }

    // Each level takes 100 + 12 × the new level more exp than the last; what is over carries on,
    // and each level brings 2 points and a little of every stat.
    [Theory]
    [InlineData(149, 1, 149, 150, 0)]
    [InlineData(150, 2, 0, 274, 2)]
    [InlineData(500, 3, 76, 410, 4)]
    public void LevelUpComesAtMaxExpAndCarriesTheRest(float exp, int level, float left, float maxExp, int points)
    {
        // With 500 exp, 150 takes level 2 and 274 more takes level 3, leaving 76 of 410 with 4
        // points, while 149 stays one short. Upgrade buttons are usable only while points remain,
        // and the in-game bar fills to exp / maxExp.
        l.stats.giveExp(exp);
        Assert.Equal(level, l.stats.level);
        Assert.Equal(left, l.stats.exp, 3);
        Assert.Equal(maxExp, l.stats.maxExp);
        Assert.Equal(points, l.stats.expPoint);
        Assert.Equal(100 + 3 * (level - 1), l.stats.maxHealth);
        Assert.Equal(100 + 2 * (level - 1), l.stats.maxStamina);
        Assert.Equal(20 + (level - 1), l.stats.damage);
        Assert.Equal(0.75f * (level - 1), l.stats.armor);
        Assert.Equal(points > 0, l.stats.upButtons.All(b => b.interactable));
        Assert.Equal(left / maxExp, l.stats.ExpCounterInGame.fillAmount, 3);
        Assert.Empty(Runtime.errors);
    }

    // A point raises its stat; what the hero takes of a blow (armour) or of a spell (magic) is
    // 100 / (1 + 0.009 x) per cent: at level 2 each is 0.75 (99.33%), raised by 5 it is 5.75 (95.08%).
    [Theory]
    [InlineData(1, "maxHealth", 8, 99.33f, 99.33f)]
    [InlineData(2, "maxStamina", 10, 99.33f, 99.33f)]
    [InlineData(3, "damage", 2.5f, 99.33f, 99.33f)]
    [InlineData(4, "runes", 1, 99.33f, 99.33f)]
    [InlineData(5, "armor", 5, 95.08f, 99.33f)]
    [InlineData(6, "mag", 5, 99.33f, 95.08f)]
    public void EachPointRaisesItsStat(int stat, string name, float by, float armorResistance, float magResistance)
    {
        // 150 exp reaches level 2 exactly with 2 points, and spending one leaves 1; only the
        // raised stat's resistance drops from 99.33 to 95.08.
        l.stats.giveExp(150);
        float before = Stat(name);
        l.stats.Increase(stat);
        Assert.Equal(before + by, Stat(name), 3);
        Assert.Equal(1, l.stats.expPoint);
        Assert.Equal(armorResistance, l.stats.armorResistance, 2);
        Assert.Equal(magResistance, l.stats.magResistance, 2);
        Assert.Empty(Runtime.errors);
    }

    [Fact]
    public void HealthAndStaminaStayInBoundsAndStaminaComesBackAfterAPause()
    {
        PlayerPrefs.SetInt("Sound", 1);
        HeroStats hs = l.stats;
        // Losing 30 shows 70 on the slider and text. Losing 55 more leaves 15 and turns the red
        // screen on, and with Sound at 1 a heartbeat plays within 0.8 s. Healing 500 clamps at 100
        // and clears the red screen.
        hs.healthChange(-30);
        Assert.Equal(70, hs.health);
        Assert.Equal(70, hs.healthSlider.value);
        Assert.Equal("70/100", hs.healthText.text);
        Assert.False(hs.redScreen.activeSelf);
        hs.healthChange(-55);
        Assert.True(hs.redScreen.activeSelf);
        AudioSource.played.Clear();
        Program.Wait(0.8f);
        Assert.Contains(AudioSource.played, p => p.clip == hs.heartBeat);
        hs.healthChange(500);
        Assert.Equal(100, hs.health);
        Assert.False(hs.redScreen.activeSelf);

        // After a 60 stamina loss nothing comes back for 0.5 s; stamina stands between 50 and 70
        // at 0.8 s and is full by 1.8 s. A 150 loss clamps at 0, stays there at 0.6 s and starts
        // refilling by 0.9 s.
        hs.staminaChange(-60, true, 0);
        Assert.Equal(40, hs.stamina);
        Assert.Equal(40, hs.staminaSlider.value);
        Program.Wait(0.5f);
        Assert.Equal(40, hs.stamina);
        Program.Wait(0.3f);
        Assert.InRange(hs.stamina, 50, 70);
        Program.Wait(1);
        Assert.Equal(100, hs.stamina);
        hs.staminaChange(-150, true, 0);
        Assert.Equal(0, hs.stamina);
        Program.Wait(0.6f);
        Assert.Equal(0, hs.stamina);
        Program.Wait(0.3f);
        Assert.True(hs.stamina > 0);
        Assert.Empty(Runtime.errors);
    }

    [Theory]
    [InlineData(1, "Stamina")]
    [InlineData(2, "Damage/Runes")]
    [InlineData(3, "Armor")]
    public void BuffsRaiseTheirStatsShowTheirBarAndEnd(int buff, string bar)
    {
        // Buff 2 adds 10 damage and 4 runes, buff 3 adds 10 armour and 10 magic, and buff 1
        // changes neither but brings stamina back within 0.2 s of a loss, when otherwise it is
        // still 50. The bar is up at 0.9 s and gone by 1.1 s, and then every flag and stat is back
        // to its base.
        var status = l.hero.GetComponent<StatusBarScript>();
        l.stats.Buff(buff, 10, 4, 1);
        Assert.True(status.buffObject.activeSelf);
        Assert.Equal(bar, status.buffTextObject.text);
        Assert.Equal(buff == 2 ? 30 : 20, l.stats.damage);
        Assert.Equal(buff == 2 ? 14 : 10, l.stats.runes);
        Assert.Equal(buff == 3 ? 10 : 0, l.stats.armor);
        Assert.Equal(buff == 3 ? 10 : 0, l.stats.mag);
        l.stats.staminaChange(-50, true, 0);
        Program.Wait(0.2f);
        Assert.Equal(buff == 1, l.stats.stamina > 50);
        Program.Wait(0.7f);
        Assert.True(status.buffObject.activeSelf);
        Program.Wait(0.2f);
        Assert.False(status.buffObject.activeSelf);
        Assert.Equal("None", status.buffTextInItems.text);
        Assert.False(l.stats.buff || l.stats.buffSmn || l.stats.buffArm);
        Assert.Equal(20, l.stats.damage);
        Assert.Equal(10, l.stats.runes);
        Assert.Equal(0, l.stats.armor + l.stats.mag);
        Assert.Empty(Runtime.errors);
    }

    // Poison and burning hurt through the magic resistance, bleeding through the armour; each
    // ticks every half second until its bar runs out. Immunity keeps them off.
    [Theory]
    [InlineData(2, 10)]
    [InlineData(3, 8.4746f)]
    [InlineData(4, 10)]
    public void DebuffsHurtEveryHalfSecondUntilTheirBarRunsOut(int debuff, float tick)
    {
        var status = l.hero.GetComponent<StatusBarScript>();
        // With armour 20 and burningMinus 20, debuff 4 zeroes armour while it lasts and restores
        // it afterwards. Two ticks land in 1.1 s and none after the 1.2 s bar ends; row 3's 8.4746
        // is 10 × 100 / (1 + 0.009 × 20) = 10 / 1.18, and the other rows take the full 10.
        l.stats.armorUpd(20, 0, 0);
        l.stats.burningMinus = 20;
        l.stats.debuff(debuff, 1.2f, 10);
        Assert.True(status.barObject.activeSelf);
        Assert.Equal(debuff == 4 ? 0 : 20, l.stats.armor);
        Program.Wait(1.1f);
        Assert.Equal(100 - 2 * tick, l.stats.health, 2);
        Assert.True(l.stats.poison || l.stats.bleeding || l.stats.burning);
        Program.Wait(0.2f);
        Assert.False(l.stats.poison || l.stats.bleeding || l.stats.burning);
        Assert.False(status.barObject.activeSelf);
        Assert.Equal("Normal", status.textInItems.text);
        Assert.Equal(100 - 2 * tick, l.stats.health, 2);
        Assert.Equal(20, l.stats.armor);

        // DebuffOff(true) grants immunity, so the same debuff is then refused and the bar reads
        // Immunity.
        l.stats.DebuffOff(true);
        l.stats.debuff(debuff, 1.2f, 10);
        Assert.False(l.stats.poison || l.stats.bleeding || l.stats.burning);
        Assert.Equal("Immunity", status.textObject.text);
        Assert.Empty(Runtime.errors);
    }

    [Fact]
    public void PlayTimeKillsAndStatsAreSavedAndLoaded()
    {
        // From 59:58, 2.1 s rolls over to exactly 1:00:00. 200 exp gives level 2 with 50 left and
        // 2 points, and spending one on stat 5 leaves 1 point and 0.75 + 5 = 5.75 armour.
        l.stats.seconds = 58;
        l.stats.minutes = 59;
        Program.Wait(2.1f);
        Assert.Equal(new[] { 1, 0, 0 }, new[] { l.stats.hours, l.stats.minutes, l.stats.seconds });
        l.stats.kills = 3;
        l.stats.giveExp(200);
        l.stats.Increase(5);
        Program.Press(KeyCode.Escape);
        Assert.Equal("01 : 00 : 00", l.stats.timeTextInMenu.text);
        Assert.Equal("3", l.stats.killsTextInMenu.text);
        // Reloading the scene keeps prefs, so the new HeroStats reads back what save wrote: level,
        // exp, points, stats, kills and hours, with health at the 103 maximum.
        l.savePoint.save(false);

        Game.Load(Scenes.FirstLocation);
        Program.Run(1);
        HeroStats hs = Location.current.stats;
        Assert.NotSame(l.stats, hs);
        Assert.Equal(2, hs.level);
        Assert.Equal(50, hs.exp);
        Assert.Equal(274, hs.maxExp);
        Assert.Equal(1, hs.expPoint);
        Assert.Equal(103, hs.maxHealth);
        Assert.Equal(103, hs.health);
        Assert.Equal(21, hs.damage);
        Assert.Equal(5.75f, hs.armor);
        Assert.Equal(3, hs.kills);
        Assert.Equal(1, hs.hours);
        Assert.Empty(Runtime.errors);
    }

    [Fact]
    public void EnemyBarsFollowTheirEnemyAndTheBestiaryShowsHealthAndExp()
    {
        // A 100-health target hit once shows 80 on its bar, placed at HealthBarPosition. A 0.5 s
        // stun spawns one StunBar at DebuffPosition, destroyed by 0.6 s, and zero health destroys
        // the health bar. The checks use == because a destroyed UnityEngine.Object compares equal
        // to null without being a null reference.
        EnemyStats target = HeroScene.Target(l, 2, 100);
        Program.Run(1);
        Program.Press(KeyCode.G);
        Program.Wait(0.5f);
        GameObject bar = target.currentHealthBar;
        Assert.Equal(100, bar.GetComponent<Slider>().maxValue);
        Assert.Equal(80, bar.GetComponent<Slider>().value);
        Assert.Equal(target.HealthBarPosition.position, bar.transform.position);
        target.debuff(0, 0.5f, 1);
        Program.Run(1);
        GameObject stun = Runtime.Objects.Single(g => g.name == "StunBar(Clone)");
        Assert.Equal(target.DebuffPosition.position, stun.transform.position);
        Program.Wait(0.6f);
        Assert.True(stun == null);
        target.health = 0;
        Program.Run(2);
        Assert.True(bar == null);

        // With NG+ at 3 the bestiary texts show the ghoul prefab's health as 240 and, with health
        // set to false, its exp as 120.
        PlayerPrefs.SetInt("NG+", 3);
        Text health = Build.Text("GhoulHealth", l.canvas);
        Build.Add<enemyHealthExp>(health.gameObject).enemyPrefab = l.ghoul;
        Text exp = Build.Text("GhoulExp", l.canvas);
        var e = Build.Add<enemyHealthExp>(exp.gameObject);
        e.enemyPrefab = l.ghoul;
        e.health = false;
        Program.Run(1);
        Assert.Equal("240", health.text);
        Assert.Equal("120", exp.text);
        Assert.Empty(Runtime.errors);
    }
}
