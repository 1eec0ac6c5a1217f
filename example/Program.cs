// The start: does the Unity player's part on the engine stand-in. It builds scene 0 and then the main
// menu from the game's own scripts, touches Play, and prints each level it reaches.
using System;
using UnityEngine;

static class Program
{
    static GameObject Make(string name)
    {
        GameObject g = new GameObject(name);
        g.SetActive(false);
        return g;
    }

    static bool RunUntil(int level)
    {
        for (int i = 0; i < 600 && Application.loadedLevel != level; i++) Host.Frame();
        Console.WriteLine("level " + Application.loadedLevel + ", music object alive: " + (GameObject.Find("music") != null));
        return Application.loadedLevel == level;
    }

    static int Main()
    {
        // Scene 0: the splash, the music that lives on, the click sound.
        GameObject splash = Make("splash");
        splash.AddComponent<SceneSwitch>().time = 2;
        GameObject music = Make("music");
        music.AddComponent<AudioSource>();
        music.AddComponent<BgSoundScript>();
        GameObject click = Make("Sndclick");
        click.AddComponent<AudioSource>();
        splash.SetActive(true);
        music.SetActive(true);
        click.SetActive(true);
        if (!RunUntil(1)) return 1;

        // Scene 1: the main menu and its Play button.
        GameObject menu = Make("menu");
        MainMenuButton buttons = menu.AddComponent<MainMenuButton>();
        GameObject play = Make("Play");
        ClickedDetactorAds detector = play.AddComponent<ClickedDetactorAds>();
        detector.TragetObject = menu;
        detector.SendMessageToTraget = "playgame";
        Host.Set(buttons, "ExistPanel", Make("ExitPanel"));
        Host.Set(buttons, "InAppBuy", Make("InAppPanel"));
        Host.Set(buttons, "RateUs", Make("RateUsPanel"));
        Host.Set(buttons, "Buttons", new[] { play });
        click = Make("Sndclick");
        AudioSource sound = click.AddComponent<AudioSource>();
        menu.SetActive(true);
        play.SetActive(true);
        click.SetActive(true);
        Input.touches.Add(new Touch { position = new Vector2(Screen.width / 2, Screen.height / 2), phase = TouchPhase.Began });
        if (!RunUntil(2)) return 1;
        Console.WriteLine("Sndclick played " + sound.plays + " time(s), clip " + sound.clip.name);
        return 0;
    }
}
