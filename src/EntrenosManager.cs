/*
 * Runs a training scene in one of three modes chosen by GameManager flags: power (shots at a
 * keeper), precision (passes to teammates) or endurance (a tap-driven sprint against a clock).
 * Awake dresses the player model from saved data and sets the ball's force and spread. Start then
 * configures the UI and field for the mode. Empezar begins play once the start panel is dismissed.
 * Chutado, Gol, Pase and Respawn are called as shots resolve and count five attempts before the
 * end panel shows. TapRun and FixedUpdate together drive the sprint's speed and timer.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EntrenosManager : MonoBehaviour {

	public GameObject campo1;
	public GameObject campo2;
	public GameObject campo3;
	public GameObject panelStart;
	public GameObject botonTapTap;
	public GameObject player;
	public float speed;
	/// <summary>
	/// goles counts power-mode goals, pases precision-mode passes and cuenta attempts out of 5.
	/// </summary>
	public int goles;
	public int pases;
	public int cuenta;
	/// <summary>
	/// Seconds elapsed in endurance mode; grows only while start is true.
	/// </summary>
	public float tiempo;
	public Text reloj;
	public Text marca;
	public Text cuentaAtras;
	/// <summary>
	/// True from the end of the countdown until the player crosses the finish trigger.
	/// </summary>
	public bool start;
	public GameObject cam;
	/// <summary>
	/// Set by EntrenoDetection after a goal so one shot scores only once.
	/// </summary>
	public bool goal;
	public Transform posCuerpo;
	public Transform posHuesoPelo;
	GameObject pelo;
	GameObject cuerpo;
	public Text title;
	public Text descripcion;
	public GameObject iconojugador;
	public GameObject iconojugadorCarrera;
	public GameObject[] iconocompaneros;
	public GameObject meta;
	public GameObject cuentaAciertos;
	public GameObject cuentaIntentos;
	public Sprite spritePases;
	public Sprite spriteCrono;
	bool activeShadows;
	public PelotaEntreno pelota;
	public PanelFinEntrenamiento fin;
	public GoalKeeper portero;
	public ColocarAtacantesEntreno companeros;

	public GameObject cuerpoPrefab;

	public void BotonFin()
	{
		// Shows the interstitial before loading the main menu.
		Publicidad ();
		GameManager.Instance.CargarMainMenu();
	}

	// Use this for initialization
	void Awake () {
		// Ads are set up here, preloaded in Start and shown in Publicidad, so this order must
		// hold.
		if (!GameManager.Instance.GamePersistentData.AddFree) {
			UM_AdManager.Init ();
		}
		goal = false;
		AudioManager.Instance.StopMusic();
		cuentaAtras.gameObject.SetActive(false);
		botonTapTap.SetActive (false);
		// Potencia 50 gives a ball force of 80.
		pelota.fuerza = GameManager.Instance.GamePersistentData.Potencia + 30;
		// Precision 75 gives (101 - 75) / 10, so higher precision narrows the range.
		pelota.rangoPrecision = (101 - GameManager.Instance.GamePersistentData.Precision) / 10;
		// The body is parented to posCuerpo, so it follows that anchor.
		cuerpo = Instantiate(cuerpoPrefab,posCuerpo.position,posCuerpo.rotation,posCuerpo) as GameObject;
		cuerpo.transform.FindChild("polySurface1308").GetComponent<Renderer>().materials[2].mainTexture = Resources.Load<Texture>("Pieles/"+GameManager.Instance.GamePersistentData.Textura);
		cuerpo.transform.FindChild("polySurface1308").GetComponent<Renderer>().materials[0].mainTexture = Resources.Load<Texture>("Botas/"+GameManager.Instance.GamePersistentData.Botas);
		// With a left digit of 9 or less each digit gets its own offset; otherwise both slots take
		// single-digit offsets from DorsalDerecha.
		cuerpo.transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("2NumDorsal").GetComponentInChildren<Renderer>().materials[0].mainTextureOffset = GameManager.Instance.GamePersistentData.DorsalIzquierda <= 9 ? GameManager.Instance.DorsalDerecho(GameManager.Instance.GamePersistentData.DorsalDerecha) : GameManager.Instance.DorsalSoloDer(GameManager.Instance.GamePersistentData.DorsalDerecha);
		cuerpo.transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("2NumDorsal").GetComponentInChildren<Renderer>().materials[1].mainTextureOffset = GameManager.Instance.GamePersistentData.DorsalIzquierda <= 9 ? GameManager.Instance.DorsalIzquierdo(GameManager.Instance.GamePersistentData.DorsalIzquierda) : GameManager.Instance.DorsalSoloIzq(GameManager.Instance.GamePersistentData.DorsalDerecha);
		// Movement is disabled so this scene positions the body itself.
		cuerpo.transform.GetComponent<JugadorMover>().enabled = false;
		pelo = Instantiate(GameManager.Instance.LoadPelo(GameManager.Instance.GamePersistentData.PeloIndex),posCuerpo.position,posCuerpo.rotation,posCuerpo) as GameObject;
		posHuesoPelo = cuerpo.transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("mixamorig:Neck").FindChild("mixamorig:Head").FindChild("mixamorig:HeadTop_End").transform;
		// Parenting the hair to the head-top bone makes it follow the animated head.
		pelo.transform.parent = posHuesoPelo;

		// These two hair prefabs keep the tinted colour in particular material slots, so only
		// those slots are recoloured.
		if(pelo.name == "Pelo7(Clone)")
		{
			pelo.GetComponentInChildren<Renderer> ().materials [1].color = GameManager.Instance.GamePersistentData.Color;
		}	
		else if(pelo.name == "Pelo10(Clone)")
		{
			pelo.GetComponentInChildren<Renderer> ().materials [0].color = GameManager.Instance.GamePersistentData.Color;
			pelo.GetComponentInChildren<Renderer> ().materials [1].color = GameManager.Instance.GamePersistentData.Color;
		}
		else
		{
			pelo.GetComponentInChildren<Renderer> ().material.color = GameManager.Instance.GamePersistentData.Color;
		}

		for (int i = 0; i < GameManager.Instance.equipaciones.Length; i++) {
			// Team is 1-based, hence Team - 1; the kit whose name matches the team's home kit goes
			// into material slot 1 of the player and each teammate.
			if(GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].EquipLocal){
				cuerpo.transform.FindChild("polySurface1308").GetComponent<Renderer>().materials[1].mainTexture = GameManager.Instance.equipaciones[i].equipacion;
				for(int k = 0; k < companeros.companeros.Length;k++)
				{
					companeros.companeros[k].transform.FindChild("CuerpoDelantero").FindChild("polySurface1308").GetComponent<Renderer>().materials[1].mainTexture = GameManager.Instance.equipaciones[i].equipacion;
				}
			}
		}
		activeShadows = GameManager.Instance.Vfx;
		// With visual effects off, the player's two shadow objects are destroyed.
		if (activeShadows == false) {
			Destroy(player.transform.FindChild("Shadow").gameObject);
			Destroy(player.transform.FindChild("Shadow (1)").gameObject);
		}
	}

	public void Chutado(){
		cuenta ++;
		// After the third shot, for example, the clock shows "3/5".
		reloj.text = cuenta.ToString() + "/5";
	}

	public void Gol(){
		goles ++;
		// Goals are only shown in power mode.
		if (GameManager.Instance.entrPotencia) {
			marca.text = goles.ToString ();
		}
	}

	public void Pase(){
		pases ++;
		marca.text = pases.ToString ();
	}

	/// <summary>
	/// Waits, then either resets ball, keeper and teammates for the next attempt or, after five,
	/// shows the end panel.
	/// </summary>
	public IEnumerator Respawn(float time) {
		yield return new WaitForSeconds(time);
		if(cuenta < 5){
			// The ball is placed at distance 4 in power mode and 3 otherwise, matching Empezar and
			// Start.
			int distancia = 3;
			if(GameManager.Instance.entrPotencia)
			{
				distancia = 4;
			}
			pelota.jugadorAnim.ResetTrigger("ChutarEntreno");
			pelota.jugadorAnim.Play("Idle");
			pelota.ColocarBalonEnCampo(distancia);
			portero.reset();
			companeros.ColocarCompaneros();
			// Gestures are re-enabled last, once the field is set up for the next shot.
			pelota.EnableGesture();
		}
		else {
			fin.Show ();
		}
	}

	public void Empezar()
	{
		panelStart.SetActive (false);

		if(GameManager.Instance.entrPotencia){
			pelota.ColocarBalonEnCampo(4);
		} else if(GameManager.Instance.entrPrecision){
			pelota.ColocarBalonEnCampo(3);
			companeros.ColocarCompaneros();
		}

		if (GameManager.Instance.entrPotencia) {
			// Higher divisions get a tougher keeper: division 1 gives level 2, division 2 level 1
			// and division 3 level 0.
			GoalKeeperLevel level = GameObject.Find ("Porteraso").GetComponent<GoalKeeperLevel> ();
			if (GameManager.Instance.ligaJugador [GameManager.Instance.GamePersistentData.Team - 1].Division == 1) {
				level.setLevel (2);
			}
			if (GameManager.Instance.ligaJugador [GameManager.Instance.GamePersistentData.Team - 1].Division == 2) {
				level.setLevel (1);
			}
			if (GameManager.Instance.ligaJugador [GameManager.Instance.GamePersistentData.Team - 1].Division == 3) {
				level.setLevel (0);
			}
		}

		// Endurance mode waits for the countdown; the shooting modes accept gestures at once.
		if(GameManager.Instance.entrResistencia == true) {
			StartCoroutine(CuentaAtras());
		}
		else{
			pelota.EnableGesture();
		}

	}

	/// <summary>
	/// Counts 3, 2, 1 a second apart, then enables tapping and the timer, shows the localized go
	/// word for half a second and hides the label.
	/// </summary>
	IEnumerator CuentaAtras () {
		cuentaAtras.gameObject.SetActive (true);
		cuentaAtras.text = "3";
		yield return new WaitForSeconds(1.0f);
		cuentaAtras.text = "2";
		yield return new WaitForSeconds(1.0f);
		cuentaAtras.text= "1";
		yield return new WaitForSeconds(1.0f);
		botonTapTap.SetActive (true);
		start = true;
		cuentaAtras.text = Localization.GetString(GameManager.Instance.GameLanguage, "Entrenos.Ya").ToUpper();
		yield return new WaitForSeconds(0.5f);
		cuentaAtras.gameObject.SetActive (false);
	}

	// Use this for initialization
	void Start () {
		if (!GameManager.Instance.GamePersistentData.AddFree) {
			UM_AdManager.LoadInterstitialAd ();
		}
		// Effect sound follows the global mute setting.
		con.sfx.playSfx = !AudioManager.Instance.EffectSoundMuted;
		if(GameManager.Instance.entrPotencia)
		{
			title.text = Localization.GetString(GameManager.Instance.GameLanguage, "Entrenos.Titulo1").ToUpper();
			descripcion.text = Localization.GetString(GameManager.Instance.GameLanguage, "Entrenos.Descripcion1").ToUpper();
			iconojugadorCarrera.SetActive(false);
			for(int i = 0; i < iconocompaneros.Length; i++)
			{
				iconocompaneros[i].SetActive(false);
			}
			meta.SetActive(false);
			goles = 0;
			cuenta = 0;
			reloj.text = cuenta.ToString() + "/5";
			marca.text = goles.ToString ();
			pelota.ColocarBalonEnCampo(4);
		}
		if(GameManager.Instance.entrPrecision)
		{
			// Precision mode has no keeper and moves the player icon to make room for the teammate
			// icons.
			portero.gameObject.SetActive(false);
			title.text = Localization.GetString(GameManager.Instance.GameLanguage, "Entrenos.Titulo2").ToUpper();
			descripcion.text = Localization.GetString(GameManager.Instance.GameLanguage, "Entrenos.Descripcion2").ToUpper();
			iconojugadorCarrera.SetActive(false);
			iconojugador.GetComponent<RectTransform>().localPosition = new Vector3(50,63,0);
			meta.SetActive(false);
			pases = 0;
			cuenta = 0;
			reloj.text = cuenta.ToString() + "/5";
			marca.text = pases.ToString ();
			cuentaAciertos.transform.FindChild("Image").GetComponent<Image>().sprite = spritePases;
			cuentaAciertos.transform.FindChild("Image").GetComponent<RectTransform>().sizeDelta = new Vector2(115f,100f);
			pelota.ColocarBalonEnCampo(3);
			companeros.ColocarCompaneros();
		}
		if(GameManager.Instance.entrResistencia)
		{
			portero.gameObject.SetActive(false);
			pelota.gameObject.SetActive(false);
			cam.GetComponent<SpectacularCamEntreno>().enabled = false;
			GameObject.Find("ShootGestureListener").GetComponent<ShootGestureListenerEntreno>().enabled = false;
			cam.gameObject.transform.SetParent(player.transform);
			title.text = Localization.GetString(GameManager.Instance.GameLanguage, "Entrenos.Titulo3").ToUpper();
			descripcion.text = Localization.GetString(GameManager.Instance.GameLanguage, "Entrenos.Descripcion3").ToUpper();
			iconojugador.SetActive(false);
			for(int i = 0; i < iconocompaneros.Length; i++)
			{
				iconocompaneros[i].SetActive(false);
			}
			start = false;
			tiempo = 0f;
			marca.text = " ";
			reloj.text = "00.00";
			cuentaAciertos.SetActive(false);
			cuentaIntentos.transform.FindChild("Image").GetComponent<Image>().sprite = spriteCrono;
			player.transform.FindChild("posicionCuerpo").GetComponentInChildren<Animator>().SetBool("correrEntreno",true);
			player.transform.FindChild("posicionCuerpo").GetComponentInChildren<Animator> ().speed = 0f;
		}
	}

	public void Publicidad()
	{
		if (!GameManager.Instance.GamePersistentData.AddFree) {
			UM_AdManager.ShowInterstitialAd ();
		}
	}

	public void TapRun()
	{
		// Each tap adds 1 to forward speed only while it is 5 or less, so speed stays at about 6
		// or below.
		if (player.GetComponent<Rigidbody>().velocity.z <= 5)
		{
			player.GetComponent<Rigidbody>().velocity = player.GetComponent<Rigidbody>().velocity + new Vector3(0,0,1);
		}
	}

	void FixedUpdate()
	{
		// Time.deltaTime here is the fixed step, so the clock advances by physics steps.
		if(GameManager.Instance.entrResistencia && start)
		{
			tiempo += Time.deltaTime;
			reloj.text = tiempo.ToString("##.00");
			if (player.GetComponent<Rigidbody>().velocity.z > 0)
			{
				// Speed drops by 0.05 each physics step, so the player slows unless tapping
				// continues; negative speed is clamped to zero.
				player.GetComponent<Rigidbody>().velocity = player.GetComponent<Rigidbody>().velocity - new Vector3(0,0,0.05f);
			}
			else if(player.GetComponent<Rigidbody>().velocity.z < 0)
			{
				player.GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
			}
			// Animation speed follows run speed: 6 units per second plays it at double speed.
			float velocidad = player.GetComponent<Rigidbody>().velocity.z / 3;
			player.transform.FindChild("posicionCuerpo").GetComponentInChildren<Animator>().speed = velocidad;
		}
	}
}
