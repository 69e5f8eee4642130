/*
 * Handles the attacker's body collider. When the ball hits it and no header is in progress, the
 * nearer of target2 and target3 is chosen, or the locked target if one is set. A target within 17
 * units starts a kick animation and a turn toward porteria. Any farther target ends the play as a
 * pass. Chutar, when run, sets the ball's velocity from the stored direccion and hands control to
 * con.sim to finish.
 */
using UnityEngine;
using System.Collections;

public class CompaneroCuerpo : MonoBehaviour
{

    private CompaneroAtacante padre; //Objeto padre del atacante
    [SerializeField]
    private Pelota pelota; //Script de la pelota
    private Vector3 direccion;
    public bool giroAPorteria;

    [SerializeField] private Transform porteria; //Transform de la porteria rival
    // Use this for initialization
    void Start()
    {
        padre = gameObject.GetComponentInParent<CompaneroAtacante>();
        // Only a starting value; every ball collision overwrites it before Chutar reads it.
        direccion = padre.target.position - gameObject.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (giroAPorteria)
        {
            Vector3 auxDir = padre.bola.position - padre.transform.position;

            // Turning stops once the ball is within minBallDistance, so the player does not spin
            // away from a nearby ball.
            if (auxDir.sqrMagnitude > (padre.minBallDistance * padre.minBallDistance))
            {
                Quaternion targetRotation = Quaternion.LookRotation(porteria.position - padre.transform.position);

                padre.transform.rotation = Quaternion.Lerp(padre.transform.rotation, targetRotation, Time.deltaTime * padre.rotationSpeed);
            }
        }
    }

    void OnCollisionEnter(Collision col) //Al colisionar con el cuerpo
    {
        if (col.gameObject.tag == "Ball" && !padre.remateCabeza) //Colision con el objeto balon
        {
            float minDist = Mathf.Infinity; //La minima distancia = el infinito maximo

            if (!padre.lockedTarget)
            {
                direccion = padre.target2.position - padre.transform.position;
                minDist = direccion.sqrMagnitude; //Almacenar la distancia minima a la bola
                float auxDist = (padre.target3.position - padre.transform.position).sqrMagnitude;
                if (auxDist < minDist)
                {
                    direccion = padre.target3.position - padre.transform.position;
                    minDist = auxDist;
                }
            }
            else
            {
                direccion = padre.targetLocked.position - padre.transform.position;
                minDist = direccion.sqrMagnitude;
            }
            con.sfx.PlaySFX(SFXManager.SoundType.PASS);
            padre.mover = false; //El gameobject deja de moverse automaticamente ya que no debe alcanzar la bola (simplemente devolverla)
            // Squared comparison: 17*17 = 289, so a target 15 units away (225) shoots and one 18
            // units away (324) passes.
            if (minDist <= 17 * 17)
            {
                // haChutado blocks a second shot until the parent clears it 0.5 s later.
                if (!padre.haChutado)
                {
                    con.sim.StopCR();
                    con.sim.PaseAsis();
                    con.sim.jugadores.StopDefensas();
                    col.gameObject.GetComponent<Pelota>().RemoveMovimiento(); //Referencia codigo de clase Pelota
                    padre.variacion = Random.Range(1f, 2.5f);
                    // Making the feet a trigger stops them from hitting the ball again during the
                    // kick. The parent restores it on the next trigger entry.
                    padre.gameObject.transform.FindChild("Pies").GetComponent<CapsuleCollider>().isTrigger = true;
                    padre.animAtac.SetTrigger("chutarDelantero");
                    giroAPorteria = true;
                    padre.haChutado = true;
                }
            }
            else
            {
                con.sim.jugadores.StopDelanteros();
                con.sim.jugadores.StopDefensas();
                con.sim.LlamarPase(2f);
                col.gameObject.GetComponent<Pelota>().RemoveMovimiento(); //Referencia codigo de clase Pelota
                // Clearing chutado stops the parent's trigger handlers and FixedUpdate from
                // reacting to the ball.
                con.sim.chutado = false;
                giroAPorteria = false;
            }
        }
    }

    void OnCollisionStay(Collision col)
    {
        // Fires for any collider that stays in contact, not only the ball.
        padre.mover = false;
    }

    IEnumerator Chutar()
    {
        yield return new WaitForEndOfFrame();
        // Gives 1 or 2, so half the shots get 5 extra units of upward speed.
        int aleatorio = Random.Range(1, 3);
        pelota.GetComponent<ConstantForce>().force = Vector3.zero;
        if (aleatorio == 1)
        {
            // Example: direccion (4,1,12) with variacion 2 gives a velocity of (8,6,24).
            pelota.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(direccion.x * padre.variacion, direccion.y + 5, direccion.z * padre.variacion);
        }

        else
        {
            pelota.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(direccion.x * padre.variacion, direccion.y, direccion.z * padre.variacion);
        }

        giroAPorteria = false;
        con.sfx.PlayBallKick();
        padre.mover = false;
        padre.ResetAnim();
        padre.lockedTarget = false;
        con.sim.StopCR();
        con.sim.LlamarFin(3f);
    }
}
