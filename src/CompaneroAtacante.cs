/*
 * Drives an attacking teammate who reacts to a ball in play while con.sim.chutado is set. When the
 * ball enters its trigger, it works out where the ball's current velocity line passes closest to
 * the player, and Update then walks toward that point or toward the ball until defenders, distance
 * or the trigger exit stop it. FixedUpdate keeps dentro current by casting a ray along the ball's
 * flat velocity, and OnTriggerEnter uses it to ignore fast balls. Desmarque and the celebration
 * run as timed coroutines that any later StopAllCoroutines call cuts short. The child head, foot
 * and body scripts read and write mover, haChutado, remateCabeza and the target fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CompaneroAtacante : MonoBehaviour
{

    /// <summary>
    /// Used by RemateCabeza to pick a left or right header.
    /// </summary>
    public Transform target;
    /// <summary>
    /// target2 and target3 are the two aim points that the child scripts compare, with the nearer
    /// one chosen unless a target is locked.
    /// </summary>
    public Transform target2;
    public Transform target3;
    public Transform bola;

    public float speedRemate = 6; // Velocidad con la que se desplaza el atacante para ejecutar el remate a porteria
    public float velGiro = 3;
    /// <summary>
    /// Reset to 1 in Start, then overwritten by the child scripts with a random multiplier for the
    /// shot velocity.
    /// </summary>
    public float variacion;
    /// <summary>
    /// Unit heading used for movement, with y cleared only while turning; direction below holds the
    /// raw offset that ChooseDirection produces.
    /// </summary>
    private Vector3 direccion;
    private Vector3 direction;
    /// <summary>
    /// Update checks it per axis as a square box around the target, while the child scripts use it
    /// as a radius against squared distances.
    /// </summary>
    public float minBallDistance = 2f; //Distancia mínima a la que ha de estar el atacante del balón para acudir a él
    [Tooltip("Modificador velocidad traslado y animacion")]
    public float modificadorVelocidad = 1;
    public float speed;
    public bool mover, avanzar;
    /// <summary>
    /// True while the ray cast along the ball's path in FixedUpdate first hits the object named
    /// REFPORTERIA.
    /// </summary>
    private bool dentro;
    private bool desmarque;

    /// <summary>
    /// Compared squared against the ball's velocity, so with the default of 17 a ball faster than
    /// 17 units/s is ignored while dentro is set.
    /// </summary>
    public float ignoreVel = 17;

    public float rotationSpeed = 5f;

    /// <summary>
    /// Durations of the DesmarqueCR run: the first for a PASE, the second for any other move.
    /// </summary>
    private float desmarquePaseTime = 1.733f;
    private float desmarqueJugadaTime = 3.133f;

    public Animator animAtac;

    private Vector3 segmentPoint1;
    /// <summary>
    /// Stays Vector3.zero until the first trigger entry, and OnTriggerStay does nothing while it is
    /// zero.
    /// </summary>
    public Vector3 puntoIntersect;

   
    /// <summary>
    /// Seconds since the last trigger entry. Update turns the player only while it is below 1.
    /// </summary>
    private float t;
    private float tChute;
    /// <summary>
    /// Set by the child scripts when a shot starts and cleared by Update 0.5 s later through
    /// tChute.
    /// </summary>
    public bool haChutado;

    public bool remateCabeza;

    //Variables bloqueo de remate
    public bool lockedTarget; //Objetivo fijado para el chut a porteria
    public Transform targetLocked; //transform del objetivo fijado para el remate a porteria

    Transform myTransform;
    float desmarqueTime; //Variable que almacena el tiempo que ha tardado en realizar el desmarque

    ColocarJugadoresCampo master;

    //Referencia a RigidBody de la pelota para comparar su velocidad y discernir posibilidad de interceptación
    Rigidbody bolaRigidbody;

    bool celebrar;

    //Blob shadow
    bool activeShadow;
    //Referencia planos sombras
    public Transform shadow1;
    public Transform shadow2;

    //ID interno
    private int myID;
    private bool ballBusy;

    public GameObject refPorteria;
    


    // Use this for initialization
    void Start()
    {
        // With effects off, the shadow planes are destroyed here, and Update touches them only
        // when activeShadow is true.
        activeShadow = GameManager.Instance.Vfx;
        if (!activeShadow)
        {
            Destroy(shadow1.gameObject);
            Destroy(shadow2.gameObject);
        }
        ballBusy = false;

        // Requires a scene object named "Defensas" carrying ColocarJugadoresCampo; Update reads
        // its defensas array every frame.
        master = GameObject.Find("Defensas").GetComponent<ColocarJugadoresCampo>();
        myTransform = gameObject.GetComponent<Transform>();
        variacion = 1f;
        bolaRigidbody = bola.GetComponent<Rigidbody>();
        
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Ball")
        {
            // When the ball is heading at the goal marker, only balls at or below ignoreVel start
            // a chase; otherwise any speed does.
            if (dentro)
            {
                if(bolaRigidbody.velocity.sqrMagnitude <= (ignoreVel*ignoreVel) && con.sim.chutado)
                {
                    // The segment runs from the ball to where it would be one second later.
                    // Example: ball at (0,0,0) moving at (0,0,10) with the player at (3,0,4) gives
                    // puntoIntersect (0,0,4).
                    segmentPoint1 = col.transform.position;
                    Vector3 segmentPoint2 = segmentPoint1 + col.gameObject.GetComponent<Rigidbody>().velocity; //Velocidad del balón en todo instante

                    puntoIntersect = ClosestPointToSegment(segmentPoint1, segmentPoint2, this.gameObject.transform, true);

                    // Restarting t gives the player a fresh second of turning toward the new
                    // heading.
                    t = 0f;
                    haChutado = false;
                    // Makes the feet collider solid again after CompaneroCuerpo switched it to a
                    // trigger when a shot started.
                    myTransform.FindChild("Pies").GetComponent<CapsuleCollider>().isTrigger = false;
                    // Ends any desmarque or celebration coroutine, which would otherwise keep
                    // moving the transform against the chase.
                    StopAllCoroutines();
                    // The chase starts only if con.sim.jugadores.CheckAvailability allows this
                    // player's ID.
                    mover = con.sim.jugadores.CheckAvailability(myID);
                    avanzar = false;
                    desmarque = false;
                    if (!celebrar)
                    {
                        animAtac.SetBool("CorrerDesmarque", false);
                    }
                    animAtac.SetBool("correrDelantero", true);
                }
            }
            else
            {
                if (con.sim.chutado)
                {
                    segmentPoint1 = col.transform.position;
                    Vector3 segmentPoint2 = segmentPoint1 + col.gameObject.GetComponent<Rigidbody>().velocity; //Velocidad del balón en todo instante

                    puntoIntersect = ClosestPointToSegment(segmentPoint1, segmentPoint2, this.gameObject.transform, true);

                    t = 0f;
                    haChutado = false;
                    myTransform.FindChild("Pies").GetComponent<CapsuleCollider>().isTrigger = false;
                    StopAllCoroutines();
                    mover = con.sim.jugadores.CheckAvailability(myID);
                    avanzar = false;
                    desmarque = false;
                    if (!celebrar)
                    {
                        animAtac.SetBool("CorrerDesmarque", false);
                    }
                    animAtac.SetBool("correrDelantero", true);
                }
            }
        }
    }

    /// <summary>
    /// Punto del segmento (recta que pasa por ambos puntos) más cercano a la entidad
    /// </summary>
    private Vector3 ClosestPointToSegment(Vector3 segmentPoint1, Vector3 segmentPoint2, Transform entity, bool matchHeight = false)
    {
        // Projects the player onto the infinite line through both points. factor is not clamped,
        // so the result can lie behind the ball or beyond the second point. With matchHeight, both
        // ends take the player's y, so the result is at the player's height.
        Vector3 start = segmentPoint1;
        Vector3 end = segmentPoint2;
        Vector3 entityPos = entity.position;
        if (matchHeight)
        {
            start.y = end.y = entityPos.y;
        }
        Vector3 toEntity = entityPos - start;
        Vector3 segment = end - start;
        float lengthSq = segment.sqrMagnitude;
        float projection = Vector3.Dot(toEntity, segment);
        float factor = projection / lengthSq;
        Vector3 offset = segment * factor;
        return start + offset;
    }

    /// <summary>
    /// Re-asks CheckAvailabilityStay every physics step while the ball stays inside, so mover can
    /// switch on or off during contact.
    /// </summary>
    private void OnTriggerStay(Collider col)
    {
        if (col.tag == "Ball" && con.sim.chutado && !celebrar && puntoIntersect != Vector3.zero)
        {
            if (dentro)
            {
                if (bolaRigidbody.velocity.sqrMagnitude <= (ignoreVel * ignoreVel))
                {
                    mover = con.sim.jugadores.CheckAvailabilityStay(myID);
                    animAtac.SetBool("correrDelantero", true);
                }
            }
            else
            {
                
                mover = con.sim.jugadores.CheckAvailabilityStay(myID);
                animAtac.SetBool("correrDelantero", true);
            }
        }
    }

    private void OnTriggerExit(Collider col)
    {
        if (col.tag == "Ball")
        {
            mover = false;
            // A running desmarque keeps its run animation. Only a plain chase is returned to idle
            // values.
            if (!desmarque)
            {
                animAtac.SetBool("correrDelantero", false);

                if (!celebrar)
                {
                    animAtac.SetBool("CorrerDesmarque", false);
                }
                animAtac.SetFloat("Forward", 0);
                animAtac.SetFloat("Strafe", 0);
            }
        }
    }

    /// <summary>
    /// Continúa la trayectoria del desmarque y transiciona a la animación de carrera en modo desmarque
    /// </summary>
    public IEnumerator ContinuarDesmarque()
    {
        // Slides 1.5 units along world +Z over 1/modificadorVelocidad seconds, and stops early as
        // soon as mover becomes true.
        yield return new WaitForEndOfFrame();
        float t = 0;
        Vector3 startPos = myTransform.position;

        animAtac.SetBool("CorrerDesmarque", true);
        do
        {
            t += Time.deltaTime * modificadorVelocidad;
            myTransform.position = Vector3.Lerp(startPos, startPos + Vector3.forward * 1.5f, t);
            yield return new WaitForEndOfFrame();
        }
        while (t < 1 && !mover);
        animAtac.SetFloat("Forward", 0);

        if (!celebrar)
        {
            animAtac.SetBool("CorrerDesmarque", false);
        }
    }


    void ChooseDirection()
    {
        // 250 is a squared speed, about 15.8 units/s. A faster ball is met at the intercept point,
        // and a slower one is chased directly.
        if (bolaRigidbody.velocity.sqrMagnitude > 250f)
        {
            direction = puntoIntersect - myTransform.position;
        }
        else
        {
            direction = bola.position - myTransform.position;
        }
    }

    private void FixedUpdate()
    {
        if (con.sim.chutado)
        {
            // Casts up to 500 units from the ball along its horizontal velocity. dentro is true
            // only if the first collider hit is named REFPORTERIA.
            RaycastHit hit = new RaycastHit();
            Ray ray = new Ray(this.bola.transform.position, new Vector3(bolaRigidbody.velocity.x, 0, bolaRigidbody.velocity.z));
            if (Physics.Raycast(ray, out hit, 500f))
            {
                if (hit.collider.gameObject.name == "REFPORTERIA")
                {
                    dentro = true;
                }
                else
                {
                    dentro = false;
                }
            }
            else
            {
                dentro = false;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        //Pseudo-caminar para evitar intersección de hitboxes
        for (int i = 0; i < master.defensas.Length; i++)
        {
            float dist = Vector3.Distance(master.defensas[i].transform.position, this.transform.position);
            if (dist <= 1)
            {
                mover = false;
            }
        }

        if (mover)
        {
            ChooseDirection();
            // The per-axis test is a square, not a circle. With minBallDistance 2, an offset of
            // (1.5, 0, -1.9) stops the chase, but (2.5, 0, 0) does not. The return also skips the
            // shot timer and the shadow update for this frame.
            if (direction.x < minBallDistance && direction.x > minBallDistance * -1 && direction.z < minBallDistance && direction.z > minBallDistance * -1)
            {
                mover = false;
                return;
            }
            else
            {
                direccion = direction.normalized;

                // Turning happens only during the first second after a trigger entry. Movement
                // continues after that along whatever heading is current.
                if (t < 1)
                {
                    t += Time.deltaTime;
                    direccion.y = 0;
                    Quaternion targetRotation = Quaternion.LookRotation(direccion);
                    this.transform.rotation = Quaternion.Lerp(this.transform.rotation, targetRotation, Time.deltaTime * rotationSpeed);
                }

                // Moves at speedRemate units/s in world space on the XZ plane only.
                this.transform.Translate((new Vector3(direccion.x * speedRemate, 0, direccion.z * speedRemate)) * Time.deltaTime, Space.World);

                // Converting the world heading to local space lets the animator blend forward and
                // strafe when the player is not yet facing where he moves.
                Vector3 localDirection = myTransform.InverseTransformDirection(direccion);


                animAtac.SetFloat("Forward", localDirection.z * speedRemate);
                animAtac.SetFloat("Strafe", localDirection.x * speedRemate);
            }
        }

        if (haChutado)
        {
            tChute += Time.deltaTime;

            // After 0.5 s haChutado clears, which lets the child scripts start another shot.
            if(tChute >= 0.5f)
            {
                tChute = 0;
                haChutado = false;
            }
            
        }

        if (activeShadow)
        {
            // Fixed world angles stop the shadow planes from turning with the player.
            shadow1.eulerAngles = new Vector3(90, 45, 0);
            shadow2.eulerAngles = new Vector3(90, -45, 0);
        }
    }

    /// <summary>
    /// Aplica una animación de Remate de Cabeza dependiendo de la posición relativa del atacante a la porteria del equipo visitante, es decir, en función de la posición x del balón
    /// </summary>
    public void RemateCabeza()
    {
        // The side is chosen from the target transform's position relative to the player, not from
        // the ball.
        Vector3 tgtDir = target.transform.position - myTransform.position;

        // A target on the attacker's left lies against his right vector.
        if (Vector3.Dot(myTransform.right, tgtDir) < 0)
            animAtac.SetTrigger("RemateCabezaIzq");
        else
            animAtac.SetTrigger("RemateCabezaDer");
    }

    public void Desmarque()
    {
        // Re-enables the animator, because StopDesmarque may have disabled it.
        animAtac.enabled = true;
        animAtac.SetTrigger("Reset");
        animAtac.Play("idle");
        desmarque = true;
        animAtac.SetBool("CorrerDesmarque", true);
        direccion = Vector3.forward;
        // For JUGADA_DER, JUGADA_IZQ and PASE the player first steps back 2 units along -Z, so the
        // run starts further back.
        if(con.sim.jugadorMover.GetTipoTiro() == JugadorMover.TipoMovimiento.JUGADA_DER || con.sim.jugadorMover.GetTipoTiro() == JugadorMover.TipoMovimiento.JUGADA_IZQ || con.sim.jugadorMover.GetTipoTiro() == JugadorMover.TipoMovimiento.PASE)
        {
            transform.position -= Vector3.forward * 2;
        }
        // LookAt aims at the world point (0,0,1), so the facing depends on where the player
        // stands.
        transform.LookAt(Vector3.forward);
        StartCoroutine(DesmarqueCR());
    }

    /// <summary>
    /// Detiene la ejecucion del corroutine Desmarque, libera al GameObject de su movimiento controlado y ajusta sus parámetros de animación a valor neutro.
    /// </summary>
    public void StopDesmarque(bool animationState = false)
    {
        // With the default argument false, the animator is left disabled until Desmarque,
        // ResetAnim or ResetFalta enables it again.
        desmarque = false;
        StopAllCoroutines();
        animAtac.enabled = animationState;
        animAtac.speed = 1;
    }

    /// <summary>
    /// Returns the player and its CompaneroCabeza, CompaneroPies and CompaneroCuerpo children to a
    /// neutral state. GetComponentInChildren needs each of them present.
    /// </summary>
    public void ResetAnim()
    {
        animAtac.enabled = true;
        desmarque = false;
        mover = false;
        avanzar = false;
        animAtac.ResetTrigger("Celebracion1");
        animAtac.ResetTrigger("Celebracion2");
        animAtac.ResetTrigger("Celebracion3");
        animAtac.ResetTrigger("Celebracion4");
        animAtac.ResetTrigger("Celebracion5");
        
        if (!celebrar)
        {
            animAtac.SetBool("CorrerDesmarque", false);
        }
        animAtac.SetFloat("Forward", 0);
        animAtac.SetFloat("Strafe", 0);
        GetComponentInChildren<CompaneroCabeza>().ResetStatus();
        GetComponentInChildren<CompaneroPies>().giroAPorteria = false;
        GetComponentInChildren<CompaneroCuerpo>().giroAPorteria = false;
        remateCabeza = false;
    }

    public void OrientarCentro()
    {
        transform.LookAt(con.sim.jugadorMover.transform.position);
    }

    /// <summary>
    /// izq true locks target2 and false locks target3. The child scripts then aim at targetLocked
    /// and clear lockedTarget after shooting.
    /// </summary>
    public void SetTargetLocked(bool izq)
    {
        lockedTarget = true;
        if (!izq)
        {
            targetLocked = target3;
        }
        else
        {
            targetLocked = target2;
        }
    }

    /// <summary>
    /// Le indica al GameObject la dirección hacia la que debe mirar y activa el corroutine "celebración"
    /// </summary>
    public void StartCelebration(Vector3 direccion)
    {
        // Stopping the other coroutines first keeps a desmarque lerp from moving the player
        // against the celebration run.
        StopAllCoroutines();
        celebrar = true;
        StartCoroutine(CelebrationTime(direccion));
    }

    /// <summary>
    /// Se ejecuta al detectar un gol; corrutina que activa la animacion de carrera, mueve la posicion del gameobject hacia delante y lanza una de las animaciones de celebracion al azar.
    /// </summary>
    IEnumerator CelebrationTime(Vector3 direccion)
    {
        animAtac.SetBool("CorrerDesmarque", true);
        // direccion is used as a world point at ground height, not as a direction.
        myTransform.LookAt(new Vector3(direccion.x, 0, direccion.z));
        ColocarJugadoresCampo master = GameObject.Find("Defensas").GetComponent<ColocarJugadoresCampo>();
        JugadorMover player = null;
        if(con.sim.debug)
        {
            player = GameObject.Find("PlayerDebug").GetComponent<JugadorMover>();
        }
        else
        {
            player = GameObject.Find("PlayerNoDebug").GetComponent<JugadorMover>();
        }
        float tiempo = 0;
        // The run lasts between 3 and 4 seconds unless it is cut short.
        float random = Random.Range(0f, 1f);

        // The loop also ends when the player leaves PlayerOnBounds, when a teammate or the
        // controlled player comes within 1 unit, or when StopCelebration clears celebrar.
        while (tiempo < (3 + random) && (PlayerOnBounds() && celebrar))
        {
            for (int i = 0; i < master.companeros.Length; i++)
            {
                GameObject jugador = master.companeros[i].gameObject;
                if (jugador != this.gameObject)
                {
                    float dist = Vector3.Distance(master.companeros[i].transform.position, this.transform.position);
                    if (dist <= 1)
                    {
                        celebrar = false;
                    }
                }
            }



            float distancia = Vector3.Distance(player.transform.position, this.transform.position);
            if (distancia <= 1)
            {
                celebrar = false;
            }


            // Runs at 6 units/s along the player's own forward.
            myTransform.Translate(Vector3.forward * 6 * Time.deltaTime, Space.Self);
            tiempo += Time.deltaTime;
            yield return null;
        }
        celebrar = false;
        // The integer Random.Range excludes the upper bound, so ce is 0 to 4, one value per
        // celebration trigger.
        int ce = Random.Range(0, 5);
        switch(ce)
        {
            case 0:
                animAtac.SetTrigger("Celebracion1");
                break;
            case 1:
                animAtac.SetTrigger("Celebracion2");
                break;
            case 2:
                animAtac.SetTrigger("Celebracion3");
                break;
            case 3:
                animAtac.SetTrigger("Celebracion4");
                break;
            case 4:
                animAtac.SetTrigger("Celebracion5");
                break;
        }
        // The run flag is cleared only after the end of the frame, once the trigger is set.
        yield return new WaitForEndOfFrame();

        animAtac.SetBool("CorrerDesmarque", false);

    }
    /// <summary>
    /// Detiene la ejecución de cualquier corroutine en el que está inmerso el GameObject, desactiva el trigger de celebración del animator y asigna un valor booleano de falso a la variable del mismo nombre
    /// </summary>
    public void StopCelebration()
    {
        StopAllCoroutines();
        celebrar = false;
        animAtac.SetBool("CorrerDesmarque", false);
        animAtac.SetTrigger("Reset");
    }

    IEnumerator DesmarqueCR()
    {
        yield return new WaitForEndOfFrame();

        // Read after the end of the frame, so the start includes the 2-unit step back made by
        // Desmarque.
        Vector3 startPos = transform.position;
        float maxTime;
        Vector3 finalPos;

        // A PASE covers 5.5 units in 1.733 s (about 3.2 units/s). Other moves cover 8 units in
        // 3.133 s (about 2.6 units/s).
        if(con.sim.jugadorMover.GetTipoTiro() == JugadorMover.TipoMovimiento.PASE)
        {
            maxTime = desmarquePaseTime;
            finalPos = myTransform.position + Vector3.forward * 5.5f;
        }
        else
        {
            maxTime = desmarqueJugadaTime;
            finalPos = myTransform.position + Vector3.forward * 8f;
        }

        desmarqueTime = 0;
        float lerpInterval = 0;

        do
        {
            yield return new WaitForEndOfFrame();
            desmarqueTime += Time.deltaTime;
            lerpInterval = desmarqueTime / maxTime;
            // Vector3.Lerp clamps its factor, so a last frame that overshoots maxTime still ends
            // exactly on finalPos.
            myTransform.position = Vector3.Lerp(startPos, finalPos, lerpInterval);
        }
        while (desmarqueTime < maxTime);
    }

    public void ResetFalta()
    {
        animAtac.enabled = true;
        animAtac.SetTrigger("Reset");
        this.mover = false;
        desmarque = false;
        animAtac.SetBool("correrDelantero", false);
    }

    /// <summary>
    /// True only inside x from -23 to 23 and z below 3. Both x limits are exclusive.
    /// </summary>
    private bool PlayerOnBounds()
    {
        bool res = false;
        if (myTransform.position.x > -23 && myTransform.position.x < 23 && myTransform.position.z < 3)
        {
            res = true;
        }
        return res;
    }

    public void Celebrar()
    {
        celebrar = true;
    }

    /// <summary>
    /// myID is the ID passed to the CheckAvailability calls.
    /// </summary>
    public void SetID(int id)
    {
        myID = id;
    }

    /// <summary>
    /// Distancia con respecto a la pelota
    /// </summary>
    /// <returns>La distancia al cuadrado que lo separa</returns>
    public float DistanceToBall()
    {
        // The result is squared, so compare it with squared thresholds.
        return (this.myTransform.position - this.bola.position).sqrMagnitude;
    }

    public void StopMoving()
    {
        mover = false;
    }
}
