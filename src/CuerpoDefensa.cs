/*
 * Reacts to collisions on a defender's body while no goal has been scored. A hit by an object
 * tagged "Ball" stops attackers and defenders, calls LlamarFin with 1, removes the ball's movement
 * and plays the chest-control animation.
 */
using UnityEngine;

public class CuerpoDefensa : MonoBehaviour
{
    Defensa defensa;

    void OnCollisionEnter(Collision col)
    {
        if (!con.sim.goal)
        {

            if (col.gameObject.tag == "Ball")
            {
                con.sim.jugadores.StopDelanteros();
                con.sim.jugadores.StopDefensas();
                con.sim.LlamarFin(1f);
                col.gameObject.GetComponent<Pelota>().RemoveMovimiento();
                defensa.animDefens.SetTrigger("controlPecho");
            }
        }
    }


    void OnCollisionStay(Collision col)
    {
        // Any contact that stays, not only the ball, stops the parent Defensa from chasing.
        defensa.mover = false;
    }

    void Start()
    {
        defensa = GetComponentInParent<Defensa>();
    }

    void Update()
    {
    }
}
