using UnityEngine;

/// <summary>
/// Head of the attacker: the trigger starts a header, and the head collider sends the ball to the
/// nearer goal target.
/// </summary>
public class CompaneroCabeza : MonoBehaviour
{
    private CompaneroAtacante padre;
    public float minDistancia; //Distancia minima hasta la bola para disparar a porteria
    private Animator anim;
    public bool canShoot; //Boolean que habilita la interacción entre el balón y el gameobject del atacante
    public bool giroAPorteria;

    [SerializeField] private Transform porteria; //Transform de la porteria rival
    // Use this for initialization
    void Start()
    {
        padre = gameObject.GetComponentInParent<CompaneroAtacante>();

    }

    // Update is called once per frame
    void Update()
    {
        if (giroAPorteria)
        {
            Vector3 auxDir = padre.bola.position - padre.transform.position;

            // The turn to goal waits until the ball is more than minBallDistance away, comparing
            // squared values.
            if (auxDir.sqrMagnitude > (padre.minBallDistance * padre.minBallDistance))
            {
                Quaternion targetRotation = Quaternion.LookRotation(porteria.position - padre.transform.position);

                padre.transform.rotation = Quaternion.Lerp(padre.transform.rotation, targetRotation, Time.deltaTime * padre.rotationSpeed);
            }
        }
    }
    void OnTriggerEnter(Collider col) //Si el balon choca contra el centroble (hitbox mayor que colisiona con el balon nada mas llegar a el) activa la busqueda de angulos
    {
        if (col.tag.Equals("Ball"))
        {
            padre.RemateCabeza();
            
            // canShoot arms the head collision, so only a ball that came through the trigger is
            // headed.
            canShoot = true;
            giroAPorteria = true;
        }
    }

    void OnCollisionEnter(Collision col) //Al colisionar con la cabeza un angulo
    {
        if (col.gameObject.tag.Equals("Ball") && canShoot) //Si el balon choca contra la cabeza (hitbox menor que impacta contra la bola a la mínima superficialidad)
        {
            padre.mover = false; //El gameobject deja de moverse automaticamente ya que no debe alcanzar la bola (simplemente devolverla)

            float minDist = Mathf.Infinity; //La minima distancia = el infinito maximo
            Vector3 direccion = Vector3.zero;
            if (!padre.lockedTarget)
            {
                direccion = padre.target2.position - padre.transform.position; //Busqueda entre 2 angulos (porteria izquierda y derecha) para devolver la bola
                minDist = direccion.sqrMagnitude; //Almacenar la distancia minima a la bola
                float auxDist = (padre.target3.position - padre.transform.position).sqrMagnitude;
                // The nearer of target2 and target3 is chosen, unless a target was locked with
                // SetTargetLocked.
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

            // A header is only taken within 17 units of the target; further away nothing is
            // struck.
            if (minDist <= 17*17)
            {
                con.sim.StopCR();
                con.sim.PaseAsis();
                con.sim.jugadores.StopDelanteros();
                padre.remateCabeza = true;
                padre.variacion = Random.Range(1f,2.5f);
                // The constant force is cleared first so the new velocity is not bent by it.
                col.gameObject.GetComponent<ConstantForce>().force = Vector3.zero;
                // The horizontal aim is scaled by 1 to 2.5, so the shot lands at or beyond the
                // target; the height is not scaled.
                col.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(direccion.x * padre.variacion, direccion.y, direccion.z * padre.variacion);
                giroAPorteria = false;
                con.sfx.PlayBallKick();
                padre.haChutado = true;
                padre.lockedTarget = false;
                con.sim.LlamarFin(3f);
            }
        }

        // Plays on every ball contact, even when no header follows.
        if (col.collider.CompareTag("Ball"))
        {
            con.sfx.PlaySFX(SFXManager.SoundType.PASS);
        }
    }

    public void ResetStatus()
    {
        giroAPorteria = false;
        canShoot = false;
        GetComponent<SphereCollider>().isTrigger = false;
    }
}
