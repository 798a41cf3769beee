/*
 * Drives the crane arm from UI sliders and cycles through a set of views. Each slider change
 * starts an iTween rotation of Joints or Jaws to the slider's value as the x angle with linear
 * easing, and CameraButtonFunc switches which of the Pivots is active.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Timers;

public class Player : MonoBehaviour
 {
    public GameObject Joints;
    public GameObject JointSlider;
    public GameObject Hand1;
    public GameObject Hand2;
    public GameObject WinDialogue;

    public GameObject TotalText;
    public GameObject CameraImage;

    public GameObject Jaws;
    public GameObject JawSlider;

    public GameObject[] Pivots;
    bool isCollidedWithFinish;
    bool isGarbageInside;
    
    bool isDone;
    public int PivotCount = 0;
    string result;
    float hand1StartY;
    float hand2StartY;
    GoogleMobileAds.Api.BannerView bannerView; 
    GoogleMobileAds.Api.InterstitialAd interstitial;
    // Use this for initialization
    void Start ()
    {

        hand1StartY = Hand1.transform.position.y;
        hand2StartY = Hand2.transform.position.y;
	}
	
	// Update is called once per frame
	void Update ()
    {
        print("Test" + PivotCount);
    }

    public void JointSliderUsed()
    {
       // Each call starts a new tween toward the current slider value, so dragging the slider
       // starts one tween per value change.
       iTween.RotateTo(Joints, iTween.Hash("x", JointSlider.GetComponent<Slider>().value, "easeType", iTween.EaseType.linear, "loopType", "none"));
    }
    public void JawsSliderUsed()
    {
        iTween.RotateTo(Jaws, iTween.Hash("x", JawSlider.GetComponent<Slider>().value, "easeType", iTween.EaseType.linear, "loopType", "none"));
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Finish")
        {
            
        }
        
    }

   

    public void CameraButtonFunc()
    {

        // PivotCount cycles through 0, 1 and 2: from 2 it becomes 3 and wraps to 0, so Pivots[0]
        // is turned on and every other entry, including any past index 2, is turned off.
        PivotCount = PivotCount + 1;
        if (PivotCount >= 3)
        {
            PivotCount = 0;
        }
        for (int i = 0; i < Pivots.Length; i++)
        {
            if (PivotCount <=2)
            {
                if(PivotCount == i)
                {
                    Pivots[i].SetActive(true);
                }
                else
                {
                    Pivots[i].SetActive(false);
                }
            }
        }
      
    }

}
