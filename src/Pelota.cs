/*
 * Drives a football's placement, kick physics and follow-up behaviour for a set-piece shooting
 * game. Each Colocar method places the ball for a play type. It sets the player's shot type,
 * positions the camera and enables or disables the kick gesture. A shot gesture reaches
 * AnimarDisparo, which starts a player animation; TriggerChute then calls Chutar, or AnimarDisparo
 * calls Chutar itself for unlisted types. Chutar converts gesture time, height and curve into
 * forces, spin and a ConstantForce. Collisions then drain that curve on the ground, end the play
 * on the goalkeeper or post, or snap the ball into the keeper's hand.
 */
using UnityEngine;
using System;

public class Pelota : MonoBehaviour {
    #region Constants
    /// <summary>
    /// Multiplies the gesture height into the upward force of shots whose gesture lasted over 0.5
    /// s.
    /// </summary>
    public float factorAltura = 30;
    /// <summary>
    /// Divides the kick strength to get spin torque, so a larger value gives less spin.
    /// </summary>
    public float angularSmooth = 10;
    public float rotationSpeed = 5f;
    /// <summary>
    /// Seconds of continuous ground contact, while a curve force is active, before that force is
    /// divided by 5.
    /// </summary>
    float effectDrainTime = 0.5f;
    /// <summary>
    /// Base for the gesture-time adjustment to kick strength in Chutar.
    /// </summary>
    public float maxDeltaForce = 30;
    /// <summary>
    /// Overwritten with rangoPrecision at the start of every kick, so the inspector value only
    /// matters before the first shot.
    /// </summary>
    public float maxDeltaDeviation = 10;
    /// <summary>
    /// Impulse per dribble step in ConducirPelota, scaled by the player's animation speed.
    /// </summary>
    float fuerzaDribble = 0.3f;
    /// <summary>
    /// Radius around the hand bone within which a goalkeeper contact becomes a catch; it is
    /// compared squared.
    /// </summary>
    public float _handMinDist = 0.1f;
    #endregion
    #region Public attributes
    public float fuerza;
    public float rangoPrecision;
    public float guardarFuerzaDeY;
    public float factor;
    /// <summary>
    /// Scales the perpendicular curve impulse applied at the kick instant, separate from the
    /// continuous curve force.
    /// </summary>
    public float impulso = 0;
    #endregion
    #region Public references
    public MatchSimulation sim;
    public SpectacularCameraController spectacularCamera;
    public GameObject player;
    public GameObject jugadorDebug;
    public GoalKeeper portero;
    public GoalKeeperHorizontalFly vueloPortero;
    public BallTarget ballTarget;
    public Transform centroArea;

    #endregion
    #region Serialized References
    [SerializeField]
    Transform cornerDer;
    [SerializeField]
    Transform cornerIzq;
    [SerializeField]
    Transform porteria;
    #endregion
    #region Attributes
    public bool camLateral;
    /// <summary>
    /// Height at which every placement method puts the ball; it is set in Start, not in the
    /// inspector.
    /// </summary>
    float alturaPelota;
    GameObject cam;
    Transform posCam;
    /// <summary>
    /// Time accumulated in ground contact while a curve force is active; it is reset on each new
    /// ground contact.
    /// </summary>
    float drTime;
    int mision;
    public bool derecha;
    public bool izquierda;
    bool rotating;
    Rigidbody rigidBodyComp;
    ShootGestureListener shootGestureListener;
    public bool funcionaporfavor = false;
    ShootInfo currentShoot;
    [SerializeField]
    LogicaBarrera barrera;
    ConstantForce constantForceComponent;
    bool kickEnabled;
    #endregion
    #region Animations
    [SerializeField]
    GameObject jugador;
    Animator jugadorAnim;
    [SerializeField]
    Transform penalty;
    [SerializeField]
    Animator pelotaAnim;
    Transform fakeBall;
    JugadorMover jugadorMover;
    #endregion
    public bool animating;
    /// <summary>
    /// Time of the last accepted goalkeeper hit, used to ignore repeat hits within 0.5 s.
    /// </summary>
    float tRep;
    CrowdAnimation crowd;
    #region Hand vars
    public Transform handBone;
    /// <summary>
    /// While true, Update pins the ball to the hand bone each frame.
    /// </summary>
    bool _onHands;
    #endregion
    #region Callbacks
    /// <summary>
    /// Starts with an empty handler, so Invoke works with no subscribers.
    /// </summary>
    public event Action OnRespawnTimeEnded = () => { };
    #endregion

