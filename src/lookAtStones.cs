using UnityEngine;

public class lookAtStones : MonoBehaviour {
	GameObject target;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Looked up every frame, so it follows whichever object has the "Stones" tag at the
		// moment.
		target = GameObject.FindWithTag ("Stones");
		transform.LookAt (target.transform);
	}
}
