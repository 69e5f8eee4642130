/*
 * Ends a training drill when its trigger or collider is hit, passing the result to the
 * EntrenosManager on "MatchManager". A player reaching the trigger stops the run, its timer and
 * the tap button, then shows the end panel. A ghost ball striking straight along +Z counts as one
 * goal.
 */
using UnityEngine;

public class EntrenoDetection : MonoBehaviour {

	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag == "Player"){
			EntrenosManager manager = GameObject.Find("MatchManager").GetComponent<EntrenosManager>();
			manager.botonTapTap.SetActive (false);

			GameObject.Find("PlayerNoDebug").transform.FindChild("posicionCuerpo").GetComponentInChildren<Animator>().SetBool("correrEntreno",false);
			GameObject.Find("PlayerNoDebug").transform.FindChild("posicionCuerpo").GetComponentInChildren<Animator>().speed = 1;
			col.attachedRigidbody.velocity = new Vector3(0,0,0);
			// Clearing start stops the timer and slowdown in EntrenosManager.FixedUpdate, freezing
			// the shown time.
			manager.start = false;
			manager.fin.Show();
		}
	}

	void OnCollisionEnter(Collision col){
		EntrenosManager manager = GameObject.Find ("MatchManager").GetComponent<EntrenosManager>();

		// The goal flag stops repeat contacts from the same shot scoring more than once; the exact
		// forward normal limits scoring to one face.
		if(col.gameObject.tag == "GhostBall" && col.contacts[0].normal == Vector3.forward && manager.goal == false){
			manager.Gol ();
			manager.goal = true;
		}		
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
