using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Invisible ball that follows the real ball in order to detect out of bounds.
/// </summary>
public class PelotaFantasma : MonoBehaviour {

	public Pelota pelota;
	public PelotaEntreno pelotaEntreno;

	private Transform pelotaSeguida;
    private Transform myTransform;

	// Use this for initialization
	void Start () {
		// The scene name picks which ball to follow; the other reference may be empty.
		if (SceneManager.GetActiveScene().name == "sceneEntrenamientos")
			pelotaSeguida = pelotaEntreno.transform;
		else {
			pelotaSeguida = pelota.transform;
		}
        myTransform = transform;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
	    // Copied in FixedUpdate so it keeps pace with the physics steps.
	    myTransform.position = pelotaSeguida.position;
	}

    void OnCollisionEnter(Collision col)
    {
        // Only ends a play that is live and not already a goal, so a ball going out after scoring
        // does not end the play a second time.
        if (col.collider.CompareTag("Fuera") && con.sim != null && con.sim.jugadaActiva && !con.sim.goal)
        {
            con.sim.LlamarFin(1f);
        }
    }

}
