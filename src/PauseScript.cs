/*
 * Handles the in-game settings canvas: choosing one of three control schemes, muting sound,
 * pausing, resuming and going home. The chosen scheme is saved in the PlayerPrefs keys isOnTilt
 * and isOnSteering, where touch means both are 0, tilt means isOnTilt is 1 and steering means
 * isOnSteering is 1; no handler writes both as 1. Each handler plays the button click first, and
 * pausing works through Time.timeScale.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseScript : MonoBehaviour {

    public GameObject SettingCanvas;

    public GameObject TouchBtn;
    public GameObject TiltBtn;
    public GameObject SteeringBtn;
    public GameObject SoundBtn;
    public Sprite CrossImg;
    public Sprite CheckImg;
    public GameObject ButtonSound;
    /// <summary>
    /// The flags follow the selected scheme, so each press clears the others. Touch starts selected;
    /// sound follows AudioListener.volume, which outlives scene loads.
    /// </summary>
    bool isClickTouch = true;
    bool isClicktilt;
    bool IsClickSteering;
    bool IsClickSound = true;
	// Use this for initialization
	void Start () {
        // Reads the mute state back from the listener, since another scene may have muted it; the
        // scheme flags are not read from PlayerPrefs and start at touch.
        IsClickSound = AudioListener.volume > 0;
	}
	
	// Update is called once per frame
	void Update () {
        // Repaints the sound button every frame, so the sprite follows IsClickSound without each
        // toggle having to set it.
        if (IsClickSound)
        {
            SoundBtn.GetComponent<Image>().sprite = CheckImg;
        }
        else
        {
            SoundBtn.GetComponent<Image>().sprite = CrossImg;
        }
    }

    /// <summary>
    /// Across the three scheme handlers, exactly one of the scheme flags is true after every press,
    /// starting from touch.
    /// </summary>
    public void OnClickTouch()
    {
        ButtonSound.GetComponent<AudioSource>().Play();
        // Touch means both keys are 0. Pressing touch while it is selected selects steering.
        if (!isClickTouch)
        {
            PlayerPrefs.SetInt("isOnTilt", 0);
            PlayerPrefs.SetInt("isOnSteering", 0);
            TouchBtn.GetComponent<Image>().sprite = CheckImg;
            SteeringBtn.GetComponent<Image>().sprite = CrossImg;
            TiltBtn.GetComponent<Image>().sprite = CrossImg;
            isClickTouch = true;
            isClicktilt = false;
            IsClickSteering = false;
        }
        else
        {
            PlayerPrefs.SetInt("isOnSteering", 1);
            PlayerPrefs.SetInt("isOnTilt", 0);
            TouchBtn.GetComponent<Image>().sprite = CrossImg;
            SteeringBtn.GetComponent<Image>().sprite = CheckImg;
            TiltBtn.GetComponent<Image>().sprite = CrossImg;
            isClickTouch = false;
            IsClickSteering = true;
        }
    }
    public void OnClickTilit()
    {
        ButtonSound.GetComponent<AudioSource>().Play();
        // Pressing tilt selects it, and pressing it again falls back to touch rather than leaving
        // no scheme chosen.
        if (!isClicktilt)
        {
            PlayerPrefs.SetInt("isOnTilt", 1);
            PlayerPrefs.SetInt("isOnSteering", 0);
            TiltBtn.GetComponent<Image>().sprite = CheckImg;
            SteeringBtn.GetComponent<Image>().sprite = CrossImg;
            TouchBtn.GetComponent<Image>().sprite = CrossImg;
            isClicktilt = true;
            isClickTouch = false;
            IsClickSteering = false;
        }
        else
        {
            PlayerPrefs.SetInt("isOnTilt", 0);
            PlayerPrefs.SetInt("isOnSteering", 0);
            TiltBtn.GetComponent<Image>().sprite = CrossImg;
            SteeringBtn.GetComponent<Image>().sprite = CrossImg;
            TouchBtn.GetComponent<Image>().sprite = CheckImg;
            isClicktilt = false;
            isClickTouch = true;
        }
    }

    public void OnClickSteering()
    {
        ButtonSound.GetComponent<AudioSource>().Play();
        // Steering works like tilt: a second press returns to touch and writes both keys as 0.
        if (!IsClickSteering)
        {
            PlayerPrefs.SetInt("isOnSteering", 1);
            PlayerPrefs.SetInt("isOnTilt", 0);
            TiltBtn.GetComponent<Image>().sprite = CrossImg;
            SteeringBtn.GetComponent<Image>().sprite = CheckImg;
            TouchBtn.GetComponent<Image>().sprite = CrossImg;
            IsClickSteering = true;
            isClickTouch = false;
            isClicktilt = false;
        }
        else
        {
            PlayerPrefs.SetInt("isOnSteering", 0);
            PlayerPrefs.SetInt("isOnTilt", 0);
            TiltBtn.GetComponent<Image>().sprite = CrossImg;
            SteeringBtn.GetComponent<Image>().sprite = CrossImg;
            TouchBtn.GetComponent<Image>().sprite = CheckImg;
            IsClickSteering = false;
            isClickTouch = true;
        }
    }
    public void OnclickSound()
    {
        ButtonSound.GetComponent<AudioSource>().Play();

        // Unmuting always restores full volume 1, whatever level the listener had before muting.
        if (IsClickSound)
        {
            IsClickSound = false;
            AudioListener.volume = 0;
        }
        else if (!IsClickSound)
        {
            IsClickSound = true;
            AudioListener.volume = 1;
        }
    }
    public void HomeButtonPressed()
    {
        ButtonSound.GetComponent<AudioSource>().Play();
        Application.LoadLevel(0);
    }
    public void PauseButtonPressed()
    {
        ButtonSound.GetComponent<AudioSource>().Play();
        // A time scale of 0 freezes scaled timers and physics, but Update still runs, so the sound
        // sprite keeps updating on the open canvas.
        Time.timeScale = 0;
        SettingCanvas.SetActive(true);
    }
    public void ResumeButtonPressed()
    {
        ButtonSound.GetComponent<AudioSource>().Play();
        Time.timeScale = 1;
        SettingCanvas.SetActive(false);
    }

}
