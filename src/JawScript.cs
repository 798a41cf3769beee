using UnityEngine;

/// <summary>
/// Jaw script with a Player reference assigned in the Inspector.
/// </summary>
public class JawScript : MonoBehaviour {

    public GameObject Player;
    bool isGarbageInside;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    
    /// <summary>
    /// Matches only colliders tagged "Finish".
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Finish")
        {
            
        }
    }
}
