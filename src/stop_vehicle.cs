/*
 * Pauses this object's SWS navMove on every physics step that the gangster-tagged car stays inside
 * its trigger, and resumes it when that car leaves.
 */
using UnityEngine;

public class stop_vehicle : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnTriggerStay(Collider other)
	{
		if (other.tag == "gangster") {

			GetComponent<SWS.navMove>().Pause(0);
			Debug.Log ("In Trigger Traffic");
		}
	}

    public void OnTriggerExit(Collider other)
    {
        if (other.tag == "gangster")
        {

            GetComponent<SWS.navMove>().Resume();
            Debug.Log("In Trigger Exit");
        }
    }
}
