using UnityEngine;

public class LookAt : MonoBehaviour {
	GameObject target;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Looked up every frame, so it follows whichever object has the "Finish" tag at the
		// moment.
		target = GameObject.FindWithTag ("Finish");
		transform.LookAt (target.transform);
	}
}
