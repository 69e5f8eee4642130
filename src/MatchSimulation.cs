/*
 * Runs one football match scene. Awake and Start build the scene from the persistent game data:
 * rain, goal net, crowd, goalkeeper and ball references, the player's look, both kits and the
 * shirt numbers. EmpezarPartido then starts SimulateMatch, which advances one minute every
 * matchSpeed seconds and calls EjecutarJugada to roll random events or hand control to the player
 * through JuegaJugador. A player play ends in Fallar, Pase, Gol or Asistencia, and each of these
 * restores the match panel and restarts SimulateMatch. FinalPartido stops every coroutine, fills
 * the end panel, computes the coach and fan ratings and starts the staggered stat reveal, and
 * ResetPartido credits the wage and loads the main menu.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// As a MonoBehaviour its Awake runs before Start, so the references found by name in Awake (player
/// mover, net, goal effect) are already set when Start and the match coroutines use them. Score,
/// minute, stamina and the per-match player counters are plain fields shared by every coroutine
/// below.
/// </summary>
public class MatchSimulation : MonoBehaviour
{
    /// <summary>
    /// EmpezarPartido hides this object when the match begins.
    /// </summary>
    public GameObject button;

	/// <summary>
	/// Strength ratings read from the league table in Start, or 85 each in debug mode.
	/// CalcularPosesion recomputes the possession split from these two values every simulated
	/// minute.
	/// </summary>
	private int team1Value;
	private int team2Value;
	/// <summary>
	/// Compared in EjecutarJugada against a whole-number roll from 1 to 99, and the roll passes
	/// when liderazgo is at least the roll. With liderazgo 40, rolls 1 to 40 pass, which is 40
	/// chances in 99; at 99 or more every roll passes and below 1 none does.
	/// </summary>
	public float liderazgo;
    /// <summary>
    /// Hidden while the player takes a play in JuegaJugador and shown again when the play ends in
    /// Fallar, Pase, Gol or Asistencia.
    /// </summary>
    public GameObject panelPartido;
    public GameObject passCelebrationButton;

    /// <summary>
    /// Awake enables only one of these three crowd objects, chosen by the division of the player's
    /// team. A division outside 1 to 3 enables none of them.
    /// </summary>
    public GameObject campo1a;
    public GameObject campo2a;
    public GameObject campo3a;
    
    /// <summary>
    /// Set to true by EmpezarPartido and to false by FinalPartido. Goal credits the goal or assist
    /// only while this is still true.
    /// </summary>
    private bool jugando = false;
    /// <summary>
    /// Cleared when a play ends in Fallar, Pase, Gol or Asistencia.
    /// </summary>
    public bool chutado;
    /// <summary>
    /// Set by PaseAsis. When the following goal celebration ends, Goal reads it to choose the
    /// assist path over the scorer path, and both Goal and Fallar clear it.
    /// </summary>
    public bool asistencia;

    /// <summary>
    /// posCuerpo is the spawn point for the instantiated hair and the place where the debug player
    /// is moved in Start.
    /// </summary>
    public Transform posCabeza;
    public Transform posCuerpo;
    public Transform posPelo;
    GameObject pelo;
    GameObject cabeza;
    /// <summary>
    /// The body's child mesh "polySurface1308" takes the textures in Start: material slot 0 holds
    /// the boots, slot 1 the kit and slot 2 the skin.
    /// </summary>
    public GameObject cuerpo;

    /// <summary>
    /// Taken in Start from the debug player or from the real player, depending on the debug flag.
    /// Every play start and play end resets it to idle.
    /// </summary>
    Animator jugadorAnim;

    public GameObject lluvia;

    /// <summary>
    /// Any value set in the inspector is replaced in Awake by the component on the object named
    /// "PlayerDebug" or "PlayerNoDebug", depending on the debug flag.
    /// </summary>
    public JugadorMover jugadorMover;
    public Image localSprite;
    public Image visitorSprite;
    public Image localSpriteMarcador;
    public Image visitorSpriteMarcador;

    /// <summary>
    /// Cleared at the start of each captain play and set to true only when that play is placed as a
    /// corner.
    /// </summary>
    public bool corner = false;

    // Textos
    public Text team1Name,team2Name, time, resultado, team1Info, team2Info, speedShow;
    /// <summary>
    /// End panel texts, filled by FinalPartido with the team names, the result message and the
    /// final score.
    /// </summary>
    public Text nombreTeam1, nombreTeam2,mensajeFin,resultadoFinLocal,resultadoFinVisit;
    public Image team1Icon, team2Icon;

    /// <summary>
    /// Coach and fan rating labels: the text band, the numeric rating and the affinity change that
    /// FinalPartido adds to the persistent data.
    /// </summary>
    public Text valEntrenador, valEntrenaInt;
    public Text afinidadGanadaEntrenador;
    public Text valAficionados, valAficionInt;
    public Text afinidadGanadaAficion;

    /// <summary>
    /// Stat labels revealed on the end panel. The sueldo label is faded in and then counted up by
    /// AnimacionSueldo and EmpiezaCuenta.
    /// </summary>
    public Text intTotalParticipaciones,intPasesBuenos, intAsistencias, intGoles, sueldo;
    /// <summary>
    /// Wage that ResetPartido adds to the player's coins. EmpiezaCuenta sets it before its count
    /// starts, and EmpiezaCuentaPlus replaces it with its own amount once its count has finished.
    /// </summary>
    int sueldoACobrar;
    public GameObject globoPases;
    /// <summary>
    /// animGlobos drives the balloon widths and the panel fades, and those loops end once it
    /// evaluates to 1 or more. animCuadrosVal drives the rating panel scale.
    /// </summary>
    public AnimationCurve animGlobos;
    public AnimationCurve animCuadrosVal;
    public float speedAnimGlobos;
    /// <summary>
    /// Delay between the start of each reveal step in StartAnimaciones. Each step is started
    /// without waiting for the previous one to finish.
    /// </summary>
    public float tiempoEsperaAnimaciones;

    public GameObject globoGoles;
    public GameObject globoAsistencias;
    public GameObject globoParticipaciones;

    /// <summary>
    /// Button that leads to ResetPartido. It is shown after the last reveal step, or when
    /// EmpiezaCuentaPlus finishes.
    /// </summary>
    public GameObject botonParaFin;
    public GameObject PanelValEntrenador, PanelValAficion, BotonX2;

    /// <summary>
    /// mensaje shows the goal or assist banner. The two in-game score texts are refreshed from
    /// team1Gol and team2Gol on every frame in Update.
    /// </summary>
    public Text mensaje, marcadorInGameLocal, marcadorInGameVisit;

	public GameObject panelFin;

    /// <summary>
    /// Scale step added to the double-wage button on each frame. It is not multiplied by deltaTime,
    /// so the pulse speed follows the frame rate.
    /// </summary>
    public float animacionX2Speed;
    public AnimationCurve animacionTexto;
    public AnimationCurve animacionTextoRot;
    public float animationSpeed;

    /// <summary>
    /// barraResistencia is scaled on x by the share of stamina left, and balon is moved along the
    /// possession bar by ActualizarBarraPos.
    /// </summary>
    public RectTransform barraResistencia, barra, balon;
    /// <summary>
    /// Goals of team 1 (home) and team 2 (away). team1Por and team2Por are their possession
    /// percentages, rebuilt every simulated minute.
    /// </summary>
    public int team1Gol;
    float team1Por;
    public int team2Gol;
    float team2Por;
    /// <summary>
    /// Current match minute. SimulateMatch increments it, and it is used as the minute for every
    /// action logged in matchActions.
    /// </summary>
    int tiempo;

    /// <summary>
    /// Real seconds per simulated minute. Start and Velocidad only ever assign 0.3, 0.2 or 0.1, for
    /// the X1, X2 and X3 speeds.
    /// </summary>
    public float matchSpeed;
    /// <summary>
    /// Upper bound of an integer Random.Range that excludes its upper bound, so the player gets the
    /// play with a chance of 1 in (opcionesDeJugar - 1). A value of 5 gives rolls 1 to 4, which is
    /// 25 percent.
    /// </summary>
    public int opcionesDeJugar;
    /// <summary>
    /// Used the same way: rolls run from 1 to cantidadDeEventos - 1, and only results 1, 2 and 3
    /// produce an event. With 20, each event has a chance of 1 in 19 per minute and 16 of the 19
    /// results are quiet minutes.
    /// </summary>
    public int cantidadDeEventos;

    /// <summary>
    /// numParticipaciones counts the plays the player was given, and aciertos counts the successful
    /// ones (passes and goals). FinalPartido turns the ratio into a percentage.
    /// </summary>
    int numParticipaciones;
    int aciertos;
    int pasesJugador = 0;
    int golesJugador = 0;
    int asistenciasJugador = 0;
    /// <summary>
    /// Quiet minutes since the player last acted. Once it passes 20, EjecutarJugada forces a play
    /// and resets it to 0.
    /// </summary>
    int minSinJugar = 0;
    /// <summary>
    /// Plays left before substitution. Each play takes one, and resistenciaMax keeps the starting
    /// value for the stamina bar.
    /// </summary>
    float resistencia;
    float resistenciaMax;
    Texture localTexture;
    Texture visitorTexture;

    /// <summary>
    /// True when the player's team is the home side. The player's actions are then logged as team
    /// 1, otherwise as team 2.
    /// </summary>
    public bool jugadorLocal;
    /// <summary>
    /// While this is true, EjecutarJugada only simulates the match and never gives the player a
    /// play. It is set from the persistent data in Start, and set again locally when the player is
    /// substituted.
    /// </summary>
    bool suplente = false;
    /// <summary>
    /// A captain's plays can become corners, free kicks or penalties in JuegaJugador, instead of
    /// only open-play positions.
    /// </summary>
    bool capitan = false;
    /// <summary>
    /// Set by Pasar during the pass delay. Along with goal, it makes Fallar only clear the flags
    /// instead of ending the play as a failure.
    /// </summary>
    bool pase = false;

    /// <summary>
    /// Set by Goal once the celebration starts, so a Fallar that arrives during the celebration
    /// does not end the play as a miss.
    /// </summary>
    public bool goal = false;
    /// <summary>
    /// Ball component on the object named "BallGuapa". It places the ball for each play type and
    /// switches its kinematic state.
    /// </summary>
    Pelota disparo;

    /// <summary>
    /// Places teammates, defenders and the wall for each play type. Its arrays are also read in
    /// Start to apply kits and shirt numbers.
    /// </summary>
    public ColocarJugadoresCampo jugadores;
    GoalKeeper portero;
    GoalKeeperHorizontalFly vueloPortero;
    GoalKeeperLevel levelPortero;
    BallTarget ballTarget;

    /// <summary>
    /// Shown on a play only while the persistent Tutorial flag is false and debug is off.
    /// </summary>
    public Tutorial tuto;
    public VideoNormalAdColony publi;

    /// <summary>
    /// Debug mode uses the debug player, fixes both team values at 85 and the division at 1, runs
    /// the match until minute 9000, and makes every play a captain play.
    /// </summary>
    public bool debug = false;
    /// <summary>
    /// Debug player. Start moves it to posCuerpo, and its child Animator is used when debug is on.
    /// </summary>
    [SerializeField]
    private GameObject jugadorDebug;
    /// <summary>
    /// Real player, whose child Animator is used when debug is off.
    /// </summary>
    [SerializeField]
    private GameObject jugadorBueno;
    /// <summary>
    /// The hair is spawned under posCuerpo and then moved under this transform, so it follows this
    /// bone while the player animates.
    /// </summary>
    [SerializeField]
    private Transform huesoPelo;

    /// <summary>
    /// Shot panel, hidden whenever a play ends.
    /// </summary>
    public UIShotIndicator uiShot;
    /// <summary>
    /// True from the start of a player play until it ends in Fallar, PaseAsis, Pase, Gol or
    /// Asistencia.
    /// </summary>
    public bool jugadaActiva;

	/// <summary>
	/// Awake sets both flags from the Vfx setting. animateCloth also decides whether net is
	/// assigned at all.
	/// </summary>
	public bool animateCloth = true;
	public bool animateCrowd;

	private ParticleSystem flashes;
	/// <summary>
	/// Goal particle effect, found by name in Awake only when crowd animation is on. Otherwise it
	/// stays null, and each use checks it first.
	/// </summary>
	private ParticleSystem goalVfx;

    /// <summary>
    /// Division of the player's team (1 to 3), set in Start. It chooses the background crowd sound
    /// and the goal sound.
    /// </summary>
    int division;

	/// <summary>
	/// Cloth of the animated goal net. It is assigned only when animateCloth is true, so the
	/// callers of ActivateCloth and DeactivateCloth in this class first check that flag.
	/// </summary>
	private Cloth net;

	/// <summary>
	/// Match event log. AddAction takes the team (1 home, 2 away), the action type and the minute.
	/// </summary>
	public ActionsHandler matchActions;

    /// <summary>
    /// Pulsing start arrows shown before kick-off. EmpezarPartido hides their panel.
    /// </summary>
    public GameObject panelFlechasStart;
    public Image flecha1, flecha2;
    public AnimationCurve animMov, animColor, animScale;
    public float speedMov, diferenciaFlechas;

    void Awake()
    {
        // Ads are initialised only when the player has not bought the ad-free option.
        if (!Singleton<GameManager>.Instance.GamePersistentData.AddFree)
        {
            UM_AdManager.Init();
        }

        // The mover is found by object name, so the scene must contain the matching player object
        // for the current debug setting.
        if (debug)
        {
            jugadorMover = GameObject.Find("PlayerDebug").GetComponent<JugadorMover>();
        }
        else
        {
            jugadorMover = GameObject.Find("PlayerNoDebug").GetComponent<JugadorMover>();
        }

        // Rain is possible only from round 6 to round 24 with visual effects on. The float roll
        // runs from 0.01 to 1, so a value below 0.25 happens about 24 percent of the time.
        if(Singleton<GameManager>.Instance.GamePersistentData.Jornada > 5  && Singleton<GameManager>.Instance.GamePersistentData.Jornada < 25 && Singleton<GameManager>.Instance.Vfx)
        {
            float rng = Random.Range(0.01f,1f);
            if(rng < 0.25f)
            {
                lluvia.SetActive(true);
            }
        }

		animateCloth = animateCrowd = Singleton<GameManager>.Instance.Vfx;

		// Red
		if (animateCloth)
		{
          
            // For the animated net, child 0 of the goal prefab is enabled and the Cloth is found
            // by name. Otherwise child 1 is enabled.
            GameObject.Find("PorteriaRedPrefab").transform.GetChild(0).gameObject.SetActive(true);
            net = GameObject.Find("Clothporteria").GetComponent<Cloth>();

            // The cloth starts at a solver frequency of 1, which keeps it almost still until
            // ActivateCloth raises it.
            DeactivateCloth();
        }
        else
        {

            GameObject.Find("PorteriaRedPrefab").transform.GetChild(1).gameObject.SetActive(true);
            // No animation
        }

		// Crowd
		if (!debug)
        {
            // Team is 1-based, hence the minus one when indexing the league list.
            switch (Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team - 1].Division)
            {
                case 1:
                    campo1a.SetActive(true);
                    break;
                case 2:
                    campo2a.SetActive(true);
                    break;
                case 3:
                    campo3a.SetActive(true);
                    break;
            }
        }

        // Vfx
		if (animateCrowd)
		{
			// The goal effect is looked up only when crowd animation is on, so goalVfx stays null
			// otherwise.
			goalVfx = GameObject.Find("VFX").GetComponent<ParticleSystem>();
		}
    }

    void Start()
    {
		// With visual effects off, both effect references are cleared. The null checks in
		// JuegaJugador, LlamarGoal and Goal then skip them.
		if (!Singleton<GameManager>.Instance.Vfx)
		{
			this.goalVfx = null;
			this.flashes = null;
			animateCloth = false;
			animateCrowd = false;
		}

        // Default stamina of 9 plays. EmpezarPartido replaces it with a value taken from the
        // player's stats.
        resistencia = 9;
        resistenciaMax = resistencia;
        // Turns the stored speed setting 1, 2 or 3 into seconds per minute and an animation speed.
        // Any other stored value leaves matchSpeed at its inspector value.
        switch (Singleton<GameManager>.Instance.MatchSpeed)
        {
            case 1:
                speedShow.text = "X1";
                matchSpeed = 0.3f;
                con.sim.animationSpeed = 1;
                break;
            case 2:
                speedShow.text = "X2";
                matchSpeed = 0.2f;
                con.sim.animationSpeed = 2;
                break;
            case 3:
                speedShow.text = "X3";
                matchSpeed = 0.1f;
                con.sim.animationSpeed = 3;
                break;
        }
        Singleton<AudioManager>.Instance.StopMusic();
        // Goalkeeper, keeper flight, ball target and ball are found by object name, so these
        // objects must exist in the scene before Start runs.
        levelPortero = GameObject.Find("Porteraso").GetComponent<GoalKeeperLevel>();
        portero = GameObject.Find("Porteraso").GetComponent<GoalKeeper>();
        vueloPortero = GameObject.Find("Porteraso").GetComponent<GoalKeeperHorizontalFly>();
        ballTarget = GameObject.Find("Ball_intersection").GetComponent<BallTarget>();
        disparo = GameObject.Find("BallGuapa").GetComponent<Pelota>();

        // Score, minute and every per-match counter start at zero. FinalPartido reads them when
        // the match ends.
        tiempo = 0;
        team1Gol = 0;
        team2Gol = 0;
        numParticipaciones = 0;
        aciertos = 0;
        golesJugador = 0;
        pasesJugador = 0;
        asistenciasJugador = 0;
        minSinJugar = 0;

        // The two arrow animations restart themselves, so they keep running until some call to
        // StopAllCoroutines.
        StartCoroutine(animacionFlechasStart());

        // The interstitial ad is preloaded once the ad counter reaches 2, which is the same
        // threshold at which ResetPartido shows it.
        if (!Singleton<GameManager>.Instance.GamePersistentData.AddFree)
        {
            Singleton<GameManager>.Instance.gameObject.GetComponent<AdMobBanner>().ShowBanner();

            if (Singleton<GameManager>.Instance.cuentaPubli >= 2)
            {
                UM_AdManager.LoadInterstitialAd();
            }
        }

        // Debug always uses division 1. Otherwise the three checks set division from the player's
        // team, and a division outside 1 to 3 leaves it at 0 with no crowd sound.
        if (debug)
        {
            division = 1;
            con.sfx.PlayBackgroundCrowd(division);
        }
        else
        { 

            if (Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team - 1].Division == 1)
            {
                division = 1;
                con.sfx.PlayBackgroundCrowd(1);
            }
            if (Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team - 1].Division == 2)
            {
                division = 2;
                con.sfx.PlayBackgroundCrowd(2);
            }
            if (Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team - 1].Division == 3)
            {
                division = 3;
                con.sfx.PlayBackgroundCrowd(3);
            }
        }

        if (debug)
        {
            jugadorAnim = jugadorDebug.GetComponentInChildren<Animator>();
        }
        else
        {
            jugadorAnim = jugadorBueno.GetComponentInChildren<Animator>();
        }

        if (!debug)
        {
            
            // The hair prefab chosen by PeloIndex is created under posCuerpo and then moved under
            // the hair bone.
            pelo = Instantiate(Singleton<GameManager>.Instance.LoadPelo(Singleton<GameManager>.Instance.GamePersistentData.PeloIndex), posCuerpo.position, posCuerpo.rotation, posCuerpo) as GameObject;
            pelo.transform.parent = huesoPelo;

            // Hair models are told apart by their clone names. "Pelo7" tints only material 1,
            // "Pelo10" tints materials 0 and 1, and every other model tints its main material with
            // the saved colour.
            if (pelo.name == "Pelo7(Clone)")
            {
                pelo.GetComponentInChildren<Renderer>().materials[1].color = Singleton<GameManager>.Instance.GamePersistentData.Color;
            }
            else if (pelo.name == "Pelo10(Clone)")
            {
                pelo.GetComponentInChildren<Renderer>().materials[0].color = Singleton<GameManager>.Instance.GamePersistentData.Color;
                pelo.GetComponentInChildren<Renderer>().materials[1].color = Singleton<GameManager>.Instance.GamePersistentData.Color;
            }
            else
            {
                pelo.GetComponentInChildren<Renderer>().material.color = Singleton<GameManager>.Instance.GamePersistentData.Color;
            }

            // Skin and boot textures are loaded from Resources by the names saved in the
            // persistent data. If a name is not found, the cast gives null.
            cuerpo.transform.FindChild("polySurface1308").GetComponent<Renderer>().materials[2].mainTexture = Resources.Load("Pieles/" + Singleton<GameManager>.Instance.GamePersistentData.Textura) as Texture;
            cuerpo.transform.FindChild("polySurface1308").GetComponent<Renderer>().materials[0].mainTexture = Resources.Load("Botas/" + Singleton<GameManager>.Instance.GamePersistentData.Botas) as Texture;

            liderazgo = Singleton<GameManager>.Instance.GamePersistentData.Liderazgo;

            suplente = Singleton<GameManager>.Instance.GamePersistentData.Suplente;
            capitan = Singleton<GameManager>.Instance.GamePersistentData.Capitan;

            // localTemp and visitanteTemp are 1-based indices of the two clubs in the league list.
            team1Name.text = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.localTemp - 1].Name.ToUpper();
            team2Name.text = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.visitanteTemp - 1].Name.ToUpper();

            team1Value = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.localTemp - 1].TeamValue;
            team2Value = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.visitanteTemp - 1].TeamValue;

            //Team 1 = Local Team 2 = Visitante

            if (Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.localTemp - 1].EquipLocal == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.visitanteTemp - 1].EquipLocal)
            {
                // Both clubs list the same home kit, so the home side keeps it and the visitor
                // takes its EquipVisitante kit. The loop checks every kit, so when names repeat
                // the last match wins, and with no match the texture stays unset.
                for (int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
                {
                    if (Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.localTemp - 1].EquipLocal)
                    {
                        localTexture = Singleton<GameManager>.Instance.equipaciones[i].equipacion;
                        localSprite.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
                        localSpriteMarcador.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
                    }
                    if (Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.visitanteTemp - 1].EquipVisitante)
                    {
                        visitorTexture = Singleton<GameManager>.Instance.equipaciones[i].equipacion;
                        visitorSprite.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
                        visitorSpriteMarcador.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
                    }
                }
            }
            else
            {
                // The home kits differ, so each side wears its own EquipLocal kit.
                for (int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
                {
                    if (Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.localTemp - 1].EquipLocal)
                    {
                        localTexture = Singleton<GameManager>.Instance.equipaciones[i].equipacion;
                        localSprite.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
                        localSpriteMarcador.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
                    }
                    if (Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.visitanteTemp - 1].EquipLocal)
                    {
                        visitorTexture = Singleton<GameManager>.Instance.equipaciones[i].equipacion;
                        visitorSprite.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
                        visitorSpriteMarcador.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
                    }
                }
            }

            //CAMISETA JUGADOR

            GameObject dorsalJugador = cuerpo.transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("2NumDorsal").FindChild("Dorsal2").gameObject;
            // With DorsalIzquierda at 9 or less, the two digit materials get the DorsalDerecho and
            // DorsalIzquierdo offsets of their own fields. Above 9, both slots take the
            // DorsalSoloDer and DorsalSoloIzq offsets of DorsalDerecha.
            if (Singleton<GameManager>.Instance.GamePersistentData.DorsalIzquierda <= 9)
            {
                dorsalJugador.GetComponent<Renderer>().materials[0].mainTextureOffset = Singleton<GameManager>.Instance.DorsalDerecho(Singleton<GameManager>.Instance.GamePersistentData.DorsalDerecha);
                dorsalJugador.GetComponent<Renderer>().materials[1].mainTextureOffset = Singleton<GameManager>.Instance.DorsalIzquierdo(Singleton<GameManager>.Instance.GamePersistentData.DorsalIzquierda);
            }
            else
            {
                dorsalJugador.GetComponent<Renderer>().materials[0].mainTextureOffset = Singleton<GameManager>.Instance.DorsalSoloDer(Singleton<GameManager>.Instance.GamePersistentData.DorsalDerecha);
                dorsalJugador.GetComponent<Renderer>().materials[1].mainTextureOffset = Singleton<GameManager>.Instance.DorsalSoloIzq(Singleton<GameManager>.Instance.GamePersistentData.DorsalDerecha);
            }
        }
        else
        {
            // In debug, the debug player is only moved to the spawn point, and equal team values
            // of 85 give an even 50/50 split in CalcularPosesion.
            jugadorDebug.transform.position = posCuerpo.position;
            jugadorDebug.transform.rotation = posCuerpo.rotation;

            team1Value = 85;
            team2Value = 85;
        }

        //Asignación de texturas al resto de jugadores del campo y en la barrera

        if (Singleton<GameManager>.Instance.GamePersistentData.Team == Singleton<GameManager>.Instance.localTemp)
        {
            // The player is on the home side. The player and the teammates get the home kit, and
            // the defenders and the wall get the visitor kit.
            jugadorLocal = true;

            if (!debug)
            {
                cuerpo.transform.FindChild("polySurface1308").GetComponent<Renderer>().materials[1].SetTexture("_MainTex", localTexture);

                for (int i = 0; i < jugadores.companeros.Length; i++)
                {
                    jugadores.companeros[i].transform.FindChild("CuerpoDelantero").transform.FindChild("polySurface1308").GetComponent<Renderer>().materials[1].SetTexture("_MainTex", localTexture);
                }
                for (int i = 0; i < jugadores.defensas.Length; i++)
                {
                    jugadores.defensas[i].transform.FindChild("CuerpoDefensa").transform.FindChild("polySurface1308").GetComponent<Renderer>().materials[1].SetTexture("_MainTex", visitorTexture);
                }

                for (int i = 0; i < jugadores.barreraMesh.Length; i++)
                {
                    jugadores.barreraMesh[i].GetComponent<Renderer>().materials[1].SetTexture("_MainTex", visitorTexture);
                }

                // Integer roll from 0 to 3, so each of the four goalkeeper textures has a 25
                // percent chance. This only runs when the player's team is at home.
                int rng = Random.Range(0, 4);
                Renderer rend = GameObject.Find("portero_mesh").GetComponent<Renderer>();
                switch (rng)
                {
                    case 0:
                        rend.material.mainTexture = Resources.Load("TexturasPortero/portero_azuloscuro1")as Texture;
                       
                        break;
                    case 1:
                        rend.material.mainTexture = Resources.Load("TexturasPortero/portero_gris1") as Texture;
                        break;
                    case 2:
                        rend.material.mainTexture = Resources.Load("TexturasPortero/portero_rojoynegro1") as Texture;
                        break;
                    case 3:
                        rend.material.mainTexture = Resources.Load("TexturasPortero/portero_rosa1") as Texture;
                        break;
                }
            }
        }
        else
        {
            // Mirror of the home case: the player and the teammates wear the visitor kit, and the
            // defenders and the wall wear the home kit.
            jugadorLocal = false;

            if (!debug)
            {
                cuerpo.transform.FindChild("polySurface1308").GetComponent<Renderer>().materials[1].SetTexture("_MainTex", visitorTexture);
                for (int i = 0; i < jugadores.companeros.Length; i++)
                {
                    jugadores.companeros[i].transform.FindChild("CuerpoDelantero").transform.FindChild("polySurface1308").GetComponent<Renderer>().materials[1].SetTexture("_MainTex", visitorTexture);
                }
                for (int i = 0; i < jugadores.defensas.Length; i++)
                {
                    jugadores.defensas[i].transform.FindChild("CuerpoDefensa").transform.FindChild("polySurface1308").GetComponent<Renderer>().materials[1].SetTexture("_MainTex", localTexture);
                }

                for (int i = 0; i < jugadores.barreraMesh.Length; i++)
                {
                    jugadores.barreraMesh[i].GetComponent<Renderer>().materials[1].SetTexture("_MainTex", localTexture);
                }
            }
        }


        if (!debug)
        {
            // The first three teammates get fixed shirt numbers. Each one switches to an
            // alternative pair of offsets when the player's own saved digits match the case
            // tested, and any teammates beyond index 2 keep their textures.
            for (int i = 0; i < jugadores.companeros.Length; i++)
            {

                if (i == 0)
                {
                    if (Singleton<GameManager>.Instance.GamePersistentData.DorsalDerecha == 0 && Singleton<GameManager>.Instance.GamePersistentData.DorsalIzquierda == 1)
                    {
                        GameObject dorsalJugador = jugadores.companeros[i].transform.FindChild("CuerpoDelantero").transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("2NumDorsal").FindChild("Dorsal2").gameObject;
                        dorsalJugador.GetComponent<Renderer>().materials[0].mainTextureOffset = Singleton<GameManager>.Instance.DorsalSoloDer(7);
                        dorsalJugador.GetComponent<Renderer>().materials[1].mainTextureOffset = Singleton<GameManager>.Instance.DorsalSoloIzq(7);
                    }
                    else
                    {
                        GameObject dorsalJugador = jugadores.companeros[i].transform.FindChild("CuerpoDelantero").transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("2NumDorsal").FindChild("Dorsal2").gameObject;
                        dorsalJugador.GetComponent<Renderer>().materials[0].mainTextureOffset = Singleton<GameManager>.Instance.DorsalDerecho(0);
                        dorsalJugador.GetComponent<Renderer>().materials[1].mainTextureOffset = Singleton<GameManager>.Instance.DorsalIzquierdo(1);
                    }
                }
                if (i == 1)
                {
                    if (Singleton<GameManager>.Instance.GamePersistentData.DorsalDerecha == 9 && Singleton<GameManager>.Instance.GamePersistentData.DorsalIzquierda == 10)
                    {
                        GameObject dorsalJugador = jugadores.companeros[i].transform.FindChild("CuerpoDelantero").transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("2NumDorsal").FindChild("Dorsal2").gameObject;
                        dorsalJugador.GetComponent<Renderer>().materials[0].mainTextureOffset = Singleton<GameManager>.Instance.DorsalDerecho(2);
                        dorsalJugador.GetComponent<Renderer>().materials[1].mainTextureOffset = Singleton<GameManager>.Instance.DorsalIzquierdo(1);
                    }
                    else
                    {
                        GameObject dorsalJugador = jugadores.companeros[i].transform.FindChild("CuerpoDelantero").transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("2NumDorsal").FindChild("Dorsal2").gameObject;
                        dorsalJugador.GetComponent<Renderer>().materials[0].mainTextureOffset = Singleton<GameManager>.Instance.DorsalSoloDer(9);
                        dorsalJugador.GetComponent<Renderer>().materials[1].mainTextureOffset = Singleton<GameManager>.Instance.DorsalSoloIzq(9);
                    }
                }
                if (i == 2)
                {
                    if (Singleton<GameManager>.Instance.GamePersistentData.DorsalDerecha == 1 && Singleton<GameManager>.Instance.GamePersistentData.DorsalIzquierda == 1)
                    {
                        GameObject dorsalJugador = jugadores.companeros[i].transform.FindChild("CuerpoDelantero").transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("2NumDorsal").FindChild("Dorsal2").gameObject;
                        dorsalJugador.GetComponent<Renderer>().materials[0].mainTextureOffset = Singleton<GameManager>.Instance.DorsalSoloDer(8);
                        dorsalJugador.GetComponent<Renderer>().materials[1].mainTextureOffset = Singleton<GameManager>.Instance.DorsalSoloIzq(8);
                    }
                    else
                    {
                        GameObject dorsalJugador = jugadores.companeros[i].transform.FindChild("CuerpoDelantero").transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("2NumDorsal").FindChild("Dorsal2").gameObject;
                        dorsalJugador.GetComponent<Renderer>().materials[0].mainTextureOffset = Singleton<GameManager>.Instance.DorsalDerecho(1);
                        dorsalJugador.GetComponent<Renderer>().materials[1].mainTextureOffset = Singleton<GameManager>.Instance.DorsalIzquierdo(1);
                    }
                }
            }
            // The first four defenders get the DorsalSoloDer and DorsalSoloIzq offsets of 2, 3, 4
            // and 5 in turn, without checking the player's number.
            for (int i = 0; i < jugadores.defensas.Length; i++)
            {
                if (i == 0)
                {
                    GameObject dorsalJugador = jugadores.defensas[i].transform.FindChild("CuerpoDefensa").transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("2NumDorsal").FindChild("Dorsal2").gameObject;
                    dorsalJugador.GetComponent<Renderer>().materials[0].mainTextureOffset = Singleton<GameManager>.Instance.DorsalSoloDer(2);
                    dorsalJugador.GetComponent<Renderer>().materials[1].mainTextureOffset = Singleton<GameManager>.Instance.DorsalSoloIzq(2);
                }
                if (i == 1)
                {
                    GameObject dorsalJugador = jugadores.defensas[i].transform.FindChild("CuerpoDefensa").transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("2NumDorsal").FindChild("Dorsal2").gameObject;
                    dorsalJugador.GetComponent<Renderer>().materials[0].mainTextureOffset = Singleton<GameManager>.Instance.DorsalSoloDer(3);
                    dorsalJugador.GetComponent<Renderer>().materials[1].mainTextureOffset = Singleton<GameManager>.Instance.DorsalSoloIzq(3);
                }
                if (i == 2)
                {
                    GameObject dorsalJugador = jugadores.defensas[i].transform.FindChild("CuerpoDefensa").transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("2NumDorsal").FindChild("Dorsal2").gameObject;
                    dorsalJugador.GetComponent<Renderer>().materials[0].mainTextureOffset = Singleton<GameManager>.Instance.DorsalSoloDer(4);
                    dorsalJugador.GetComponent<Renderer>().materials[1].mainTextureOffset = Singleton<GameManager>.Instance.DorsalSoloIzq(4);
                }
                if (i == 3)
                {
                    GameObject dorsalJugador = jugadores.defensas[i].transform.FindChild("CuerpoDefensa").transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("2NumDorsal").FindChild("Dorsal2").gameObject;
                    dorsalJugador.GetComponent<Renderer>().materials[0].mainTextureOffset = Singleton<GameManager>.Instance.DorsalSoloDer(5);
                    dorsalJugador.GetComponent<Renderer>().materials[1].mainTextureOffset = Singleton<GameManager>.Instance.DorsalSoloIzq(5);
                }
            }
        }


        if (!debug)
        {
            // A bench start takes precedence over captaincy, and either one is logged once at
            // minute 0 for the player's side.
            if (suplente)
            {
                if (jugadorLocal)
                {
                    matchActions.AddAction(1, ActionsHandler.ActionTypes.BENCH, 0);
                }
                else
                {
                    matchActions.AddAction(2, ActionsHandler.ActionTypes.BENCH, 0);
                }
            }
            else if (capitan)
            {
                if (jugadorLocal)
                {
                    matchActions.AddAction(1, ActionsHandler.ActionTypes.CAPTAIN, 0);
                }
                else
                {
                    matchActions.AddAction(2, ActionsHandler.ActionTypes.CAPTAIN, 0);
                }
            }
        }

        if(!debug)
        {
            // Sound effects follow the global mute setting. Debug mode keeps whatever value the
            // inspector set.
            con.sfx.playSfx = !Singleton<AudioManager>.Instance.EffectSoundMuted;
        }
    }

    void Update()
    {
        // The in-game score is rewritten on every frame, so any change to team1Gol or team2Gol
        // shows without an explicit refresh.
        marcadorInGameLocal.text = team1Gol.ToString();
        marcadorInGameVisit.text = team2Gol.ToString();
        // Share of stamina left, as a percentage. With 6 of 9 plays left, aux is 66.7 and the
        // bar's x scale is 0.667.
        float aux = (resistencia * 100 / resistenciaMax);
        barraResistencia.localScale = new Vector3(aux / 100, 1, 1);

        // Pressing U starts the end-panel reveal at any time.
        if(Input.GetKeyDown(KeyCode.U))
        {
            StartCoroutine(StartAnimaciones());
        }
    }

    void CalcularPosesion()
    {
        // Integer arithmetic, so each share is truncated before it is stored. Values 85 and 85
        // give 50 and 50, while 80 and 70 give 53 and 46, which add up to 99.
        team1Por = team1Value * 100 / (team1Value + team2Value);
        team2Por = team2Value * 100 / (team1Value + team2Value);
    }

    void ActualizarBarraPos()
    {
        // Maps team1Por onto the bar, from x = -242 at 0 to x = 300 at 100. For example, 50 lands
        // at 29. Mathf.Lerp clamps t, so shares pushed above 100 or below 0 by the random
        // variation stay at the ends.
        float lerpBalon = Mathf.Lerp(-242, 300, team1Por / 100);
        balon.localPosition = new Vector3(lerpBalon, Random.Range(174, -13), 0);
    }

    void EjecutarJugada()
    {

        // The ball is made kinematic at the start of each simulated minute.
        disparo.PelotaKinematic();

        //EJECUTA JUGADA
        if (suplente)
        {
            //ENTRA EN EL CAMPO

            if (suplente && Singleton<GameManager>.Instance.GamePersistentData.Suplente && tiempo > 65)
            {
                // Only players who started on the bench (persistent Suplente set) can come on, and
                // only after minute 65, with a 1 in 5 chance each minute. A substituted player has
                // suplente set only locally, so the persistent check keeps them off the field.
                int minReemplazo = Random.Range(1, 6);

                if (minReemplazo == 1)
                {
                    suplente = false;
                    Singleton<GameManager>.Instance.GamePersistentData.Suplente = false;

                    if (jugadorLocal)
                    {
                        matchActions.AddAction(1, ActionsHandler.ActionTypes.ENTER_FIELD, tiempo);
                    }
                    else
                    {
                        matchActions.AddAction(2, ActionsHandler.ActionTypes.ENTER_FIELD, tiempo);
                    }
                }
            }

            // Every branch below ends by starting SimulateMatch again or by calling JuegaJugador.
            // A new branch that does neither would stop the match clock.
            int azarGol;
            azarGol = Random.Range(1, cantidadDeEventos);
            switch (azarGol)
            {
                // A goal always goes to the side with the larger possession share, and a tie goes
                // to the home side.
                case 1:
                    //GOOOOOOOOOOOOOOOOOOOol
                    if (team1Por >= team2Por)
                    {
                        team1Gol++;
                        matchActions.AddAction(1, ActionsHandler.ActionTypes.GOAL, tiempo);
                        resultado.text = team1Gol.ToString() + "     " + team2Gol.ToString();
                        StartCoroutine(SimulateMatch());
                    }
                    else
                    {
                        team2Gol++;
                        matchActions.AddAction(2, ActionsHandler.ActionTypes.GOAL, tiempo);
                        resultado.text = team1Gol.ToString() + "     " + team2Gol.ToString();
                        StartCoroutine(SimulateMatch());
                    }

                    break;
                // A chance for the side with more possession. On a roll of 1 out of 1 to 9 the
                // other side scores, and otherwise nothing happens.
                case 2:
                    //OCASION de gol

                    if (team1Por >= team2Por)
                    {
                        int ocasionGolFalla = Random.Range(1, 10);
                        if (ocasionGolFalla == 1)
                        {
                            //ocasión falla
                            team2Gol++;
                            matchActions.AddAction(2, ActionsHandler.ActionTypes.GOAL, tiempo);
                            resultado.text = team1Gol.ToString() + "     " + team2Gol.ToString();
                            StartCoroutine(SimulateMatch());
                        }
                        else
                        {
                            //ocasion falla
                            StartCoroutine(SimulateMatch());
                        }
                    }
                    else
                    {
                        int ocasionGolFalla = Random.Range(1, 10);
                        if (ocasionGolFalla == 1)
                        {
                            //ocasión falla
                            team1Gol++;
                            matchActions.AddAction(1, ActionsHandler.ActionTypes.GOAL, tiempo);
                            resultado.text = team1Gol.ToString() + "     " + team2Gol.ToString();
                            StartCoroutine(SimulateMatch());
                        }
                        else
                        {
                            //ocasion falla
                            StartCoroutine(SimulateMatch());
                        }
                    }
                    break;
                // A card for the side with less possession: red on a roll of 1 out of 1 to 4 (25
                // percent), yellow otherwise.
                case 3:
                    //operacion - mandar a uno rojalina o amarinosa
                    if (team1Por >= team2Por)
                    {
                        int masomenosrojalina = Random.Range(1, 5);
                        if (masomenosrojalina == 1)
                        {
                            //roja
                            matchActions.AddAction(2, ActionsHandler.ActionTypes.RED_CARD, tiempo);
                            StartCoroutine(SimulateMatch());
                        }
                        else
                        {
                            //amarilla
                            matchActions.AddAction(2, ActionsHandler.ActionTypes.YELLOW_CARD, tiempo);
                            StartCoroutine(SimulateMatch());
                        }
                    }
                    else
                    {
                        int masomenosrojalina = Random.Range(1, 5);
                        if (masomenosrojalina == 1)
                        {
                            //roja
                            matchActions.AddAction(1, ActionsHandler.ActionTypes.RED_CARD, tiempo);
                            StartCoroutine(SimulateMatch());
                        }
                        else
                        {
                            //amarilla
                            matchActions.AddAction(1, ActionsHandler.ActionTypes.YELLOW_CARD, tiempo);
                            StartCoroutine(SimulateMatch());
                        }
                    }
                    break;
                // Quiet minute. In this bench branch only quiet minutes add to minSinJugar.
                default:
                    minSinJugar++;
                    StartCoroutine(SimulateMatch());
                    break;
            }
        }
        else
        {
            // After 21 or more consecutive minutes without a play, the player gets one no matter
            // what the rolls would give.
            if (minSinJugar > 20)
            {
                JuegaJugador();
                minSinJugar = 0;
            }
            else
            {
                if (jugadorLocal)
                {
                    // Home player whose side leads possession: the leadership roll decides whether
                    // a play may be given to the player. If the roll fails, the minute is
                    // simulated with events that favour the home side.
                    if (team1Por > team2Por)
                    {
                        int azarLiderazgo = Random.Range(1, 100);
                        if (liderazgo >= azarLiderazgo)
                        {
                            // Even after leadership passes, the player gets the play only on a 1,
                            // which is a chance of 1 in (opcionesDeJugar - 1).
                            int azarLider = Random.Range(1, opcionesDeJugar);

                            if (azarLider == 1)
                            {
                                JuegaJugador();
                            }
                            else
                            {
                                StartCoroutine(SimulateMatch());
                                minSinJugar++;
                            }
                        }
                        else
                        {
                            // Leadership failed. Case 1 is a home goal, case 2 gives the away side
                            // a goal on a roll of 1 out of 1 to 4, and case 3 cards the away side.
                            // Every case also counts a quiet minute.
                            int azar = Random.Range(1, cantidadDeEventos);
                            switch (azar)
                            {
                                case 1:
                                    team1Gol++;
                                    resultado.text = team1Gol.ToString() + "     " + team2Gol.ToString();
                                    matchActions.AddAction(1, ActionsHandler.ActionTypes.GOAL, tiempo);
                                    minSinJugar++;
                                    StartCoroutine(SimulateMatch());
                                    break;
                                case 2:
                                    int golesFalla = Random.Range(1, 5);
                                    if (golesFalla == 1)
                                    {
                                        //falloooo
                                        team2Gol++;
                                        resultado.text = team1Gol.ToString() + "     " + team2Gol.ToString();
                                        matchActions.AddAction(2, ActionsHandler.ActionTypes.GOAL, tiempo);
                                        minSinJugar++;
                                        StartCoroutine(SimulateMatch());
                                    }
                                    else
                                    {
                                        minSinJugar++;
                                        StartCoroutine(SimulateMatch());
                                    }

                                    break;
                                case 3:
                                    int randomRoja = Random.Range(1, 5);
                                    //funcionion para mandarAfuera
                                    if (randomRoja == 1)
                                    {
                                        matchActions.AddAction(2, ActionsHandler.ActionTypes.RED_CARD, tiempo);
                                        minSinJugar++;
                                        StartCoroutine(SimulateMatch());
                                    }
                                    else
                                    {
                                        matchActions.AddAction(2, ActionsHandler.ActionTypes.YELLOW_CARD, tiempo);
                                        minSinJugar++;
                                        StartCoroutine(SimulateMatch());
                                    }

                                    break;
                                default:
                                    minSinJugar++;
                                    StartCoroutine(SimulateMatch());
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // Home player whose side does not lead possession: no play is offered, and
                        // the events favour the away side, with the goal, the counter goal and the
                        // card each reversed.
                        int azar = Random.Range(1, cantidadDeEventos);
                        switch (azar)
                        {
                            case 1:
                                team2Gol++;
                                matchActions.AddAction(2, ActionsHandler.ActionTypes.GOAL, tiempo);
                                resultado.text = team1Gol.ToString() + "     " + team2Gol.ToString();
                                minSinJugar++;
                                StartCoroutine(SimulateMatch());
                                break;
                            case 2:
                                int golesFallaNoJug = Random.Range(1, 5);
                                if (golesFallaNoJug == 1)
                                {
                                    //falloooo
                                    team1Gol++;
                                    matchActions.AddAction(1, ActionsHandler.ActionTypes.GOAL, tiempo);
                                    resultado.text = team1Gol.ToString() + "     " + team2Gol.ToString();
                                    minSinJugar++;
                                    StartCoroutine(SimulateMatch());
                                }
                                else
                                {
                                    minSinJugar++;
                                    StartCoroutine(SimulateMatch());
                                }

                                break;
                            case 3:
                                int randomRojaNoJug = Random.Range(1, 5);
                                //funcionion para mandarAfuera
                                if (randomRojaNoJug == 1)
                                {
                                    matchActions.AddAction(1, ActionsHandler.ActionTypes.RED_CARD, tiempo);
                                    minSinJugar++;
                                    StartCoroutine(SimulateMatch());
                                }
                                else
                                {
                                    matchActions.AddAction(1, ActionsHandler.ActionTypes.YELLOW_CARD, tiempo);
                                    minSinJugar++;
                                    StartCoroutine(SimulateMatch());
                                }

                                break;
                            default:
                                minSinJugar++;
                                StartCoroutine(SimulateMatch());
                                break;
                        }
                    }
                }
                else
                {
                    // Away player whose side leads possession. This mirrors the home case, with
                    // team 2 as the player's side.
                    if (team1Por < team2Por)
                    {
                        int azarLiderazgo = Random.Range(1, 100);
                        if (liderazgo >= azarLiderazgo)
                        {
                            int azarLider = Random.Range(1, opcionesDeJugar);

                            if (azarLider == 1)
                            {
                                JuegaJugador();
                            }
                            else
                            {
                                StartCoroutine(SimulateMatch());
                                minSinJugar++;
                            }
                        }
                        else
                        {
                            // Leadership failed for the away player: case 1 is an away goal, case
                            // 2 gives the home side a goal on a roll of 1 out of 1 to 4, and case
                            // 3 cards the home side.
                            int azar = Random.Range(1, cantidadDeEventos);
                            switch (azar)
                            {
                                case 1:
                                    team2Gol++;
                                    matchActions.AddAction(2, ActionsHandler.ActionTypes.GOAL, tiempo);
                                    resultado.text = team1Gol.ToString() + "     " + team2Gol.ToString();
                                    minSinJugar++;
                                    StartCoroutine(SimulateMatch());
                                    break;
                                case 2:
                                    int golesFallaNoJug = Random.Range(1, 5);
                                    if (golesFallaNoJug == 1)
                                    {
                                        //falloooo
                                        team1Gol++;
                                        matchActions.AddAction(1, ActionsHandler.ActionTypes.GOAL, tiempo);
                                        resultado.text = team1Gol.ToString() + "     " + team2Gol.ToString();
                                        minSinJugar++;
                                        StartCoroutine(SimulateMatch());
                                    }
                                    else
                                    {
                                        minSinJugar++;
                                        StartCoroutine(SimulateMatch());
                                    }

                                    break;
                                case 3:
                                    int randomRojaNoJug = Random.Range(1, 5);
                                    //funcionion para mandarAfuera
                                    if (randomRojaNoJug == 1)
                                    {
                                        matchActions.AddAction(1, ActionsHandler.ActionTypes.RED_CARD, tiempo);
                                        minSinJugar++;
                                        StartCoroutine(SimulateMatch());
                                    }
                                    else
                                    {
                                        matchActions.AddAction(1, ActionsHandler.ActionTypes.YELLOW_CARD, tiempo);
                                        minSinJugar++;
                                        StartCoroutine(SimulateMatch());
                                    }

                                    break;
                                default:
                                    minSinJugar++;
                                    StartCoroutine(SimulateMatch());
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // Away player whose side does not lead possession: the events favour the
                        // home side, and no play is offered.
                        int azar = Random.Range(1, cantidadDeEventos);
                        switch (azar)
                        {
                            case 1:
                                team1Gol++;
                                matchActions.AddAction(1, ActionsHandler.ActionTypes.GOAL, tiempo);
                                resultado.text = team1Gol.ToString() + "     " + team2Gol.ToString();
                                minSinJugar++;
                                StartCoroutine(SimulateMatch());
                                break;
                            case 2:
                                int golesFalla = Random.Range(1, 5);
                                if (golesFalla == 1)
                                {
                                    //falloooo
                                    team2Gol++;
                                    matchActions.AddAction(2, ActionsHandler.ActionTypes.GOAL, tiempo);
                                    resultado.text = team1Gol.ToString() + "     " + team2Gol.ToString();
                                    minSinJugar++;
                                    StartCoroutine(SimulateMatch());
                                }
                                else
                                {
                                    minSinJugar++;
                                    StartCoroutine(SimulateMatch());
                                }

                                break;
                            case 3:
                                int randomRoja = Random.Range(1, 5);
                                //funcionion para mandarAfuera
                                if (randomRoja == 1)
                                {
                                    matchActions.AddAction(2, ActionsHandler.ActionTypes.RED_CARD, tiempo);
                                    minSinJugar++;
                                    StartCoroutine(SimulateMatch());
                                }
                                else
                                {
                                    matchActions.AddAction(2, ActionsHandler.ActionTypes.YELLOW_CARD, tiempo);
                                    minSinJugar++;
                                    StartCoroutine(SimulateMatch());
                                }

                                break;
                            default:
                                minSinJugar++;
                                StartCoroutine(SimulateMatch());
                                break;
                        }
                    }
                }
            }
        }
    }

    void FinalPartido()
    {
        if (!Singleton<GameManager>.Instance.GamePersistentData.AddFree)
        {
            // The banner is hidden before the end panel opens, and only when ads are active.
            Singleton<GameManager>.Instance.gameObject.GetComponent<AdMobBanner>().HideBanner();
        }
        
        con.sfx.PlaySFX(SFXManager.SoundType.END_MATCH);
        // Stopping every coroutine halts the match loop and any pending goal, pass or failure
        // timer. jugando is cleared so a goal is no longer credited.
        jugando = false;
        StopAllCoroutines();
        panelFin.SetActive(true);

        nombreTeam1.text = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.localTemp - 1].Name.ToUpper();
        nombreTeam2.text = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.visitanteTemp - 1].Name.ToUpper();

        if (Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.localTemp - 1].EquipLocal == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.visitanteTemp - 1].EquipLocal)
        {
            // Same kit choice as in Start, here only for the end-panel team icons.
            for (int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
            {
                if (Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.localTemp - 1].EquipLocal)
                {
                    team1Icon.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
                }
                if (Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.visitanteTemp - 1].EquipVisitante)
                {
                    team2Icon.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
                }
            }
        }
        else
        {
            for (int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
            {
                if (Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.localTemp - 1].EquipLocal)
                {
                    team1Icon.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
                }
                if (Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.visitanteTemp - 1].EquipLocal)
                {
                    team2Icon.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
                }
            }
        }

        resultadoFinLocal.text = team1Gol.ToString();
        resultadoFinVisit.text = team2Gol.ToString();

        // Only a win by the player's own side adds to TotalGanados. A draw just shows the draw
        // text.
        if (team1Gol > team2Gol)
        {
            if (jugadorLocal)
            {
                Singleton<GameManager>.Instance.GamePersistentData.TotalGanados += 1;
                mensajeFin.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Match.Win").ToUpper();
            }
            else
            {
                mensajeFin.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Match.Loose").ToUpper();
            }
        }
        if (team1Gol < team2Gol)
        {
            if (jugadorLocal)
            {
                mensajeFin.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Match.Loose").ToUpper();
            }
            else
            {
                Singleton<GameManager>.Instance.GamePersistentData.TotalGanados += 1;
                mensajeFin.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Match.Win").ToUpper();
            }
        }
        if (team1Gol == team2Gol)
        {
            mensajeFin.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Match.Draw").ToUpper();
        }

        intTotalParticipaciones.text = numParticipaciones.ToString();
        intPasesBuenos.text = pasesJugador.ToString();
        intAsistencias.text = asistenciasJugador.ToString();
        intGoles.text = golesJugador.ToString();

        StartCoroutine(StartAnimaciones());

        // The final score is passed to the GameManager for use after the scene changes.
        Singleton<GameManager>.Instance.gollocal = team1Gol;
        Singleton<GameManager>.Instance.golvisit = team2Gol;

        //CALCULAR VALORACION ENTRENADOR/AFICION
        int porcentajeAciertos = numParticipaciones > 0 ? aciertos * 100 / numParticipaciones : 0;
        // porcentajeAciertos / 10 is integer division. With 3 hits in 4 plays, 75 gives 7, and one
        // goal plus one assist makes the coach rating 7 + 0.5 + 1 = 8.5 and the fan rating 7 + 1 +
        // 0.5 = 8.5.
        float entrenador = ((porcentajeAciertos / 10) + golesJugador * 0.5f) + asistenciasJugador;
        float aficion = ((porcentajeAciertos / 10) + golesJugador) + asistenciasJugador * 0.5f;
        
        // Extra credit for two or more goals: 3 goals add 1 to each rating.
        if (golesJugador >= 2)
        {
            entrenador += ((golesJugador - 1) * 0.5f);
            aficion += ((golesJugador - 1) * 0.5f);
        }
        // The coach rating is capped at 10 and has no lower cap, but none of its terms is
        // negative.
        if (entrenador > 10)
        {
            entrenador = 10;
        }

        // Affinity change is the rating minus 5, so it runs from -5 to +5. A rating of 8 adds 3 to
        // the persistent coach affinity.
        float totalEntrenador = (5 - (10 - entrenador));

        Singleton<GameManager>.Instance.GamePersistentData.Entrenador += totalEntrenador;
        // A negative value prints its own minus sign, and other values get a "+" prefix. Both are
        // rounded to a whole number for display.
        if (totalEntrenador < 0)
        {
            valEntrenaInt.text = entrenador.ToString("#0.00");
            afinidadGanadaEntrenador.text = totalEntrenador.ToString("#0");
        }
        else
        {
            valEntrenaInt.text = entrenador.ToString("#0.00");
            afinidadGanadaEntrenador.text = "+" + totalEntrenador.ToString("#0");
        }
        // Four text bands: below 2.5, from 2.5 up to 5, from 5 to 7.5 inclusive, and above 7.5.
        if (entrenador < 2.5f)
        {
            valEntrenador.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Match.Entrenador.1").ToUpper();
        }
        if (entrenador >= 2.5f && entrenador < 5f)
        {
            valEntrenador.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Match.Entrenador.2").ToUpper();
        }
        if (entrenador >= 5 && entrenador <= 7.5f)
        {
            valEntrenador.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Match.Entrenador.3").ToUpper();
        }
        if (entrenador > 7.5f)
        {
            valEntrenador.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Match.Entrenador.4").ToUpper();
        }



        //VALORACION AFICION
        
        if (aficion > 10)
        {
            // The fan rating is capped the same way, and the same "minus 5" rule gives the fan
            // affinity change.
            aficion = 10;
        }

        float totalAficion = (5 - (10 - aficion));
        Singleton<GameManager>.Instance.GamePersistentData.Aficion += totalAficion;
        if (totalAficion < 0)
        {
            valAficionInt.text = aficion.ToString("#0.00");
            afinidadGanadaAficion.text = totalAficion.ToString("#0");
        }
        else
        {
            valAficionInt.text = aficion.ToString("#0.00");
            afinidadGanadaAficion.text = "+" + totalAficion.ToString("#0");
        }
        if (aficion < 2.5f)
        {
            valAficionados.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Match.Aficion.1").ToUpper();
        }
        if (aficion >= 2.5f && aficion < 5f)
        {
            valAficionados.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Match.Aficion.2").ToUpper();
        }
        // In the third band, players younger than 20 get a different fan text.
        if (aficion >= 5 && aficion <= 7.5)
        {
            if (Singleton<GameManager>.Instance.GamePersistentData.Edad < 20)
            {
                valAficionados.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Match.Aficion.3").ToUpper();
            }
            else
            {
                valAficionados.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Match.Aficion.3.2").ToUpper();
            }
        }
        if (aficion > 7.5)
        {
            valAficionados.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Match.Aficion.4").ToUpper();
        }

        // Average of the two ratings, stored for use after the scene changes, together with the
        // player's counts.
        Singleton<GameManager>.Instance.tempValoracion = (entrenador + aficion) / 2;

        Singleton<GameManager>.Instance.tempAsis = asistenciasJugador;
        Singleton<GameManager>.Instance.tempGoles = golesJugador;
        Singleton<GameManager>.Instance.tempParticipaciones = numParticipaciones;

        // When maletin is set, an average rating of 2.5 or more sets maletinFail. maletin is
        // cleared either way.
        if (Singleton<GameManager>.Instance.maletin)
        {
            if((aficion + entrenador) / 2 >=2.5f)
            {
                Singleton<GameManager>.Instance.maletinFail = true;
            }

            Singleton<GameManager>.Instance.maletin = false;
        }

        // One-match potions are used up here: the boosted stats lose 20 each, and the energy
        // potion flag is simply cleared.
        if (Singleton<GameManager>.Instance.GamePersistentData.PocionEnergia)
        {
            Singleton<GameManager>.Instance.GamePersistentData.PocionEnergia = false;
        }
        if (Singleton<GameManager>.Instance.GamePersistentData.PocionPotencia)
        {
            Singleton<GameManager>.Instance.GamePersistentData.potencia -= 20;
            Singleton<GameManager>.Instance.GamePersistentData.PocionPotencia = false;
        }
        if (Singleton<GameManager>.Instance.GamePersistentData.PocionPrecision)
        {
            Singleton<GameManager>.Instance.GamePersistentData.precision -= 20;
            Singleton<GameManager>.Instance.GamePersistentData.PocionPrecision = false;
        }
        if (Singleton<GameManager>.Instance.GamePersistentData.PocionResistencia)
        {
            Singleton<GameManager>.Instance.GamePersistentData.resistencia -= 20;
            Singleton<GameManager>.Instance.GamePersistentData.PocionResistencia = false;
        }
    }
    /// <summary>
    /// Reveal steps start tiempoEsperaAnimaciones apart and overlap. After the last wait the exit
    /// button appears, even if the wage count started in AnimacionSueldo is still running.
    /// </summary>
    IEnumerator StartAnimaciones()
    {
        StartCoroutine(AnimacionGloboPases());
        yield return new WaitForSeconds(tiempoEsperaAnimaciones);
        StartCoroutine(AnimacionGloboGoles());
        yield return new WaitForSeconds(tiempoEsperaAnimaciones);
        StartCoroutine(AnimacionGloboAsistencias());
        yield return new WaitForSeconds(tiempoEsperaAnimaciones);
        StartCoroutine(AnimacionGloboParticipacion());
        yield return new WaitForSeconds(tiempoEsperaAnimaciones);
        StartCoroutine(AnimacionSueldo());
        yield return new WaitForSeconds(tiempoEsperaAnimaciones);
        StartCoroutine(AnimacionPanelEntrenador());
        yield return new WaitForSeconds(tiempoEsperaAnimaciones);
        StartCoroutine(AnimacionPanelAficion());
        yield return new WaitForSeconds(tiempoEsperaAnimaciones);
        botonParaFin.SetActive(true);
    }
    IEnumerator AnimacionSueldo()
    {
        // The label starts at "+00". The wage text and its bill icon fade in together at 1.5 times
        // frame speed, and the loop ends only once animGlobos reaches 1.
        sueldo.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Fichar.Sueldo").ToUpper() + ": +00";
        Image billete = sueldo.transform.FindChild("Image").GetComponent<Image>();
        float currentTime = 0;
        float curveAmount = animGlobos.Evaluate(currentTime);

        Color blanco = sueldo.color;
        blanco.a = curveAmount;

        while (curveAmount < 1)
        {
            currentTime += Time.deltaTime * 1.5f;
            curveAmount = animGlobos.Evaluate(currentTime);

            blanco.a = curveAmount;

            sueldo.color = blanco;
            billete.color = blanco;
            yield return null;
        }
        StartCoroutine(EmpiezaCuenta());
        BotonX2.SetActive(true);
        StartCoroutine(AnimacionStartBotonX2());
    }

    IEnumerator AnimacionStartBotonX2()
    {
        // The double-wage button pops from zero scale, growing by six steps per frame until x
        // reaches 1, and then hands over to the endless pulse.
        BotonX2.transform.localScale = Vector3.zero;
        while (BotonX2.transform.localScale.x < 1)
        {

            BotonX2.transform.localScale += new Vector3(animacionX2Speed * 6, animacionX2Speed * 6, animacionX2Speed * 6);
            yield return null;
        }
        StartCoroutine(AnimacionContinuaX2());


    }
    /// <summary>
    /// Pulses between 1.1 and 0.9 and then starts itself again, so it runs until a
    /// StopAllCoroutines call ends it.
    /// </summary>
    IEnumerator AnimacionContinuaX2()
    {
        while (BotonX2.transform.localScale.x < 1.1)
        {

            BotonX2.transform.localScale += new Vector3(animacionX2Speed, animacionX2Speed, animacionX2Speed);
            yield return null;
        }
        while (BotonX2.transform.localScale.x > 0.9)
        {

            BotonX2.transform.localScale -= new Vector3(animacionX2Speed, animacionX2Speed, animacionX2Speed);
            yield return null;
        }

        StartCoroutine(AnimacionContinuaX2());
    }

    IEnumerator EmpiezaCuenta()
    {
        // Counts up by one every 0.02 seconds to GainedCoins * (1 + XSueldo). With 50 coins and
        // XSueldo 0.2, the stored wage is 60 and the count ends at 60 after about 1.2 seconds.
        int intSueldo = 0;
        // Stored before the count, as the exit button may show while the count still runs.
        sueldoACobrar = Mathf.RoundToInt(Singleton<GameManager>.Instance.GamePersistentData.GainedCoins * (1f + Singleton<GameManager>.Instance.GamePersistentData.XSueldo));
        sueldo.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Fichar.Sueldo").ToUpper() + ": +" + intSueldo.ToString("00");
        while (intSueldo < Singleton<GameManager>.Instance.GamePersistentData.GainedCoins * (1f + Singleton<GameManager>.Instance.GamePersistentData.XSueldo))
        {
            intSueldo += 1;
            sueldo.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Fichar.Sueldo").ToUpper() + ": +" + intSueldo.ToString("##00");
            yield return new WaitForSeconds(0.02f);
        }


    }

    /// <summary>
    /// Counts from zero to the given amount in the same way, and only when the count finishes does
    /// it show the exit button and replace the wage that ResetPartido will credit.
    /// </summary>
    public IEnumerator EmpiezaCuentaPlus(int doble)
    {
        int intSueldo = 0;
        sueldo.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Fichar.Sueldo").ToUpper() + ": +" + intSueldo.ToString("00");
        while (intSueldo < doble)
        {
            intSueldo += 1;
            sueldo.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Fichar.Sueldo").ToUpper() + ": +" + intSueldo.ToString("##00");
            yield return new WaitForSeconds(0.02f);
        }

        botonParaFin.SetActive(true);
        sueldoACobrar = doble;

    }

    IEnumerator AnimacionGloboPases()
    {

        // The pass balloon and its number widen on x along animGlobos until the curve reaches 1.
        // The other balloon coroutines follow the same pattern.
        float currentTime = 0;
        float curveAmount = animGlobos.Evaluate(currentTime);
        while (curveAmount < 1)
        {
            currentTime += Time.deltaTime * speedAnimGlobos;
            curveAmount = animGlobos.Evaluate(currentTime);
            globoPases.transform.localScale = new Vector3(curveAmount, 1, 1);
            intPasesBuenos.transform.localScale = new Vector3(curveAmount, 1, 1);
            yield return null;
        }

    }
    IEnumerator AnimacionGloboGoles()
    {

        float currentTime = 0;
        float curveAmount = animGlobos.Evaluate(currentTime);
        while (curveAmount < 1)
        {
            currentTime += Time.deltaTime * speedAnimGlobos;
            curveAmount = animGlobos.Evaluate(currentTime);
            globoGoles.transform.localScale = new Vector3(curveAmount, 1, 1);
            intGoles.transform.localScale = new Vector3(curveAmount, 1, 1);
            yield return null;
        }

    }
    IEnumerator AnimacionGloboAsistencias()
    {

        float currentTime = 0;
        float curveAmount = animGlobos.Evaluate(currentTime);
        while (curveAmount < 1)
        {
            currentTime += Time.deltaTime * speedAnimGlobos;
            curveAmount = animGlobos.Evaluate(currentTime);
            globoAsistencias.transform.localScale = new Vector3(curveAmount, 1, 1);
            intAsistencias.transform.localScale = new Vector3(curveAmount, 1, 1);
            yield return null;
        }

    }
    IEnumerator AnimacionGloboParticipacion()
    {

        float currentTime = 0;
        float curveAmount = animGlobos.Evaluate(currentTime);
        while (curveAmount < 1)
        {
            currentTime += Time.deltaTime * speedAnimGlobos;
            curveAmount = animGlobos.Evaluate(currentTime);
            globoParticipaciones.transform.localScale = new Vector3(curveAmount, 1, 1);
            // The participation number takes a negative x scale, so it is drawn mirrored relative
            // to its balloon.
            intTotalParticipaciones.transform.localScale = new Vector3(curveAmount * -1, 1, 1);
            yield return null;
        }

    }

    IEnumerator AnimacionPanelEntrenador()
    {
        float currentTime = 0;
        float curveAmount = animGlobos.Evaluate(currentTime);

        // Every panel element is found by child name, so renaming a child in the hierarchy breaks
        // this lookup.
        Image panelFondo = PanelValEntrenador.transform.FindChild("Panel").GetComponent<Image>();
        Text textVal = panelFondo.transform.FindChild("Text").GetComponent<Text>();
        Image balonFondo = panelFondo.transform.FindChild("Image").GetComponent<Image>();
        Image panelFoto = PanelValEntrenador.transform.FindChild("Panel (1)").GetComponent<Image>();
        Image fondoFoto = panelFoto.transform.FindChild("Image").GetComponent<Image>();
        Image foto = panelFoto.transform.FindChild("Image (1)").GetComponent<Image>();
        Image panelValYNota = PanelValEntrenador.transform.FindChild("Panel (2)").GetComponent<Image>();
        Image panelAfinidad = panelValYNota.transform.FindChild("Panel").GetComponent<Image>();
        Text textAfinidad = panelAfinidad.transform.FindChild("Text (2)").GetComponent<Text>();
        Text textIntAfinity= panelAfinidad.transform.FindChild("Text").GetComponent<Text>();
        Image panelNota = panelValYNota.transform.FindChild("Panel (1)").GetComponent<Image>();
        Text textNota = panelNota.transform.FindChild("Text (2)").GetComponent<Text>();
        Text textIntNota = panelNota.transform.FindChild("Text (1)").GetComponent<Text>();
        Image laurel1 = panelNota.transform.FindChild("Image").GetComponent<Image>();
        Image laurel2 = panelNota.transform.FindChild("Image (1)").GetComponent<Image>();
        



		// Four base colours are taken from representative elements. Only their alpha follows the
		// curve, so each element keeps its own RGB while the whole panel fades in, and the scale
		// pop runs alongside.
		Color blanco = textVal.color;
        Color Azul = fondoFoto.color;
        Color Negro = panelNota.color;
        Color Gris = panelFondo.color;

        Gris.a = curveAmount;
        blanco.a = curveAmount;
        Azul.a = curveAmount;
        Negro.a = curveAmount;
        StartCoroutine(AnimScalaPanelEntrenador());

        while (curveAmount < 1)
        {
            currentTime += Time.deltaTime * speedAnimGlobos;
            curveAmount = animGlobos.Evaluate(currentTime);

            Gris.a = curveAmount;
            blanco.a = curveAmount;
            Azul.a = curveAmount;
            Negro.a = curveAmount;
			panelFondo.color = Gris;
			textVal.color = blanco;
			balonFondo.color = blanco;

			panelFoto.color = blanco;
			fondoFoto.color = Azul;
			foto.color = blanco;

			panelValYNota.color = blanco;

			panelAfinidad.color = Azul;
			textAfinidad.color = blanco;
			textIntAfinity.color = blanco;
			panelNota.color = Negro;
			textNota.color = blanco;
			textIntNota.color = blanco;
			laurel1.color = blanco;
			laurel2.color = blanco;
            yield return null;
        }
    }
    IEnumerator AnimScalaPanelEntrenador()
    {
        float currentTime = 0;
        float curveAmount = animCuadrosVal.Evaluate(currentTime);
        // This loop ends on time, not on the curve value, so it lasts 1/speedAnimGlobos seconds.
        // The final scale is the curve's value at the first step past time 1.
        while (currentTime < 1)
        {
            currentTime += Time.deltaTime * speedAnimGlobos;
            curveAmount = animCuadrosVal.Evaluate(currentTime);
            PanelValEntrenador.transform.localScale = new Vector3(curveAmount, curveAmount, curveAmount);
            yield return null;
        }
    }
    IEnumerator AnimScalaPanelAficion()
    {
        float currentTime = 0;
        float curveAmount = animCuadrosVal.Evaluate(currentTime);
        while (currentTime < 1)
        {
            currentTime += Time.deltaTime * speedAnimGlobos;
            curveAmount = animCuadrosVal.Evaluate(currentTime);
            PanelValAficion.transform.localScale = new Vector3(curveAmount, curveAmount, curveAmount);
            yield return null;
        }
    }
    /// <summary>
    /// Same fade and scale pop as the coach panel, applied to the fan panel.
    /// </summary>
    IEnumerator AnimacionPanelAficion()
    {
		float currentTime = 0;
		float curveAmount = animGlobos.Evaluate(currentTime);

		Image panelFondo = PanelValAficion.transform.FindChild("Panel").GetComponent<Image>();
		Text textVal = panelFondo.transform.FindChild("Text").GetComponent<Text>();
		Image balonFondo = panelFondo.transform.FindChild("Image").GetComponent<Image>();
		Image panelFoto = PanelValAficion.transform.FindChild("Panel (1)").GetComponent<Image>();
		Image fondoFoto = panelFoto.transform.FindChild("Image").GetComponent<Image>();
		Image foto = panelFoto.transform.FindChild("Image (1)").GetComponent<Image>();
		Image panelValYNota = PanelValAficion.transform.FindChild("Panel (2)").GetComponent<Image>();
		Image panelAfinidad = panelValYNota.transform.FindChild("Panel").GetComponent<Image>();
		Text textAfinidad = panelAfinidad.transform.FindChild("Text (2)").GetComponent<Text>();
		Text textIntAfinity = panelAfinidad.transform.FindChild("Text").GetComponent<Text>();
		Image panelNota = panelValYNota.transform.FindChild("Panel (1)").GetComponent<Image>();
		Text textNota = panelNota.transform.FindChild("Text (2)").GetComponent<Text>();
		Text textIntNota = panelNota.transform.FindChild("Text (1)").GetComponent<Text>();
		Image laurel1 = panelNota.transform.FindChild("Image").GetComponent<Image>();
		Image laurel2 = panelNota.transform.FindChild("Image (1)").GetComponent<Image>();




		Color blanco = textVal.color;
		Color Azul = fondoFoto.color;
		Color Negro = panelNota.color;
		Color Gris = panelFondo.color;

		Gris.a = curveAmount;
		blanco.a = curveAmount;
		Azul.a = curveAmount;
		Negro.a = curveAmount;
		StartCoroutine(AnimScalaPanelAficion());

		while (curveAmount < 1)
		{
			currentTime += Time.deltaTime * speedAnimGlobos;
			curveAmount = animGlobos.Evaluate(currentTime);

			Gris.a = curveAmount;
			blanco.a = curveAmount;
			Azul.a = curveAmount;
			Negro.a = curveAmount;
			panelFondo.color = Gris;
			textVal.color = blanco;
			balonFondo.color = blanco;

			panelFoto.color = blanco;
			fondoFoto.color = Azul;
			foto.color = blanco;

			panelValYNota.color = blanco;

			panelAfinidad.color = Azul;
			textAfinidad.color = blanco;
			textIntAfinity.color = blanco;
			panelNota.color = Negro;
			textNota.color = blanco;
			textIntNota.color = blanco;
			laurel1.color = blanco;
			laurel2.color = blanco;
            yield return null;
        }
    }

    IEnumerator SimulateMatch()
    {
        // The goal or assist banner is hidden at the start of each simulated minute.
        mensaje.gameObject.SetActive(false);
        yield return new WaitForSeconds(matchSpeed);

        tiempo++;
        time.text = tiempo.ToString() + "'";

        // Integer roll from 0 to 10, with a 50/50 choice of direction. The split is rebuilt from
        // the team values first, so the variation never builds up: 50/50 with +7 becomes 57/43 for
        // this minute only.
        float variacion = Random.Range(0, 11);
        int azar = Random.Range(1, 3);
        CalcularPosesion();

        if (azar == 1)
        {
            team1Por += variacion;
            team2Por -= variacion;
        }
        else
        {
            team1Por -= variacion;
            team2Por += variacion;
        }

        // In debug mode the match runs until minute 9000.
        if (debug)
        {
            if (tiempo >= 9000)
            {
                if (tiempo >= 9000)

                {
                    FinalPartido();
                }
                else
                {
                    int finpartido = Random.Range(1, 4);
                    if (finpartido == 1)
                    {
                        FinalPartido();
                    }
                    else
                    {
                        ActualizarBarraPos();
                        EjecutarJugada();
                    }
                }
            }
            else
            {
                ActualizarBarraPos();
                EjecutarJugada();
            }
        }
        else
        {
            // From minute 90 to 94, each minute ends the match with a chance of 1 in 3, and at
            // minute 95 it always ends. Reaching 95 takes five non-ending rolls in a row.
            if (tiempo >= 90)
            {
                if (tiempo >= 95)

                {
                    FinalPartido();
                }
                else
                {
                    int finpartido = Random.Range(1, 4);
                    if (finpartido == 1)
                    {
                        FinalPartido();
                    }
                    else
                    {
                        ActualizarBarraPos();
                        EjecutarJugada();
                    }
                }
            }
            else
            {
                ActualizarBarraPos();
                EjecutarJugada();
            }
        }
    }

    /// <summary>
    /// Inside this coroutine the parameter named tiempo hides the minute field. After waiting that
    /// long it ends the play through Fallar.
    /// </summary>
    IEnumerator TiempoHastaFail(float tiempo)
    {
        yield return new WaitForSeconds(tiempo);

        Fallar();
    }

    public void LlamarFin(float time)
    {
        // Stops every coroutine, including the match loop, before scheduling the failure, so only
        // the new timer is left running.
        StopAllCoroutines();
        StartCoroutine(TiempoHastaFail(time));
    }

    public void JuegaJugador()
    {
        jugadorAnim.SetBool("correrEntreno", false);
        goal = false;
        pase = false;

        if (debug)
        {
            // Debug mode gives practically unlimited stamina.
            resistencia = 1000;
        }

		if (flashes)
		{
            flashes.Stop();
        }

		if (goalVfx)
		{
			goalVfx.Stop();
		}
		
		con.sfx.PlaySFX(SFXManager.SoundType.WHISTLE_PLAY);

        // First-time tutorial play. The tutorial is shown, the ball is always placed at distance
        // 4, and the stamina check is skipped, though the play still uses one point of stamina.
        if (!Singleton<GameManager>.Instance.GamePersistentData.Tutorial && !debug)
        {
            tuto.Show();

           

            jugadaActiva = true;
            goal = false;
            pase = false;
            // Stopping coroutines pauses the match clock while the player acts. The handler that
            // ends the play starts SimulateMatch again.
            StopAllCoroutines();

            disparo.PelotaKinematic();
            jugadorAnim.enabled = true;
            jugadorAnim.SetTrigger("ResetToIdle");

            numParticipaciones += 1;
            portero.reset();
            int distance = 4;
            disparo.ColocarBalonEnCampo(distance);
            jugadores.ColocarJugadores(distance);
            resistencia--;
            panelPartido.SetActive(false);

            if (!Singleton<GameManager>.Instance.GamePersistentData.AddFree)
            {
                Singleton<GameManager>.Instance.gameObject.GetComponent<AdMobBanner>().HideBanner();
            }
            portero.reset();
        }
        else
        {
            jugadaActiva = true;
            goal = false;
            pase = false;
            StopAllCoroutines();

            disparo.PelotaKinematic();
            jugadorAnim.enabled = true;

            // With no stamina left, the player is logged as substituted, set to bench locally, and
            // the match loop resumes without a play.
            if (resistencia <= 0)
            {
                resistencia += Random.Range(0, 1);
                if (resistencia <= 0)
                {
                    if (jugadorLocal)
                    {
                        matchActions.AddAction(1, ActionsHandler.ActionTypes.SUBSTITUTED, tiempo);
                    }
                    else
                    {
                        matchActions.AddAction(2, ActionsHandler.ActionTypes.SUBSTITUTED, tiempo);
                    }

                    suplente = true;
                    StartCoroutine(SimulateMatch());
                }
            }
            else
            {

                // Leftover celebration triggers from a previous goal are cleared, so they cannot
                // fire when the new play starts.
                jugadorAnim.ResetTrigger("Celebracion1");
                jugadorAnim.ResetTrigger("Celebracion2");
                jugadorAnim.ResetTrigger("Celebracion3");
                jugadorAnim.ResetTrigger("Celebracion4");
                jugadorAnim.ResetTrigger("Celebracion5");

                jugadorAnim.SetTrigger("ResetToIdle");

                numParticipaciones += 1;
                portero.reset();
                if (debug)
                {
                    capitan = true;
                }
                // Open play only, at a random distance from 1 to 5.
                if (!capitan)
                {
                    int randomDistanciaCampo = Random.Range(1, 6);
                    disparo.ColocarBalonEnCampo(randomDistanciaCampo);
                    jugadores.ColocarJugadores(randomDistanciaCampo);
                }
                else
                {
                    // Captain roll from 1 to 9: 9 is a corner, 8 a free kick, 7 a penalty on a
                    // further 4 (otherwise a free kick), and 1 to 6 open play at that distance. A
                    // penalty therefore has a chance of 1 in 36.
                    int randomDistanciaCampo = Random.Range(1, 10);
                    corner = false;
                    switch (randomDistanciaCampo)
                    {
                        case 9:
                            disparo.ColocarParaCorner();
                            jugadores.ColocarJugadoresCorner();
                            corner = true;
                            break;
                        case 8:
                            disparo.ColocarParaFalta();
                            jugadores.ColocarJugadoresFalta();
                            break;
                        case 7:
                            int penalty = Random.Range(1, 5);
                            if (penalty == 4)
                            {
                                disparo.ColocarParaPenalty();
                                jugadores.ColocarJugadoresPenalty();
                            }
                            else
                            {
                                disparo.ColocarParaFalta();
                                jugadores.ColocarJugadoresFalta();
                            }

                            break;
                        default:
                            disparo.ColocarBalonEnCampo(randomDistanciaCampo);
                            jugadores.ColocarJugadores(randomDistanciaCampo);
                            break;
                    }
                    // For corners, the goalkeeper reset after placement is skipped. The reset
                    // before placement has still run.
                    if (randomDistanciaCampo != 9)
                    {
                        portero.reset();
                    }
                }
                resistencia--;
                panelPartido.SetActive(false);
                if (!Singleton<GameManager>.Instance.GamePersistentData.AddFree)
                {
                    Singleton<GameManager>.Instance.gameObject.GetComponent<AdMobBanner>().HideBanner();
                }
            }
        }
    }

    public void LlamarGoal(float tiempo)
    {
        // Stopping coroutines cancels the failure or pass timer that was pending for this play, so
        // the goal cannot also end the play as a miss.
        StopAllCoroutines();
        con.sfx.PlayGoal(division);
        jugadorMover.StartCelebrationTime();

		if (flashes)
		{
            flashes.Play();
        }

        // The goal flow always runs with a fixed 10-second celebration.
        StartCoroutine(Goal(10f));
    }

    public IEnumerator Goal(float tiempo)
    {
        // An assist shows a smaller banner with no shake. A goal shows a 300-point banner that
        // shakes.
        if (asistencia)
        {
            mensaje.gameObject.SetActive(true);
            mensaje.fontSize = 165;
            mensaje.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Match.Asistense").ToUpper();
            AnimationMensaje();
        }
        else
        {
            mensaje.gameObject.SetActive(true);
            mensaje.fontSize = 300;
            mensaje.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Match.Goal").ToUpper();
            mensaje.GetComponent<ShakeUI>().Play();
            AnimationMensaje();
        }

        // From here on, a Fallar call only clears the goal and pass flags.
        goal = true;

        yield return new WaitForSeconds(0.25f);
        if(goalVfx)
		{
			goalVfx.Play();
		}
        // Together with the first wait, the delay adds up to the full celebration time. The goal
        // is then credited only if the match is still running, and the ball respawns either way.
        yield return new WaitForSeconds(tiempo - 0.25f);
        mensaje.GetComponent<ShakeUI>().Stop();

        if (jugando)
        {
            if (asistencia)
            {
                Asistencia();
                asistencia = false;
            }
            else
            {
                Gol();
            }
        }

        disparo.Respawn();
    }

 

    public void Fallar()
    {
        // A call during a goal or a pass only clears both flags, so a second call after that runs
        // the full failure path.
        if (!goal && !pase)
        {
            jugadorAnim.SetTrigger("ResetToIdle");
            jugadaActiva = false;

            if(animateCloth)
			{
                DeactivateCloth();
            }

            panelPartido.SetActive(true);
            if (!Singleton<GameManager>.Instance.GamePersistentData.AddFree)
            {
                Singleton<GameManager>.Instance.gameObject.GetComponent<AdMobBanner>().ShowBanner();
            }
            uiShot.HidePanel();
            // After any play the ball goes back to distance 3, and the keeper, its flight and the
            // ball target are all told the shot failed.
            disparo.ColocarBalonEnCampo(3);
            StopAllCoroutines();
            portero.eventShootFinish(false);
            vueloPortero.finishShoot(false);
            ballTarget.shootFinish(false);

            // The restart must come after the StopAllCoroutines above, or the new match loop would
            // be stopped with the rest.
            StartCoroutine(SimulateMatch());

            asistencia = false;
            chutado = false;
            disparo.gameObject.GetComponent<Rigidbody>().isKinematic = false;
            portero.reset();
        }
        else
        {
            goal = false;
            pase = false;
        }
    }

    public void PaseAsis()
    {
        // A pass that may become an assist. If no goal stops this timer within 2 seconds, Fallar
        // runs. Because pase is not set here, that Fallar takes the full failure path.
        StopAllCoroutines();
        StartCoroutine(TiempoHastaFail(2));
        jugadaActiva = false;
        aciertos++;

        pasesJugador++;
        asistencia = true;
        Singleton<GameManager>.Instance.GamePersistentData.TotalPases++;
        disparo.gameObject.GetComponent<Rigidbody>().isKinematic = false;
    }

    //PASES
    public void LlamarPase(float time)
    {
        // Cancels any pending failure timer before starting the pass delay.
        StopAllCoroutines();
        StartCoroutine(Pasar(time));
    }

    IEnumerator Pasar(float time)
    {
        // pase is set right away, so a failure reported during the delay does not end the play as
        // a miss.
        pase = true;
        yield return new WaitForSeconds(time);
        Pase();
    }

    public void Pase()
    {
        jugadorAnim.SetTrigger("ResetToIdle");
        mensaje.gameObject.SetActive(false);

        if (animateCloth)
        {
            DeactivateCloth();
        }
        panelPartido.SetActive(true);
        if (!Singleton<GameManager>.Instance.GamePersistentData.AddFree)
        {
            Singleton<GameManager>.Instance.gameObject.GetComponent<AdMobBanner>().ShowBanner();
        }
        uiShot.HidePanel();
        // A completed pass counts as a successful play and a pass, and it adds to the persistent
        // pass total.
        aciertos++;

        pasesJugador++;
        disparo.ColocarBalonEnCampo(3);
        jugadaActiva = false;
        StopAllCoroutines();

        portero.eventShootFinish(false);
        vueloPortero.finishShoot(false);
        ballTarget.shootFinish(false);

        StartCoroutine(SimulateMatch());
        chutado = false;

        Singleton<GameManager>.Instance.GamePersistentData.TotalPases++;

        disparo.gameObject.GetComponent<Rigidbody>().isKinematic = false;
        disparo.gameObject.GetComponent<Rigidbody>().isKinematic = false;

        portero.reset();
    }

    public void Gol()
    {
        passCelebrationButton.SetActive(false);
        mensaje.GetComponent<ShakeUI>().Stop();
        jugadorAnim.SetBool("correrEntreno", false);
        jugadorMover.StopCoroutinesDeEsteScript();
        jugadorMover.celebracion.gameObject.SetActive(false);
        // The celebration camera is turned off, and the main camera is found by name and turned
        // back on.
        GameObject.Find("Camera").GetComponentInChildren<Camera>().enabled = true;
        jugadorAnim.SetTrigger("ResetToIdle");
        jugadaActiva = false;
        uiShot.HidePanel();
        if (animateCloth)
        {
            DeactivateCloth();
        }
        panelPartido.SetActive(true);
        if (!Singleton<GameManager>.Instance.GamePersistentData.AddFree)
        {
            Singleton<GameManager>.Instance.gameObject.GetComponent<AdMobBanner>().ShowBanner();
        }
        // The player's goal is logged for the player's side at the current minute.
        if (jugadorLocal)
        {
            matchActions.AddAction(1, ActionsHandler.ActionTypes.GOAL, tiempo);
        }
        else
        {
            matchActions.AddAction(2, ActionsHandler.ActionTypes.GOAL, tiempo);
        }
        // A scored goal counts as a successful play and as a goal for the player, and it adds to
        // the persistent goal total.
        aciertos++;

        golesJugador++;
        resultado.text = team1Gol.ToString() + "     " + team2Gol.ToString();
        disparo.ColocarBalonEnCampo(3);
        StopAllCoroutines();

        // The keeper, its flight and the ball target are told the shot scored, and then the match
        // loop resumes.
        portero.eventShootFinish(true);
        vueloPortero.finishShoot(true);
        ballTarget.shootFinish(true);
        StartCoroutine(SimulateMatch());
        chutado = false;
        Singleton<GameManager>.Instance.GamePersistentData.TotalGoals++;
        disparo.gameObject.GetComponent<Rigidbody>().isKinematic = false;
        portero.reset();
    }

    public void Asistencia()
    {
        passCelebrationButton.SetActive(false);
        jugadorAnim.SetBool("correrEntreno", false);
        jugadorMover.StopCoroutinesDeEsteScript();
        jugadorMover.celebracion.gameObject.SetActive(false);
        GameObject.Find("Camera").GetComponentInChildren<Camera>().enabled = true;
        jugadorAnim.SetTrigger("ResetToIdle");
        jugadaActiva = false;
        uiShot.HidePanel();
        panelPartido.SetActive(true);
        if (!Singleton<GameManager>.Instance.GamePersistentData.AddFree)
        {
            Singleton<GameManager>.Instance.gameObject.GetComponent<AdMobBanner>().ShowBanner();
        }
        if (animateCloth)
        {
            DeactivateCloth();
        }
        if (jugadorLocal)
        {
            matchActions.AddAction(1, ActionsHandler.ActionTypes.GOAL, tiempo);
        }
        else
        {
            matchActions.AddAction(2, ActionsHandler.ActionTypes.GOAL, tiempo);
        }
        // An assist adds only to the assist counts. Its successful play was already counted in
        // PaseAsis.
        asistenciasJugador++;
        resultado.text = team1Gol.ToString() + "     " + team2Gol.ToString();
        disparo.ColocarBalonEnCampo(3);
        StopAllCoroutines();

        portero.eventShootFinish(true);
        vueloPortero.finishShoot(true);
        ballTarget.shootFinish(true);
        StartCoroutine(SimulateMatch());
        chutado = false;
        Singleton<GameManager>.Instance.GamePersistentData.TotalAsistencias++;
        disparo.gameObject.GetComponent<Rigidbody>().isKinematic = false;
        portero.reset();
    }

    public void EmpezarPartido()
    {
        if (!debug)
        {
            // Each started match adds to the persistent match total.
            Singleton<GameManager>.Instance.GamePersistentData.TotalPartidos++;

            // Keeper difficulty follows the division: division 1 gives level 2, division 2 level
            // 1, and division 3 level 0.
            if (Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team - 1].Division == 1)
            {
                levelPortero.setLevel(2);
            }
            if (Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team - 1].Division == 2)
            {
                levelPortero.setLevel(1);
            }
            if (Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team - 1].Division == 3)
            {
                levelPortero.setLevel(0);
            }


            // Shot values come from the player's stats. Potencia 60 gives force 86, Precision 81
            // gives a precision range of 2, and Resistencia 90 gives 9 plays.
            disparo.fuerza = (Singleton<GameManager>.Instance.GamePersistentData.Potencia / 3) + 66;
            disparo.rangoPrecision = (101 - Singleton<GameManager>.Instance.GamePersistentData.Precision) / 10;
            resistencia = (Singleton<GameManager>.Instance.GamePersistentData.Resistencia / 10);
            resistenciaMax = resistencia;
        }
        else
        {
            // Debug mode uses the easiest keeper, no precision spread, force 76 and 9 plays.
            levelPortero.setLevel(0);
            disparo.rangoPrecision = 0;
            disparo.fuerza = 76;
            resistencia = 9;
            resistenciaMax = resistencia;
        }

        panelFlechasStart.SetActive(false);
        // The match clock starts here, and jugando is set so goals are credited from now on.
        StartCoroutine(SimulateMatch());
        con.sfx.PlaySFX(SFXManager.SoundType.BEGIN_MATCH);

        button.SetActive(false);
        jugando = true;
    }

    public void Velocidad()
    {
        // Cycles X1 to X2 to X3 and back to X1, and saves the choice. The exact float comparisons
        // work because matchSpeed only holds these same literals. Any other value matches no
        // branch and the speed does not change.
        if (matchSpeed == 0.3f)
        {
            speedShow.text = "X2";
            matchSpeed = 0.2f;
            con.sim.animationSpeed = 2;
            Singleton<GameManager>.Instance.MatchSpeed = 2;
        }
        else if (matchSpeed == 0.2f)
        {
            speedShow.text = "X3";
            matchSpeed = 0.1f;
            con.sim.animationSpeed = 3;
            Singleton<GameManager>.Instance.MatchSpeed = 3;
        }
        else if (matchSpeed == 0.1f)
        {
            speedShow.text = "X1";
            matchSpeed = 0.3f;
            con.sim.animationSpeed = 1;
            Singleton<GameManager>.Instance.MatchSpeed = 1;
        }
    }

    public void ResetPartido()
    {
        if (!Singleton<GameManager>.Instance.GamePersistentData.AddFree)
        {
            
            // Shows the interstitial on every third call: the counter goes 0 to 1, then 1 to 2,
            // and at 2 the ad is shown and the counter drops back to 0.
            if (Singleton<GameManager>.Instance.cuentaPubli >= 2)
            {
                UM_AdManager.ShowInterstitialAd();
                Singleton<GameManager>.Instance.cuentaPubli = 0;
            }
            else
            {
                Singleton<GameManager>.Instance.cuentaPubli++;
            }
        }

        // The wage is credited to the coins, and the after-match flag is set before the main menu
        // loads.
        Singleton<GameManager>.Instance.GamePersistentData.Coins += sueldoACobrar;
        Singleton<GameManager>.Instance.sueldoACobrar = sueldoACobrar;
        Singleton<GameManager>.Instance.aftermatch = true;
        Singleton<GameManager>.Instance.CargarMainMenu();

       
    }

    void AnimationMensaje()
    {
        StartCoroutine(AnimacionMensaje());
    }

    IEnumerator AnimacionMensaje()
    {

        // The loop runs only while the scale curve is above 1, so a curve that starts at or below
        // 1 leaves the banner untouched. The second curve drives the banner's alpha.
        float currentTime = 0;
        float curveAmount = animacionTexto.Evaluate(currentTime);
        float curveRot = animacionTextoRot.Evaluate(currentTime);
        while (curveAmount > 1f)
        {
            currentTime += Time.deltaTime * animationSpeed;
            curveAmount = animacionTexto.Evaluate(currentTime);
            curveRot = animacionTextoRot.Evaluate(currentTime);
            mensaje.gameObject.GetComponent<RectTransform>().localScale = new Vector3(curveAmount, curveAmount, curveAmount);
            Color texto = mensaje.color;
            texto.a = curveRot;
            mensaje.color = texto;
            yield return null;
        }

       

    }

    public Pelota GetDisparo()
    {
        return disparo;
    }

    /// <summary>
    /// Lets other components stop every coroutine on this object, including the match loop.
    /// </summary>
    public void StopCR()
    {
        StopAllCoroutines();
    }

    public void ActivateCloth()
    {
        // A high solver frequency lets the net react to a shot. DeactivateCloth drops it back to
        // 1.
        net.clothSolverFrequency = 120;
    }

    public void DeactivateCloth()
    {
        net.clothSolverFrequency = 1;
    }

    IEnumerator animacionFlechasStart()
    {
        // The second arrow starts diferenciaFlechas seconds after the first, so the two pulse out
        // of step.
        StartCoroutine(animacionFlecha1());
        yield return new WaitForSeconds(diferenciaFlechas);
        StartCoroutine(animacionFlecha2());

    }

    IEnumerator animacionFlecha1()
    {
        // One cycle lasts 1/speedMov seconds and sets the arrow's height, alpha and scale from
        // three curves. At the end it starts itself again, so it runs until a StopAllCoroutines
        // call.
        float currentTime = 0;
        float curveAmountMov = animMov.Evaluate(currentTime);
        float curveAmountColor = animColor.Evaluate(currentTime);
        float curveAmountScale = animScale.Evaluate(currentTime);

        Color color = flecha1.color;
        color.a = curveAmountColor;

        while (currentTime < 1)
        {
            currentTime += Time.deltaTime * speedMov;
            curveAmountMov = animMov.Evaluate(currentTime);
            curveAmountColor = animColor.Evaluate(currentTime);
            curveAmountScale = animScale.Evaluate(currentTime);

            flecha1.rectTransform.localPosition = new Vector2(0, curveAmountMov);
            color.a = curveAmountColor;
            flecha1.color = color;
            flecha1.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);
            yield return null;
        }
        StartCoroutine(animacionFlecha1());
    }
    IEnumerator animacionFlecha2()
    {
        // Same endless cycle as the first arrow, applied to the second one.
        float currentTime = 0;
        float curveAmountMov = animMov.Evaluate(currentTime);
        float curveAmountColor = animColor.Evaluate(currentTime);
        float curveAmountScale = animScale.Evaluate(currentTime);

        Color color = flecha2.color;
        color.a = curveAmountColor;

        while (currentTime < 1)
        {
            currentTime += Time.deltaTime * speedMov;
            curveAmountMov = animMov.Evaluate(currentTime);
            curveAmountColor = animColor.Evaluate(currentTime);
            curveAmountScale = animScale.Evaluate(currentTime);

            flecha2.rectTransform.localPosition = new Vector2(0, curveAmountMov);
            color.a = curveAmountColor;
            flecha2.color = color;
            flecha2.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);
            yield return null;
        }
        StartCoroutine(animacionFlecha2());
    }
}
