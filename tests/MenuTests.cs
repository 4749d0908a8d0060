/*
 * Xunit tests that drive the example host in-process: each test opens the menu scene through Open,
 * sends click lines through Host.Click, then checks which objects are active, the saved
 * PlayerPrefs, the loaded scene index or captured console output. Every click is followed by one
 * frame, so a scene load that a button asks for has already happened when the next assertion runs.
 * Prefs, PlayerLoop objects, time and MainMenu's statics are static and carry over between tests.
 * Open wipes the prefs and rebuilds scene 0, and tests that read other statics set them first.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test starts from a fresh PlayerPrefs file and runs the example's scenes, frames and clicks.
/// </summary>
public class MenuTests
{
    static MainMenu Open(params (string key, int value)[] saved)
    {
        // DeleteAll swaps in an empty dictionary and deletes PlayerPrefs.txt, so no earlier test's
        // values are read. Each SetInt after it rewrites the file.
        PlayerPrefs.DeleteAll();
        foreach ((string key, int value) in saved)
            PlayerPrefs.SetInt(key, value);
        // Start queues scene 0 and runs one frame. That frame builds the menu objects and runs
        // Start and Update on the active scripts, all before instance is read.
        Host.Start();
        return MainMenu.instance;
    }

    static string[] Hidden()
    {
        // Reads each object's own flag, not activeInHierarchy, so a child of a hidden parent is
        // not listed. The names come in creation order, which lets tests compare them as an array.
        return PlayerLoop.objects.Where(o => !o.activeSelf).Select(o => o.name).ToArray();
    }

    static bool[] Shown(GameObject parent)
    {
        // Children come back in SetParent order. For Trucks that is Truck1 to Truck4, as
        // Host.Parent attaches them.
        return parent.transform.Cast<Transform>().Select(t => t.gameObject.activeSelf).ToArray();
    }

    static string[] Overlays(int from, int to)
    {
        // For example, Overlays(2, 10) gives nine names, level02L through level10L.
        return Enumerable.Range(from, to - from + 1).Select(n => "level" + n.ToString("00") + "L").ToArray();
    }

    [Fact]
    public void MenuOpensFromSavedProgress()
    {
        // Cleared first, so the final NotNull check can only pass if opening the menu sets it
        // again.
        reference.instance = null;
        MainMenu menu = Open(("Truck2", 1), ("sound", 1), ("level", 2));
        Assert.False(menu.lockButton2.activeSelf);
        Assert.True(menu.lockButton1.activeSelf && menu.lockButton3.activeSelf);
        Assert.Equal("off", menu.soundBtn.GetComponent<Image>().sprite.name);
        Assert.True(AudioListener.pause);
        // Host builds all twenty level buttons with interactable false. With level=2 saved, only
        // the first three are expected to be enabled.
        Assert.Equal(new[] { true, true, true, false },
            Enumerable.Range(0, 4).Select(i => menu.lvls.transform.GetChild(i).GetComponent<Button>().interactable));
        Assert.Equal(1, PlayerPrefs.GetInt("Truck0"));
        Assert.NotNull(reference.instance);
    }

    [Fact]
    public void CashShowsSavedCoins()
    {
        Assert.Equal("CASH : 120", Open(("coins", 120)).ScoreText.text);
    }

    [Fact]
    public void PanelsFollowTheButtons()
    {
        MainMenu menu = Open();
        Host.Click("Buttons play");
        Assert.True(menu.TruckSelectionPanel.activeSelf);
        Assert.False(menu.mainPanel.activeSelf);
        Host.Click("Truckselection");
        Host.Click("Buttons back");
        Assert.Equal(new[] { false, true }, new[] { menu.LevelSelectionPanel.activeSelf, menu.TruckSelectionPanel.activeSelf });
        Host.Click("Buttons back");
        Assert.Equal(new[] { false, true }, new[] { menu.TruckSelectionPanel.activeSelf, menu.mainPanel.activeSelf });
        Host.Click("Buttons back");
        Assert.Equal(new[] { false, true }, new[] { menu.mainPanel.activeSelf, menu.quitPanel.activeSelf });
        Host.Click("Buttons quitNo");
        Assert.Equal(new[] { true, false }, new[] { menu.mainPanel.activeSelf, menu.quitPanel.activeSelf });
        menu.notEnoughCoinsPanel.SetActive(true);
        Host.Click("Buttons Ok");
        Assert.False(menu.notEnoughCoinsPanel.activeSelf);
        Host.Click("Buttons setting");
        Assert.True(menu.settingPanel.activeSelf);
        Host.Click("Buttons back");
        Assert.Equal(new[] { false, true, false }, new[] { menu.settingPanel.activeSelf, menu.mainPanel.activeSelf, menu.quitPanel.activeSelf });
    }

    [Fact]
    public void QuitEndsTheLoop()
    {
        PlayerPrefs.DeleteAll();
        StringReader input = new StringReader("Buttons quitYes\nButtons play\n");
        // Run checks running before it reads each line. Once quitYes ends the loop, the second
        // line stays unread in the reader.
        Host.Run(input);
        Assert.Equal("Buttons play", input.ReadLine());
    }

    [Fact]
    public void BrowsingWrapsAndShowsOneTruck()
    {
        MainMenu menu = Open();
        // From the first truck, left is expected to wrap round to the fourth, leaving only it
        // shown.
        Host.Click("leftRight left");
        Assert.Equal(new[] { false, false, false, true }, Shown(menu.Trucks));
        Assert.True(menu.BuyButton.activeSelf);
        Assert.False(menu.playButtonTruck.activeSelf);
        Host.Click("leftRight right");
        Assert.Equal(new[] { true, false, false, false }, Shown(menu.Trucks));
        Assert.False(menu.BuyButton.activeSelf);
        Assert.True(menu.playButtonTruck.activeSelf);
    }

    [Fact]
    public void BuyTakesThePriceOrSaysNotEnough()
    {
        // Host's TruckPrices are 0, 500, 1000 and 2000. Buying the second truck takes 600 down to
        // 100, which is then too little for the third at 1000.
        MainMenu menu = Open(("coins", 600));
        Host.Click("leftRight right");
        Host.Click("Buttons Buy");
        Assert.Equal(100, PlayerPrefs.GetInt("coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Truck1"));
        Assert.False(menu.lockButton1.activeSelf || menu.BuyButton.activeSelf);
        Assert.True(menu.playButtonTruck.activeSelf);
        Host.Click("leftRight right");
        Host.Click("Buttons Buy");
        Assert.True(menu.notEnoughCoinsPanel.activeSelf);
        Assert.Equal(100, PlayerPrefs.GetInt("coins"));
        Assert.Equal(0, PlayerPrefs.GetInt("Truck2"));
    }

    [Fact]
    public void TruckSelectionSavesTheBrowsedTruck()
    {
        MainMenu menu = Open();
        Host.Click("leftRight right");
        Host.Click("leftRight right");
        Host.Click("Truckselection");
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedCar"));
        Assert.True(menu.LevelSelectionPanel.activeSelf);
    }

    [Fact]
    public void SoundToggleFlipsAndBack()
    {
        MainMenu menu = Open();
        Host.Click("Buttons sound");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal("off", menu.soundBtn.GetComponent<Image>().sprite.name);
        Assert.True(AudioListener.pause);
        Host.Click("Buttons sound");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.Equal("on", menu.soundBtn.GetComponent<Image>().sprite.name);
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void StoreLinksOpenTheirUrls()
    {
        Open();
        StringWriter output = new StringWriter();
        TextWriter console = System.Console.Out;
        // OpenURL writes to standard output. A mistyped method name would also print "no button
        // calls" there and add a line.
        System.Console.SetOut(output);
        Host.Click("Buttons rateUs");
        Host.Click("Buttons moreGames");
        Host.Click("GifSniper");
        System.Console.SetOut(console);
        // Only the text after the last slash of each URL is compared.
        Assert.Equal(new[] { "details?id=com.example.truckgame", "dev?id=0000000000000000000", "details?id=com.example.snipergame" },
            output.ToString().Split('\n', System.StringSplitOptions.RemoveEmptyEntries).Select(l => l.Substring(l.LastIndexOf('/') + 1)));
    }

    [Fact]
    public void LevelStartLoadsLevelSelection()
    {
        Open();
        // The argument is parsed as an int because the method's only parameter is an int. The
        // requested load shows in loadedLevel after the click's trailing frame.
        Host.Click("levelselection 2");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(2, MainMenu.currentlevel);
        MainMenu menu = Open();
        Host.Click("levelselection 1");
        Assert.True(menu.settingpan.activeSelf);
        // "wait 4" runs 80 frames of 0.05 s plus the trailing one, so any load asked for in that
        // time would already show.
        Host.Click("wait 4");
        Assert.Equal(0, Application.loadedLevel);
        Host.Click("Okay");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void ControlSettingsSaveTheControllerType()
    {
        MainMenu menu = Open();
        // These names carry no argument, so each is called as a parameterless method on the first
        // script in the scene that declares it.
        Host.Click("SteerringControl");
        Assert.Equal(2, PlayerPrefs.GetInt("ControllerType"));
        Host.Click("ButtonControl");
        Assert.Equal(0, PlayerPrefs.GetInt("ControllerType"));
        Host.Click("tileControl");
        Assert.Equal(1, PlayerPrefs.GetInt("ControllerType"));
        Host.Click("setting");
        Assert.True(menu.settingpan.activeSelf);
        Host.Click("Okay");
        Assert.False(menu.settingpan.activeSelf);
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void BackToLevelSelectionOpensTheLevelPanel()
    {
        MainMenu.levleselect = true;
        MainMenu menu = Open();
        Assert.True(menu.LevelSelectionPanel.activeSelf);
        Assert.False(menu.mainPanel.activeSelf);
        Assert.False(MainMenu.levleselect);
        menu.LoadingScreenPanel.SetActive(true);
        // "wait 1.8" is 36 frames plus the trailing one, and "wait 0.2" adds five more. The panel
        // is expected to stay up through the first wait and be hidden after the second.
        Host.Click("wait 1.8");
        Assert.True(menu.LoadingScreenPanel.activeSelf);
        Host.Click("wait 0.2");
        Assert.False(menu.LoadingScreenPanel.activeSelf);
    }

    [Fact]
    public void LockOverlaysFollowProgressAndPacks()
    {
        Open();
        Host.Click("levelselection 2");
        Assert.Empty(Hidden());
        PlayerPrefs.SetInt("level3", 1);
        // "wait 0" rounds to zero frames, so only the click's own trailing frame runs before the
        // hidden names are read again.
        Host.Click("wait 0");
        Assert.Equal(new[] { "level04L" }, Hidden());
        PlayerPrefs.SetInt("level3", 0);
        PlayerPrefs.SetInt("levelPackOne", 1);
        Host.Click("wait 0");
        Assert.Equal(Overlays(2, 10), Hidden());
        PlayerPrefs.SetInt("unLockAllLevls", 1);
        Host.Click("wait 0");
        Assert.Equal(Overlays(2, 20), Hidden());
    }

    [Fact]
    public void LevelChoiceLoadsTheLoadingScreen()
    {
        Open();
        Host.Click("levelselection 2");
        Host.Click("Level05");
        Assert.Equal(2, Application.loadedLevel);
        // The host's scene list starts with MainMenu, LevelSelection and LoadingScreen, so Level01
        // is build index 3 and Level05 is index 7.
        Assert.Equal(7, loadingScript.LevelToLoad);
    }

    [Fact]
    public void BackFromLevelSelectionLoadsTheMenu()
    {
        Open();
        Host.Click("levelselection 2");
        Host.Click("Back");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void LoadingScreenAsksOneAdThenLoadsTheLevel()
    {
        Open();
        Host.Click("levelselection 2");
        StringWriter log = new StringWriter();
        TextWriter console = System.Console.Error;
        // Debug.Log writes to standard error, which is where AdsManager logs each interstitial
        // request.
        System.Console.SetError(log);
        Host.Click("Level12");
        // Host sets loadingTimer to 3 when it builds the loading scene. The test expects that
        // scene to still be current after 2.5 s, and Level12, build index 14, to be loaded one
        // second later.
        Host.Click("wait 2.5");
        Assert.Equal(2, Application.loadedLevel);
        Host.Click("wait 1");
        System.Console.SetError(console);
        Assert.Equal(14, Application.loadedLevel);
        // Exactly one log line may mention an interstitial, so a second request would fail the
        // test.
        Assert.Single(log.ToString().Split('\n'), l => l.Contains("interstitial"));
    }
}
