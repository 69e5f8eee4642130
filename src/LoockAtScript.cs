/*
 * Keeps its object pointed at a player found by name. With altura off it looks straight at the
 * player. With altura on it looks at the player's ground position raised to a height y, which
 * climbs while the tilt exceeds limiteAltura.
 */
using UnityEngine;

public class LoockAtScript : MonoBehaviour {

    Transform target;
    public bool altura;
    public float y;
    public float velocidadCorrecion;
    public float limiteAltura;
	// Use this for initialization
	void Start () {
        if(con.sim.debug){
            target = GameObject.Find("PlayerDebug").transform;
        }else{
            target = GameObject.Find("PlayerNoDebug").transform;
        }
        y = 0;
	}
	
	// Update is called once per frame
	void Update () {
        if(!altura){
            transform.LookAt(target);
        }else{
            // eulerAngles.x runs 0 to 360. While it stays above limiteAltura, y rises by
            // velocidadCorrecion each frame and never falls here, lifting the look point until the
            // tilt reaches the limit. JugadorMover's Celebracion sets y back to 0.
            if(transform.eulerAngles.x > limiteAltura ){
                y += velocidadCorrecion;
            }
            Vector3 mirarA = new Vector3(target.transform.position.x,y,target.transform.position.z);
            transform.LookAt(mirarA);
        }
	}
}
