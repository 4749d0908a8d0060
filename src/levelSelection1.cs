/*
 * Keeps the lock overlays of levels 2 to 20 in step with PlayerPrefs every frame, and sends each
 * level button to the loading scene along with the build index to load. Update first sets each
 * overlay from its own per-level key, then lets three pack keys hide whole ranges. Each LevelN
 * method loads the scene named "LoadingScreen" and stores N + 2 in the static
 * loadingScript.LevelToLoad, which that scene reads when its timer ends. Back returns to the
 * previous build index.
 */
using UnityEngine;
using UnityEngine.UI;


public class levelSelection1 : MonoBehaviour
{


    /// <summary>
    /// One overlay per level from 2 to 20; level 1 has none, so its button is never covered by this
    /// script.
    /// </summary>
    public GameObject level02L;
    public GameObject level03L;
    public GameObject level04L;
    public GameObject level05L;
    public GameObject level06L;
    public GameObject level07L;
    public GameObject level08L;
    public GameObject level09L;
    public GameObject level10L;
    public GameObject level11L;
    public GameObject level12L;
    public GameObject level13L;
    public GameObject level14L;
    public GameObject level15L;
    public GameObject level16L;
    public GameObject level17L;
    public GameObject level18L;
    public GameObject level19L;
    public GameObject level20L;




