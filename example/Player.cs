// The host's input: the player's typed commands, run as taps, swipes, the back key, waiting and the
// app leaving and coming back, and a line of what the screen shows after each.
using System;
using System.Globalization;
using UnityEngine;

public class Player
{
    public const string usage = "commands: tap NAME | swipe NAME DX DY [SECONDS] | key Escape | wait SECONDS | background | foreground";
    readonly GameScene scene;

    public Player(GameScene scene)
    {
        this.scene = scene;
    }

    /// <summary>Runs one command and gives back what the screen shows then, or why nothing was done.</summary>
    public string Do(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.Length == 0 ? "" : words[0])
            {
                case "tap":
                    return Swipe(words[1], 0, 0, EngineLoop.step);
                case "swipe":
                    return Swipe(words[1], Number(words[2]), Number(words[3]), words.Length > 4 ? Number(words[4]) : 0.2f);
                case "key":
                    Input.ReleaseKey(Enum.Parse<KeyCode>(words[1]));
                    EngineLoop.Frame();
                    break;
                case "wait":
                    for (float t = Number(words[1]); t > EngineLoop.step / 2; t -= EngineLoop.step)
                    {
                        EngineLoop.Frame();
                    }
                    break;
                case "background":
                case "foreground":
                    EngineLoop.SendApplicationPause(words[0] == "background");
                    break;
                default:
                    return usage;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            return usage;
        }
        return Status();
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Presses where the named object shows, moves DX, DY pixels over the seconds (a frame at the
    /// least) and lets go. A tap is a swipe of no distance.
    /// </summary>
    string Swipe(string name, float dx, float dy, float seconds)
    {
        Vector3? start = PixelOf(name);
        if (start == null)
        {
            return name + " is not on screen";
        }
        var move = new Vector3(dx, dy, 0);
        int frames = Math.Max(1, (int)Math.Round(seconds / EngineLoop.step));
        Input.PressMouse(start.Value);
        EngineLoop.Frame();
        for (int i = 1; i < frames; i++)
        {
            Input.mousePosition = start.Value + move * ((float)i / frames);
            EngineLoop.Frame();
        }
        Input.ReleaseMouse(start.Value + move);
        EngineLoop.Frame();
        return Status();
    }

    /// <summary>
    /// The pixel at which an active object of that name is the first thing seen: balls (layer 12)
    /// through the main camera, as the ball scripts look for them, the rest through the UI camera.
    /// </summary>
    public Vector3? PixelOf(string name)
    {
        foreach (GameObject o in EngineLoop.objects)
        {
            var box = o.GetComponent<Collider>();
            if (o.name != name || box == null || !o.activeInHierarchy)
            {
                continue;
            }
            Camera camera = o.layer == 12 ? Camera.main : scene.uiCamera;
            Vector3 pixel = camera.WorldToScreenPoint(o.transform.position + box.center);
            RaycastHit hit;
            if (pixel.x >= 0 && pixel.x < Screen.width && pixel.y >= 0 && pixel.y < Screen.height && pixel.z > 0
                && Physics.Raycast(camera.ScreenPointToRay(pixel), out hit, float.PositiveInfinity, o.layer == 12 ? 1 << 12 : -1) && hit.collider == box)
            {
                return pixel;
            }
        }
        return null;
    }

    /// <summary>
    /// The screen or court in view (with the card in view on court selection, and the score, target
    /// and timer texts on a court), and any dialog open over it.
    /// </summary>
    public string Status()
    {
        Vector3 view = scene.uiCamera.transform.position;
        string shown = "somewhere between screens";
        string[] names = { "main screen", "court selection", "share screen", "pause screen", "stage failed", "stage completed", "court 1", "court 2", "court 3", "court 4" };
        float[,] places = { { -100, 10 }, { -70, 10 }, { -10, 10 }, { -100, 30 }, { -40, 30 }, { -70, 30 }, { 120, 10 }, { 60, 10 }, { 0, 10 }, { 180, 10 } };
        for (int i = 0; i < names.Length; i++)
        {
            if (Math.Abs(view.x - places[i, 0]) < 0.01f && Math.Abs(view.y - places[i, 1]) < 0.01f)
            {
                shown = i < 6 ? names[i] : names[i] + " | score " + scene.score.text + " | target " + scene.target.text + " | time " + scene.timer.text;
                if (i == 1 && ScrollView.orthoCameraHit.collider != null)
                {
                    shown += " | card " + ScrollView.orthoCameraHit.collider.name;
                }
            }
        }
        GameObject languageMenu = EngineLoop.objects.Find(o => o.name == "LanguageMenu");
        GameObject[] dialogs = { scene.bugScreen, scene.adScreen, scene.exitPopup, languageMenu };
        string[] dialogNames = { "bug screen", "ad dialog", "exit dialog", "language menu" };
        for (int i = 0; i < dialogs.Length; i++)
        {
            if (dialogs[i] != null && dialogs[i].activeInHierarchy)
            {
                shown += " | " + dialogNames[i];
            }
        }
        return "screen: " + shown;
    }
}
