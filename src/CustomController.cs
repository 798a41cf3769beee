/*
 * Runs one level of play: Awake places the Player and turns on one of the Paths according to
 * LevelManager.Instance.currentLevel, Update counts the level's time down and shows it as minutes
 * and seconds, and the public methods act as button handlers for pause, resume, restart, menu and
 * next level. Time.timeScale is the shared pause switch: dialogs that pause set it to 0, and every
 * handler that resumes or loads a scene sets it back to 1, since the value is global and outlives
 * a scene load. Running out of time pauses the game and shows DefeatDialogue.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomController : MonoBehaviour
{
    GoogleMobileAds.Api.BannerView bannerView;
    GoogleMobileAds.Api.InterstitialAd interstitial;
    public GameObject[] Paths;
    public GameObject[] Targets;
    public GameObject Player;
    public GameObject DefeatDialogue;

    public GameObject TotalText;
    public GameObject TimeBonusText;
    public GameObject pauseDialog;
    public GameObject InfoScreen;

    bool stopTimer;
    float timer;
    float startTime;
    bool isLost;
    public Text timeText;
    int min;
    int sec;
    int score;
    int levelNum;
    string minsString;
    string secString;
    

    [Space(20)]

    int ScoreCounter;
    bool isTotalScore = true;

    int RemainingTime;
    
    int timeforStars;

    public GameObject PointerArrow;

    int timeLeftPercent;
    int n2;

    void Awake()
    {

        // The countdown starts from the level's TimeInSeconds. startTime keeps that start value so
        // Update can work out the fraction left.
        timer = LevelManager.Instance.currentLevel.TimeInSeconds;
        startTime = timer;
        // Each branch sets a fixed spawn pose and enables one Paths entry, and the later paths
        // reuse earlier ones: path6 and path10 start like path3, path7 like path2, path8 like
        // path5 and path9 like path4. Paths must hold at least five entries.
        if (LevelManager.Instance.currentLevel.path == HorsePaths.path1)
        {
            Player.transform.position = new Vector3(190.1f, 100.2031f, 433.9f);
            Player.transform.rotation = Quaternion.Euler(0, 0, 0);
            Paths[0].SetActive(true);
        }
        if (LevelManager.Instance.currentLevel.path == HorsePaths.path2)
        {
            Player.transform.position = new Vector3(290f, 102f, 625f);
            Player.transform.rotation = Quaternion.Euler(0, 270, 0);
            Paths[1].SetActive(true);
        }
        if (LevelManager.Instance.currentLevel.path == HorsePaths.path3)
        {
            Player.transform.position = new Vector3(492f, 102f, 673f);
            Player.transform.rotation = Quaternion.Euler(0, 90, 0);
            Paths[2].SetActive(true);
        }
        if (LevelManager.Instance.currentLevel.path == HorsePaths.path4)
        {
            Player.transform.position = new Vector3(543f, 102f, 157f);
            Player.transform.rotation = Quaternion.Euler(0, 90, 0);
            Paths[3].SetActive(true);
        }
        if (LevelManager.Instance.currentLevel.path == HorsePaths.path5)
        {
            Player.transform.position = new Vector3(828f, 102f, 933f);
            Player.transform.rotation = Quaternion.Euler(0, 180, 0);
            Paths[4].SetActive(true);
        }
        if (LevelManager.Instance.currentLevel.path == HorsePaths.path6)
        {
            Player.transform.position = new Vector3(492f, 102f, 673f);
            Player.transform.rotation = Quaternion.Euler(0, 90, 0);
            Paths[2].SetActive(true);
        }
        if (LevelManager.Instance.currentLevel.path == HorsePaths.path7)
        {
            Player.transform.position = new Vector3(290f, 102f, 625f);
            Player.transform.rotation = Quaternion.Euler(0, 270, 0);
            Paths[1].SetActive(true);
        }
        if (LevelManager.Instance.currentLevel.path == HorsePaths.path8)
        {
            Player.transform.position = new Vector3(828f, 102f, 933f);
            Player.transform.rotation = Quaternion.Euler(0, 180, 0);
            Paths[4].SetActive(true);
        }
        if (LevelManager.Instance.currentLevel.path == HorsePaths.path9)
        {
            Player.transform.position = new Vector3(543f, 102f, 157f);
            Player.transform.rotation = Quaternion.Euler(0, 90, 0);
            Paths[3].SetActive(true);
        }
        if (LevelManager.Instance.currentLevel.path == HorsePaths.path10)
        {
            Player.transform.position = new Vector3(492f, 102f, 673f);
            Player.transform.rotation = Quaternion.Euler(0, 90, 0);
            Paths[2].SetActive(true);
        }
    }

    void Start()
    {
        // Resets the global time scale in case the previous scene left it at 0; on path1 the info
        // screen then pauses play until InfoScreenFunc resumes it.
        Time.timeScale = 1;
        if (LevelManager.Instance.currentLevel.path == HorsePaths.path1)
        {
            InfoScreen.SetActive(true);
            Time.timeScale = 0;
        }
        #region SCore 
        // Kept so Next can number the following level after currentLevel has been swapped.
        levelNum = LevelManager.Instance.currentLevel.LevelNumber;
        #endregion
    }
    public void Restart()
    {
        Time.timeScale = 1;

        // Reloads the current scene by its build index, which runs Awake again and restarts the
        // countdown from the level's full time.
        Application.LoadLevel(Application.loadedLevel);
    }
    public void paused()
    {
        pauseDialog.SetActive(true);
        Time.timeScale = 0;
    }
    public void Resume()
    {
        Time.timeScale = 1;
        pauseDialog.SetActive(false);
    }
    public void InfoScreenFunc()
    {
        Time.timeScale = 1;
        InfoScreen.SetActive(false);
    }


    public void MainMenu()
    {
        Time.timeScale = 1;
        Application.LoadLevel(0);
    }
    public void Exit()
    {
        Time.timeScale = 1;
        Application.LoadLevel(0);
    }

    public void Next()
    {
        Time.timeScale = 1;
        // LevelNumber counts from one while levels counts from zero, so indexing with the current
        // number picks the next level: on level 3, levels[3] is the fourth entry. The array is
        // read from the LevelController on the object named LevelManager.
        LevelManager.Instance.currentLevel = GameObject.Find("LevelManager").GetComponent<LevelController>().levels[LevelManager.Instance.currentLevel.LevelNumber];
        // The chosen entry is numbered here, the same way GamePlay numbers a level picked from the
        // menu.
        LevelManager.Instance.currentLevel.LevelNumber = levelNum + 1;
        Debug.Log("Level Number : " + LevelManager.Instance.currentLevel.LevelNumber);
        Application.LoadLevel(2);
    }
    // Update is called once per frame
    void Update()
    {
             

        if(!stopTimer)
        {
            // timer falls by scaled frame time, so while timeScale is 0 it does not move.
            timer -= Time.deltaTime;
            Timer();
        }
        #region Score Animations and Functionality
        // Remaining time as a whole percentage of the start time. With 45 of 90 seconds left,
        // timeLeftPercent is 50 and n2 is 150.
        timeLeftPercent = (int)((timer / startTime) * 100);
        n2 = timeLeftPercent + 100;
        #endregion

    }

    void Timer()
    {

        if (timer > 0)
        {
            // Splits the remaining seconds for the label: with 75.4 left, min is 1 and sec is 15,
            // shown as "01 : 15" after zero padding.
            min = (int)timer / 60;
            sec = (int)timer % 60;
            minsString = min.ToString();
            secString = sec.ToString();
            if (sec < 10)
            {
                secString = "0" + secString;
            }
            if (min < 10)
            {
                minsString = "0" + minsString;
            }
            timeText.text = minsString + " : " + secString;

        }
        else
        {
            // Once time reaches zero the game pauses; deltaTime is then 0, so timer stays put and
            // this branch runs again every frame while the defeat dialog is shown.
            Time.timeScale = 0;
            DefeatDialogue.SetActive(true);
        }
    }

 

}
