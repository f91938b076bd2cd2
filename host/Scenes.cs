using UnityEngine;

// The scenes that the start registers, by build index: the menu, the locations from the first
// to the last, and the boss rush.
public static class Scenes
{
    public const int Menu = 0;
    public const int FirstLocation = 1;
    public const int LastLocation = 5;
    public const int BossRush = 11;

    public static void Register()
    {
        Runtime.RegisterScene(Menu, MainMenu.Make);
        for (int scene = FirstLocation; scene <= LastLocation; scene++)
        {
            int n = scene;
            Runtime.RegisterScene(n, () => Location.Make(n));
        }
        Runtime.RegisterScene(BossRush, () => Location.MakeBossRush());
    }
}
