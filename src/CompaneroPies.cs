using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Feet of the attacker: like the body, but also skip the shot once a goal has been scored, and add
/// spin.
/// </summary>
public class CompaneroPies : MonoBehaviour
{


    private CompaneroAtacante padre; //Referencia al GameObject padre del jugador atacante
    [SerializeField] private Pelota dechute; //Script de la pelota a la que se aplica la velocidad del chute
    private Vector3 direccion;
    public bool giroAPorteria;

    [SerializeField] private Transform porteria; //Transform de la porteria rival

    // Use this for initialization
    void Start()
    {
        padre = gameObject.GetComponentInParent<CompaneroAtacante>();
        direccion = padre.target.position - gameObject.transform.position;
    }

    void OnCollisionEnter(Collision col) //Colision de las plantas al pie
    {
        if (col.gameObject.tag == "Ball" && !padre.remateCabeza) //El objeto padre con colision es la bola?
        {
            padre.mover = false; //El gameobject deja de moverse automaticamente ya que no debe alcanzar la bola (simplemente devolverla)
            float minDist = Mathf.Infinity; //La minima distancia = el infinito maximo

            if (!padre.lockedTarget)
            {
                direccion = padre.target2.position - padre.transform.position; //Busqueda entre 2 angulos (porteria izquierda y derecha) para devolver la bola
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
            if (minDist <= 17*17)
            {
                if (!padre.haChutado && !con.sim.goal)
                {
                    // The feet become a trigger until the shot is over, so the ball does not keep
                    // colliding while the kick animation plays.
                    gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
                    con.sim.PaseAsis();
                    col.gameObject.GetComponent<Pelota>().RemoveMovimiento(); //Referencia codigo de clase Pelota
                    // Shots from the feet scale from 1.5, harder than the body and header's 1.
                    padre.variacion = Random.Range(1.5f, 2.5f);
                    con.sim.StopCR();
                    padre.animAtac.SetTrigger("chutarDelantero");
                    giroAPorteria = true;
                    padre.haChutado = true;
                    Debug.Log("Chuta a porteria");
                }
                Debug.Log("Esto pasa despues de chutar a porteria");
            }
            else
            {
                con.sim.jugadores.StopDelanteros();
                con.sim.jugadores.StopDefensas();
                con.sim.LlamarPase(2f);
                col.gameObject.GetComponent<Pelota>().RemoveMovimiento(); //Referencia codigo de clase Pelota
                giroAPorteria = false;
                Debug.Log("Recibe el pase");
            }
        }
    }

    public IEnumerator Chutar()
    {

        yield return new WaitForEndOfFrame();
        giroAPorteria = false;
        int aleatorio = Random.Range(1, 3);
        dechute.GetComponent<ConstantForce>().force = Vector3.zero;
        if (aleatorio == 1)
        {
            dechute.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(direccion.x * padre.variacion, direccion.y + 5, direccion.z * padre.variacion);
        }

        else
        {
            dechute.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(direccion.x * padre.variacion, direccion.y, direccion.z * padre.variacion);
        }

        con.sfx.PlayBallKick();
        // Adds a small spin about the ball's own up axis.
        dechute.GetComponent<Rigidbody>().AddRelativeTorque(Vector3.up, ForceMode.Impulse);
        padre.mover = false; //Acabar el movimiento del gameobject
        padre.ResetAnim();
        padre.lockedTarget = false;
        con.sim.StopCR();
        con.sim.LlamarFin(3f);
    }

    void Update()
    {
        if (giroAPorteria)
        {
            // Unlike the head and body, the feet turn to goal whatever the ball's distance.
            Quaternion targetRotation = Quaternion.LookRotation(porteria.position - padre.transform.position);

            padre.transform.rotation = Quaternion.Lerp(padre.transform.rotation, targetRotation, Time.deltaTime * padre.rotationSpeed);
        }
    }
}