    /// <summary>
    /// Gate for Chutar: a kick only happens while this is true, and Chutar clears it after firing.
    /// </summary>
    public bool KickEnabled
    {
        get { return kickEnabled; }
        internal set { kickEnabled = value; }
    }

    /// <summary>
    /// Caches components and picks either the regular or the debug player as the source of the
    /// animator and mover. Other methods use these without null checks, so they depend on Start
    /// having run. The shot gesture event is wired to AnimarDisparo here.
    /// </summary>
    void Start()
    {
        _onHands = false;
        // Starting the debounce clock at load means a goalkeeper hit within the first 0.5 s is
        // ignored.
        tRep = Time.time;
        shootGestureListener = GameObject.FindGameObjectWithTag("Shoot gesture listener").GetComponent<ShootGestureListener>();
        shootGestureListener.OnShotGesture += AnimarDisparo;
        alturaPelota = 0.13f;
        cam = GameObject.Find("Camera");
        rigidBodyComp = GetComponent<Rigidbody>();
        constantForceComponent = GetComponent<ConstantForce>();
        // Raised cap so the spin torques from Chutar are not clipped by the physics default.
        rigidBodyComp.maxAngularVelocity = 20;


        if(!con.sim.debug)
        {
            GameObject.Find("PlayerNoDebug").SetActive(true);
            jugadorAnim = player.GetComponentInChildren<Animator>();
            jugadorMover = player.GetComponent<JugadorMover>();
            jugadorDebug.SetActive(false);
        }
        else
        {
            jugadorDebug.SetActive(true);
            GameObject.Find("PlayerNoDebug").SetActive(false);
            jugadorAnim = jugadorDebug.GetComponentInChildren<Animator>();
            jugadorMover = jugadorDebug.GetComponent<JugadorMover>();
        }

        fakeBall = pelotaAnim.transform.GetChild(0);
    }

    void FixedUpdate()
    {
        
    }


    /// <summary>
    /// Animation and hand-hold run in this order, so when both flags are true the hand position
    /// wins. Rotation still comes from the animated ball.
    /// </summary>
    void Update()
    {
        if (animating)
        {
            transform.position = fakeBall.position;
            transform.rotation = fakeBall.rotation;
        }
        if (_onHands)
        {
            transform.position = handBone.position;
        }
    }
    public void SetLock(bool lockState)
    {
        // Before Start assigns the rigidbody, this call does nothing.
        if(rigidBodyComp != null)
            rigidBodyComp.isKinematic = lockState;
    }

