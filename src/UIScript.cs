/*
 * Drives one level's in-game interface. Awake picks a time limit, a cash reward and an intro
 * message from the active scene's build index, and Update counts the limit down, shows it and
 * calls Dia_Failed when it runs out. Other scripts end a level through Dia_Success, which saves
 * unlock progress and cash; both result dialogs mute audio, freeze time and request an ad through
 * AdsCallingScript. Buttons leave through LoadTheLevel, which loads a scene asynchronously behind
 * a progress bar, while GiveCash and ShowInfo run short timed effects through Invoke.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIScript : MonoBehaviour
{

    /// <summary>
    /// Cash reward that Dia_Success adds to saved Cash; set per scene in Awake.
    /// </summary>
    int score;
    /// <summary>
    /// Seconds left in the level; Awake sets it and Update counts it down.
    /// </summary>
    float levelTime;
    public Text levelTimeText;
    public GameObject btn_pause;
    public GameObject dia_pause;
    public GameObject dia_success;
    public GameObject dia_failed;
    public GameObject dia_cash;
    public GameObject dollarImage;

    public GameObject fadePanel;
    public GameObject infoDia;


    public Text cashText;
    Text infoText;
    /// <summary>
    /// Cash collected through GiveCash in this scene, shown by cashText; it is not the saved total.
    /// </summary>
    int cashCounter;
    int howManyCash;
    /// <summary>
    /// Start position of the dollar image, restored after each flight.
    /// </summary>
    Vector3 dollarPrePos;
    /// <summary>
    /// While true, Update moves the dollar image toward dia_cash.
    /// </summary>
    bool dollarFlying;

    AsyncOperation loadOperation;
    public GameObject loadingScreenBG;
    public Image fillImage;

    /// <summary>
    /// Static, so it keeps its value across scene loads; FailAds_CompAdd uses it to alternate ad
    /// providers.
    /// </summary>
    public static int Counter;

    private void Awake()
    {

        // Reports the level start to analytics with the build index in the phase text.
        GameManager.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Start,
            "World", "Stage", "Current Level is  " + (SceneManager.GetActiveScene().buildIndex), 0);
        print(SceneManager.GetActiveScene().buildIndex);

        cashCounter = 0;
        howManyCash = 0;
        loadingScreenBG.SetActive(false);
        dollarImage.SetActive(false);
        dollarFlying = false;
        // Saved before any flight so DollarMethod can put the image back.
        dollarPrePos = dollarImage.transform.position;

        // Must be assigned before the build-index chain below, since every branch calls ShowInfo,
        // which writes to infoText; the info dialog's first child must hold a Text.
        infoText = infoDia.transform.GetChild(0).GetComponent<Text>();

        // Each build index from 4 to 43 has its own time limit, reward and message; any other
        // index falls to the last branch with 150 seconds and 500 cash. For example, index 8 gives
        // 60 seconds and a reward of 200.
        if (SceneManager.GetActiveScene().buildIndex == 4)
        {
            levelTime = 90;
            score = 100;
            ShowInfo("Enemy has kidnaped our secret agent. Your mission is to kill the Enemies and search for the Hostage.", 8.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 5)
        {
            levelTime = 100;
            score = 130;
            ShowInfo("Shoot Enemies with your selected Gun.", 3.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 6)
        {
            levelTime = 120;
            score = 150;
            ShowInfo("Finally its time to rescue the Hostage. Go to basement and kill all enemies and rescue the girl.", 7f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 7)
        {
            levelTime = 100;
            score = 200;
            ShowInfo("Its time to find more hostage. and shoot enemies.", 5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 8)
        {
            levelTime = 60;
            score = 200;
            ShowInfo("Kill all enemies.", 3f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 9)
        {
            levelTime = 110;
            score = 200;
            ShowInfo("Rescue the girl.", 3f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 10)
        {
            levelTime = 120;
            score = 200;
            ShowInfo("Shoot all enemies.", 3f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 11)
        {
            levelTime = 120;
            score = 250;
            ShowInfo("Its time to take perfect shots. Find and hunt enemies.", 4f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 12)
        {
            levelTime = 200;
            score = 250;
            ShowInfo("A wave of Enemy is gethered. Shoot them all.", 3.5f);
            Debug.Log("Story 2 starts here");
        }
        else if (SceneManager.GetActiveScene().buildIndex == 13)
        {
            levelTime = 200;
            score = 250;
            ShowInfo("A wave of Enemy is gethered. Shoot them all.", 3.5f);
            Debug.Log("Story 2 starts here");
        }
        else if (SceneManager.GetActiveScene().buildIndex == 14)
        {
            levelTime = 200;
            score = 250;
            ShowInfo("Enter the building by shooting all enemies.", 3.5f);
            Debug.Log("Story 2 starts here");
        }
        else if (SceneManager.GetActiveScene().buildIndex == 15)
        {
            levelTime = 80;
            score = 250;
            ShowInfo("A Enemy is on main sniping position. Kill him and all others.", 4.5f);
            Debug.Log("Story 2 starts here");
        }
        else if (SceneManager.GetActiveScene().buildIndex == 16)
        {
            levelTime = 200;
            score = 300;
            ShowInfo("Explore the enemies building and kill all the Enemies shown in map", 5.5f);

        }
        else if (SceneManager.GetActiveScene().buildIndex == 17)
        {
            levelTime = 200;
            score = 350;
            ShowInfo("Clear the Second part of the building by shooting all enemies.", 5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 18)
        {
            levelTime = 200;
            score = 350;
            ShowInfo("Use explosive barrels to Kill the Enemies.", 3.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 19)
        {
            levelTime = 200;
            score = 350;
            ShowInfo("Shoot them all", 3.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 20)
        {
            levelTime = 200;
            score = 350;
            ShowInfo("A wave of Enemy is gethered. Shoot them all.", 3.5f);
        }

        else if (SceneManager.GetActiveScene().buildIndex == 21)
        {
            // Indices 21 to 23 set no score, so it keeps its default of 0 and a success there adds
            // no cash.
            levelTime = 300;
            ShowInfo("Pulton of Enemy is gathered. Show your skills to kill them", 4.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 22)
        {
            levelTime = 300;
            ShowInfo("Clear the Building.", 3.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 23)
        {
            levelTime = 300;
            ShowInfo("There is bomb. Go and Difuse the Bomb before it explodes.", 4.5f);

        }
        else if (SceneManager.GetActiveScene().buildIndex == 24)
        {
            levelTime = 200;
            score = 250;
            ShowInfo("Enemy has kidnaped civilian. They went on a ship. Kill them all", 5.5f);

        }
        else if (SceneManager.GetActiveScene().buildIndex == 25)
        {
            levelTime = 200;
            score = 250;
            ShowInfo("Kill all enemies. Find key and rescue the girl", 4.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 26)
        {
            levelTime = 80;
            score = 250;
            ShowInfo("Eliminate all enemies.", 4.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 27)
        {
            levelTime = 200;
            score = 300;
            ShowInfo("Follow the map, explore the ship find and target all enemies.", 5.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 28)
        {
            levelTime = 100;
            score = 350;
            ShowInfo("Find key and rescue the Girl.", 5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 29)
        {
            levelTime = 200;
            score = 350;
            ShowInfo("Use you shooting skills to Kill the Enemies.", 3.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 30)
        {
            levelTime = 200;
            score = 350;
            ShowInfo("Shoot them all", 3.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 31)
        {
            levelTime = 200;
            score = 350;
            ShowInfo("A bunch of enemies are hurdled around you, kill them", 3.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 32)
        {
            levelTime = 200;
            score = 500;
            ShowInfo("Crowd of Enemy is gathered. Show your skills to kill them", 4.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 33)
        {
            levelTime = 300;
            score = 500;
            ShowInfo("Rescue the Girl.", 3.5f);

        }
        else if (SceneManager.GetActiveScene().buildIndex == 34)
        {
            levelTime = 100;
            score = 320;
            ShowInfo("You are in Enemy Tank Base. Kill all enemies.", 4.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 35)
        {
            levelTime = 100;
            score = 250;
            ShowInfo("Kill all enemies and Find their Tank to Destroy.", 5.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 36)
        {
            levelTime = 150;
            score = 250;
            ShowInfo("Kill all enemies. Find key and rescue the girl", 4.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 37)
        {
            levelTime = 80;
            score = 250;
            ShowInfo("Eliminate all enemies. Then find and Destroy all the Tanks.", 4.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 38)
        {
            levelTime = 200;
            score = 300;
            ShowInfo("Follow the map, explore the enemy base find and target all enemies. Then rescue the Hostage.", 5.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 39)
        {
            levelTime = 100;
            score = 100;
            ShowInfo("Eliminate all enemies.", 5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 40)
        {
            levelTime = 150;
            score = 350;
            ShowInfo("Use you shooting skills to Kill the Enemies and rescue the Girl.", 3.5f);

        }
        else if (SceneManager.GetActiveScene().buildIndex == 41)
        {
            levelTime = 150;
            score = 350;
            ShowInfo("Destroy tanks and Kill your Enemies.", 3.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 42)
        {
            levelTime = 150;
            score = 350;
            ShowInfo("A bunch of enemies are hurdled around you, kill them", 3.5f);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 43)
        {
            levelTime = 150;
            score = 500;
            ShowInfo("Crowd of Enemy is gathered. Show your skills to kill them and rescue the Girl.", 4.5f);

        }
        else
        {
            // Covers every index not listed above, including those below 4.
            score = 500;
            levelTime = 150;
            ShowInfo("Clear all Area from enemies", 3f);
        }
    }

    /// <summary>
    /// Restores full volume and normal time, which the pause and result dialogs set to 0 and which
    /// stay global across scene loads, then asks the AdmobAds component on the object tagged
    /// Calvario to show a banner.
    /// </summary>
    void Start()
    {
        AudioListener.volume = 1;
        Time.timeScale = 1;
        GameObject.FindGameObjectWithTag("Calvario").GetComponent<AdmobAds>().ShowBanner();
    }

    void Update()
    {
        // Escape only sets timeScale back to 1, and not once the level is won or lost. It does not
        // close any open dialog.
        if (Input.GetKeyDown(KeyCode.Escape) && !dia_success.activeSelf && !dia_failed.activeSelf)
        {
            BtnOk();
        }

        // Time.deltaTime is 0 while timeScale is 0, so the countdown stops during pause and after
        // either result dialog.
        levelTime -= Time.deltaTime;
        // Fails once under one second remains, when the display already reads 0; the dia_failed
        // check stops it from firing again every frame. For example, 0.8 seconds left shows 0 and
        // calls Dia_Failed.
        if (levelTime < 1 && !dia_failed.activeSelf)
        {
            Dia_Failed();
        }
        // The cast truncates toward zero, so 59.9 displays as 59.
        levelTimeText.text = ((int)levelTime).ToString();


        if (dollarFlying)
        {
            // Each frame moves the image a fraction Time.deltaTime × 1.5 of the way toward the
            // cash panel, about 0.025 at 60 frames per second, so it slows as it closes in;
            // DollarMethod ends the flight after 2 seconds.
            dollarImage.transform.position = Vector3.Slerp(dollarImage.transform.position, dia_cash.transform.position, Time.deltaTime * 1.5f);
        }

        // Shows only cash collected in this scene, not the saved total.
        cashText.text = cashCounter.ToString();
    }


    public void ShowFadePanel()
    {
        fadePanel.SetActive(true);
    }

    /// <summary>
    /// Each call adds score to saved Cash again, so callers such as EnemyAndTankManager and
    /// KeyPicked guard with a flag.
    /// </summary>
    public void Dia_Success() //Story compeletion Screen shown here.
    {
        #region STORY_UNLOCK_CODE

        // LockLevels only grows: it becomes build index minus 3 when that is higher. Winning scene
        // 10 stores 7 if the saved value is below 7, and StoryUnLocked hides its object once this
        // value reaches its levels.
        if (PlayerPrefs.GetInt("LockLevels") < SceneManager.GetActiveScene().buildIndex - 3)
        {
            PlayerPrefs.SetInt("LockLevels", SceneManager.GetActiveScene().buildIndex - 3);
        }

        #endregion
        btn_pause.SetActive(false);
        dia_success.SetActive(true);
        // A missing Cash key reads as 0, so the first reward starts from 0.
        PlayerPrefs.SetInt("Cash", (PlayerPrefs.GetInt("Cash") + score));

        GameManager.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete,
            "World_01", "Stage_01", "Current Level is  " + (SceneManager.GetActiveScene().buildIndex), 0);
        // Runs after the dialog is shown and before audio and time are stopped.
        FailAds_CompAdd();   // Ads.
        AudioListener.volume = 0;
        // Freezing time halts the countdown in Update; Btn_Next and Btn_Restart set timeScale back
        // to 1 before loading.
        Time.timeScale = 0;
    }

    /// <summary>
    /// Has no guard of its own; Update checks dia_failed before calling it. Unlike Dia_Success it
    /// saves nothing and leaves the pause button shown.
    /// </summary>
    public void Dia_Failed() //Story FAILED screen.
    {
        AudioListener.volume = 0;
        Time.timeScale = 0;
        dia_failed.SetActive(true);

        GameManager.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Fail,
            "World_01", "Stage_01", "Current Level is  " + (SceneManager.GetActiveScene().buildIndex), 0);
        FailAds_CompAdd(); // Ads.
    }

    /// <summary>
    /// Mutes and freezes the game, shows the pause dialog and asks AdsCallingScript for an AdMob
    /// ad; Btn_Resume undoes the first three.
    /// </summary>
    public void Dia_Paused()
    {
        AudioListener.volume = 0;
        Time.timeScale = 0;
        dia_pause.SetActive(true);
        GameObject.FindGameObjectWithTag("Calvario").GetComponent<AdsCallingScript>().AdmobCall();
    }

    public void Btn_MainMenu()
    {
        // Btn_Restart, Btn_Next and BtnLevels also load build index 2.
        LoadTheLevel(2);
    }

    public void Btn_Paused()
    {
        Dia_Paused();
    }

    public void Btn_Restart()
    {
        // Unfreezes time before loading; Btn_MainMenu and BtnLevels leave timeScale as it is.
        Time.timeScale = 1;
        LoadTheLevel(2);
    }

    public void Btn_Resume()
    {
        AudioListener.volume = 1;
        Time.timeScale = 1;
        dia_pause.SetActive(false);
    }

    public void Btn_Next()
    {
        Time.timeScale = 1;
        LoadTheLevel(2);
    }

    public void BtnOk()
    {
        // Only unfreezes time; audio volume and any open dialog stay as they are.
        Time.timeScale = 1;
    }

    public void BtnLevels()
    {
        LoadTheLevel(2);
    }

    public void LoadTheLevel(int sceneIndex)
    {
        // Shows the loading screen and bar, then starts the coroutine that loads sceneIndex and
        // fills the bar.
        loadingScreenBG.gameObject.SetActive(true);
        fillImage.gameObject.SetActive(true);

        StartCoroutine(LoadLevelWithRealProgressBar(sceneIndex));

    }

    IEnumerator LoadLevelWithRealProgressBar(int sceneIndex)
    {
        // A coroutine that yields null resumes every frame even while timeScale is 0, so the bar
        // still updates in a frozen game.
        loadOperation = SceneManager.LoadSceneAsync(sceneIndex);
        loadOperation.allowSceneActivation = true;
        // Polls once per frame until the load finishes, copying progress, from 0 to 1, into the
        // bar.
        while (!loadOperation.isDone)
        {
            fillImage.fillAmount = loadOperation.progress;

            // Unity reports 0.9 once loading is done and only activation remains; at exactly that
            // value the bar is shown full.
            if (loadOperation.progress == 0.9f)
            {
                fillImage.fillAmount = 1.0f;

            }
            yield return null;
        }

    }

    public void GiveCash()
    {
        // Shows the dollar image and starts its flight in Update; 2 seconds later DollarMethod
        // banks the cash. Two calls within 2 seconds schedule two payouts of 10 each.
        dollarImage.gameObject.SetActive(true);
        dollarFlying = true;
        Invoke("DollarMethod", 2f);
    }

    void DollarMethod()
    {
        // Adds 10 to the on-screen counter and the same 10, through howManyCash, to saved Cash.
        cashCounter += 10;
        howManyCash = 10;
        PlayerPrefs.SetInt("Cash", (PlayerPrefs.GetInt("Cash") + howManyCash));

        dollarFlying = false;
        // Puts the image back at its start so the next GiveCash flies from the same place.
        dollarImage.transform.position = dollarPrePos;
        dollarImage.gameObject.SetActive(false);
    }


    public void ShowInfo(string message, float time)
    {
        // Earlier timers still run, so a new message can be hidden by an older call's timer:
        // ShowInfo with 5 seconds at time 0, then another at time 3, hides the second message at
        // time 5, after only 2 seconds.
        infoText.text = message;
        infoDia.SetActive(true);
        Invoke("HideInfoDia", time);

    }


    void HideInfoDia()
    {
        infoDia.SetActive(false);
        // Plays the AudioSource on the object named GamePlaySound on every hide, so it first
        // starts when the intro message from Awake closes.
        GameObject.Find("GamePlaySound").GetComponent<AudioSource>().Play();
    }

    // added to track ad call 
    void FailAds_CompAdd()
    {
        // Alternates providers across results: Counter 0 calls VungleCall and becomes 1, and
        // Counter 1 calls UnityCall and returns to 0. Any other value calls neither, and because
        // Counter is static the alternation carries across levels.
        if (Counter == 0)
        {
            GameObject.FindGameObjectWithTag("Calvario").GetComponent<AdsCallingScript>().VungleCall();
            Counter++;
        }
        else if (Counter == 1)
        {
            GameObject.FindGameObjectWithTag("Calvario").GetComponent<AdsCallingScript>().UnityCall();
            Counter = 0;
        }
    }
}
