/*
 * Moves the shooting player through scripted approaches for each set piece and runs the goal
 * celebration. A caller picks the move with SetTipoTiro and places the player with
 * SetStartPosition. TriggerTiroFinal (or TriggerTiroPenalty and TriggerDribble) then starts a
 * coroutine that lerps the position over a duration scaled by animationSpeed. These coroutines
 * share the progress field time, plus startPosition, pelotaStaticPos and currentMove, so
 * TriggerTiroFinal and StartCelebrationTime stop all coroutines before starting theirs.
 * StartCelebrationTime sends the player toward the nearer celebration point, switches to the
 * celebration camera and sets off teammates and defenders. StopCelebration reverses it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class JugadorMover : MonoBehaviour {

	/// <summary>
	/// Values double as indices into lejaniaBalonMovimientos through (int) casts, so the list order
	/// must match: PENALTY is index 0, FALTA is 1, and so on.
	/// </summary>
	public enum TipoMovimiento {PENALTY, FALTA, PASE, CENTRO, TIRO_DIRECTO, JUGADA_DER, JUGADA_IZQ, CHILENA, CENTRO_JUGADA}
    [SerializeField]
	private Transform pelotaTransform;
	private Transform myTransform;

	public Camera celebracion;


	/// <summary>
	/// Unscaled copies of the durations below, taken in Start. ChangeAnimationSpeed divides these
	/// originals, so repeated speed changes don't compound.
	/// </summary>
	private float penaltyOriginalDuration;
	private float penaltyKickOriginalDuration;
	private float directKickOriginalDuration;
	private float cornerOriginalDuration;
	private float dribbleOriginalDuration;

	private bool activeShadows;
	public Transform shadow1;
	public Transform shadow2;

	public float animationSpeed = 1;

	public float velocidad;
	public float camSpeed;
	public float rotCamSpeed;

	private bool celebrationTime;
	/// <summary>
	/// Lerp progress from 0 to 1, shared by every movement coroutine. TriggerTiroFinal and
	/// SetStartPosition reset it; the coroutines themselves never do.
	/// </summary>
	private float time;

	private Vector3 startPosition;

	private TipoMovimiento currentMove;

	/// <summary>
	/// Seconds each movement takes at animationSpeed 1. Start and ChangeAnimationSpeed divide them
	/// by the speed, so speed 2 turns 0.667 into 0.3335.
	/// </summary>
	private float penaltyBeginDuration = 0.667f;
	private float penaltyKickDuration = 1.033f;
	private float directKickDuration = 1.3f;
	private float cornerDuration = 2.233f;
	private float dribbleDuration = 1.733f;

	[TooltipAttribute("Indice debe coincidir con los valores del enum TipoMovimiento [Element 0 = lejania para penalty]")]
	public List<Vector3> lejaniaBalonMovimientos;

    // Penalty
    private Vector3 beginPenalFinalPos = new Vector3(-0.024f, 0, -8.262f);
    private Vector3 penalFinalPos = new Vector3(-0.08f, 0, -7.477f);

    // Falta
    private Vector3 pelotaStaticPos;
    [SerializeField] private Transform faltaPos;
    [SerializeField] private Transform faltaPosFinal;

    // Corner
    [SerializeField] private Transform cornerPos;
    [SerializeField] private Transform cornerPosFinal;

    // Dribble
    private float recorridoDribble = 3;

    // Celebracion
    [SerializeField] private Transform celebracionIzq;
    [SerializeField] private Transform celebracionDer;

	[SerializeField] private Animator pelotaAnim;
    [SerializeField] private Animator jugadorAnim;
    [SerializeField] private SpectacularCameraController cam;


	// Use this for initialization
	void Start () {
        // Disabling only stops Update; the rest of Start still runs in every scene.
        if(SceneManager.GetActiveScene().name != "PlayScenePruebas"){
            this.enabled = false;
        }

		activeShadows = Singleton<GameManager>.Instance.Vfx;

		// Without visual effects the shadow objects are destroyed, and Update skips them through
		// the same flag.
		if(!activeShadows)
		{
			Destroy(shadow1.gameObject);
			Destroy(shadow2.gameObject);
		}

		myTransform = transform;


		penaltyOriginalDuration = penaltyBeginDuration;
		penaltyKickOriginalDuration = penaltyKickDuration;
		directKickOriginalDuration = directKickDuration;
		cornerOriginalDuration = cornerDuration;
		dribbleOriginalDuration = dribbleDuration;

        Scene activeScene = SceneManager.GetActiveScene();

		if (activeScene.name == "PlayScenePruebas" || activeScene.name == "PlaySceneTocandoIA" || activeScene.name == "playScene_Portero" || activeScene.name == "PlaySceneModeloNuevo")
		{
            if (!pelotaAnim)
            {
                pelotaAnim = GameObject.Find("PlayerGhost").GetComponent<Animator>();
            }

			if (!jugadorAnim)
			{
                jugadorAnim = transform.GetChild(0).GetComponentInChildren<Animator>();
			}

            // Scaling happens only in the listed scenes and only when the speed differs from 1.
            if(animationSpeed != 1)
            {
                jugadorAnim.speed = animationSpeed;
                pelotaAnim.speed = animationSpeed;


                penaltyBeginDuration = penaltyBeginDuration / animationSpeed;
                penaltyKickDuration = penaltyKickDuration / animationSpeed;
                directKickDuration = directKickDuration / animationSpeed;
                cornerDuration = cornerDuration / animationSpeed;
                dribbleDuration = dribbleDuration / animationSpeed;
            }
		}
	}

	// Update is called once per frame
	void Update () {
		if(activeShadows)
		{
			// World rotation is rewritten every frame, so the shadows keep a fixed orientation
			// whichever way the player turns.
			shadow1.eulerAngles = new Vector3(90,45,0);
			shadow2.eulerAngles = new Vector3(90, -45, 0);
		}
	}

    public void ChangeAnimationSpeed(float speed){
        this.animationSpeed = speed;

        jugadorAnim.speed = animationSpeed;
        pelotaAnim.speed = animationSpeed;

        this.penaltyBeginDuration = this.penaltyOriginalDuration / animationSpeed;
        this.penaltyKickDuration = this.penaltyKickOriginalDuration / animationSpeed;
        this.directKickDuration = this.directKickOriginalDuration / animationSpeed;
        this.cornerDuration = this.cornerOriginalDuration / animationSpeed;
        this.dribbleDuration = this.dribbleOriginalDuration / animationSpeed;
    }

    public void TriggerTiroPenalty(){
		this.StartCoroutine(TiroPenaltyCR());
	}

    public void TriggerTiroFinal()
	{
		// Halts any approach coroutine still writing to time, so the kick phase starts cleanly
		// from 0.
		StopAllCoroutines();
		time = 0;

        switch(currentMove){
            case TipoMovimiento.PENALTY:
                // Snaps to the end of the penalty approach, which is the start point
                // TiroPenaltyFinalCR lerps from.
                transform.position = beginPenalFinalPos;
                StartCoroutine(TiroPenaltyFinalCR());
            break;

            // TIRO_DIRECTO shares the free-kick coroutine but has no case in SetStartPosition, so
            // it lerps between whatever startPosition and pelotaStaticPos were last stored.
            // CHILENA has no case here and starts nothing.
            case TipoMovimiento.TIRO_DIRECTO:
                StartCoroutine(TiroFaltaCR());
            break;


            case TipoMovimiento.FALTA:
                StartCoroutine(TiroFaltaCR());
            break;

            case TipoMovimiento.CENTRO:
                StartCoroutine(TiroCentroCR());
            break;

            case TipoMovimiento.JUGADA_IZQ:
                StartCoroutine(TiroJugada());
            break;

            case TipoMovimiento.JUGADA_DER:
                StartCoroutine(TiroJugada());
            break;

            case TipoMovimiento.CENTRO_JUGADA:
                StartCoroutine(TiroCentroCR());
            break;

            case TipoMovimiento.PASE:
            StartCoroutine(TiroJugada());
            break;
        }
	}

    IEnumerator TiroJugada(){
        
        yield return new WaitForEndOfFrame();

        startPosition = myTransform.position;

        // Target is one unit along the facing at the moment the coroutine starts. At
        // directKickDuration 1.3 and 60 fps, time grows by about 0.0128 per frame, which takes
        // about 78 frames.
        Vector3 finalPos = startPosition + myTransform.forward;

        // The do-while runs the body at least once. Vector3.Lerp clamps t to [0,1], so the last
        // step, where time passes 1, lands exactly on finalPos.
        do
        {
            time += Time.deltaTime / directKickDuration;
            myTransform.position = Vector3.Lerp(startPosition, finalPos, time);
            yield return new WaitForEndOfFrame();

        } while (time < 1);
    }

	IEnumerator TiroPenaltyCR(){
        // The only place currentMove becomes PENALTY, since SetTipoTiro ignores that value.
        currentMove = TipoMovimiento.PENALTY;
        // Places the player behind the ball by element 0's z. time is not reset here, so the
        // approach continues from whatever value the last reset left.
        myTransform.position = new Vector3(pelotaTransform.position.x, 0, pelotaTransform.position.z - lejaniaBalonMovimientos[(int)currentMove].z);
        yield return new WaitForEndOfFrame();

		do
		{
			time += Time.deltaTime/penaltyBeginDuration;
			// Lerps from startPosition, which this coroutine doesn't set; it holds whatever
			// SetStartPosition last stored.
			myTransform.position = Vector3.Lerp(startPosition, beginPenalFinalPos, time);
            yield return new WaitForEndOfFrame();

		} while (time < 1);
	}

	IEnumerator TiroPenaltyFinalCR()
	{
		yield return new WaitForEndOfFrame();
		do
		{
			time += Time.deltaTime/penaltyKickDuration;
			myTransform.position = Vector3.Lerp(beginPenalFinalPos, penalFinalPos, time);
            yield return new WaitForEndOfFrame();

		} while (time < 1);
	}


    IEnumerator TiroFaltaCR()
    {
        yield return new WaitForEndOfFrame();
        do
        {
            time += Time.deltaTime / directKickDuration;
            // pelotaStaticPos is the end point SetStartPosition copied from faltaPosFinal or
            // cornerPosFinal.
            myTransform.position = Vector3.Lerp(startPosition, pelotaStaticPos, time);
            yield return new WaitForEndOfFrame();

        } while (time < 1);
    }

    IEnumerator TiroCentroCR()
    {
        yield return new WaitForEndOfFrame();
        do
        {
            time += Time.deltaTime / cornerDuration;
            myTransform.position = Vector3.Lerp(startPosition, pelotaStaticPos, time);
            yield return new WaitForEndOfFrame();

        } while (time < 1);
    }

    IEnumerator DribbleCR()
    {
        yield return new WaitForEndOfFrame();
        do
        {
            time += Time.deltaTime / dribbleDuration;
            // The end point is recomputed each frame from the current facing, recorridoDribble (3)
            // units ahead of startPosition.
            myTransform.position = Vector3.Lerp(startPosition, startPosition + myTransform.forward * recorridoDribble, time);
            yield return new WaitForEndOfFrame();

        } while (time < 1);
    }

	/// <summary>
	/// Positions the player for currentMove, stores the lerp start and end points, sets whether the
	/// camera may rotate, and resets time after every case.
	/// </summary>
	public void SetStartPosition(Vector3 pos){
        switch(currentMove){
            case TipoMovimiento.PENALTY:
			
				// A player already at the end of the penalty approach stays there; otherwise it
				// goes back behind the ball. Unity's Vector3 != compares with a small tolerance.
				if (myTransform.position != beginPenalFinalPos) 
				{
					Vector3 origen = new Vector3(pelotaTransform.position.x, 0, pelotaTransform.position.z - lejaniaBalonMovimientos[(int)currentMove].z);
					startPosition = origen;
	                myTransform.position = origen;

          
				}	
				else 
				{
					startPosition = beginPenalFinalPos;
					myTransform.position = beginPenalFinalPos;
				
				}
				cam.CanRotate(false);
            break;

            case TipoMovimiento.FALTA:
                 startPosition = faltaPos.position;
                 pelotaStaticPos = faltaPosFinal.position;
                 myTransform.position = startPosition;
                cam.CanRotate(true);

            break;

            case TipoMovimiento.CENTRO:
                startPosition = cornerPos.position;
                pelotaStaticPos = cornerPosFinal.position;
                myTransform.position = startPosition;
                cam.CanRotate(true);

            break;

            case TipoMovimiento.JUGADA_DER:
                // Starts recorridoDribble units behind the ball on z, on the ground. The ghost
                // ball animator is moved onto the player before both animators get their control
                // trigger.
                startPosition = pelotaTransform.position;
                startPosition.z -= recorridoDribble;
                startPosition.y = 0;
                myTransform.position = startPosition;

                pelotaAnim.transform.position = myTransform.position;
                pelotaAnim.transform.rotation = myTransform.rotation;
                pelotaAnim.enabled = true;
                pelotaAnim.SetTrigger("ControlPechoIzq");
                jugadorAnim.SetTrigger("ControlPechoIzq");
                cam.CanRotate(true);
            break;

            case TipoMovimiento.JUGADA_IZQ:
                startPosition = pelotaTransform.position;
                startPosition.z -= recorridoDribble;
                startPosition.y = 0;
                myTransform.position = startPosition;

                pelotaAnim.transform.position = myTransform.position;
                pelotaAnim.transform.rotation = myTransform.rotation;
                pelotaAnim.enabled = true;
                pelotaAnim.SetTrigger("ControlPechoDer");
                jugadorAnim.SetTrigger("ControlPechoDer");
                cam.CanRotate(true);
            break;

            case TipoMovimiento.CHILENA:
                startPosition = pelotaTransform.position;
                startPosition.y = 0;
                myTransform.position = startPosition;

                pelotaAnim.transform.position = myTransform.position;
                pelotaAnim.transform.rotation = myTransform.rotation;
                pelotaAnim.enabled = true;
                pelotaAnim.SetTrigger("ControlChilena");
                jugadorAnim.SetTrigger("ControlChilena");
                // CHILENA and PENALTY turn camera rotation off; every other case turns it on.
                cam.CanRotate(false);
            break;

            case TipoMovimiento.CENTRO_JUGADA:
                startPosition = cornerPos.position;
                pelotaStaticPos = cornerPosFinal.position;
                myTransform.position = startPosition;
                cam.CanRotate(true);

            break;

            case TipoMovimiento.PASE:
            time = 0;
            startPosition = pelotaTransform.position;
                // Steps 0.4 units back along the ball's forward axis, then drops to y 0.
                startPosition -= pelotaTransform.forward * 0.4f;
                startPosition.y = 0;
                myTransform.position = startPosition;

                jugadorAnim.SetTrigger("Dribble");
                cam.CanRotate(true);
            break;
            default:
            // Only TIRO_DIRECTO reaches this branch, so positions stay as they were.
            Debug.Log("tipo movimiento no definido");
            break;
        }
        time = 0;
	}

	public TipoMovimiento GetTipoTiro()
	{
		return currentMove;
	}

    public void SetTipoTiro(TipoMovimiento tipo){
        // Clearing StrongKick first keeps a trigger set earlier from firing during the new move.
        jugadorAnim.ResetTrigger("StrongKick");
        jugadorAnim.enabled = true;

		if(tipo != TipoMovimiento.PENALTY)
		{
			currentMove = tipo;
		}
	}

    public void StopSprint(){
        jugadorAnim.SetBool("CorrerDesmarque", false);
    }

    public void TriggerDribble(){
        // Clears the ball's animating flag, then starts DribbleCR without resetting time or
        // stopping other coroutines, so it relies on an earlier reset.
        pelotaTransform.GetComponent<Pelota>().animating = false;
         StartCoroutine(DribbleCR());
    }

	public void StartCelebrationTime(){
		// Stops any kick lerp so it doesn't fight the celebration run for the player's position.
		StopAllCoroutines();
		StartCoroutine(Celebracion());
	}

	IEnumerator Celebracion(){
        celebracion.gameObject.GetComponent<LoockAtScript>().enabled = true;
        // altura false makes the camera look straight at the player until MovimientoCamara turns
        // height correction on.
        celebracion.gameObject.GetComponent<LoockAtScript>().altura = false;
        celebracion.gameObject.GetComponent<LoockAtScript>().y = 0;
        celebrationTime = false;
        con.sim.uiShot.HidePanel();
        con.sim.passCelebrationButton.SetActive(true);
        if(!con.sim.corner){
            jugadorAnim.SetBool("CorrerDesmarque", true);
        }

        // Heads for the nearer celebration point. With left 10 and right 14 units away, right is
        // farther, so izquierda becomes true; equal distances pick the right. heading is reused
        // and ends as the target position passed to teammates.
        Vector3 heading = celebracionIzq.position - myTransform.position;
        float distanciaIzq = heading.magnitude;
        heading = celebracionDer.position - myTransform.position;
        float distanciaDer = heading.magnitude;
        bool izquierda = false;
        if(distanciaDer > distanciaIzq){
            heading = celebracionIzq.position;
            izquierda = true;
        }else{
            heading = celebracionDer.position;
        }

        StartCoroutine(EsperarALlamarCamara(izquierda));
        myTransform.LookAt(heading);
        // Keeps only yaw so the player stays upright when the target sits higher or lower.
        myTransform.eulerAngles = new Vector3(0,myTransform.eulerAngles.y,0);

        for (int i = 0; i < con.sim.jugadores.companeros.Length; i++)
        {
            con.sim.jugadores.companeros[i].StartCelebration(heading);
		}

        for (int i = 0; i < con.sim.jugadores.defensas.Length; i++)
        {
            con.sim.jugadores.defensas[i].EnfadoGolEncajado();
        }



        float tiempo = 0;

        if(!con.sim.corner){
            // Runs for up to 3 seconds while on the pitch. If the player starts outside the
            // bounds, the body never runs and this branch never starts the camera move.
            while(tiempo < 3 && PlayerOnBounds())
    		{
                

                myTransform.Translate(Vector3.forward * velocidad * Time.deltaTime, Space.Self);
                tiempo += Time.deltaTime;
                // Leaving the bounds also starts it, but only one camera move runs per celebration.
                if (!celebrationTime && (tiempo > 2.5f || !PlayerOnBounds()))
                {
                    StartCoroutine(MovimientoCamara(izquierda));
                    celebrationTime = true;
                }

                yield return new WaitForEndOfFrame();
            }
            
        }else{
            // For corners the player doesn't run; the camera move starts after 2.5 seconds
            // instead.
            StartCoroutine(WaitMoveCamCorner(2.5f, izquierda));
        }

        // Integer Random.Range excludes the upper bound, so ce is 0 to 4, one value per
        // celebration trigger.
        int ce = Random.Range(0, 5);
        if (con.sim.corner)
        {
            jugadorAnim.SetBool("CorrerDesmarque", true);
        }
		switch(ce){
			case 0:
                jugadorAnim.SetTrigger("Celebracion1");
			break;

			case 1:
                jugadorAnim.SetTrigger("Celebracion2");
			break;

			case 2:
                jugadorAnim.SetTrigger("Celebracion3");
			break;

			case 3:
                jugadorAnim.SetTrigger("Celebracion4");
			break;

			case 4:
                jugadorAnim.SetTrigger("Celebracion5");
			break;
		}
        con.sim.jugadaActiva = false;

        // Waits one frame before clearing CorrerDesmarque, so on corners the run bool is true for
        // at least that frame.
        yield return new WaitForEndOfFrame();
        jugadorAnim.SetBool("CorrerDesmarque", false);
    }


    IEnumerator WaitMoveCamCorner(float seconds,bool lado){
        yield return new WaitForSeconds(seconds);
        StartCoroutine(MovimientoCamara(lado));
    }

    /// <summary>
    /// After one second, disables the main camera and shows the celebration camera at x -20 or 20
    /// on the chosen side.
    /// </summary>
    IEnumerator EsperarALlamarCamara(bool izquierda){
        yield return new WaitForSeconds(1f);
        GameObject.Find("Camera").GetComponentInChildren<Camera>().enabled = false;
        if (izquierda)
        {
            celebracion.transform.position = new Vector3(-20,2.5f,-15);
        }else{
            celebracion.transform.position = new Vector3(20, 2.5f, -15);
        }
        celebracion.gameObject.SetActive(true);
    }


    IEnumerator MovimientoCamara(bool izquierda){
        celebracion.gameObject.GetComponent<LoockAtScript>().altura = true;
        // The target sits 5 units beside the player and 1.5 ahead on z, at the camera's current
        // height. x is clamped to 26.5 on the right or -26.5 on the left.
        Vector3 posFinalCam = new Vector3(myTransform.position.x + 5, celebracion.transform.position.y, myTransform.position.z + 1.5f);

        if (posFinalCam.x > 26.5f){
            posFinalCam = new Vector3(26.5f, celebracion.transform.position.y, myTransform.position.z + 1.5f);
        }

        if (izquierda){
            posFinalCam = new Vector3(myTransform.position.x - 5, celebracion.transform.position.y, myTransform.position.z + 1.5f);

            if(posFinalCam.x < -26.5f){
                posFinalCam = new Vector3(-26.5f, celebracion.transform.position.y, myTransform.position.z + 1.5f);
            }
        }
        float lerp = 0f;
        float lerpRot = 0f;
        // Lerps from the current position with a growing t, so each frame covers a larger share of
        // the remaining gap. With camSpeed 0.05 the loop runs 20 frames, and the first, at t 0,
        // moves nothing.
        while(lerp < 1){
            celebracion.transform.position = Vector3.Lerp(celebracion.transform.position,posFinalCam,lerp);
            lerpRot += rotCamSpeed;
            lerp += camSpeed;
            yield return null;
        }
    }

	public void StopCelebration(){
		StopAllCoroutines();
		// Fades the sound, ends teammates' celebrations, reports an assist (clearing its flag) or
		// a goal, then restores the main camera and hides the celebration camera and button.
		con.sfx.FadeOutSound();
        for (int i = 0; i < con.sim.jugadores.companeros.Length; i++)
        {
            con.sim.jugadores.companeros[i].StopCelebration();
        }
        if(con.sim.asistencia){
            con.sim.Asistencia();
            con.sim.asistencia = false;
        }else{
            con.sim.Gol();
        }

        celebracion.gameObject.SetActive(false);
        celebrationTime = false;
        GameObject.Find("Camera").GetComponentInChildren<Camera>().enabled = true;
        con.sim.passCelebrationButton.SetActive(false);
        jugadorAnim.SetBool("CorrerDesmarque", false);

	}

    public void StopCoroutinesDeEsteScript(){
        StopAllCoroutines();
    }


    bool PlayerOnBounds(){
        bool estoyEnCancha = false;
        // Strict bounds: x must lie between -23 and 23 and z below 3. There is no lower z limit.
        if (myTransform.position.x > -23f)
        {
            if (myTransform.position.x < 23f)
            {
                if (myTransform.position.z <  3f)
                {
                    estoyEnCancha = true;
                }
            }
        }
        return estoyEnCancha;
    }

}
