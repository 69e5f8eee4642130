/*
 * Drives one defender. While mover is set, Update walks it toward the ball and feeds the animator.
 * The trigger sets mover after a shot while no goal has been scored, and clears it when the ball
 * leaves. Desmarque places the defender near a given point or in front of con.sim.jugadorMover,
 * then starts DesmarqueCR, which slides it forward over a fixed time while it faces that player.
 * Other public methods reset or stop the animator, turn the defender toward the player, or play a
 * random defeat trigger.
 */
using System.Collections;
using UnityEngine;

public class Defensa : MonoBehaviour
{
    public GameObject pelota;
    private Vector3 direccion;
    private Vector3 direction;
    public float speed;
    /// <summary>
    /// Chase speed in units per second, also used to scale the animator's Forward and Strafe values
    /// while chasing.
    /// </summary>
    public float speedDefensa = 5f;
    /// <summary>
    /// Set by OnTriggerStay. Cleared by OnTriggerExit, ResetFalta, ResetAnim, Desmarque and the
    /// body collider's collision-stay handler.
    /// </summary>
    public bool mover;
    public Animator animDefens;
    /// <summary>
    /// Chooses whether DesmarqueCR moves toward the player or straight along world forward.
    /// </summary>
    bool defiendeJugador;
    /// <summary>
    /// Seconds of turning toward the ball. It is reset to 0 on every trigger-stay frame, and
    /// turning stops once it reaches 1.
    /// </summary>
    float t = 0;
    
    [Tooltip("Modificador velocidad traslado y animacion")]
    public float modificadorVelocidad = 1f;

    float desmarqueTime;
    Transform myTransform;
    public Transform shadow1;
    public Transform shadow2;
    bool activeShadows;

    void Start()
    {
        // Without VFX the shadows are destroyed. activeShadows then keeps Update from touching
        // their destroyed transforms.
        activeShadows = Singleton<GameManager>.Instance.Vfx;
        if (!activeShadows)
        {
            Destroy(shadow1.gameObject);
            Destroy(shadow2.gameObject);
        }

        myTransform = GetComponent<Transform>();
        animDefens = GetComponentInChildren<Animator>();
    }

    void Update()
    {

        if (mover)
        {


            // The direction to the ball is normalized and its y part dropped from the step, so the
            // defender moves speedDefensa units per second on the ground plane.
            direction = pelota.transform.position - myTransform.position;
            direccion = direction.normalized;
            myTransform.Translate(new Vector3(direccion.x * speedDefensa, 0, direccion.z * speedDefensa) * Time.deltaTime);
            // Turning eases toward the ball with a Lerp factor of deltaTime * 5, only during the
            // first second after the last trigger frame.
            if (t < 1)
            {
                t += Time.deltaTime;
                direccion.y = 0;
                Quaternion rotar = Quaternion.LookRotation(direccion);
                transform.rotation = Quaternion.Lerp(myTransform.rotation, rotar, Time.deltaTime * 5);
            }

            // The animator gets the move direction in the defender's own frame. With the ball
            // straight ahead, Forward equals speedDefensa and Strafe is 0.
            Vector3 localDireccion = myTransform.InverseTransformDirection(direccion);
            animDefens.SetFloat("Forward", localDireccion.z * speedDefensa);
            animDefens.SetFloat("Strafe", localDireccion.x * speedDefensa);
        }

        if (activeShadows)
        {
            // The shadows are held at fixed world angles every frame, whatever way the body faces.
            shadow1.eulerAngles = new Vector3(90, 45, 0);
            shadow2.eulerAngles = new Vector3(90, -45, 0);
        }


    }

    void OnTriggerStay(Collider col)
    {
        if(!con.sim.goal)
        {
            // The chase starts only when the ball is inside the trigger after con.sim.chutado is
            // set and before a goal.
            if (col.gameObject.tag == "Ball" && con.sim.chutado)
            {
                t = 0;
                mover = true;
                animDefens.SetBool("defensaCorrer", true);
            }
        }
    }

    public void ResetFalta()
    {
        animDefens.enabled = true;
        animDefens.SetTrigger("Reset");
        animDefens.Play("idle");
        mover = false;
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Ball" && con.sim.chutado)
        {
            mover = false;
            animDefens.SetBool("defensaCorrer", true);
            animDefens.SetFloat("Forward", 0);
            animDefens.SetFloat("Strafe", 0);
        }
    }

    #region Movimiento defensa en desmarque

