/*
 * Drives the hero of the first location with simulated keys and frame steps, then checks his
 * position, velocity, controller flags, stats and spawned objects against expected numbers. Each
 * test gets its own freshly loaded location from the field initializer. It builds any enemies,
 * blows or markers it needs through HeroScene and Build, and advances time with Program.Run, Wait,
 * Hold and Press. Every test ends by asserting that Runtime.errors stayed empty, so any error
 * logged during its frames fails it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ControlTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this initializer gives every test fresh prefs
    /// set past the story's start and a newly loaded first location after one frame.
    /// </summary>
    Location l = Game.Location();

    /// <summary>
    /// These read the hero's transform and body anew on each access, so a value read after
    /// Program.Run reflects that frame; a test that needs an earlier value keeps it in a local, as
    /// swing and height do.
    /// </summary>
    float X { get { return l.hero.transform.position.x; } }
    float Y { get { return l.hero.transform.position.y; } }
    Vector2 Velocity { get { return l.hero.GetComponent<Rigidbody2D>().velocity; } }

    void Land()
    {
        // Steps single frames until the controller reports ground and vertical speed is exactly
        // zero, giving up after 300 frames so a hero that never settles can't hang the test; the
        // assertions that follow then fail instead.
        for (int i = 0; i < 300 && !(l.controller.OnGround && Velocity.y == 0); i++) Program.Run(1);
    }

    [Fact]
    public void HeroWalksJumpsRollsAndStrikesFromTheKeys()
    {
        // Half a second of RightArrow carries the hero from about 0 to between 7 and 8, facing
        // right; the same time on LeftArrow brings him back near 0 and turns him, which puts the
        // weapon on his left side.
        Program.Hold(KeyCode.RightArrow, 0.5f);
        Assert.InRange(X, 7, 8);
        Assert.False(l.controller.RotateLeft);
        Program.Hold(KeyCode.LeftArrow, 0.5f);
        Assert.InRange(X, -0.5f, 0.5f);
        Assert.True(l.controller.RotateLeft);
        Assert.True(l.weapon.transform.position.x < X);

        // One Space press lifts him above 6 within 0.2 s from a ground height of 1, and the jump
        // costs stamina; the landing height is compared to one decimal place.
        Program.Press(KeyCode.Space);
        Program.Wait(0.2f);
        Assert.True(Y > 6);
        Assert.True(l.stats.stamina < 100);
        Land();
        Assert.Equal(1, Y, 1);

        // The roll is flagged on the same frame as the press, ends within 0.6 s and carries him
        // past -10 from near 0.
        Program.Press(KeyCode.LeftShift);
        Assert.True(l.controller.roll);
        Program.Wait(0.6f);
        Assert.False(l.controller.roll);
        Assert.True(X < -10);

        // The short step right turns him to face right again, so the target placed at X + 2 is in
        // front of him; one strike with catalogue piece 0 takes the 1000-health target down by 30.
        Program.Hold(KeyCode.RightArrow, 0.1f);
        EnemyStats target = HeroScene.Target(l, X + 2);
        HeroScene.Equip(l, 0);
        Program.Press(KeyCode.G);
        Program.Wait(1);
        Assert.Equal(1000 - 30, target.health);
        Assert.Empty(Runtime.errors);
    }

    [Fact]
    public void DoubleHighJumpAndKickDownWaitForTheirSkills()
    {
        // Without skills none of the extra moves happen: a second Space mid-air gives no strong
        // lift (under 40), and Space or LeftShift with DownArrow held starts neither kick-down nor
        // high jump.
        EnemyStats target = HeroScene.Target(l, 0);
        Program.Press(KeyCode.Space);
        Program.Wait(0.3f);
        Program.Press(KeyCode.Space);
        Assert.True(Velocity.y < 40);
        Input.SetKey(KeyCode.DownArrow, true);
        Program.Press(KeyCode.Space);
        Program.Press(KeyCode.LeftShift);
        Assert.False(l.controller.kickDown || l.controller.highJump);
        Input.SetKey(KeyCode.DownArrow, false);
        Land();

        // Opening skills 1, 2 and 4 makes the double-jump button usable; the mid-air press then
        // sets vertical speed to exactly 48 and costs stamina, while a third press later in the
        // same flight gives no second boost.
        l.canv.openSkill(1);
        l.canv.openSkill(2);
        l.canv.openSkill(4);
        Assert.True(l.canv.DoubleJumpSkill_Button.interactable);
        Program.Press(KeyCode.Space);
        Program.Wait(0.3f);
        float stamina = l.stats.stamina;
        Program.Press(KeyCode.Space);
        Assert.Equal(48, Velocity.y);
        Assert.True(l.stats.stamina < stamina);
        Program.Wait(0.4f);
        Program.Press(KeyCode.Space);
        Assert.True(Velocity.y < 40);

        // DownArrow plus LeftShift on the ground now starts a high jump (speed over 100) and sets
        // its cooldown flag; Space pressed 0.8 s later, with DownArrow still held, turns the fall
        // into a kick-down.
        Input.SetKey(KeyCode.DownArrow, true);
        Program.Press(KeyCode.LeftShift);
        Assert.True(l.controller.highJump && l.controller.HJcd);
        Assert.True(Velocity.y > 100);
        Program.Wait(0.8f);
        // The height is kept so the later check can require the kick-down to have started above
        // 40.
        float height = Y;
        Program.Press(KeyCode.Space);
        Assert.True(l.controller.kickDown);
        Land();
        Input.SetKey(KeyCode.DownArrow, false);
        // Two frames after landing the kick-down flag is cleared; the target at 0 has lost the
        // kick-down damage, which exceeds MainDamage, plus a further 20.
        Program.Run(2);
        Assert.False(l.controller.kickDown);
        Assert.True(height > 40 && l.controller.kickDownDamage > l.stats.MainDamage);
        Assert.Equal(1000 - (l.controller.kickDownDamage + 20), target.health, 3);
        Assert.Empty(Runtime.errors);
    }

    // The pistol (catalogue piece 4) shoots a bullet with the hero's damage (20, +10 from the
    // pistol) that the enemy takes whole, whatever its resistances to the weapons, and shows.
    [Fact]
    public void ThePistolsBulletDealsTheHerosDamageWhole()
    {
        // Resistances from 50 to 90 for every weapon class are set to show they don't apply to the
        // bullet: it still takes exactly 30, the damage text reads -30, and after 1.5 s no bullet
        // object is left.
        EnemyStats target = HeroScene.Target(l, 2);
        target.SWORD_damage = 50;
        target.HAMMER_damage = 60;
        target.DAGGER_damage = 70;
        target.SPEAR_damage = 80;
        target.OTHER_damage = 90;
        HeroScene.Equip(l, 4);
        Program.Press(KeyCode.G);
        Program.Wait(1.5f);
        Assert.Equal(1000 - 30, target.health, 3);
        Assert.Contains(Runtime.Objects, g => g.name == "DamageText(Clone)" && g.GetComponent<Text>().text == "-30");
        Assert.DoesNotContain(Runtime.Objects, g => g.name == "PistolBullet(Clone)");
        Assert.Empty(Runtime.errors);
    }

    [Fact]
    public void BlowsKnockBackAndRollsDodgeOnlyWhereTheBlowSaysSo()
    {
        // A blow half a unit to his right takes 10 of his 100 health and pushes him left and up
        // (HeroScene.Blow sets pushX and pushY to 20); 0.6 s after landing the hit state has ended
        // but the damage cooldown flag is still set.
        Program.Run(2);
        EnemyDamage blow = HeroScene.Blow(l, X + 0.5f, 10);
        Program.Run(2);
        Assert.Equal(90, l.stats.health);
        Assert.True(l.controller.damageTaken);
        Assert.True(Velocity.x < 0 && Velocity.y > 0);
        Object.Destroy(blow.gameObject);
        Land();
        Program.Wait(0.6f);
        Assert.False(l.controller.damageTaken);
        Assert.True(l.controller.damageTakenCD);
        // A 20-wide blow left over him during that cooldown does nothing at first, then takes
        // another 10 within 1.2 s once the cooldown has run out, without him leaving and
        // re-entering it.
        blow = HeroScene.Blow(l, X, 10, 20);
        Program.Run(2);
        Assert.Equal(90, l.stats.health);
        Program.Wait(1.2f);
        Assert.Equal(80, l.stats.health);
        Object.Destroy(blow.gameObject);
        Program.Wait(3);

        // A roll passes through a blow marked NoRollDamage with health unchanged and the roll
        // still going; the same blow left as HeroScene builds it hurts him mid-roll and ends the
        // roll.
        Program.Press(KeyCode.LeftShift);
        blow = HeroScene.Blow(l, X, 10, 20);
        blow.NoRollDamage = true;
        Program.Run(2);
        Assert.Equal(80, l.stats.health);
        Assert.True(l.controller.roll);
        Object.Destroy(blow.gameObject);
        Program.Wait(0.6f);
        Program.Press(KeyCode.LeftShift);
        HeroScene.Blow(l, X, 10, 20);
        Program.Run(2);
        Assert.Equal(70, l.stats.health);
        Assert.False(l.controller.roll);
        Assert.Empty(Runtime.errors);
    }

    // A physical blow is taken through the armour, a magic one through the magic resistance;
    // lightning drains stamina too.
    [Theory]
    [InlineData(true, false, 26.3158f, 0)]
    [InlineData(false, false, 50, 0)]
    [InlineData(false, true, 50, 33.3333f)]
    public void BlowsHurtThroughArmourOrMagicResistance(bool physical, bool lightning, float lost, float drained)
    {
        // With armour 100, a physical 50 loses 50 × 100 / (1 + 0.009 × 100) / 100 = 26.3158; the
        // magic rows lose the full 50, and only the lightning row also takes 33.3333 stamina.
        l.stats.armorUpd(100, 0, 0);
        EnemyDamage blow = HeroScene.Blow(l, 0, 50);
        blow.physical = physical;
        blow.lightningDamage = lightning;
        Program.Run(2);
        Assert.Equal(100 - lost, l.stats.health, 3);
        Assert.Equal(100 - drained, l.stats.stamina, 3);
        Assert.Empty(Runtime.errors);
    }

    // A blow's debuff takes hold when its chance reaches the roll (0-99); its bar says which.
    [Theory]
    [InlineData(EnemyDamage.Debuff.Poison, 100, "Poison")]
    [InlineData(EnemyDamage.Debuff.Bleeding, 100, "Bleeding")]
    [InlineData(EnemyDamage.Debuff.Burning, 100, "Burning")]
    [InlineData(EnemyDamage.Debuff.Frozen, 100, "Frozen")]
    [InlineData(EnemyDamage.Debuff.Poison, -1, null)]
    public void BlowsBringTheirDebuffByChance(EnemyDamage.Debuff debuff, float chance, string bar)
    {
        // Chance 100 always meets the roll and -1 never does. Health falls only by the blow's 10,
        // as two frames are too short for a debuff tick. The bleeding, burning and frozen checks
        // ignore the bar, because only the poison row has a failing chance.
        EnemyDamage blow = HeroScene.Blow(l, 0, 10);
        blow.debuff = debuff;
        blow.DebuffChance = chance;
        blow.DebuffTime = 5;
        blow.DebuffDamage = 1;
        Program.Run(2);
        var status = l.hero.GetComponent<StatusBarScript>();
        Assert.Equal(bar != null, status.barObject.activeSelf);
        if (bar != null) Assert.Equal(bar, status.textObject.text);
        Assert.Equal(debuff == EnemyDamage.Debuff.Poison && bar != null, l.stats.poison);
        Assert.Equal(debuff == EnemyDamage.Debuff.Bleeding, l.stats.bleeding);
        Assert.Equal(debuff == EnemyDamage.Debuff.Burning, l.stats.burning);
        Assert.Equal(debuff == EnemyDamage.Debuff.Frozen, l.controller.ice);
        Assert.Equal(90, l.stats.health);
        Assert.Empty(Runtime.errors);
    }

    [Fact]
    public void IceHoldsTheHeroUntilShakenFreeUnlessHeResistsFrost()
    {
        // While frozen his velocity is zero. Each 0.1 s of RightArrow is a shake that empties an
        // eighth of the bar, so after seven shakes 0.125 is left, he hasn't moved and more than 7
        // × 3 stamina is gone. The next press, on LeftArrow, frees him, hides the bar and spawns
        // the ice effect.
        EnemyDamage blow = HeroScene.Blow(l, 0.5f, 10);
        blow.debuff = EnemyDamage.Debuff.Frozen;
        blow.DebuffChance = 100;
        Program.Run(2);
        Object.Destroy(blow.gameObject);
        Assert.True(l.controller.ice);
        Assert.Equal(Vector2.zero, Velocity);
        var status = l.hero.GetComponent<StatusBarScript>();
        for (int i = 1; i < 8; i++)
        {
            Program.Hold(KeyCode.RightArrow, 0.1f);
            Assert.Equal(1 - i * 0.125f, status.barDuration.fillAmount, 3);
        }
        Assert.Equal(0, X, 3);
        Assert.True(l.controller.ice);
        Assert.True(l.stats.stamina < 100 - 7 * 3);
        Program.Press(KeyCode.LeftArrow);
        Assert.False(l.controller.ice);
        Assert.False(status.barObject.activeSelf);
        Assert.Contains(Runtime.Objects, g => g.name == "IceDestroyEffect(Clone)");

        // Once skill 3 is open, the same frozen blow only knocks him back, with no ice.
        Program.Wait(2);
        l.canv.openSkill(3);
        blow = HeroScene.Blow(l, X + 0.5f, 10);
        blow.debuff = EnemyDamage.Debuff.Frozen;
        blow.DebuffChance = 100;
        Program.Run(2);
        Assert.False(l.controller.ice);
        Assert.True(l.controller.damageTaken && Velocity.x < 0);
        Assert.Empty(Runtime.errors);
    }

    [Fact]
    public void DeathShowsTheGameOverPanelAndStopsTheGame()
    {
        // A 150 blow exceeds his 100 health: he dies, loses control and the on-screen controls
        // hide. The game-over panel appears only after he lands and a further 0.6 s. Space then
        // gives no jump, time stops after another 1.8 s, and Restart loads a new location with
        // time running and full health.
        Program.Run(2);
        HeroScene.Blow(l, 0.5f, 150);
        Program.Run(2);
        Assert.True(l.controller.Dead);
        Assert.False(l.controller.ControlOn);
        Assert.False(l.canv.ControlObject.activeSelf);
        Land();
        Assert.False(l.canv.gameOverObj.activeSelf);
        Program.Wait(0.6f);
        Assert.True(l.canv.gameOverObj.activeSelf);
        Program.Press(KeyCode.Space);
        Assert.Equal(0, Velocity.y);
        Program.Wait(1.8f);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Program.Click("Restart"));
        Program.Run(1);
        Assert.NotSame(l, Location.current);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(100, Location.current.stats.health);
        Assert.Empty(Runtime.errors);
    }

    [Fact]
    public void CameraFollowsTheHeroStopsAtItsLimitsAndShakes()
    {
        // After a second walking left and a second at rest, the camera has caught up to within 0.5
        // of the hero and keeps its z of -10.
        Program.Hold(KeyCode.LeftArrow, 1);
        Program.Wait(1);
        Assert.InRange(l.cam.transform.position.x, X - 0.5f, X + 0.5f);
        Assert.Equal(-10, l.cam.transform.position.z);

        // A 4 × 6 trigger with camLimit.x set, centred 6 units left of the hero, stops horizontal
        // following once he walks into it, and the camera x stays put for a full second; after a
        // further 0.6 s walking left, following is back on.
        GameObject limit = Build.Obj("CamLimit", l.roomObjects, X - 6, 1);
        Build.Box(limit, 4, 6, true);
        Build.Add<camLimit>(limit).x = true;
        Program.Hold(KeyCode.LeftArrow, 0.4f);
        Assert.False(l.controller.camFollowX);
        float camX = l.cam.transform.position.x;
        Program.Wait(1);
        Assert.Equal(camX, l.cam.transform.position.x);
        Program.Hold(KeyCode.LeftArrow, 0.4f);
        Program.Hold(KeyCode.LeftArrow, 0.2f);
        Assert.True(l.controller.camFollowX);
        Program.Wait(1);
        Assert.InRange(l.cam.transform.position.x, X - 0.5f, X + 0.5f);

        var camera = l.cam.GetComponent<Animator>();
        // CameraShake(0.3, 2) sets the animator's Shake flag with STR 2; the flag is still set at
        // 0.2 s and cleared by 0.4 s.
        l.controller.CameraShake(0.3f, 2);
        Assert.True(camera.GetBool("Shake"));
        Assert.Equal(2, camera.GetFloat("STR"));
        Program.Wait(0.2f);
        Assert.True(camera.GetBool("Shake"));
        Program.Wait(0.2f);
        Assert.False(camera.GetBool("Shake"));
        Assert.Empty(Runtime.errors);
    }

    [Fact]
    public void MovesAreRefusedWithoutStaminaAndDuringCooldowns()
    {
        Program.Run(2);
        // With stamina emptied, Space, LeftShift and G all fail: he stays at height 1, neither
        // rolls nor attacks, and each refusal leaves one StaminaLow object, three in all.
        l.stats.staminaChange(-100, true, 0);
        Program.Press(KeyCode.Space);
        Program.Press(KeyCode.LeftShift);
        Program.Press(KeyCode.G);
        Assert.Equal(1, Y, 2);
        Assert.False(l.controller.roll || l.controller.attack);
        Assert.Equal(3, Runtime.Objects.Count(g => g.name == "StaminaLow(Clone)"));

        Program.Wait(2);
        // With a 0.5 s attack cooldown, a press 0.2 s into the swing doesn't restart it
        // (attackAnim keeps growing), but one 0.6 s in does, resetting attackAnim below 0.1.
        l.equipment[0].GetComponent<Equipment>().attackCooldown = 0.5f;
        HeroScene.Equip(l, 0);
        Program.Press(KeyCode.G);
        Program.Wait(0.2f);
        float swing = l.controller.attackAnim;
        Program.Press(KeyCode.G);
        Assert.True(l.controller.attackAnim > swing);
        Program.Wait(0.4f);
        Program.Press(KeyCode.G);
        Assert.True(l.controller.attackAnim < 0.1f);
        Program.Wait(2);

        // Another roll is refused on the frame the last one ends and accepted 0.1 s later.
        Program.Press(KeyCode.LeftShift);
        while (l.controller.roll) Program.Run(1);
        Program.Press(KeyCode.LeftShift);
        Assert.False(l.controller.roll);
        Program.Wait(0.1f);
        Program.Press(KeyCode.LeftShift);
        Assert.True(l.controller.roll);
        Assert.Empty(Runtime.errors);
    }

    [Fact]
    public void SneakingHoldsTheHeroStepsSoundAndHighJumpMarksFollowTheirRune()
    {
        PlayerPrefs.SetInt("Sound", 1);
        Program.Run(2);
        // Holding DownArrow while walking right sets sneak and the animator's Sneak flag and keeps
        // him at x 0; one frame after release sneak is off.
        Input.SetKey(KeyCode.DownArrow, true);
        Program.Hold(KeyCode.RightArrow, 0.5f);
        Assert.True(l.controller.sneak);
        Assert.True(l.hero.GetComponent<Animator>().GetBool("Sneak"));
        Assert.Equal(0, X, 3);
        Input.SetKey(KeyCode.DownArrow, false);
        Program.Run(1);
        Assert.False(l.controller.sneak);

        // Ten step-tagged triggers at x 1 to 10 are laid out and played clips are cleared, so that
        // 0.7 s of walking over them, with Sound set to 1 at the start, plays between 3 and 5
        // clips named step_.
        for (int i = 1; i <= 10; i++)
        {
            GameObject step = Build.Obj("Step" + i, l.roomObjects, i, 0);
            step.tag = "step";
            Build.Box(step, 0.5f, 0.5f, true);
        }
        AudioSource.played.Clear();
        Program.Hold(KeyCode.RightArrow, 0.7f);
        int steps = AudioSource.played.Count(p => p.clip.name.StartsWith("step_"));
        Assert.InRange(steps, 3, 5);

        // Both markers point at the same rune; after two frames the plain high-jump mark is hidden
        // while the one with IceBould set stays active.
        GameObject rune = Build.Obj("Rune", l.roomObjects);
        GameObject mark = Build.Obj("HighJumpMark", l.roomObjects);
        GameObject boulder = Build.Obj("IceBoulderMark", l.roomObjects);
        Build.Add<highJumpCheck>(mark).rune = rune;
        var check = Build.Add<highJumpCheck>(boulder);
        check.rune = rune;
        check.IceBould = true;
        Program.Run(2);
        Assert.False(mark.activeSelf);
        Assert.True(boulder.activeSelf);
        Assert.Empty(Runtime.errors);
    }
}
