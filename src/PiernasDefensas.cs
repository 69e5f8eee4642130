/*
 * Stops a play when the ball hits a defender's legs before a goal: all players halt, the shot
 * ends, the ball loses its movement and the end is called after one second.
 */
using UnityEngine;

public class PiernasDefensas : MonoBehaviour
{

    Defensa defensa;
    Collision colision;


    void OnCollisionEnter(Collision col)
    {
        if (!con.sim.goal && col.gameObject.tag == "Ball")
        {
            colision = col;
            con.sim.jugadores.StopDelanteros();
            con.sim.jugadores.StopDefensas();
            con.sim.chutado = false;
            con.sim.LlamarFin(1f);
            colision.gameObject.GetComponent<Pelota>().RemoveMovimiento();
            defensa.mover = false;

        }
    }

    void Start()
    {
        // The defender is looked up from the parent, so the legs must sit under a Defensa.
        defensa = GetComponentInParent<Defensa>();
    }

}
