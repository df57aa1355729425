using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: plays the engine's part. It loads the scene named on its command line, or titleScreen,
/// then runs frames of 0.02 s for the commands typed on standard input, one a line, and after each
/// command shows what the game shows: the scene, the GUI, the HUD, the boss bars, the camera, the player
/// and the enemies.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        Engine.FrameTime = 0.02f;
        Application.LoadLevel(args.Length > 0 ? args[0] : "titleScreen");
        Engine.Frame();
        Engine.Frame();
        Show();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (line.Trim() == "")
                continue;
            if (Run(line.Trim()))
                Show();
            else
                Console.WriteLine("unknown command: " + line.Trim());
        }
    }

    // wait N, hold KEYS N, press KEYS, click LABEL; keys are joined by +, as in up+1.
    static bool Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames;
        if (words[0] == "wait" && words.Length == 2 && int.TryParse(words[1], out frames))
            Frames(new string[0], frames);
        else if (words[0] == "hold" && words.Length == 3 && int.TryParse(words[2], out frames))
            Frames(words[1].Split('+'), frames);
        else if (words[0] == "press" && words.Length == 2)
            Frames(words[1].Split('+'), 1);
        else if (words[0] == "click" && words.Length > 1)
            Frames(null, 1, line.Substring(5).Trim());
        else
            return false;
        return true;
    }

    // Where the last frame loaded another scene, the engine runs that scene's first frame before it draws.
    static void Frames(string[] keys, int count, string click = null)
    {
        string scene = null;
        for (int i = 0; i < count; i++)
        {
            scene = Application.loadedLevelName;
            Engine.Frame(keys, click);
        }
        if (Application.loadedLevelName != scene)
            Engine.Frame();
    }

    static void Show()
    {
        Console.WriteLine("scene: " + Application.loadedLevelName);
        string[] gui = Engine.Gui.Where(g => g.kind != "texture").Select(g => g.kind + " \"" + g.text + "\"").ToArray();
        if (gui.Length > 0)
            Console.WriteLine("gui: " + string.Join(", ", gui));
        Setting setting = (Setting)UnityEngine.Object.FindObjectOfType(typeof(Setting));
        if (setting != null)
        {
            Slider[] sliders = setting.Sliders;
            Image[] cooldowns = setting.CooldownImgs;
            Console.WriteLine("hud: health " + sliders[0].value + "/" + sliders[0].maxValue + ", mana " + sliders[2].value
                + ", xp " + sliders[1].value + ", " + ((Text)GameObject.Find("levelText").GetComponent(typeof(Text))).text
                + ", cooldown fire " + cooldowns[0].fillAmount + ", ice circle " + cooldowns[1].fillAmount + ", breath "
                + cooldowns[2].fillAmount + ", damage alpha " + setting.dmgImage.color.a);
        }
        foreach (string name in new[] { "BossHP", "BossBar" })
            if (GameObject.Find(name) != null)
            {
                Slider bar = (Slider)GameObject.Find(name).GetComponent(typeof(Slider));
                Console.WriteLine(name + ": " + bar.value + "/" + bar.maxValue);
            }
        if (Camera.main != null)
            Console.WriteLine("camera: " + Camera.main.transform.position);
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player != null)
            Console.WriteLine("player: " + player.transform.position);
        Console.WriteLine("enemies: " + GameObject.FindGameObjectsWithTag("Enemy").Length);
    }
}
