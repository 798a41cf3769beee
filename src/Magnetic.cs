/*
 * Collects garbage into the truck bed and starts the dump once the truck reaches the finish.
 * Trigger entries drive it by tag: garbage is parented to this object and snapped to a numbered
 * child slot, a Cube trigger pauses play once to show the camera hint, and a Finish trigger, once
 * garbage is held, swaps models and runs the wait coroutine that replaces MainTruck with the
 * animated truck.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Magnetic : MonoBehaviour
{
    public LayerMask m_MagneticLayers;
    public GameObject Truck;
    public GameObject AnimTrcuk;
    public GameObject MainTruck;
    public GameObject CameraImage;
    public Vector3 m_Position;
    public float m_Radius;
    public float m_Force;
    bool isGarbageCollected = false;
    bool isHintShown = false;
    
    Collider Col;
    Collider Col2;
    int Count = 0;
    Player player;
    
    void Start()
    {
        player = FindObjectOfType<Player>();
    }

    void Update()
    {
        
    }

    void OnDrawGizmosSelected()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Garbage")
        {
            
             Debug.Log("Garbage is inside2");
            // Picking up garbage also resumes play and hides the camera hint, the same as
            // CameraButtonFunc2 does.
            Time.timeScale = 1;
            CameraImage.SetActive(false);
            // Count stops at 10, so the first piece goes to child slot 1, and the tenth and any
            // later pieces share slot 10; this object needs at least 11 children.
            if (Count <= 9)
            {
                Count++;
            }
            other.transform.SetParent(this.gameObject.transform);
            // With its Rigidbody removed the piece is no longer simulated, so it stays where it is
            // placed under this object.
            Destroy(other.GetComponent<Rigidbody>());
            Truck.transform.GetChild(0).gameObject.SetActive(false);
            Truck.transform.GetChild(1).gameObject.SetActive(true);
            
            isGarbageCollected = true;
            other.transform.position = this.gameObject.transform.GetChild(Count).position;

        }
        if (other.gameObject.tag == "Cube" && !isHintShown)
        {
            // isHintShown limits the camera hint pause to once per scene load.
            isHintShown = true;
            Time.timeScale = 0;
            CameraImage.SetActive(true);
            
        }
        // The dump starts tipping only after at least one piece of garbage has been collected.
        if (other.gameObject.tag == "Finish" && isGarbageCollected)
        {
          
            StartCoroutine(wait(other));
            other.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            other.gameObject.transform.GetChild(1).gameObject.SetActive(false);
        }
    }
    void OnCollisionEnter(Collision other)
    {
       
    }

    IEnumerator wait(Collider col1)
    {
        // WaitForSeconds counts scaled time, so a pause during this 0.1 s delay holds back the
        // swap.
        yield return new WaitForSeconds(0.1f);
        this.gameObject.transform.GetChild(0).gameObject.SetActive(true);
        this.gameObject.transform.GetChild(1).gameObject.SetActive(false);
        AnimTrcuk.transform.position = MainTruck.transform.GetChild(2).position;
        AnimTrcuk.transform.rotation = MainTruck.transform.GetChild(2).rotation;
        AnimTrcuk.SetActive(true);
        MainTruck.SetActive(false);
    }

    public void CameraButtonFunc2()
    {
        Time.timeScale = 1;
        CameraImage.SetActive(false);

    }
}
