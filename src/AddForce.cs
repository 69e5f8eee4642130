/*
 * Applies a one-time impulse at Start, relativeForce in local axes.
 */
using UnityEngine;

public class AddForce : MonoBehaviour {

    public Vector3 relativeForce = Vector3.forward;
	// Use this for initialization
	void Start () {

        GetComponent<Rigidbody>().AddRelativeForce(relativeForce, ForceMode.Impulse);
	}
	
	
}