    /// <summary>
    /// Ground contact restarts the curve-drain timer. A goalkeeper hit during an active play plays
    /// a sound and schedules the end of the play once per 0.5 s, but always checks for a catch. A
    /// post hit plays its own sound.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        if (col.collider.CompareTag("ground"))
        {
            if (constantForceComponent.force != Vector3.zero)
            {
                drTime = 0;
            }
        }
        else if (col.collider.CompareTag("Goalkeeper") && con.sim.jugadaActiva)
        {
            if (Time.time - tRep > 0.5f)
            {
                tRep = Time.time;
                con.sfx.PlaySFX(SFXManager.SoundType.PASS);
                con.sim.LlamarFin(1.5f);
                portero.eventShootFinish(false);
            }
            // Runs outside the debounce, so a second hit inside 0.5 s can still become a catch.
            CheckHandProximity();

        }
        else if(col.collider.CompareTag("Palo") && con.sim.jugadaActiva) {
            con.sfx.PlayStick();
            con.sim.chutado = true;
        }
    }


    /// <summary>
    /// Physics callbacks run per fixed step, so fixedDeltaTime is added. For example, a curve force
    /// of 10 becomes 2 after 0.5 s rolling, then 0.4 after another 0.5 s, and never exactly zero.
    /// </summary>
    void OnCollisionStay(Collision col)
    {
        if (col.collider.CompareTag("ground"))
        {
            if (constantForceComponent.force != Vector3.zero)
            {
                drTime += Time.fixedDeltaTime;
                if (drTime > effectDrainTime)
                {
                    drTime = 0;
                    constantForceComponent.force /= 5;
                    con.sim.chutado = true;
                }
            }
        }
    }

    /// <summary>
    /// Stores the gesture for Chutar and starts the matching player animation. Most types call
    /// TriggerTiroFinal, and the kick itself is fired later through TriggerChute. Unlisted shot
    /// types kick immediately.
    /// </summary>
    private void AnimarDisparo(ShootInfo shootInfo)
    {
        // Outside the tutorial and outside debug mode, a gesture only resets the shot indicator
        // and nothing is kicked.
        if (!Singleton<GameManager>.Instance.GamePersistentData.Tutorial && !con.sim.debug)
        {
            con.sim.uiShot.ResetIndicatorPosition();
            return;
        }
        
        currentShoot = shootInfo;
        switch (jugadorMover.GetTipoTiro())
        {
            case JugadorMover.TipoMovimiento.PENALTY:
                // The horizontal gesture direction drives the penalty kick blend.
                jugadorAnim.SetFloat("kickDir", shootInfo.Force.x);
                jugadorMover.SetStartPosition(Vector3.zero);
                jugadorMover.TriggerTiroFinal();
                break;

            case JugadorMover.TipoMovimiento.TIRO_DIRECTO:
                jugadorAnim.SetTrigger("StrongKick");
                jugadorMover.SetStartPosition(Vector3.zero);
                jugadorMover.TriggerTiroFinal();
                break;

            case JugadorMover.TipoMovimiento.FALTA:
                jugadorAnim.SetTrigger("StrongKick");
                jugadorMover.TriggerTiroFinal();
                break;

            case JugadorMover.TipoMovimiento.CENTRO:
                jugadorAnim.SetTrigger("Centro");
                jugadorMover.TriggerTiroFinal();
                break;

            case JugadorMover.TipoMovimiento.JUGADA_DER:
                jugadorAnim.ResetTrigger("ControlPechoIzq");
                jugadorAnim.SetTrigger("StrongKick");
                jugadorMover.TriggerTiroFinal();
                break;

            case JugadorMover.TipoMovimiento.JUGADA_IZQ:
                jugadorAnim.ResetTrigger("ControlPechoDer");
                jugadorAnim.SetTrigger("StrongKick");
                jugadorMover.TriggerTiroFinal();
                break;

            case JugadorMover.TipoMovimiento.CHILENA:
                // The overhead kick animates both player and ball, and Update then makes the real
                // ball follow the animated one.
                jugadorAnim.SetTrigger("Chilena");
                pelotaAnim.SetTrigger("Chilena");
                break;

            case JugadorMover.TipoMovimiento.CENTRO_JUGADA:
                jugadorAnim.SetTrigger("Centro");
                jugadorMover.TriggerTiroFinal();
                break;

            case JugadorMover.TipoMovimiento.PASE:
                // Pass animation strength follows how long the gesture took.
                jugadorAnim.SetFloat("gestureIntensity", shootInfo.gestureTime);
                jugadorAnim.SetTrigger("GestureDone");
                break;

            default:
                Chutar();
                break;
        }

        ballTarget.SetPosition(porteria.position);
    }



    /// <summary>
    /// Converts the stored gesture into motion. A short gesture gives extra strength, a lob and the
    /// widest random spread. A longer gesture reduces strength and spread. Spin direction follows
    /// the sign of the curve, and the curve keeps acting through the ConstantForce until ground
    /// contact drains it. Afterwards the kick is disabled and the end of the play or a respawn is
    /// scheduled.
    /// </summary>
    void Chutar()
    {
        if (kickEnabled)
        {
            con.sim.jugadores.StopDesmarque(true);
            portero._animator.enabled = true;

            maxDeltaDeviation = rangoPrecision;
            con.sim.uiShot.StopKickAnimation();
            rigidBodyComp.isKinematic = false;

            float animDeltaDir = 0;
            float animPrecision = 0;
            // Gesture-time tiers with maxDeltaForce 30. At 0.5 s or less, +30 and spread twice the
            // precision. At 0.8 s, 30/2/0.8 = +18.75 and spread equal to the precision. At 1.5 s,
            // -(30/3/1.5) = -6.67 and half the spread. At 3 s, -(30/2/3) = -5 and no spread.
            // Exactly 0.5 falls in the first tier.
            if (currentShoot.gestureTime <= 0.5f)
            {
                animDeltaDir = maxDeltaForce;
                animPrecision = maxDeltaDeviation * 2;
            }
            else if (currentShoot.gestureTime >= 0.5f && currentShoot.gestureTime <= 1f)
            {
                animDeltaDir = maxDeltaForce / 2 / currentShoot.gestureTime;
                animPrecision = maxDeltaDeviation;
            }
            else if (currentShoot.gestureTime > 1f && currentShoot.gestureTime <= 2f)
            {
                animDeltaDir = -(maxDeltaForce / 3 / currentShoot.gestureTime);
                animPrecision = maxDeltaDeviation / 2;
            }
            else
            {
                animDeltaDir = -(maxDeltaForce / 2 / currentShoot.gestureTime);
                animPrecision = 0;
            }

            Vector3 directionalForce = (currentShoot.Force * (fuerza + animDeltaDir));

            Vector3 targetDownForceDirection;
            if (currentShoot.gestureTime <= 0.5f)
            {
                // For quick gestures other than the overhead kick, low vertical force is replaced
                // with 7.5 and anything from 1 upward is halved, for example 12 becomes 6.
                if (jugadorMover.GetTipoTiro() != JugadorMover.TipoMovimiento.CHILENA)
                {
                    if (directionalForce.y < 1f)
                        directionalForce.y = 7.5f;
                    else
                        directionalForce.y = directionalForce.y > 0f ? directionalForce.y / 2 : -directionalForce.y / 2;
                }

                targetDownForceDirection = Vector3.up * 20.0f;
            }
            else
            {
                // A slower gesture's lift comes from its height. For example, height 0.5 times
                // factorAltura 30 gives 15 upward, against the fixed 20 used for quick gestures.
                targetDownForceDirection = Vector3.up * currentShoot.gestureHeight * factorAltura;
                if (currentShoot.gestureTime > 1f)
                {
                    var fy = directionalForce.y;
                    // Gestures over 1 s shrink horizontal force in proportion, for example halved
                    // at 2 s, while vertical force is kept.
                    directionalForce *= 1 / currentShoot.gestureTime;
                    directionalForce.y = fy;
                }
            }
            

            rigidBodyComp.AddForce(directionalForce);
            // Random sideways deviation within plus or minus the spread; with spread 0, this adds
            // nothing.
            rigidBodyComp.AddForce(new Vector3(UnityEngine.Random.Range(-animPrecision, animPrecision), 0, 0));
            rigidBodyComp.AddForce(targetDownForceDirection);
            rigidBodyComp.AddForce((currentShoot.PerpendicularForce * currentShoot.Curve) * impulso, ForceMode.Impulse);


            Vector3 curveForce = currentShoot.PerpendicularForce * currentShoot.Curve * factor;

            // A curve with zero x adds no spin torque.
            if (curveForce.x > 0)
            {
                rigidBodyComp.AddRelativeTorque(-1 * Vector3.right * (fuerza / angularSmooth), ForceMode.Impulse);
                rigidBodyComp.AddRelativeTorque(Vector3.up * ((fuerza + animDeltaDir) / angularSmooth), ForceMode.Impulse);
            }
            else if (curveForce.x < 0)
            {
                rigidBodyComp.AddRelativeTorque(Vector3.right * (fuerza / angularSmooth), ForceMode.Impulse);
                rigidBodyComp.AddRelativeTorque(-1 * Vector3.up * ((fuerza + animDeltaDir) / angularSmooth), ForceMode.Impulse);
            }

            // Keeps pushing the ball sideways every physics step until the ground drain in
            // OnCollisionStay or RemoveMovimiento reduces it.
            constantForceComponent.force = curveForce;
            if (con.sim != null)
            {
                con.sim.chutado = true;

            }

            portero.eventShootBegin();
            vueloPortero.eventShoot();
            ballTarget.event_shoot();
            kickEnabled = false;
            Time.timeScale = 1f;
            shootGestureListener.gestureRadius = 0.2f;
            // With a simulation, the play ends after 4.5 s; otherwise the training manager
            // respawns after 3.
            if (sim != null)
            {
                sim.LlamarFin(4.5f);
            }
            else
            {
                var emanager = GameObject.Find("MatchManager").GetComponent<EntrenosManager>();
                StartCoroutine(emanager.Respawn(3));
            }
            funcionaporfavor = true;

            if (Singleton<GameManager>.Instance.entrPotencia
                || Singleton<GameManager>.Instance.entrPrecision
                || Singleton<GameManager>.Instance.entrResistencia)
            {
                var emanager = GameObject.Find("MatchManager").GetComponent<EntrenosManager>();
                emanager.Chutado();
            }
            shootGestureListener.DisableKickGesture();
            con.sfx.PlayBallKick();
        }
    }

    /// <summary>
    /// Stops all motion, including the persistent curve force, so a previous shot cannot carry into
    /// the next placement.
    /// </summary>
    public void RemoveMovimiento()
    {
        rigidBodyComp.velocity = Vector3.zero;
        rigidBodyComp.angularVelocity = Vector3.zero;
        constantForceComponent.force = Vector3.zero;
        constantForceComponent.torque = Vector3.zero;
        constantForceComponent.relativeForce = Vector3.zero;
        constantForceComponent.relativeTorque = Vector3.zero;
    }

    /// <summary>
    /// Restores gesture, camera and teammates for another attempt without moving the ball. It also
    /// releases any hand hold and the keeper's save state.
    /// </summary>
    public void Respawn()
    {
        
        shootGestureListener.EnableKickGesture();
        jugadorAnim.SetFloat("kickDir", 0);

        Time.timeScale = 1f;
        // Cancels a pending training respawn coroutine started by Chutar.
        StopAllCoroutines();
        SetLock(false);

        ColocarCamara();
        spectacularCamera.Stop();
        con.sim.jugadores.ResetDefensas();
        con.sim.jugadores.ResetDelanteros();

        OnRespawnTimeEnded.Invoke();
        _onHands = false;
        portero.GoalKeeperSave(false);
    }

    /// <summary>
    /// Places the ball on the penalty spot with flat rotation, locks it and enables the kick.
    /// </summary>
    public void ColocarParaPenalty()
    {
        jugadorAnim.SetTrigger("PenaltyKick");
        jugadorMover.TriggerTiroPenalty();

        camLateral = false;
        Time.timeScale = 1f;
        StopAllCoroutines();
        rigidBodyComp.isKinematic = false;
        // The ball is moved while non-kinematic and locked right after, so it stays on the spot
        // until the kick unlocks it.
        transform.position = new Vector3(penalty.position.x, alturaPelota, penalty.position.z);

        rigidBodyComp.isKinematic = true;

        transform.rotation = Quaternion.identity;

        RemoveMovimiento();
        kickEnabled = true;
        shootGestureListener.EnableKickGesture();
        jugadorAnim.SetFloat("kickDir", 0);
        jugadorMover.SetTipoTiro(JugadorMover.TipoMovimiento.PENALTY);

        ColocarCamara();
        spectacularCamera.Stop();
        OnRespawnTimeEnded.Invoke();
        _onHands = false;
        portero.GoalKeeperSave(false);
    }


    /// <summary>
    /// Chooses one of two corners at random, places the ball there aimed at the area centre and
    /// uses the side camera. The keeper and teammates are set up for that side.
    /// </summary>
    public void ColocarParaCorner()
    {
        animating = false;
        rigidBodyComp.isKinematic = false;

        float posicionX;
        float posicionZ;

        // The integer overload excludes the upper bound, so this is 1 or 2 with equal chance.
        int esquina = UnityEngine.Random.Range(1, 3);
        if (esquina == 1)
        {
            posicionX = cornerIzq.position.x;
            posicionZ = cornerIzq.position.z;
            derecha = true;
            izquierda = false;
            portero.ColocarParaCornerDer();
            con.sim.jugadores.LockTarget(false);

        }
        else {
            posicionX = cornerDer.position.x;
            posicionZ = cornerDer.position.z;
            derecha = false;
            izquierda = true;
            portero.ColocarParaCornerIzq();
            con.sim.jugadores.LockTarget(true);
        }
        transform.position = new Vector3(posicionX, alturaPelota, posicionZ);

        rigidBodyComp.isKinematic = true;
        RemoveMovimiento();
        camLateral = true;
        kickEnabled = true;
        shootGestureListener.EnableKickGesture();
        jugadorAnim.SetFloat("kickDir", 0);
        jugadorMover.SetTipoTiro(JugadorMover.TipoMovimiento.CENTRO);
        OrientarPelota(centroArea.position);
        ColocarCamara();
        spectacularCamera.Stop();
        _onHands = false;
        portero.GoalKeeperSave(false);
    }

    /// <summary>
    /// Picks a random free-kick spot, resets the wall and aims the ball at the goal.
    /// </summary>
    public void ColocarParaFalta()
    {
        animating = false;
        camLateral = false;

        Time.timeScale = 1f;

        StopAllCoroutines();

        SetLock(false);
            rigidBodyComp.isKinematic = false;


        // Integer overloads give x from -20 to 19 and z from -20 to -11. A spot is rejected only
        // when z is -13 or more and x is from -14 to 15. Rows from -20 to -14 accept any x, and
        // nearer rows only accept the flanks.
        float posX = UnityEngine.Random.Range(-20, 20);
        float posZ = UnityEngine.Random.Range(-20, -10);

        // Retrying by recursion. The retry runs the shared orientation, camera and callback steps,
        // so this call returns after it.
        if ((posZ >= -13f) && (posX > -15 && posX < 16))
        {
            ColocarParaFalta();
            return;
        }
        else
        {
            barrera.ResetBarrera();
            transform.position = new Vector3(posX, alturaPelota, posZ);

            rigidBodyComp.isKinematic = true;

            RemoveMovimiento();
            kickEnabled = true;
            shootGestureListener.EnableKickGesture();
            jugadorAnim.SetFloat("kickDir", 0);
            jugadorMover.SetTipoTiro(JugadorMover.TipoMovimiento.FALTA);
        }
        OrientarPelota(porteria.position);
        ColocarCamara();
        spectacularCamera.Stop();
        OnRespawnTimeEnded.Invoke();
        _onHands = false;
        portero.GoalKeeperSave(false);
    }

    /// <summary>
    /// Places the ball for an open-play variant chosen by azar: 1 is a dribble on either side, 2 a
    /// flank cross, 3 and 4 passes from left or right, 5 a random mix, anything else a left pass.
    /// Only the cross enables the kick at once. The other variants start with the kick disabled,
    /// and it is enabled later through EnableGesture or EnableGestureDribbling.
    /// </summary>
    public void ColocarBalonEnCampo(int azar)
    {
        _onHands = false;
        portero.GoalKeeperSave(false);
        animating = false;
        funcionaporfavor = false;
        camLateral = false;
        rigidBodyComp.isKinematic = false;
        float x = 1f;
        float z = -1f;
        switch (azar)
        {
            case 1:
                int deci;
                deci = UnityEngine.Random.Range(0, 2);
                if (deci == 1)
                {
                    // Each side of the dribble variant has a 50% chance.
                    x = UnityEngine.Random.Range(3f, 16f);
                    z = UnityEngine.Random.Range(-25f, -17f);
                    jugadorMover.SetTipoTiro(JugadorMover.TipoMovimiento.JUGADA_DER);
                }
                else
                {
                    x = UnityEngine.Random.Range(-15f, -3f);
                    z = UnityEngine.Random.Range(-25f, -17f);
                    jugadorMover.SetTipoTiro(JugadorMover.TipoMovimiento.JUGADA_IZQ);
                }
                break;

            case 2:
                z = UnityEngine.Random.Range(-12f, -5f);
                    // Float ranges include both ends. Only about 10 of 41 units, below -15 or
                    // above 16, are accepted, so about four draws are needed on average. Each
                    // retry runs this whole method again and returns.
                    x = UnityEngine.Random.Range(-20.5f, 20.5f);
                    if (x >= -15f && x <= 16f)
                    {
                        ColocarBalonEnCampo(2);
                        return;
                    }
                    else if (x < -15f)
                    {
                        izquierda = true;
                        derecha = false;
                    }
                    else
                    {
                        izquierda = false;
                        derecha = true;
                    }

                    camLateral = true;
                    jugadorMover.SetTipoTiro(JugadorMover.TipoMovimiento.CENTRO_JUGADA);
                break;

            case 3:
                x = UnityEngine.Random.Range(-20f, -5f);
                z = UnityEngine.Random.Range(-22f, -13f);
                jugadorMover.SetTipoTiro(JugadorMover.TipoMovimiento.PASE);
                break;

            case 4:
                x = UnityEngine.Random.Range(0f, 20.5f);
                z = UnityEngine.Random.Range(-22f, -13f);
                jugadorMover.SetTipoTiro(JugadorMover.TipoMovimiento.PASE);
                break;

            case 5:
                // Values 0 to 9: 7 to 9 give an overhead kick (30%), 0 to 3 a right dribble (40%),
                // 4 to 6 a left pass (30%).
                int variante = UnityEngine.Random.Range(0, 10);
                if(variante >= 7)
                {
                    x = centroArea.position.x + UnityEngine.Random.Range(-6f, 6f);
                    z = centroArea.position.z + UnityEngine.Random.Range(-8f, -3f);
                    jugadorMover.SetTipoTiro(JugadorMover.TipoMovimiento.CHILENA);
                    con.sim.jugadores.ColocarJugadores(5);
                }
                else if(variante <= 3)
                {
                    x = UnityEngine.Random.Range(3f, 16f);
                    z = UnityEngine.Random.Range(-25f, -17f);
                    transform.position = new Vector3(x, alturaPelota, z);
                    transform.rotation = Quaternion.identity;
                    rigidBodyComp.isKinematic = true;
                    RemoveMovimiento();
                    jugadorMover.SetTipoTiro(JugadorMover.TipoMovimiento.JUGADA_DER);
                    con.sim.jugadores.ColocarJugadores(1);
                }
                else
                {
                    x = UnityEngine.Random.Range(-20f, -5f);
                    z = UnityEngine.Random.Range(-22f, -13f);
                    transform.position = new Vector3(x, alturaPelota, z);
                    transform.rotation = Quaternion.identity;
                    jugadorMover.SetTipoTiro(JugadorMover.TipoMovimiento.PASE);
                    rigidBodyComp.isKinematic = true;
                    RemoveMovimiento();
                    con.sim.jugadores.ColocarJugadores(3);
                }
                break;

            default:
                x = UnityEngine.Random.Range(-20f, -5f);
                z = UnityEngine.Random.Range(-22f, -13f);
                jugadorMover.SetTipoTiro(JugadorMover.TipoMovimiento.PASE);
                transform.position = new Vector3(x, alturaPelota, z);
                transform.rotation = Quaternion.identity;
                rigidBodyComp.isKinematic = true;
                RemoveMovimiento();
                con.sim.jugadores.ColocarJugadores(3);
                break;
        }
        // Applied after every variant, so the placement inside the cases is repeated here.
        transform.position = new Vector3(x, alturaPelota, z);
        transform.rotation = Quaternion.identity;
        rigidBodyComp.isKinematic = true;
        RemoveMovimiento();
        kickEnabled = false;
        shootGestureListener.DisableKickGesture();
        jugadorAnim.SetFloat("kickDir", 0);
        // Resets the pass animation strength until a real gesture sets it in AnimarDisparo.
        jugadorAnim.SetFloat("gestureIntensity", 0.4f);
        if(azar == 2)
        {
            kickEnabled = true;
            shootGestureListener.EnableKickGesture();
            OrientarPelota(centroArea.position);
        }
        ColocarCamara();
        spectacularCamera.Stop();
        OnRespawnTimeEnded.Invoke();
    }



    /// <summary>
    /// Puts the camera at the ball, looking at the area centre for side plays or the goal
    /// otherwise. It then sets the camera mode from the current shot type. Dribbles and overhead
    /// kicks set animating, which makes Update follow the animated ball. It reads the shot type, so
    /// callers set that first.
    /// </summary>
    public void ColocarCamara()
    {
        con.sim.jugadores.ResetAnimSpeed();
        spectacularCamera.ResetCamPosition();
        cam.transform.position = transform.position;
        if(camLateral)
        {
            cam.transform.LookAt(centroArea.position);
        }
        else
        {
            cam.transform.LookAt(porteria.position);
        }

        JugadorMover.TipoMovimiento tt = jugadorMover.GetTipoTiro();
        // During an active play, passes and dribbles get markers; other types stop the sprint.
        if (con.sim.jugadaActiva)
        {
            jugadorMover.SetStartPosition(Vector3.zero);
            if (tt == JugadorMover.TipoMovimiento.PASE || tt == JugadorMover.TipoMovimiento.JUGADA_DER || tt == JugadorMover.TipoMovimiento.JUGADA_IZQ)
            {
                con.sim.jugadores.ColocarMarcaje();
            }
            else
            {
                con.sim.jugadorMover.StopSprint();
            }
        }

        if (tt == JugadorMover.TipoMovimiento.JUGADA_DER || tt == JugadorMover.TipoMovimiento.JUGADA_IZQ || tt == JugadorMover.TipoMovimiento.CHILENA)
        {
            spectacularCamera.SetControlling(true);
            if (tt == JugadorMover.TipoMovimiento.CHILENA)
            {
                spectacularCamera.ZoomOut(1.5f);
            }
            animating = true;
        }
        else
        {
            animating = false;
            if (tt == JugadorMover.TipoMovimiento.PASE)
            {
                spectacularCamera.SetControlling(false);
                spectacularCamera.SetDribbling(true);
            }
            else
            {
                spectacularCamera.SetControlling(false);
                spectacularCamera.SetDribbling(false);
            }
        }

        
        // Runs last so the player faces a target that matches the new shot type.
        OrientarJugador(porteria.position);
    }

    /// <summary>
    /// Turns the player on the horizontal plane only. A corner faces the ball, a flank cross faces
    /// the area centre, and other types face the given target. The overhead kick then turns the
    /// player around to face away.
    /// </summary>
    void OrientarJugador(Vector3 objetivo) {
        Vector3 direccion;
        if (jugadorMover.GetTipoTiro() != JugadorMover.TipoMovimiento.CENTRO)
        {
            direccion = objetivo - jugadorMover.transform.position;
            if (jugadorMover.GetTipoTiro() == JugadorMover.TipoMovimiento.CENTRO_JUGADA)
            {
                direccion = (centroArea.position - jugadorMover.transform.position);
            }
        }
        else
        {
            direccion = transform.position - jugadorMover.transform.position;
        }

        direccion.y = 0;
        Quaternion nuevaOrientacion = Quaternion.LookRotation(direccion);
        jugadorMover.transform.rotation = nuevaOrientacion;

        if(jugadorMover.GetTipoTiro() == JugadorMover.TipoMovimiento.CHILENA)
        {
            jugadorMover.transform.Rotate(0, 180, 0);
        }

        // The animated ball copies the player's heading so its path lines up with the player's
        // kick.
        pelotaAnim.transform.rotation = jugadorMover.transform.rotation;

    }

    /// <summary>
    /// Flattens the direction so only heading changes and the ball stays upright.
    /// </summary>
    void OrientarPelota(Vector3 objetivo) {
        Vector3 direccion = objetivo - transform.position;
        direccion.y = 0;
        Quaternion nuevaOrientacion = Quaternion.LookRotation(direccion);
        transform.rotation = nuevaOrientacion;
    }

    public void PelotaKinematic() {
        rigidBodyComp.isKinematic = true;
    }


    /// <summary>
    /// Called when the kick animation reaches contact. It restores camera and teammates, resumes
    /// runs for pass and dribble types, fires the kick and then notifies the wall on free kicks.
    /// The wall is notified even when Chutar skipped the kick because kicking was disabled.
    /// </summary>
    public void TriggerChute()
    {
        if (crowd)
            crowd.ActiveCrowd(true);

        if (con.sim.animateCloth)
        {
            con.sim.ActivateCloth();
        }
        
        spectacularCamera.SetControlling(false);
        spectacularCamera.SetDribbling(false);
        pelotaAnim.SetTrigger("Reset");
        con.sim.jugadores.ResetDefensas();
        con.sim.jugadores.ResetDelanteros();
        if(jugadorMover.GetTipoTiro() == JugadorMover.TipoMovimiento.PASE || jugadorMover.GetTipoTiro() == JugadorMover.TipoMovimiento.JUGADA_DER || jugadorMover.GetTipoTiro() == JugadorMover.TipoMovimiento.JUGADA_IZQ)
        {
            con.sim.jugadores.ContinuarDesmarque();
        }
        Chutar();

        if (jugadorMover.GetTipoTiro() == JugadorMover.TipoMovimiento.FALTA)
        {
            barrera.PlayerShot();
        }
    }

    /// <summary>
    /// Enables the kick without the crowd, teammate and keeper changes that EnableGesture makes.
    /// </summary>
    public void EnableGestureDribbling()
    {
        kickEnabled = true;
        shootGestureListener.EnableKickGesture();
    }

    public void EnableGesture() {
        if (crowd) 
            crowd.ActiveCrowd(false);
        kickEnabled = true;
        shootGestureListener.EnableKickGesture();
        con.sim.jugadores.StopDesmarque(false);
        // The keeper animator stays off until Chutar turns it back on at the kick.
        portero._animator.enabled = false;
    }


    /// <summary>
    /// One dribble push toward the goal. The direction is normalized before y is zeroed, so a
    /// height difference shortens the push. With a flat direction, 0.3 times animation speed 1
    /// gives a 0.3 impulse.
    /// </summary>
    public void ConducirPelota()
    {
        rigidBodyComp.isKinematic = false;
        Vector3 targetDir = (porteria.position - transform.position).normalized;
        targetDir.y = 0;
        rigidBodyComp.AddForce(targetDir * fuerzaDribble * jugadorMover.animationSpeed, ForceMode.Impulse);
    }

    public JugadorMover.TipoMovimiento GetTipoTiro()
    {
        return jugadorMover.GetTipoTiro();
    }

    #region Hand save behaviour
    /// <summary>
    /// Squared distance avoids a square root. With _handMinDist 0.1, a hit counts as a catch within
    /// 0.01 squared units. A catch makes the ball kinematic, and Update keeps it on the hand.
    /// </summary>
    void CheckHandProximity()
    {
        float distance = (handBone.position - transform.position).sqrMagnitude;

        if(distance <= _handMinDist * _handMinDist )
        {

            rigidBodyComp.isKinematic = true;

            portero.GoalKeeperSave(true);
            _onHands = true;
        }
    }

    /// <summary>
    /// Forces a hand hold without checking distance or signalling a save to the keeper.
    /// </summary>
    public void SetGKControl()
    {
        _onHands = true;
        rigidBodyComp.isKinematic = true;
    }

    #endregion
}
