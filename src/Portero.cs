/*
 * MonoBehaviour with empty Start and Update that adds no behavior.
 */
using UnityEngine;

public class Portero : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
	
	}
}
