using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level select. It must exist under an object named "LevelManager", because CustomController.Next
/// finds it by that name.
/// </summary>
public class LevelController : MonoBehaviour {

    public GameObject[] Locks;
    public GameObject Loading;
    public LevelManager[] levels;
    public GameObject OnButtonClick;
    static LevelController kept;
    // Use this for initialization
    void Start () {
        // Kept alive across scene loads so its levels array stays reachable during play. The copy
        // kept from an earlier visit goes, as this scene's buttons call this one.
        if (kept != null) Destroy(kept.gameObject);
        kept = this;
        DontDestroyOnLoad(gameObject);
        // "OpenLevels" counts unlocked levels. A missing key reads 0, so the count starts at 1 and
        // is capped at 9 here.
        if(PlayerPrefs.GetInt("OpenLevels") == 0)
        {
            PlayerPrefs.SetInt("OpenLevels", 1);
        }
        if (PlayerPrefs.GetInt("OpenLevels") >= 10)
        {
            PlayerPrefs.SetInt("OpenLevels", 9);
        }
        // Lock i-1 belongs to level i+1. With OpenLevels 3, Locks[0] and Locks[1] are hidden.
        for (int i = 1; i < PlayerPrefs.GetInt("OpenLevels"); i++)
        {
            Locks[i-1].SetActive(false);
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Goes back to the previous build index.
            Application.LoadLevel(Application.loadedLevel - 1);
        }
    }
	public void GamePlay(int levelNum)
    {
        // Buttons pass a one-based level number.
        LevelManager.Instance.currentLevel = levels[levelNum-1];
        LevelManager.Instance.currentLevel.LevelNumber = levelNum;
        OnButtonClick.GetComponent<AudioSource>().Play();
        Loading.SetActive(true);
        Application.LoadLevel(2);
    }
    public void Back()
    {
        Application.LoadLevel(Application.loadedLevel - 1);

    }

   
}
