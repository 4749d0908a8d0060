/*
 * Runs the main menu scene: UI button callbacks switch which panel is visible among main, truck
 * selection, level selection, settings, quit and not-enough-coins, and read or write PlayerPrefs
 * keys for coins, owned trucks ("Truck0" to "Truck3"), the sound flag, the highest unlocked
 * "level", "SelectedCar" and "ControllerType". Start rebuilds the screen from those keys, and
 * opens on level selection when the static levleselect flag is set. The expected path is play,
 * then leftRight to browse trucks with Buy or Truckselection, then levelselection. That last step
 * loads scene 1 either at once or after Okay on the controller panel. The static fields
 * currentTruck, currentlevel and isSound carry these choices past the scene change.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    /// <summary>
    /// Chosen truck index, copied from index by Truckselection; being static it keeps its value
    /// after this scene is unloaded.
    /// </summary>
    public static int currentTruck;
    /// <summary>
    /// Level picked in levelselection; stays 1 until a level is chosen.
    /// </summary>
    public static int currentlevel = 1;

    /// <summary>
    /// leftRight and Buy always toggle the two truck-screen buttons as a pair: playButtonTruck for
    /// an owned truck, BuyButton otherwise.
    /// </summary>
    public GameObject playButton, playButtonTruck;
    public GameObject BuyButton;
    public Text ScoreText;
    public GameObject mainPanel;
    public GameObject TruckSelectionPanel;
    public GameObject LevelSelectionPanel;
    public GameObject quitPanel;
    public GameObject settingPanel;
    public GameObject notEnoughCoinsPanel;
    public GameObject LoadingScreenPanel;
    /// <summary>
    /// Copy of the "coins" key, reloaded every frame by Update.
    /// </summary>
    int totalscore;
    public GameObject soundBtn;
    /// <summary>
    /// Price per truck, looked up with index by Buy, so it needs an entry for each index from 0 to
    /// 3 that can be bought.
    /// </summary>
    public List<int> TruckPrices;
    public GameObject Truck1;
    public GameObject Truck2;
    public GameObject Truck3;
    public GameObject Truck4;
    public GameObject rightButton;
    public GameObject LeftButton;
    /// <summary>
    /// Truck currently shown, kept within 0 to 3 by leftRight and reset to 0 by Start.
    /// </summary>
    public int index = 0;
    /// <summary>
    /// Stored inverted in the "sound" key: 0, or no key at all, means on, and 1 means off.
    /// </summary>
    public static bool isSound;
    /// <summary>
    /// Plays the click in Ok, Buy, leftRight, GifSniper, setting and Truckselection; the other
    /// branches play through GetComponent&lt;AudioSource&gt;() instead.
    /// </summary>
    public AudioSource audio;

    public AudioClip Buttonaudiclip;

    public Sprite[] musicONOff;
    /// <summary>
    /// Index 0 is the sound-on sprite and index 1 the sound-off sprite.
    /// </summary>
    public Sprite[] soundONOff;

    /// <summary>
    /// Parent of the level buttons; their child order must match level order for the unlock loop in
    /// Start.
    /// </summary>
    public GameObject lvls;
    /// <summary>
    /// Each is hidden once its matching "Truck1" to "Truck3" key is 1; the first truck has none
    /// because Start marks "Truck0" owned.
    /// </summary>
    public GameObject lockButton1, lockButton2, lockButton3;
  
    /// <summary>
    /// Holds one child per truck model, and the child number equals index.
    /// </summary>
    public GameObject Trucks;

    /// <summary>
    /// When true at Start, the menu opens on level selection instead of the main panel; Start
    /// clears it, so it takes effect for one load only.
    /// </summary>
    public static bool levleselect;
    /// <summary>
    /// Controller-choice panel shown before level 1 starts.
    /// </summary>
    public GameObject settingpan;
    /// <summary>
    /// Set only when level 1 is picked, so Okay starts the load only in that case.
    /// </summary>
    bool startGame;
    public static MainMenu instance;
	// Use this for initialization
	void Start ()
    {
        // Resets the time scale so the menu and its WaitForSeconds coroutines run at normal speed,
        // whatever value the previous scene left.
        Time.timeScale = 1;
        instance = this;
        settingpan.SetActive(false);
        // Keeps the screen from dimming or sleeping while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        startGame = false;
        if (PlayerPrefs.GetInt("removeads") == 0)
        {


        }

        if (levleselect)
        {
           
            if (PlayerPrefs.GetInt("removeads") == 0)
            {

            }
            mainPanel.SetActive(false);
            
            TruckSelectionPanel.SetActive(false);
            LevelSelectionPanel.SetActive(true);
            // Started by name; it hides the loading panel after 2 seconds.
            StartCoroutine("crossLoading");

        }
        else
        {
            mainPanel.SetActive(true);
        }
        index = 0;

        // Hide the lock overlay of each truck already bought.
        if (PlayerPrefs.GetInt("Truck1") == 1)
            lockButton1.SetActive(false);
        if (PlayerPrefs.GetInt("Truck2") == 1)
            lockButton2.SetActive(false);
        if (PlayerPrefs.GetInt("Truck3") == 1)
            lockButton3.SetActive(false);

        if (PlayerPrefs.GetInt("sound", 0) == 0)
            isSound = true;
        else
            isSound = false;
        
        if (isSound)
        {
            soundBtn.GetComponent<Image>().sprite = soundONOff[0];
        }
        else
        {
            soundBtn.GetComponent<Image>().sprite = soundONOff[1];
            print("sound off");
        }
        
        // Pauses all audio heard through the AudioListener while sound is off, so no single source
        // needs muting.
        AudioListener.pause= !isSound;
        // The first truck is always owned, so it never needs buying.
        PlayerPrefs.SetInt("Truck0", 1);

        // Enables buttons 0 through the stored "level" value inclusive. With no key only the first
        // button works, and with "level" at 3 the first four do, so lvls needs at least that value
        // plus one children.
        for (int i = 0; i <= PlayerPrefs.GetInt("level"); i++)
        {
            lvls.transform.GetChild(i).GetComponent<Button>().interactable=true;
        }

        if (PlayerPrefs.GetInt("removeads") == 0)
        {

           
        }
        levleselect = false;

    }
    public IEnumerator crossLoading()
    {
        yield return new WaitForSeconds(2f);
        LoadingScreenPanel.SetActive(false);

    }

    // Update is called once per frame
    void Update ()
    {
        // Reading the key each frame keeps the label current after Buy or after coins change
        // anywhere else.
        totalscore = PlayerPrefs.GetInt("coins");
        Debug.Log("total money" + totalscore);
        ScoreText.text = "CASH : " + totalscore.ToString(); 
    }
    /// <summary>
    /// Dispatches on the name string set on each UI button; a name that matches no branch does
    /// nothing.
    /// </summary>
    public void Buttons(string btn_name)
    {
        if (btn_name == "play")
        {
            GetComponent<AudioSource>().PlayOneShot(Buttonaudiclip, 1.0F);
            TruckSelectionPanel.SetActive(true);
            mainPanel.SetActive(false);
            if (PlayerPrefs.GetInt("removeads") == 0)
            {

            }
        }
        if (btn_name == "back")
        {
            GetComponent<AudioSource>().PlayOneShot(Buttonaudiclip, 1.0F);
            // Back goes one step up from whichever panel is active, checked in this order: main
            // goes to the quit prompt, truck selection to main, level selection to truck
            // selection, and settings to main.
            if (mainPanel.activeSelf == true)
            {
                mainPanel.SetActive(false);
                quitPanel.SetActive(true);
            }
            else if (TruckSelectionPanel.activeSelf == true)
            {
                TruckSelectionPanel.SetActive(false);
                mainPanel.SetActive(true);
                quitPanel.SetActive(false);
                if (PlayerPrefs.GetInt("removeads") == 0)
                {
                  
                   
                }
            }
            else if (LevelSelectionPanel.activeSelf == true)
            {
                LevelSelectionPanel.SetActive(false);
                TruckSelectionPanel.SetActive(true);
                quitPanel.SetActive(false);
                if (PlayerPrefs.GetInt("removeads") == 0)
                {
                   
                  
                }
            }
            else if (settingPanel.activeSelf)
            {
                settingPanel.SetActive(false);
                mainPanel.SetActive(true);
            }

        }
        else if (btn_name == "setting")
        {
            GetComponent<AudioSource>().PlayOneShot(Buttonaudiclip, 1.0F);
            settingPanel.SetActive(true);
            mainPanel.SetActive(false);
        }
        //quit panel
        else if (btn_name == "quitYes")
        {
            GetComponent<AudioSource>().PlayOneShot(Buttonaudiclip, 1.0F);
            Application.Quit();
        }
        else if (btn_name == "quitNo")
        {
            GetComponent<AudioSource>().PlayOneShot(Buttonaudiclip, 1.0F);
            quitPanel.SetActive(false);
            mainPanel.SetActive(true);
        }
        else if (btn_name == "Ok")
        {
            audio.PlayOneShot(Buttonaudiclip, 1.0F);
            notEnoughCoinsPanel.SetActive(false);
            print("not enough coins closed");
        }
        else if (btn_name == "Buy")
        {
            audio.PlayOneShot(Buttonaudiclip, 1.0F);
            print("Buy Button should be active");
            // Example: with 500 coins and a price of 300 the purchase goes through, leaving 200
            // and setting "Truck" plus index to 1; with 200 coins the not-enough-coins panel opens
            // instead.
            if (PlayerPrefs.GetInt("coins") >= TruckPrices[index])
            {
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - TruckPrices[index]);
                PlayerPrefs.SetInt("Truck" + index, 1);
                // Update rewrites this label with the "CASH : " prefix on the next frame.
                ScoreText.text = PlayerPrefs.GetInt("coins").ToString();
                if (PlayerPrefs.GetInt("Truck1") == 1)
                    lockButton1.SetActive(false);
                if (PlayerPrefs.GetInt("Truck2") == 1)
                    lockButton2.SetActive(false);
                if (PlayerPrefs.GetInt("Truck3") == 1)
                    lockButton3.SetActive(false);
                playButtonTruck.SetActive(true);
                BuyButton.SetActive(false);
            }
            else
            {
                notEnoughCoinsPanel.SetActive(true);
                print("not enough coins pannel");
            }
        }
        else if (btn_name == "rateUs")
        {
            GetComponent<AudioSource>().PlayOneShot(Buttonaudiclip, 1.0F);
            print("RateButton Pressed");
            Application.OpenURL(
                "https://play.google.com/store/apps/details?id=com.example.truckgame");

        }
        else if (btn_name == "moreGames")
        {
            GetComponent<AudioSource>().PlayOneShot(Buttonaudiclip, 1.0F);
            print("RateButton Pressed");
            Application.OpenURL(
                "https://play.google.com/store/apps/dev?id=0000000000000000000");

        }
        else if (btn_name == "more")
        {
            GetComponent<AudioSource>().PlayOneShot(Buttonaudiclip, 1.0F);
            print("MoreButton Pressed");
        }
        else if (btn_name == "sound")
        {
            GetComponent<AudioSource>().PlayOneShot(Buttonaudiclip, 1.0F);
            // Flips the flag and stores it as 0 for on and 1 for off, matching what Start reads.
            isSound = !isSound;
            if (isSound)
            {
                PlayerPrefs.SetInt("sound", 0);
                soundBtn.GetComponent<Image>().sprite = soundONOff[0];
            }
            else
            {
                PlayerPrefs.SetInt("sound", 1);
                soundBtn.GetComponent<Image>().sprite = soundONOff[1];
                print("sound off");


            }
            AudioListener.pause = !isSound;
        }
    }
    /// <summary>
    /// Level 1 first shows the controller panel and waits for Okay; any other level starts
    /// loadLevel at once. StopCoroutine by name only stops a loadLevel that was also started by
    /// name, as every call here does.
    /// </summary>
    public void levelselection(int level)
    {
        LoadingScreenPanel.SetActive(true);

        currentlevel = level;
        if (level == 1)
        {
            settingpan.SetActive(true);
            startGame = true;
            StopCoroutine("loadLevel");
           


        }

        else
        {
            settingpan.SetActive(false);
            StartCoroutine("loadLevel");
          
            
            
        }


        GetComponent<AudioSource>().PlayOneShot(Buttonaudiclip, 1.0F);
        if (PlayerPrefs.GetInt("removeads") == 0)
        {
           
        }
        print(currentlevel);
    }
    /// <summary>
    /// Loads build index 1 whatever level was picked; the level itself reaches the next scene
    /// through currentlevel.
    /// </summary>
    public IEnumerator loadLevel()
    {
       
        Application.LoadLevel(1);
        yield return new WaitForSeconds(3f);
        LoadingScreenPanel.SetActive(false);

    }

    /// <summary>
    /// Stores index both in currentTruck and in the "SelectedCar" key, then moves on to level
    /// selection.
    /// </summary>
    public void Truckselection()
    {
        audio.PlayOneShot(Buttonaudiclip, 1.0F);
        currentTruck = index;
        PlayerPrefs.SetInt("SelectedCar", currentTruck);
        LevelSelectionPanel.SetActive(true);
        TruckSelectionPanel.SetActive(false);
        print(currentTruck);
    }

    public void leftRight(string indx)
    {
        if (indx == "right")
        {
            audio.PlayOneShot(Buttonaudiclip, 1.0F);
            index++;
        }
        else if (indx == "left")
        {
            audio.PlayOneShot(Buttonaudiclip, 1.0F);
            index--;
        }
        // Wraps around: right from 3 gives 4, which becomes 0, and left from 0 gives -1, which
        // becomes 3. Any other string leaves index alone but still redraws.
        if (index > 3)
            index = 0;
        else if (index < 0)
            index = 3;
        // Hide every model, then show just the one at index.
        foreach (Transform child in Trucks.transform)
        {
            child.gameObject.SetActive(false);
        }
        Trucks.transform.GetChild(index).gameObject.SetActive(true);
        // Owned trucks get the play button, others the buy button.
        if (PlayerPrefs.GetInt("Truck" + index) == 1)
        {
            playButtonTruck.SetActive(true);
            BuyButton.SetActive(false);
        }
        else
        {

            BuyButton.SetActive(true);
            playButtonTruck.SetActive(false);
        }

    }
    public void GifSniper()
    {
        audio.PlayOneShot(Buttonaudiclip, 1.0F);
        Application.OpenURL(
            "https://play.google.com/store/apps/details?id=com.example.snipergame");
    }
    public void setting()
    {
        audio.PlayOneShot(Buttonaudiclip, 1.0F);
        settingpan.SetActive(true);
    }
    /// <summary>
    /// The three controller methods store 2, 0 and 1 in "ControllerType" for steering, buttons and
    /// tilt, as their names say.
    /// </summary>
    public void SteerringControl()
    {
        PlayerPrefs.SetInt("ControllerType", 2);
    }
    public void ButtonControl()
    {
        PlayerPrefs.SetInt("ControllerType", 0);
    }
    public void tileControl()
    {
        PlayerPrefs.SetInt("ControllerType", 1);
    }
    /// <summary>
    /// Closes the controller panel and starts the load if level 1 was picked.
    /// </summary>
    public void Okay()
    {
        settingpan.SetActive(false);
        if(startGame)
        {
            StartCoroutine("loadLevel");
        }

    }

}
