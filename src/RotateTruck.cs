/*
 * Tips the dump body and then finishes the level. Update turns the body one degree per frame about
 * local x while that angle is above 18. Every frame it also starts wait, which after a second
 * frees Joint's children from kinematic control and three seconds later calls waitFunc.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class RotateTruck : MonoBehaviour {

    public GameObject Joint;
    public GameObject LevelComplete;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        print("Dill" + PlayerPrefs.GetInt("OpenLevels"));
        StartCoroutine(wait());
        if(transform.localEulerAngles.x < 360)
        {
            if(transform.localEulerAngles.x > 18)
            {
                transform.Rotate(1, 0, 0);
            }
        }
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(1);
        for (int i = 0; i < Joint.transform.childCount; i++)
        { 
            Joint.transform.GetChild(i).GetComponent<Rigidbody>().isKinematic = false;
        }
        Invoke("waitFunc", 3);
    }
    void waitFunc()
    {
        // The number check lets only the first waitFunc act: on level 3 with OpenLevels at 3 it
        // raises the value to 4, and later calls find 4 above 3 and do nothing. Replaying an older
        // level unlocks nothing.
        if (PlayerPrefs.GetInt("OpenLevels") < 11 && PlayerPrefs.GetInt("OpenLevels") <= LevelManager.Instance.currentLevel.LevelNumber)
        {
            PlayerPrefs.SetInt("OpenLevels", PlayerPrefs.GetInt("OpenLevels") + 1);
            LevelComplete.SetActive(true);
            GameObject.Find("Ad Controller").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
            Time.timeScale = 0;
        }
    }
}
