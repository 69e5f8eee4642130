/*
 * Drives the training ball from a shot gesture to the next placement. A gesture from the listener
 * triggers the kicker animation, and 0.4 s later Chutar turns the gesture's direction, duration,
 * height and curve into forces and spin on the Rigidbody. It also sets a ConstantForce that keeps
 * bending the flight, and notifies the goalkeeper, the ball target and either the simulation or
 * the training manager. ColocarBalonEnCampo and Respawn reset physics, camera, player spot and
 * facing, and the keeper. A goalkeeper contact close to the hand bone parks the ball there, and
 * Update then pins it to the hand each frame. kickEnabled lets exactly one shot through and is
 * cleared by that shot.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using Extensions.System; 
using UnityEngine.UI;

//Código de la pelota en los entrenamientos, en partidos se usa Pelota.cs, no se incluye la depuración de los métodos, a consultar en Pelota.cs

public class PelotaEntreno : MonoBehaviour {
    public float fuerza;
    /// <summary>
    /// Copied into maxDeltaDeviation at the start of every kick, so it sets the width of the random
    /// sideways push.
    /// </summary>
    public float rangoPrecision;
    public float guardarFuerzaDeY;
    /// <summary>
    /// Multiplies the swipe height (inches) into the upward force, but only for gestures slower
    /// than 0.5 s.
    /// </summary>
    public float factorAltura = 30f;
    /// <summary>
    /// Scales the curve into the ConstantForce that acts for the whole flight; impulso scales the
    /// one-off sideways impulse instead.
    /// </summary>
    public float factor;
    public float impulso;
    private float alturaPelota;
    public float angularSmooth = 10f;
    public float rotationSpeed = 5f;
    /// <summary>
    /// Bonus or penalty added to fuerza depending on gesture time; see the tiers in Chutar.
    /// </summary>
    public float maxDeltaForce = 30f;
    public float maxDeltaDeviation = 10f;
    private bool rotating;

    public MatchSimulation sim;

    public SpectacularCamEntreno spectacularCamera;
    /// <summary>
    /// Starts with an empty handler so invoking it with no subscribers does not throw.
    /// </summary>
    public event Action OnRespawnTimeEnded = () => { };

    public GameObject player;
    public GameObject jugadorDebug;
    public GoalKeeper portero;

    public GoalKeeperHorizontalFly vueloPortero;

    public BallTarget ballTarget;

    public Transform centroArea;

    [SerializeField]
    private Transform cornerDer;
    [SerializeField]
    private Transform cornerIzq;
    public bool camLateral;

    private GameObject cam;
    private Transform posCam;

    private Transform porteria;
    private Vector3 posBarrera;

    private int mision;
    public bool derecha;
    public bool izquierda;
    private Rigidbody rigidBodyComp;

    private ShootGestureListenerEntreno shootGestureListener;
    public UIShotIndicator uiShoot;

    public bool funcionaporfavor;

    private ShootInfo currentShoot;
    private ConstantForce constantForceComponent;
    /// <summary>
    /// Set true only by ColocarBalonEnCampo(2) and EnableGesture, and cleared by a completed shot.
    /// </summary>
    private bool kickEnabled;
    public bool KickEnabled
    {
        get { return kickEnabled; }
        internal set { kickEnabled = value; }
    }

    [SerializeField]
    private GameObject jugador;
    public Animator jugadorAnim;

    [SerializeField]
    private Transform penalty;

    [SerializeField]
    private Animator pelotaAnim;

    private Transform fakeBall;

    private JugadorMover jugadorMover;

    private float fuerzaDribble = 0.3f;

    public bool animating;

    /// <summary>
    /// Looks up the gesture listener by tag, the goal by tag, and "Camera" and
    /// "PlayerNoDebug"/"posicionCuerpo" by name; any of them absent throws here. jugadorDebug must
    /// be assigned in the inspector.
    /// </summary>
    private void Awake()
    {
        tRep = Time.time;

        rigidBodyComp = GetComponent<Rigidbody>();
        constantForceComponent = GetComponent<ConstantForce>();

        shootGestureListener = GameObject.FindGameObjectWithTag(
            "Shoot gesture listener").GetComponent<ShootGestureListenerEntreno>();
        shootGestureListener.OnShotGesture += AnimarDisparo;

        cam = GameObject.Find("Camera");
        porteria = GameObject.FindGameObjectWithTag("porteria").GetComponent<Transform>();
        jugadorAnim = GameObject.Find("PlayerNoDebug").transform.FindChild("posicionCuerpo").GetComponentInChildren<Animator>();
        jugadorMover = jugadorDebug.GetComponent<JugadorMover>();
    }

    private void Start()
    {
        alturaPelota = 0.13f;
        // Raised so the spin torques added by a kick are not clipped by Unity's default angular
        // velocity cap of 7.
        rigidBodyComp.maxAngularVelocity = 20f;
    }

    private bool _onHands;
    public Transform handBone;
    public float _handMinDist = 0.1f;
    /// <summary>
    /// Time of the last goalkeeper contact that was reported; used to debounce the sound and
    /// eventShootFinish.
    /// </summary>
    private float tRep;
    private void OnCollisionEnter(Collision col)
    {
        if(col.collider.CompareTag("Goalkeeper"))
        {
            // Contacts within 0.5 s of the last reported one are not reported again, but the hand
            // check below still runs on each of them.
            if ( Time.time - tRep > 0.5f )
            {
                tRep = Time.time;
                con.sfx.PlaySFX(SFXManager.SoundType.PASS);
                portero.eventShootFinish(false);
            }
            CheckHandProximity();
        }
        else if( col.collider.CompareTag("Palo") )
        {
            con.sfx.PlayStick();
        }
    }

    private void FixedUpdate()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // If both flags are set, the hand position wins because it is written last.
        if (animating)
        {
            transform.position = fakeBall.position;
            transform.rotation = fakeBall.rotation;
        }
        if(_onHands)
        {
            transform.position = handBone.position; 
        }
    }

    public void SetLock(bool lockState)
    {
        if (rigidBodyComp != null)
        {
            rigidBodyComp.isKinematic = lockState;
        }
    }

    /// <summary>
    /// The shot is stored in a field because Chutar reads it after the coroutine's delay, not from
    /// a parameter.
    /// </summary>
    private void AnimarDisparo(ShootInfo shootInfo)
    {
        currentShoot = shootInfo;
        jugadorAnim.SetTrigger("ChutarEntreno");
        uiShoot.StopKickAnimation();
        StartCoroutine(Chute());
    }

    private IEnumerator Chute()
    {
        yield return new WaitForSeconds(0.4f);
        Chutar();
    }

    //Acción que realiza el chute
    private void Chutar()
    {

        // The gate is checked after the delay, so a shot disabled in those 0.4 s applies no force.
        if (kickEnabled)
        {
            maxDeltaDeviation = rangoPrecision;

            uiShoot.HidePanel();

            rigidBodyComp.isKinematic = false;

            float plus = 0;
            float dev = 0;


            // Faster swipes get more force and more random spread. With maxDeltaForce 30 and
            // rangoPrecision 10: t=0.4 gives plus 30 and dev 20; t=0.8 gives 15/0.8=18.75 and dev
            // 10; t=1.5 gives -10/1.5≈-6.67 and dev 5; t=3 gives -15/3=-5 and dev 0. Exactly 0.5
            // takes the first branch.
            if (currentShoot.gestureTime <= 0.5f)
            {
                plus = maxDeltaForce;
                dev = maxDeltaDeviation * 2;
            }
            else if (currentShoot.gestureTime >= 0.5f && currentShoot.gestureTime <= 1f)
            {
                plus = (maxDeltaForce / 2) / currentShoot.gestureTime;
                dev = maxDeltaDeviation;
            }
            else if (currentShoot.gestureTime > 1f && currentShoot.gestureTime <= 2f)
            {
                plus = -((maxDeltaForce / 3) / currentShoot.gestureTime);
                dev = maxDeltaDeviation / 2;
            }
            else
            {
                plus = -((maxDeltaForce / 2) / currentShoot.gestureTime);
                dev = 0;
            }
            Vector3 fuerzaAltura;
            Vector3 finalTarget = currentShoot.Force * (fuerza + plus);
            // Fast swipes ignore swipe height. A low y is raised to 7.5, otherwise y (at least 1
            // here) is halved, and a fixed upward 20 is added.
            if (currentShoot.gestureTime <= 0.5f)
            {
                if (finalTarget.y < 1)
                {
                    finalTarget.y = 7.5f;
                }
                else
                {
                    finalTarget.y = finalTarget.y > 0 ? (finalTarget.y / 2) : (-finalTarget.y / 2);
                }
                fuerzaAltura = Vector3.up * 20;
            }
            else
            {
                // A slower swipe over 1 s also shrinks the horizontal push by 1/t while keeping y.
                // For example, t=2 halves x and z.
                fuerzaAltura = Vector3.up * (currentShoot.gestureHeight * factorAltura);
                if (currentShoot.gestureTime > 1)
                {
                    float currY = finalTarget.y;
                    finalTarget *= 1 / currentShoot.gestureTime;
                    finalTarget.y = currY;
                }
            }
            con.sfx.PlayBallKick();
            // These use ForceMode.Force, so they act through one physics step; only the curve push
            // below is an impulse.
            rigidBodyComp.AddForce(finalTarget);
            // Random sideways push drawn from [-dev, dev]; with dev 0 there is none.
            rigidBodyComp.AddForce(new Vector3(UnityEngine.Random.Range(-dev, dev), 0, 0));
            rigidBodyComp.AddForce(fuerzaAltura);
            rigidBodyComp.AddForce(currentShoot.PerpendicularForce * currentShoot.Curve * impulso, ForceMode.Impulse);

            Vector3 curveForce = currentShoot.PerpendicularForce * currentShoot.Curve * factor;

            // The sign of the curve force's x picks the spin direction. An x of exactly 0 adds no
            // torque.
            if (curveForce.x > 0)
            {
                rigidBodyComp.AddRelativeTorque(-Vector3.right * (fuerza / angularSmooth), ForceMode.Impulse);
                rigidBodyComp.AddRelativeTorque(Vector3.up * ((fuerza + plus) / angularSmooth), ForceMode.Impulse);
            }
            else if (curveForce.x < 0)
            {
                rigidBodyComp.AddRelativeTorque(Vector3.right * (fuerza / angularSmooth), ForceMode.Impulse);
                rigidBodyComp.AddRelativeTorque(-Vector3.up * ((fuerza + plus) / angularSmooth), ForceMode.Impulse);
            }

            // Keeps pushing every physics step until RemoveMovimiento clears it.
            constantForceComponent.force = curveForce;

            if (sim != null)
            {
                sim.chutado = true; // Le indico a la simulación que he chutado antes de X tiempo para no mostrar el aviso de "DETENER JUGADA".
            }

            portero.eventShootBegin();
            
            vueloPortero.eventShoot();
            ballTarget.event_shoot();

            kickEnabled = false;

            Time.timeScale = 1;

            shootGestureListener.gestureRadius = 0.2f;

            // With a simulation, it ends the play after 3 s. Otherwise the manager's Respawn
            // coroutine runs on this component, so this component's StopAllCoroutines also stops
            // it.
            if(sim != null)
            {
                sim.LlamarFin(3f);
            } else {
                EntrenosManager mm = GameObject.Find ("MatchManager").GetComponent<EntrenosManager> ();
                StartCoroutine (mm.Respawn (3f));
            }

            funcionaporfavor = true;

            // The manager is told of the shot only in the power, precision or endurance drills.
            if (Singleton<GameManager>.Instance.entrPotencia || Singleton<GameManager>.Instance.entrPrecision || Singleton<GameManager>.Instance.entrResistencia)
            {
                EntrenosManager mm = GameObject.Find("MatchManager").GetComponent<EntrenosManager>();
                mm.Chutado();
            }

            shootGestureListener.DisableKickGesture();
        }
    }

    /// <summary>
    /// Clears velocities and all four ConstantForce fields, so the curve of the previous shot does
    /// not carry into the next placement.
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
    /// Resets hand parking, the gesture listener, camera and keeper, but neither moves the ball nor
    /// sets kickEnabled.
    /// </summary>
    public void Respawn()
    {
        _onHands = false;
        shootGestureListener.EnableKickGesture();
        jugadorAnim.SetFloat("kickDir",0);

        Time.timeScale = 1;
        StopAllCoroutines();
        SetLock(false);
        ColocarCamara();
        spectacularCamera.Stop();
        OnRespawnTimeEnded();
        portero.GoalKeeperSave(false);
    }

    /// <summary>
    /// azar 3 puts the ball at z in [-31,-29], azar 4 at z in [-20,-13), and any other value uses
    /// the default area. Only azar 2 makes the ball kickable and turns it toward centroArea.
    /// </summary>
    public void ColocarBalonEnCampo(int azar)
    {
        _onHands = false;

        animating = false;

        funcionaporfavor = false;

        camLateral = false;

        rigidBodyComp.isKinematic = false;

        float x = 1;
        float z = -1;

        switch (azar)
        {
            case 3:
                x = UnityEngine.Random.Range(-20f, 22f);
                z = UnityEngine.Random.Range(-31f, -29f);
                break;

            case 4:
                x = UnityEngine.Random.Range(-20f, 22f);
                z = UnityEngine.Random.Range(-20, -13);
                break;

            default:
                x = UnityEngine.Random.Range(-20f, 20f);
                z = UnityEngine.Random.Range(-5, -35);
                // Spots with z at least -13 and x between -15 and 16 are rejected and drawn again.
                if (z >= -13 && x > -15 && x < 16)
                {
                    // The retry passes the same azar, which also uses the default case, so it
                    // repeats until the spot is outside the zone; each call is a fresh draw.
                    ColocarBalonEnCampo(azar);

                    return;
                }
                break;
        }

        // Clears the training manager's goal flag before the next attempt.
        GameObject.Find("MatchManager").GetComponent<EntrenosManager>().goal = false;

        transform.position = new Vector3(x, alturaPelota, z);
        transform.rotation = Quaternion.identity;

        // The ball is made kinematic after it is placed, so it stays put until Chutar turns
        // physics back on.
        rigidBodyComp.isKinematic = true;

        RemoveMovimiento();

        kickEnabled = false;

        shootGestureListener.DisableKickGesture();

        if(azar == 2)
        {
            kickEnabled = true;
            shootGestureListener.EnableKickGesture();
            OrientarPelota(centroArea.position);
        }

        ColocarCamara();
        spectacularCamera.Stop();
        OnRespawnTimeEnded();
        portero.GoalKeeperSave(false);
    }

    //Coloca la cámara atrás de la pelota, segun el punto de salida mira a la porteria o al centro de la cancha si la pelota se saca en saque inicial
    public void ColocarCamara()
    {
        spectacularCamera.ResetCamPosition();
        cam.transform.position = transform.position;

        if (camLateral)
        {
            cam.transform.LookAt(centroArea.position);
        }
        else
        {
            cam.transform.LookAt(porteria.position);
        }

        //calculo de un punto casi n cm detras de la pelota
        Vector3 pelota = transform.position;
        // The player goes 0.6666 units further along the line from the world origin through the
        // ball. Ball at (0, y, -20) gives an angle of -90°, so the player lands at (0, 0,
        // -20.6666).
        float radianes = Mathf.Atan2(pelota.z, pelota.x);

        float x = pelota.x + 0.6666f * Mathf.Cos(radianes);
        float z = pelota.z + 0.6666f * Mathf.Sin(radianes);

        player.transform.position = new Vector3(x, 0, z);

        OrientarJugador(porteria.position);

        animating = false;

        spectacularCamera.SetControlling(false);

        uiShoot.ResetIndicatorPosition();

        spectacularCamera.SetDribbling(false);

        OrientarJugador(porteria.position);
    }

    /// <summary>
    /// Turns the body child to face the ball from PlayerNoDebug's position, on the horizontal plane
    /// only.
    /// </summary>
    private void OrientarJugador(Vector3 objetivo)
    {
        Vector3 relativo = transform.position - GameObject.Find("PlayerNoDebug").transform.position;
        relativo.y = 0;

        Quaternion rot = Quaternion.LookRotation(relativo);

        player.transform.FindChild("posicionCuerpo").transform.rotation = rot;
    }

    /// <summary>
    /// Yaw-only turn of the ball toward objetivo, since y is zeroed first.
    /// </summary>
    private void OrientarPelota(Vector3 objetivo)
    {
        Vector3 relativo = objetivo - transform.position;
        relativo.y = 0;

        Quaternion rot = Quaternion.LookRotation(relativo);

        transform.rotation = rot;
    }

    public void PelotaKinematic()
    {
        rigidBodyComp.isKinematic = true;
    }

    /// <summary>
    /// Fires immediately without the 0.4 s delay, using the last stored currentShoot, after
    /// resetting the ball animator.
    /// </summary>
    public void TriggerChute()
    {
        spectacularCamera.SetControlling(false);
        spectacularCamera.SetDribbling(false);
        pelotaAnim.SetTrigger("Reset");
        Chutar();
    }

    public void EnableGesture()
    {
        kickEnabled = true;
        shootGestureListener.EnableKickGesture();
    }

    /// <summary>
    /// Horizontal impulse toward the goal of 0.3 times the mover's animation speed. The direction
    /// is normalized before y is zeroed, so it is slightly shorter when the goal and ball heights
    /// differ.
    /// </summary>
    public void ConducirPelota()
    {
        rigidBodyComp.isKinematic = false;
        Vector3 dir = (porteria.position - transform.position).normalized;
        dir.y = 0;

        rigidBodyComp.AddForce(dir * fuerzaDribble * jugadorMover.animationSpeed, ForceMode.Impulse);
    }

    public JugadorMover.TipoMovimiento GetTipoTiro()
    {
        return jugadorMover.GetTipoTiro();
    }

    private void CheckHandProximity()
    {
        // Squared distances avoid a square root: with _handMinDist 0.1, the ball parks when within
        // 0.01 squared units.
        float dist = (handBone.position - transform.position).sqrMagnitude;
        if( dist <= _handMinDist * _handMinDist )
        {
            rigidBodyComp.isKinematic = true;
            portero.GoalKeeperSave(true);
            _onHands = true;
        }
    }
}