    // Use this for initialization
    void Start()
    {

    }


    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so changes to the PlayerPrefs keys show up while this menu is open
        // without reopening it. Missing keys read as 0, which leaves everything shown.
        // Key "levelN" equal to 1 hides the object for level N+1. For example, "level1" hides
        // level02L and "level19" hides level20L. Each check sets the object either way, so the pack
        // checks below run after these ones.
        if (PlayerPrefs.GetInt("level1")==1)
        {
            level02L.SetActive(false);
        }
        else
        {
            level02L.SetActive(true);
        }
        if (PlayerPrefs.GetInt("level2") == 1)
        {
            level03L.SetActive(false);
        }
        else
        {
            level03L.SetActive(true);
        }
        if (PlayerPrefs.GetInt("level3") == 1)
        {
            level04L.SetActive(false);
        }
        else
        {
            level04L.SetActive(true);
        }
        if (PlayerPrefs.GetInt("level4") == 1)
        {
            level05L.SetActive(false);
        }
        else
        {
            level05L.SetActive(true);
        }
        if (PlayerPrefs.GetInt("level5") == 1)
        {
            level06L.SetActive(false);
        }
        else
        {
            level06L.SetActive(true);
        }
        if (PlayerPrefs.GetInt("level6") == 1)
        {
            level07L.SetActive(false);
        }
        else
        {
            level07L.SetActive(true);
        }
        if (PlayerPrefs.GetInt("level7") == 1)
        {
            level08L.SetActive(false);
        }
        else
        {
            level08L.SetActive(true);
        }
        if (PlayerPrefs.GetInt("level8") == 1)
        {
            level09L.SetActive(false);
        }
        else
        {
            level09L.SetActive(true);
        }
        if (PlayerPrefs.GetInt("level9") == 1)
        {
            level10L.SetActive(false);
        }
        else
        {
            level10L.SetActive(true);
        }
        if (PlayerPrefs.GetInt("level10") == 1)
        {
            level11L.SetActive(false);
        }
        else
        {
            level11L.SetActive(true);
        }
        if (PlayerPrefs.GetInt("level11") == 1)
        {
            level12L.SetActive(false);
        }
        else
        {
            level12L.SetActive(true);
        }
        if (PlayerPrefs.GetInt("level12") == 1)
        {
            level13L.SetActive(false);
        }
        else
        {
            level13L.SetActive(true);
        }
        if (PlayerPrefs.GetInt("level13") == 1)
        {
            level14L.SetActive(false);
        }
        else
        {
            level14L.SetActive(true);
        }
        if (PlayerPrefs.GetInt("level14") == 1)
        {
            level15L.SetActive(false);
        }
        else
        {
            level15L.SetActive(true);
        }
        if (PlayerPrefs.GetInt("level15") == 1)
        {
            level16L.SetActive(false);
        }
        else
        {
            level16L.SetActive(true);
        }
        if (PlayerPrefs.GetInt("level16") == 1)
        {
            level17L.SetActive(false);
        }
        else
        {
            level17L.SetActive(true);
        }
        if (PlayerPrefs.GetInt("level17") == 1)
        {
            level18L.SetActive(false);
        }
        else
        {
            level18L.SetActive(true);
        }
        if (PlayerPrefs.GetInt("level18") == 1)
        {
            level19L.SetActive(false);
        }
        else
        {
            level19L.SetActive(true);
        }
        if (PlayerPrefs.GetInt("level19") == 1)
        {
            level20L.SetActive(false);
        }
        else
        {
            level20L.SetActive(true);
        }
        // The pack checks only ever hide, so within the same frame they override the per-level
        // checks above. With "level5" at 0 but "levelPackOne" at 1, level06L is shown and then
        // hidden again before the frame is drawn.
        if (PlayerPrefs.GetInt("levelPackOne") == 1)
        {
            // Covers levels 2 to 10.
            level02L.SetActive(false);
            level03L.SetActive(false);
            level04L.SetActive(false);
            level05L.SetActive(false);
            level06L.SetActive(false);
            level07L.SetActive(false);
            level08L.SetActive(false);
            level09L.SetActive(false);
            level10L.SetActive(false);
            
        }
        if (PlayerPrefs.GetInt("levelPackTwo") == 1)
        {
            // Covers levels 11 to 15 only; levels 16 to 20 still depend on their own keys.
            level11L.SetActive(false);
            level12L.SetActive(false);
            level13L.SetActive(false);
            level14L.SetActive(false);
            level15L.SetActive(false);
            
            

        }
        if (PlayerPrefs.GetInt("unLockAllLevls") == 1)
        {
            // Hides all nineteen overlays, levels 2 to 20.
            level02L.SetActive(false);
            level03L.SetActive(false);
            level04L.SetActive(false);
            level05L.SetActive(false);
            level06L.SetActive(false);
            level07L.SetActive(false);
            level08L.SetActive(false);
            level09L.SetActive(false);
            level10L.SetActive(false);
            level11L.SetActive(false);
            level12L.SetActive(false);
            level13L.SetActive(false);
            level14L.SetActive(false);
            level15L.SetActive(false);
            level16L.SetActive(false);
            level17L.SetActive(false);
            level18L.SetActive(false);
            level19L.SetActive(false);
            level20L.SetActive(false);

        }
        
        }


    /// <summary>
    /// Level N maps to build index N + 2, so level 1 is scene 3 and level 20 is scene 22; the build
    /// must contain a scene at each of these indices.
    /// </summary>
    public void Level01()
    {
        
        

        Application.LoadLevel("LoadingScreen");
        // Application.LoadLevel switches scenes at the end of the frame, not inside the call.
        // Setting LevelToLoad after it therefore still lands before the loading scene reads it.
        loadingScript.LevelToLoad = 3;   
    }
    public void Level02()
    {

        Application.LoadLevel("LoadingScreen");
        // Same pattern as Level01, with index 4 for level 2.
        loadingScript.LevelToLoad= 4;
        
        
    }
    public void Level03()
    {

        Application.LoadLevel("LoadingScreen");
        loadingScript.LevelToLoad = 5;
    }
    public void Level04()
    {

        Application.LoadLevel("LoadingScreen");
        loadingScript.LevelToLoad = 6;
    }
    public void Level05()
    {

        Application.LoadLevel("LoadingScreen");
        loadingScript.LevelToLoad = 7;
    }
    public void Level06()
    {

        Application.LoadLevel("LoadingScreen");
        loadingScript.LevelToLoad = 8;
    }
    public void Level07()
    {

        Application.LoadLevel("LoadingScreen");
        loadingScript.LevelToLoad = 9;
    }
    public void Level08()
    {

        Application.LoadLevel("LoadingScreen");
        loadingScript.LevelToLoad = 10;
    }

    public void Level09()
    {

        Application.LoadLevel("LoadingScreen");
        loadingScript.LevelToLoad = 11;
    }
    public void Level10()
    {

        Application.LoadLevel("LoadingScreen");
        loadingScript.LevelToLoad = 12;
    }
    public void Level11()
    {

        Application.LoadLevel("LoadingScreen");
        loadingScript.LevelToLoad = 13;
    }
    public void Level12()
    {

        Application.LoadLevel("LoadingScreen");
        loadingScript.LevelToLoad = 14;
    }
    public void Level13()
    {

        Application.LoadLevel("LoadingScreen");
        loadingScript.LevelToLoad = 15;
    }
    public void Level14()
    {

        Application.LoadLevel("LoadingScreen");
        loadingScript.LevelToLoad = 16;
    }
    public void Level15()
    {

        Application.LoadLevel("LoadingScreen");
        loadingScript.LevelToLoad = 17;
    }
    public void Level16()
    {

        Application.LoadLevel("LoadingScreen");
        loadingScript.LevelToLoad = 18;
    }
    public void Level17()
    {

        Application.LoadLevel("LoadingScreen");
        loadingScript.LevelToLoad = 19;
    }
    public void Level18()
    {

        Application.LoadLevel("LoadingScreen");
        loadingScript.LevelToLoad = 20;
    }
    public void Level19()
    {

        Application.LoadLevel("LoadingScreen");
        loadingScript.LevelToLoad = 21;
    }
    public void Level20()
    {

        Application.LoadLevel("LoadingScreen");
        // Highest index used, so the build needs at least 23 scenes.
        loadingScript.LevelToLoad = 22;
    }


    public void Back()
    {
       

        // Loads the build index one below this scene's, for example from index 2 back to 1, so it
        // depends on the scenes' order in the build.
        Application.LoadLevel(Application.loadedLevel - 1);
    }


}
