/*
 * Destroys its own GameObject when SelfDestruction is called; Start and Update are empty.
 */
using UnityEngine;

public class PeloDestroy : MonoBehaviour {

	public void SelfDestruction()
	{
		Destroy (gameObject);
	}

	void Start () {
	}
	
	void Update () {
	
	}
}
