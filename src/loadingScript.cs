/*
 * Shows loadingPanel and counts loadingTimer down by frame time from its inspector value, asking
 * AdsManager for an interstitial on the first frame only. Once the timer reaches zero it loads the
 * build index held in the static LevelToLoad, which levelSelection1 sets before opening this
 * scene.
 */
using UnityEngine;

public class loadingScript : MonoBehaviour
{
    public GameObject loadingPanel;
    public float loadingTimer;
    bool isloading = true;
    bool adbool = true;
    bool adOnce;
    public static int LevelToLoad;
    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1;
        isloading = true;

    }

    // Update is called once per frame
    void Update()
    {

        if (isloading == true)
        {
          
            loadingPanel.SetActive(true);
            loadingTimer -= Time.deltaTime;
            



            if (adbool == true)
            {
                adbool = false;
                AdsManager.Instance.ShowInterstitial();

            }

            if (PlayerPrefs.GetInt("removeads") == 0)
            {
                if (adbool == true)
                {
                    adbool = false;
                }

            }

            if (loadingTimer <= 0)
            {
                isloading = false;
            }

        }

        if (isloading == false)
        {
            Application.LoadLevel(LevelToLoad);
        }

    }
}
