/*
 * Only when precision training is on, scatters each teammate: x shifts randomly by up to one unit,
 * z is set randomly between -12.5 and -7.5, and y is kept.
 */
using UnityEngine;

public class ColocarAtacantesEntreno : MonoBehaviour {

	public GameObject[] companeros;

	// Use this for initialization
	void Start () {
	
	}

	void Update () {
	
	}
	
	
	public void ColocarCompaneros(){
		if(Singleton<GameManager>.Instance.entrPrecision){
			for(int i = 0; i < companeros.Length; i++){
				companeros[i].gameObject.transform.position = new Vector3(companeros[i].gameObject.transform.position.x + Random.Range(-1f,1f), companeros[i].gameObject.transform.position.y, Random.Range(-12.5f, -7.5f));
			}
		}
	}
}