    /// <summary>
    /// Vector3.zero selects the mode. Any other point places the defender 1.5 to 2.5 units ahead of
    /// it in z, shifted sideways by up to 1 unit. Zero places the defender 8 to 15 units ahead of
    /// jugadorMover instead.
    /// </summary>
    public void Desmarque(Vector3 position) // Le pasamos la posición
    {
        animDefens.enabled = true;
        animDefens.SetTrigger("Reset");
        mover = false;
        animDefens.SetBool("defensaCorrer", true);

        if (position != Vector3.zero) // Si nos movemos a través de puntos.
        {
            defiendeJugador = false;
            Vector2 randRight = new Vector2(Random.Range(-1f, 1f), Random.Range(-1f, 1f));
            randRight.Normalize();
            direccion = Vector3.forward;
            myTransform.position = new Vector3(position.x - randRight.x, 0, position.z + Random.Range(1.5f, 2.5f));
            myTransform.LookAt(con.sim.jugadorMover.transform.position);
            Vector3 localDireccion = myTransform.InverseTransformDirection(direccion * speed);
            animDefens.SetFloat("Forward", localDireccion.z);
            animDefens.SetFloat("Strafe", localDireccion.x);

        }
        else
        {
            defiendeJugador = true; // Movimiento a través de jugador
            myTransform.position = con.sim.jugadorMover.transform.position;
            myTransform.position += new Vector3(Random.Range(-0.2f, 0.2f), 0, Random.Range(8f, 15f));
            if (con.sim.jugadorMover.GetTipoTiro() == JugadorMover.TipoMovimiento.JUGADA_DER || con.sim.jugadorMover.GetTipoTiro() == JugadorMover.TipoMovimiento.JUGADA_IZQ)
            {
                // For the side plays JUGADA_DER and JUGADA_IZQ, the defender starts 2 *
                // modificadorVelocidad units further forward.
                myTransform.position += Vector3.forward * 2 * modificadorVelocidad;
            }

            // Any z above 0.5 is set to 1. A player at z = -5 with an offset of 10 would reach 5
            // and is pulled back to 1.
            if (myTransform.position.z > 0.5f) { myTransform.position = new Vector3(myTransform.position.x, 0, 1f); }

            direccion = con.sim.jugadorMover.transform.position - myTransform.position;
            direccion.Normalize();
            myTransform.LookAt(con.sim.jugadorMover.transform.position);
            animDefens.SetFloat("Forward", new Vector3(0, 0, 1).z);
            animDefens.SetFloat("Strafe", new Vector3(0, 0, 1).x);
        }

        // The slide runs in DesmarqueCR, which reads defiendeJugador and direccion as set above.
        StartCoroutine(DesmarqueCR());
    }

    public void StopDesmarque(bool animationState = false)
    {
        // With the default false the animator is left disabled, freezing the pose. The call also
        // stops every coroutine on this component, including DesmarqueCR.
        animDefens.enabled = animationState;
        animDefens.speed = 1f;
        StopAllCoroutines();
    }
    /// <summary>
    /// Slide duration in seconds when the play is a pass (PASE).
    /// </summary>
    private float desmarquePaseTime = 1.733f;

    /// <summary>
    /// Slide duration in seconds for any play that is not a pass.
    /// </summary>
    private float desmarqueJugadaTime = 3.133f;



    /// <summary>
    /// Reseteamos la animacion para que no se vea raro el movimiento de desmarque
    /// </summary>
    public void ResetAnim()
    {
        animDefens.enabled = true;
        animDefens.SetTrigger("Reset");
        animDefens.SetBool("defensaCorrer", true);
        animDefens.SetFloat("Forward", 0);
        animDefens.SetFloat("Strafe", 0);
        mover = false;
    }
    public void EnfadoGolEncajado()
    {
        // Integer Random.Range(0, 4) returns 0 to 3, so each of the four defeat triggers is
        // equally likely.
        int i = Random.Range(0, 4);
        switch (i)
        {
            case 0:
                animDefens.SetTrigger("Defeat1");

                break;
            case 1:
                animDefens.SetTrigger("Defeat2");

                break;
            case 2:
                animDefens.SetTrigger("Defeat3");

                break;
            case 3:
                animDefens.SetTrigger("Defeat4");
                break;
        }
    }

    IEnumerator DesmarqueCR()
    {
        // Waits for the end of the frame before reading the start position, which Desmarque has
        // already set.
        yield return new WaitForEndOfFrame();

        // C O R O U T I N E   P A R A M E T E R S

        // Position
        Vector3 startPos = myTransform.position;
        float maxTime;
        Vector3 finalPos;
        // Pase
        if (con.sim.jugadorMover.GetTipoTiro() == JugadorMover.TipoMovimiento.PASE)
        {
            maxTime = desmarquePaseTime;
            finalPos = myTransform.position + Vector3.forward * 4; 
        }
        // Jugada
        else
        {
            maxTime = desmarqueJugadaTime;
            finalPos = myTransform.position + Vector3.forward * 6.5f;
        }

        // In player mode the target lies along the line toward jugadorMover. If it would not end
        // past the player's z, it is pushed 1 unit further in z.
        if (defiendeJugador)
        {

            direccion = con.sim.jugadorMover.transform.position - myTransform.position;
            direccion.Normalize();

            if (con.sim.jugadorMover.GetTipoTiro() == JugadorMover.TipoMovimiento.PASE)
            {
                finalPos = myTransform.position + direccion * 4;
                if (finalPos.z <= con.sim.jugadorMover.transform.position.z)
                {
                    finalPos.z += 1;
                }
            }
            else
            {
                finalPos = myTransform.position + direccion * 6.5f;
                if (finalPos.z <= con.sim.jugadorMover.transform.position.z)
                {
                    finalPos.z += 1;
                }
            }
        }

        desmarqueTime = 0;
        float lerpInterval = 0;

        do
        {
            yield return new WaitForEndOfFrame();

            desmarqueTime += Time.deltaTime;
            // Progress is elapsed time over duration. For a pass, at 0.8665 s the defender is
            // halfway through its 4-unit slide. Vector3.Lerp clamps at 1, so the last frame lands
            // on finalPos.
            lerpInterval = desmarqueTime / maxTime;
            myTransform.position = Vector3.Lerp(startPos, finalPos, lerpInterval);
            Vector3 pos = con.sim.jugadorMover.transform.position; pos.y = 0;
            // direccion is not updated inside the loop, so the animator values stay fixed while
            // the defender keeps turning to face the player at ground height.
            Vector3 localDireccion = myTransform.InverseTransformDirection(direccion);
            animDefens.SetFloat("Forward", localDireccion.z * speed);
            animDefens.SetFloat("Strafe", localDireccion.x * speed);
            myTransform.LookAt(pos);
        }
        while (desmarqueTime < maxTime);
    }

    /// <summary>
    /// Llamada simple para orientar de nuevo a la defensa una vez finalizada la jugada
    /// </summary>
    public void OrientarCentro()
    {
        myTransform.LookAt(con.sim.jugadorMover.transform.position);
    }
    #endregion



}
