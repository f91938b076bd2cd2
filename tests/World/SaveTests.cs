using UnityEngine;
using Xunit;

// Job 9, the save point: what a save writes, heals and shows, what a load restores, and which
// killed enemies a save or a load brings back.
public class SaveTests
{
    [Fact]
    public void TheSavePointSavesHealsAndBringsTheHeroBackThere()
    {
        Location l = Game.Location();
        // 0.6 s to the left reaches the save point.
        Program.Hold(KeyCode.LeftArrow, 0.6f);
        l.stats.debuff(3, 30, 1);
        // 100 - 60 = 40, and the bleeding takes the health below that within 1 s.
        l.stats.healthChange(-60);
        Program.Wait(1);
        Assert.True(l.stats.health < 40);
        Assert.True(Program.Click("Save"));
        Assert.True(l.savePoint.confirmSave.activeSelf);
        Assert.Equal(100, l.stats.health);
        Assert.Equal(100, l.stats.stamina);
        Assert.False(l.stats.bleeding);
        Assert.True(Program.Click("OK"));
        Program.Hold(KeyCode.RightArrow, 1);
        // Away from the point, the Save button cannot be clicked.
        Assert.False(Program.Click("Save"));

        l = WorldKit.Restart();
        // Point 1 puts the hero back at x -10.
        Assert.Equal(1, PlayerPrefs.GetInt("pointNumber"));
        Assert.Equal(Scenes.FirstLocation, PlayerPrefs.GetInt("sceneNumber"));
        Assert.Equal(-10, l.hero.transform.position.x, 1);
        Assert.Empty(Runtime.errors);
    }

    // The scene's ghoul (a key of its own) and a regular one (key "enem_5") are killed. Killed, an
    // enemy's key is set and EnemyActive no longer wakes it; a save deletes the regular keys
    // enem_1..enem_100, and so does a save point that loads enemies when the scene starts.
    [Theory]
    [InlineData(true, false, true)]
    [InlineData(false, true, true)]
    [InlineData(false, false, false)]
    public void KilledEnemiesStayDeadUnlessASaveOrALoadBringsTheRegularOnesBack(bool save, bool loadEnemies, bool back)
    {
        // Cases: a save brings the regular enemy back, a save point that loads enemies brings it
        // back, and neither leaves it dead. The scene's ghoul never comes back.
        Location l = Game.Location();
        GameObject regular = Regular(l);
        Program.Run(1);
        Assert.True(l.ghoul.activeSelf && regular.activeSelf);
        l.ghoul.GetComponent<EnemyStats>().health = 0;
        regular.GetComponent<EnemyStats>().health = 0;
        Program.Run(2);
        Assert.True(PlayerPrefs.HasKey(l.ghoul.GetComponent<EnemyStats>().enemyKey) && PlayerPrefs.HasKey("enem_5"));
        if (save) l.savePoint.save(false);
        else PlayerPrefs.Save();

        l = WorldKit.Restart(s =>
        {
            // Rebuilt before the first frame, because Restart loads the scene again.
            regular = Regular(s);
            s.savePoint.loadEnemies = loadEnemies;
        });
        Program.Run(2);
        Assert.False(l.ghoul.activeSelf);
        Assert.Equal(back, regular.activeSelf);
        Assert.Empty(Runtime.errors);
    }

    static GameObject Regular(Location l)
    {
        GameObject g = Enemies.Ghoul(l, 12, 1);
        g.GetComponent<EnemyStats>().enemyKey = "enem_5";
        return g;
    }
}
