/*
 * Checks the carry-over of New Game+, the saving of bestiary pages and the choice of language, in
 * the first location loaded through StoryScene. The New Game+ cases set the NG+ pref, or reach it
 * from the menu, and read back prefs, hero stats and enemy values after the new location's first
 * frame. The bestiary case kills the ghoul, saves and reloads, and the page comes back from the
 * save. The language cases run inside Game.Language, so the system locale decides between Russian
 * and English texts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NewGamePlusTests
{
    [Fact]
    public void NewGamePlusKeepsTheHeroAndHisFindsAndStartsTheWorldAgain()
    {
        Game.Fresh();
        // These settings and bestiary entries must survive New Game+; Sound 0, Music 1 and Diff 3
        // are read back unchanged.
        PlayerPrefs.SetInt("Sound", 0);
        PlayerPrefs.SetInt("Music", 1);
        PlayerPrefs.SetInt("Diff", 3);
        PlayerPrefs.SetInt("BestiaryGhoul", 1);
        PlayerPrefs.SetInt("BestiaryIceCreature", 1);
        // Learns skill 1 from a trigger and saves it, so that the wiping of SkillPlace and
        // HeroSkill_1 and the loss of kickDownSkill can be checked afterwards.
        Location l = StoryScene.Load(x => x.SkillTrigger("SkillPlace", 3, 1));
        StoryScene.Walk(0.3f);
        Program.Click("SkillPlaceMessageOk");
        Game.TakeSword();
        // Level 4 and 9 kills go into the save and must carry over to the new run.
        l.stats.level = 4;
        l.stats.kills = 9;
        l.savePoint.save(false);
        Program.Press(KeyCode.Escape);
        // The New Game+ button is switched on directly, then clicked in the menu that Escape
        // opens.
        l.ngButton.SetActive(true);
        Assert.True(Program.Click("NewGamePlus"));

        Location ng = Location.current;
        Assert.NotSame(l, ng);
        // Set before the new location's first frame, so the ghoul's health gets scaled: 120 base ×
        // 2 gives the 240 maxHealth asserted below.
        ng.ghoul.GetComponent<EnemyStats>().health_NG_Multiplier = 2;
        Program.Run(1);
        // After one New Game+, NG+ reads 2, BossRush 1 and sceneNumber 1, while Sound, Music and
        // Diff keep the values set above.
        Assert.Equal(new[] { 2, 0, 1, 3, 1, 1 }, Array.ConvertAll(new[] { "NG+", "Sound", "Music", "Diff", "BossRush", "sceneNumber" }, k => PlayerPrefs.GetInt(k)));
        Assert.Equal(4, ng.stats.level);
        Assert.Equal(9, ng.stats.kills);
        Assert.True(ng.equipment[0].GetComponent<Equipment>().isOpen);
        Assert.True(PlayerPrefs.HasKey("BestiaryGhoul") && PlayerPrefs.HasKey("BestiaryIceCreature"));
        // Story progress is wiped: the skill trigger, the learnt skill, the prologue flag and the
        // save point number are gone.
        Assert.False(PlayerPrefs.HasKey("SkillPlace") || PlayerPrefs.HasKey("HeroSkill_1") || PlayerPrefs.HasKey("Prolog") || PlayerPrefs.HasKey("pointNumber"));
        Assert.False(ng.controller.kickDownSkill);
        // The hero starts again at x 0, to one decimal place.
        Assert.Equal(0, ng.hero.transform.position.x, 1);
        Assert.Equal(240, ng.ghoul.GetComponent<EnemyStats>().maxHealth);
        Assert.Empty(Runtime.errors);
    }

    // The multiplier raises health and exp in New Game+, scaled again from NG+2 on, once only
    // however often bosses call ngPlusHealth before their Start.
    [Theory]
    [InlineData(0, 1)]
    [InlineData(2, 2)]
    [InlineData(4, 6)]
    public void EnemiesGrowOnceInNewGamePlus(int ng, float factor)
    {
        Game.Fresh();
        // With ng 0, NG+ is left unset, so the multipliers must have no effect.
        if (ng > 0) PlayerPrefs.SetInt("NG+", ng);
        EnemyStats es = null;
        StoryScene.Load(x =>
        {
            es = x.ghoul.GetComponent<EnemyStats>();
            es.health_NG_Multiplier = 2;
            es.Exp_NG_Multiplier = 2;
            // Called twice before the first frame, yet the values must grow only once.
            es.ngPlusHealth();
            es.ngPlusHealth();
        });
        // Base values are 120 health and 60 exp: NG+2 gives 240 and 120, and NG+4 gives factor 6,
        // that is 720 and 360.
        Assert.Equal(120 * factor, es.health);
        Assert.Equal(120 * factor, es.maxHealth);
        Assert.Equal(60 * factor, es.giveExp);
    }

    [Theory]
    [InlineData(0, 0, false)]
    [InlineData(2, 1, true)]
    [InlineData(2, 2, false)]
    public void NewGamePlusObjectsShowFromTheirRound(int ng, int number, bool shown)
    {
        Game.Fresh();
        if (ng > 0) PlayerPrefs.SetInt("NG+", ng);
        GameObject o = null;
        // Cases: without NG+, even number 0 stays hidden; with NG+ 2, an object numbered 1 shows
        // and one numbered 2 stays hidden.
        StoryScene.Load(x => (o = Build.Obj("NGChest", x.roomObjects)).AddComponent<NGplusObj>().NG_Number = number);
        Assert.Equal(shown, o.activeSelf);
    }
}

public class BestiaryTests
{
    [Fact]
    public void KillOpensThePageWhichIsSavedAndShownAgain()
    {
        // At 10 health, a few G attacks kill the ghoul. The loop walks a little, attacks and
        // waits, stopping at death or after 8 tries.
        Location l = StoryScene.Fresh(x => x.ghoul.GetComponent<EnemyStats>().health = 10);
        EnemyStats es = l.ghoul.GetComponent<EnemyStats>();
        StoryScene.Walk(1.2f);
        for (int i = 0; i < 8 && es.health > 0; i++)
        {
            StoryScene.Walk(0.1f);
            Program.Press(KeyCode.G);
            Program.Wait(0.4f);
        }
        Assert.True(es.health <= 0);
        // The kill makes the ghoul's bestiary page clickable and open, titled "Ghoul".
        Assert.True(es.bestiaryButton.interactable && es.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen);
        Assert.Equal("Ghoul", es.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text);
        l.savePoint.save(false);

        // After the reload, the page starts unclickable and becomes clickable only when the
        // bestiary is opened from the Escape menu.
        l = StoryScene.Load();
        Button page = l.ghoul.GetComponent<EnemyStats>().bestiaryButton;
        Assert.False(page.interactable);
        Program.Press(KeyCode.Escape);
        Assert.True(Program.Click("BestiaryOpen"));
        Assert.True(page.interactable);
        Assert.Equal("Ghoul", page.GetComponent<EnemyBestiary>().buttonText.text);
        Assert.Empty(Runtime.errors);
    }
}

public class LanguageTests
{
    [Theory]
    [InlineData("ru_RU.UTF-8", true)]
    [InlineData("uk_UA.UTF-8", true)]
    [InlineData("be_BY.UTF-8", true)]
    [InlineData("en_US.UTF-8", false)]
    public void RussianForRussianUkrainianAndBelarusianEnglishOtherwise(string lang, bool russian)
    {
        // Game.Language sets the system locale while the delegate runs: ru_RU, uk_UA and be_BY
        // must give Russian, en_US English.
        Game.Language(lang, () =>
        {
            Game.Fresh();
            // Prefs as if scene 3 were reached, with skill 2, the ghoul's page and its first
            // trophy known, so that each text checked below has something to show.
            PlayerPrefs.SetInt("sceneNumber", 3);
            PlayerPrefs.SetInt("HeroSkill_2", 1);
            PlayerPrefs.SetInt("BestiaryGhoul", 1);
            PlayerPrefs.SetInt("GhoulTrophy1", 1);
            Game.Load(Scenes.Menu);
            Program.Run(1);
            // Scene 3's name, as the menu shows it.
            Assert.Equal(russian ? "Болото" : "The Swamp", StoryScene.Text("LocText").text);

            Location l = StoryScene.Load(x =>
            {
                // The help trigger gets a Russian and an English text, and the locale picks which
                // one shows.
                x.HelpTrigger("HelpWalk", 3, "Стрелки - ходьба", "Arrows walk");
                // Only a Russian trophy name is given; in English the trophy's key, GhoulTrophy1,
                // shows instead.
                x.ghoul.GetComponent<EnemyStats>().trophyText_1.GetComponent<EnemyBestiary>().stateText = "Коготь упыря";
            });
            Assert.Equal(russian ? "Двойной прыжок" : "Double jump", l.canv.DoubleJumpSkill_Text.text);
            StoryScene.Walk(0.3f);
            Program.Run(1);
            Assert.Equal(russian ? "Стрелки - ходьба" : "Arrows walk", StoryScene.Text("HelpWalkMessageText").text);
            Program.Click("HelpWalkMessageOk");

            Program.Press(KeyCode.Escape);
            Program.Click("BestiaryOpen");
            EnemyStats es = l.ghoul.GetComponent<EnemyStats>();
            Assert.Equal(russian ? "Упырь" : "Ghoul", es.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text);
            Assert.Equal(russian ? "Коготь упыря" : "GhoulTrophy1", es.trophyText_1.text);
        });
        Assert.Empty(Runtime.errors);
    }

    // The page that a frost-bitten one's death opens reads the same three languages as every
    // other kind's.
    [Theory]
    [InlineData("be_BY.UTF-8", "Обмороженный")]
    [InlineData("cs_CZ.UTF-8", "Frostbitten")]
    public void AFrostbittensPageOpensInTheSystemLanguage(string lang, string text)
    {
        Game.Language(lang, () =>
        {
            Location l = EnemyKit.Scene();
            EnemyStats es = EnemyKit.Stats(FirstHalfTests.Place(l, "Frostbitten"));
            // Only the Russian name is given: be_BY shows it, while cs_CZ falls back to the
            // English "Frostbitten".
            es.bestiaryButton.GetComponent<EnemyBestiary>().stateText = "Обмороженный";
            EnemyKit.Kill(l, es.gameObject);
            Assert.Equal(text, es.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text);
        });
        Assert.Empty(Runtime.errors);
    }
}
