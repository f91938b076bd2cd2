using UnityEngine;

// The scenes that the start registers, by build index.
public static class Scenes
{
    public const int Menu = 0;
    public const int FirstLocation = 1;
    public const int BossRush = 11;

    public static void Register()
    {
        Runtime.RegisterScene(Menu, MainMenu.Make);
        Runtime.RegisterScene(FirstLocation, () => Location.Make());
        Runtime.RegisterScene(BossRush, () => Location.MakeBossRush());
    }
}
