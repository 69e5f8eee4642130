/*
 * Animates the crowd by moving the shared material's texture offset up by a quarter each step and
 * wrapping it to zero at 1, which cycles four frames.
 */
using UnityEngine;

public class CrowdAnimation : MonoBehaviour {

	public float animationSpeed = 1f;

	private Material mat;
	private float t;
	private float stepTime;
	private bool _active = true;

	// Use this for initialization
	void Start () {
		// The shared material is edited, so every renderer using it animates in step.
		mat = GetComponent<Renderer>().sharedMaterial;
		t = 0f;
		// At speed 1 a step lasts 0.25 s, and at speed 2 it lasts 0.125 s.
		stepTime = 0.25f/animationSpeed;
	}

	// Update is called once per frame
	void Update () {
		if (_active) {
			t += Time.deltaTime;
			if (t > stepTime) {
				t = 0f;
				mat.mainTextureOffset += new Vector2 (0, 0.25f);
				if (mat.mainTextureOffset.y >= 1f) {
					mat.mainTextureOffset = Vector2.zero;
				}
			}
		}
	}

	public void ActiveCrowd(bool value){
		_active = value;
	}
}
