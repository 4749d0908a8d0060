// The host's part, which the Unity player and the scenes' Inspector values play for the four
// scripts: the build list, each scene's objects built in code in their plainest form, the frames
// and the clicks. The play scenes Level01..Level20 are not in these files and stay empty.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Seconds of game time in one frame.
    /// </summary>
    const float frame = 0.05f;

    static readonly string[] scenes = new[] { "MainMenu", "LevelSelection", "LoadingScreen" }
        .Concat(Enumerable.Range(1, 20).Select(n => "Level" + n.ToString("00"))).ToArray();

    public static void Main()
    {
        Run(Console.In);
    }

    /// <summary>
    /// Opens the first scene, then takes one click a line until the input ends or the game quits.
    /// </summary>
    public static void Run(TextReader input)
    {
        Start();
        Show();
        string line;
        while (PlayerLoop.running && (line = input.ReadLine()) != null)
        {
            Click(line);
            Show();
        }
    }

    public static void Start()
    {
        PlayerLoop.Start(scenes, Build);
        PlayerLoop.Frame(frame);
    }

    /// <summary>
    /// "wait S" runs S seconds of frames. Any other line is a public method's name and an optional
    /// argument, called on the current scene's script that has that method, as a Button's OnClick
    /// does with its static argument. A frame follows each line.
    /// </summary>
    public static void Click(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 2 && words[0] == "wait")
        {
            for (int i = (int)Math.Round(float.Parse(words[1]) / frame); i > 0; i--)
                PlayerLoop.Frame(frame);
        }
        else if (words.Length > 0)
        {
            MonoBehaviour script = PlayerLoop.objects.SelectMany(o => o.GetComponents<MonoBehaviour>())
                .FirstOrDefault(s => Method(s, words[0]) != null);
            if (script == null)
                Console.WriteLine("no button calls " + words[0]);
            else
            {
                MethodInfo method = Method(script, words[0]);
                method.Invoke(script, method.GetParameters()
                    .Select(p => p.ParameterType == typeof(int) ? (object)int.Parse(words[1]) : words[1]).ToArray());
            }
        }
        PlayerLoop.Frame(frame);
    }

    static MethodInfo Method(MonoBehaviour script, string name)
    {
        return script.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
    }

    /// <summary>
    /// The scene's index and name, then each object shown: active with its parents, with its text,
    /// its sprite and whether its button takes clicks.
    /// </summary>
    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevel + " " + scenes[Application.loadedLevel]);
        foreach (GameObject shown in PlayerLoop.objects.Where(o => o.activeInHierarchy))
        {
            Text text = shown.GetComponent<Text>();
            Image image = shown.GetComponent<Image>();
            Button button = shown.GetComponent<Button>();
            Console.WriteLine("  " + shown.name + (text == null ? "" : " \"" + text.text + "\"")
                + (image == null ? "" : " sprite " + image.sprite.name)
                + (button == null ? "" : button.interactable ? " enabled" : " disabled"));
        }
    }

    static void Build(int index)
    {
        if (index == 0)
        {
            GameObject menuObject = new GameObject("MainMenu");
            AudioSource audio = menuObject.AddComponent<AudioSource>();
            MainMenu menu = menuObject.AddComponent<MainMenu>();
            new GameObject("reference").AddComponent<reference>();
            Fields(menu);
            menu.audio = audio;
            menu.Buttonaudiclip = new AudioClip { name = "button" };
            menu.soundONOff = new[] { new Sprite { name = "on" }, new Sprite { name = "off" } };
            menu.musicONOff = new[] { new Sprite { name = "on" }, new Sprite { name = "off" } };
            menu.TruckPrices = new List<int> { 0, 500, 1000, 2000 };
            menu.ScoreText = new GameObject("ScoreText").AddComponent<Text>();
            menu.soundBtn.AddComponent<Image>();
            for (int i = 1; i <= 20; i++)
            {
                GameObject level = new GameObject("lvls/" + i);
                level.transform.SetParent(menu.lvls.transform);
                level.AddComponent<Button>().interactable = false;
            }
            Parent(menu.Trucks, menu.Truck1, menu.Truck2, menu.Truck3, menu.Truck4);
            Parent(menu.mainPanel, menu.playButton, menu.soundBtn);
            Parent(menu.TruckSelectionPanel, menu.Trucks, menu.LeftButton, menu.rightButton, menu.BuyButton,
                menu.playButtonTruck, menu.lockButton1, menu.lockButton2, menu.lockButton3);
            Parent(menu.LevelSelectionPanel, menu.lvls);
            foreach (GameObject hidden in new[] { menu.TruckSelectionPanel, menu.LevelSelectionPanel, menu.quitPanel,
                menu.settingPanel, menu.notEnoughCoinsPanel, menu.LoadingScreenPanel, menu.settingpan,
                menu.BuyButton, menu.Truck2, menu.Truck3, menu.Truck4 })
                hidden.SetActive(false);
        }
        else if (index == 1)
            Fields(new GameObject("levelSelection1").AddComponent<levelSelection1>());
        else if (index == 2)
        {
            loadingScript loading = new GameObject("loadingScript").AddComponent<loadingScript>();
            Fields(loading);
            loading.loadingPanel.SetActive(false);
            loading.loadingTimer = 3;
        }
    }

    /// <summary>
    /// An object named after each GameObject field of the script, as the Inspector hands them in.
    /// </summary>
    static void Fields(MonoBehaviour script)
    {
        foreach (FieldInfo field in script.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject)))
            field.SetValue(script, new GameObject(field.Name));
    }

    static void Parent(GameObject parent, params GameObject[] children)
    {
        foreach (GameObject child in children)
            child.transform.SetParent(parent.transform);
    }
}
