/*
 * Builds the main menu scene in code: a camera that carries the menu music, and a canvas whose
 * CanvScript is set to main-menu mode and given that camera. A Menu object on the canvas gets its
 * difficulty toggles and stat texts, and each button is bound to a Menu or CanvScript handler. The
 * difficulty buttons also call Toggle, and the sound and music buttons swap places with their
 * opposite through Sound and Music. Build.Fill(canv) runs last, after every field is set.
 */
using UnityEngine;
using UnityEngine.UI;

// Scene 0, the main menu, built in code: the menu with its texts and difficulty toggles, the
// canvas with CanvScript in main-menu mode, and a button for each handler the menu offers.
public static class MainMenu
{
    public static void Make()
    {
        var cam = Build.Obj("Main Camera");
        Build.Add<Camera>(cam);
        var music = Build.Add<AudioSource>(cam);
        music.clip = new AudioClip("menuMusic");

        var canvasObj = new GameObject("Canvas", typeof(RectTransform));
        Build.Add<Canvas>(canvasObj);
        Build.Add<AudioSource>(canvasObj);
        var canv = Build.Add<CanvScript>(canvasObj);
        canv.InMainMenu = true;
        canv.cam = cam;

        var menu = Build.Add<Menu>(Build.Obj("Menu", canvasObj));
        menu.startChoseDiff = Build.Ui<Image>("StartChoseDiff", canvasObj, false).gameObject;
        menu.easyToggle = Build.Ui<Image>("EasyToggle", canvasObj, false).gameObject;
        menu.normalToggle = Build.Ui<Image>("NormalToggle", canvasObj, false).gameObject;
        menu.hardToggle = Build.Ui<Image>("HardToggle", canvasObj, false).gameObject;
        menu.levelText = Build.Text("LevelText", canvasObj);
        menu.expText = Build.Text("ExpText", canvasObj);
        menu.expPointText = Build.Text("ExpPointText", canvasObj);
        menu.locText = Build.Text("LocText", canvasObj);
        menu.timeTextInMenu = Build.Text("TimeText", canvasObj);
        menu.killsTextInMenu = Build.Text("KillsText", canvasObj);
        menu.ngText = Build.Text("NGText", canvasObj);

        Build.Button("Easy", canvasObj, () => { menu.choseDiff(1); Toggle(menu, 1); });
        Build.Button("Normal", canvasObj, () => { menu.choseDiff(2); Toggle(menu, 2); });
        Build.Button("Hard", canvasObj, () => { menu.choseDiff(3); Toggle(menu, 3); });
        Build.Button("NewGame", canvasObj, menu.NEWGAME);
        Build.Button("Continue", canvasObj, canv.loadLastScene);
        // Pressing an on button calls Sound(canv, false), which hides it and shows its off button;
        // the off button's Sound(canv, true) swaps them back. Only one of each pair is meant to
        // show at a time.
        canv.soundOnButton = Build.Button("SoundOn", canvasObj, () => Sound(canv, false)).gameObject;
        canv.soundOffButton = Build.Button("SoundOff", canvasObj, () => Sound(canv, true), false).gameObject;
        canv.musicOnButton = Build.Button("MusicOn", canvasObj, () => Music(canv, false)).gameObject;
        canv.musicOffButton = Build.Button("MusicOff", canvasObj, () => Music(canv, true), false).gameObject;
        // The boss rush button starts non-interactable, and nothing in this file unlocks it.
        menu.bossRushButton = Build.Button("BossRush", canvasObj, () => canv.loadScen(Scenes.BossRush));
        menu.bossRushButton.interactable = false;
        Build.Button("MoreGames", canvasObj, canv.moreGames);
        Build.Button("YouTube", canvasObj, canv.youtube);
        Build.Button("VK", canvasObj, canv.vk);
        Build.Button("Quit", canvasObj, canv.q);
        Build.Fill(canv);
    }

    // What the scene's toggles do beside the handler: the chosen one shows, the others hide.
    static void Toggle(Menu menu, int diff)
    {
        // Any difficulty choice hides the start prompt. For example, Toggle(menu, 2) shows
        // normalToggle and hides easyToggle and hardToggle.
        menu.startChoseDiff.SetActive(false);
        menu.easyToggle.SetActive(diff == 1);
        menu.normalToggle.SetActive(diff == 2);
        menu.hardToggle.SetActive(diff == 3);
    }

    // The on button turns the sound off and gives way to the off button, and back.
    static void Sound(CanvScript canv, bool on)
    {
        canv.SoundChange(on);
        canv.soundOnButton.SetActive(on);
        canv.soundOffButton.SetActive(!on);
    }

    /// <summary>
    /// Mirrors Sound for the music pair: MusicChange(on), then only the matching button shows.
    /// </summary>
    static void Music(CanvScript canv, bool on)
    {
        canv.MusicChange(on);
        canv.musicOnButton.SetActive(on);
        canv.musicOffButton.SetActive(!on);
    }
}
