/*
 * Switches between two UI panels and enables only the arrow button that leads to the hidden panel.
 * The buttons are looked up by name on each call, so scene objects named LeftMoveBtn and
 * RightMovebtn must exist; Start sets the buttons as if Panel1 is showing but leaves the panels as
 * placed in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Movepanel : MonoBehaviour {
    public GameObject Panel1;
    public GameObject Panel2;
    public bool isMoveRight;
    public bool isMoveLeft;
	// Use this for initialization

	public float speed = 2f;
	void Start () {

        GameObject.Find("LeftMoveBtn").GetComponent<UnityEngine.UI.Button>().enabled = false;
        GameObject.Find("RightMovebtn").GetComponent<UnityEngine.UI.Button>().enabled = true;
    }
	
	// Update is called once per frame
	void Update () {
    }

    public void OnClickMoveRight()
    {
        Panel1.SetActive(false);
        Panel2.SetActive(true);
        GameObject.Find("RightMovebtn").GetComponent<UnityEngine.UI.Button>().enabled = false;
        GameObject.Find("LeftMoveBtn").GetComponent<UnityEngine.UI.Button>().enabled = true;

    }
    public void oNcLICKMoveleft()
    {
        Panel1.SetActive(true);
        Panel2.SetActive(false);
        GameObject.Find("LeftMoveBtn").GetComponent<UnityEngine.UI.Button>().enabled = false;
        GameObject.Find("RightMovebtn").GetComponent<UnityEngine.UI.Button>().enabled = true;
    }
}
