/*
 * Trigger entries are matched by object name. "Ocean Water" sends PlaneDestroyed to the camera rig
 * and shows the fail dialog after 0.75 s. "ParkingSpot" freezes the rigidbody, shows the
 * completion animation after 1 s and the complete dialog after 4.5 s. collisionTimer counts time
 * spent in contact and resets when contact ends.
 */
using UnityEngine;
using System.Collections;

public class PlaneCollisionDetection : MonoBehaviour {

    public GameObject levelFailDialog;
    public GameObject levelCompleteDialog;
	public GameObject levelCompleteAnimation;
	public GameObject controls;
	private float collisionTimer;

    // Use this for initialization
    void Start()
    {

    }

    void OnCollisionEnter(Collision collision)
    {
    }

    void OnCollisionStay(Collision collisionInfo)
    {
        // This adds frame time for each stay callback, giving seconds of continuous contact.
        collisionTimer += 1.0f * Time.deltaTime;
        if (collisionTimer == 5)
        {
        }
    }

    void OnCollisionExit(Collision collisionInfo)
    {
        collisionTimer = 0;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.name.Equals("Ocean Water"))
        {
			GameObject.Find("Propellor Plane Camera Rig").SendMessage("PlaneDestroyed");
            StartCoroutine(ShowLevelFailDialog(0.75f));
        }

		// This is a separate if, not an else, so both names are checked on every entry.
		if (other.transform.name.Equals("ParkingSpot")) {
			rigidbody.isKinematic = true;
			StartCoroutine(ShowLevelCompleteAnimation(1.0f));
			// The dialog timer starts together with the animation's, so the dialog appears 3.5 s
			// after the animation.
			StartCoroutine(ShowLevelCompleteDialog(4.5f));
		} 
    }

	IEnumerator ShowLevelCompleteAnimation(float delay){
		yield return new WaitForSeconds (delay);
		levelCompleteAnimation.SetActive (true);
	}

    IEnumerator ShowLevelCompleteDialog(float delay)
    {
        yield return new WaitForSeconds(delay);
        levelCompleteDialog.SetActive(true);
    }
    IEnumerator ShowLevelFailDialog(float delay)
    {
        yield return new WaitForSeconds(delay);
        levelFailDialog.SetActive(true);
    }
}
