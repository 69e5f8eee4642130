/*
 * Runs a shop screen that has four main buttons, botonEquipamiento, botonBebidas, botonLujo and
 * botonDinerReal, each opening its own section panel. The equipment and luxury sections each hold
 * three sub-panels that are switched without animation. The three Show methods activate the
 * object, start musicTienda and slide it in along the show curve; the top-bar and accessories
 * entries also hand off from the main menu and then open the coins or equipment section. Opening a
 * section fades out the other three main buttons, deactivates them, resets their colors, then
 * slides the section's content in. The shared flag seccionAbierta decides whether a main-button
 * press opens a section or plays the reverse chain of whichever panel is active, which slides the
 * content out and then fades the hidden buttons back in.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every main button must have children named "Text" and "Image", and that "Image" child must have
/// children named "Image" and "Image (1)", each with the component the code asks for. The fade and
/// reset code looks these up by name with FindChild on every run, so renaming or removing one makes
/// GetComponent run on a missing child and the animation fails part way.
/// </summary>
public class PanelTienda : MonoBehaviour {

	#region Public Vars
	/// <summary>
	/// The four section panels. AnimarAtrasTienda picks the back animation from whichever of them
	/// is active in the hierarchy, checking them in the order equipment, drinks, luxury, coins.
	/// </summary>
	public GameObject panelEquipamiento;
	/// <summary>
	/// panelBotas is the default equipment sub-panel: AnimacionPanelEquipacion turns it on when
	/// equipment opens, ShowDesdeMainMenu preselects it, and DesAnimacionPanelEquipacion turns it
	/// off on the way back.
	/// </summary>
	public GameObject panelBotas;
	public GameObject panelPelo;
	public GameObject panelAccesorios;
	public GameObject panelBebidas;
	public GameObject panelLujo;
	/// <summary>
	/// panelVehiculos is the default luxury sub-panel: AnimacionPanelLujo turns it on at the end of
	/// the opening, and DesAnimacionPanelLujo turns it off on the way back.
	/// </summary>
	public GameObject panelVehiculos;
	public GameObject panelCasas;
	public GameObject panelLujoExtremo;
	public GameObject panelDineroReal;
	/// <summary>
	/// The four main buttons. Opening any section hides the other three and moves only the pressed
	/// one (drinks, luxury and coins) or none (equipment). ResetPos and DeshacerMovimientoTienda
	/// put them back.
	/// </summary>
	public GameObject botonEquipamiento;
	public GameObject botonBebidas;
	public GameObject botonLujo;
	public GameObject botonDinerReal;
	/// <summary>
	/// Holders of the secondary buttons for equipment and luxury. The opening and back coroutines
	/// write only their local y, taken from desplazaarBotonesSecundarios, and force x and z to 0.
	/// </summary>
	public GameObject panelBotonesEquipo;
	public GameObject panelBotonesLujo;
	/// <summary>
	/// Content holders inside the equipment and luxury sections. They slide along desplazarTienda;
	/// for drinks and coins the section panel itself slides instead.
	/// </summary>
	public GameObject panelConObjectosEquipamiento;
	public GameObject panelConObjectosLujo;
	/// <summary>
	/// Each curve maps a time from 0 to 1 to the local y of the pressed main button. The value at
	/// time 0 is the button's resting y: DeshacerMovimientoTienda snaps the buttons to it, and the
	/// back animations end near it.
	/// </summary>
	public AnimationCurve desplazarBotonBebidas;
	public AnimationCurve desplazarBotonLujo;
	public AnimationCurve desplazarBotonDineroReal;
	/// <summary>
	/// Maps time 0 to 1 to the alpha written into every fading image and text. The opening runs it
	/// forward and the back animations run it in reverse from 1 to 0.
	/// </summary>
	public AnimationCurve desvanecimiento;
	/// <summary>
	/// Local y of the secondary-button holders over time 0 to 1. It is shared by the equipment and
	/// luxury sections.
	/// </summary>
	public AnimationCurve desplazaarBotonesSecundarios;
	/// <summary>
	/// Local y of the sliding content over time 0 to 1, shared by all four sections. At 0 it should
	/// be the hidden position, because the back animations finish there.
	/// </summary>
	public AnimationCurve desplazarTienda;
	public float speedDesplazamientoboton;
	/// <summary>
	/// Scales the fade and the pressed-button slide during opening, and every back animation,
	/// because AnimarAtrasTienda passes it as speedAnim. A run lasts about 1/speed seconds: at 2.0
	/// and 60 frames per second each frame adds about 0.033, so it ends after about 30 frames.
	/// </summary>
	public float speedDesvanecimiento;
	/// <summary>
	/// Scales only the opening slide of the secondary-button holders, so they can finish before or
	/// after the content started with them.
	/// </summary>
	public float speedMovimientoBoton;
	/// <summary>
	/// Scales only the opening slide of the content panels. The back slides use
	/// speedDesvanecimiento instead.
	/// </summary>
	public float speedMovimientoTienda;
	#endregion

	#region private Vars
	/// <summary>
	/// True from the moment a section's opening starts until AnimarAtrasTienda,
	/// DeshacerMovimientoTienda or ShowDesdeMainMenu clears it. It is the only state the four
	/// main-button handlers share.
	/// </summary>
	private bool seccionAbierta;
	/// <summary>
	/// Each Show method and the opening branch of BotonEquipamiento call SaberQueEstaComprado on
	/// this before the equipment content becomes visible.
	/// </summary>
	public Equipamiento equipo;
	/// <summary>
	/// Refreshed only from the opening branch of BotonLujo.
	/// </summary>
	public Lujo lujo;
	#endregion

	#region Animacion
	/// <summary>
	/// Gives the shop's local x over time. AnimacionPanel keeps running only while the value is
	/// below zero, so the curve must start negative and reach zero or more for the slide to happen
	/// and stop.
	/// </summary>
	public AnimationCurve show;
	public float showSpeed;
	#endregion


	#region AudioOptions

	/// <summary>
	/// Started by all three Show methods before the shop activates.
	/// </summary>
	public AudioClip musicTienda;
	#endregion

	#region ShowPanel
	//metodo para mostrar desde main menu
	public void ShowDesdeMainMenu(){
		Singleton<AudioManager>.Instance.PlayMusic(musicTienda, 1.5f);
		// StartCoroutine does not start coroutines on an inactive GameObject, so the object is
		// activated before AnimationShow is called at the end.
		gameObject.SetActive(true);
		// Forcing the flag to false makes the next main-button press open a section. The main
		// buttons' active state, alpha and position are not touched here, so they show as the last
		// animation, ResetPos or DeshacerMovimientoTienda left them.
		seccionAbierta = false;
		panelBebidas.SetActive (false);
		panelLujo.SetActive (false);
		panelDineroReal.SetActive (false);
		panelEquipamiento.SetActive (false);
		// panelBotas is set active while its parent section stays off. The boots sub-panel is
		// therefore already selected when equipment next opens, and the other two sub-panels are
		// turned off to match.
		panelBotas.SetActive (true);
		panelPelo.SetActive (false);
		panelAccesorios.SetActive (false);
		//Llamada al script de equipacion para desponer que esta y que no esta comprado       
		equipo.SaberQueEstaComprado ();
		// The slide-in runs as a coroutine, so this method returns at once, with the shop still
		// off-screen by the curve's starting x.
		AnimationShow ();
	}
	//metodo para mostrar desde top Bar
	public void ShowDedeTopBar(){
		//Activamos el panel Principal si no esta activado
		if (gameObject.activeInHierarchy != true) {
			//Almacenamos el script del menu principal en una variable
			MainMenuManager other = GameObject.Find ("PanelPrincipal").GetComponent<MainMenuManager>();
			// Everything in this branch runs only when the shop is not active in the hierarchy, so
			// a call while it is showing does nothing. PanelPrincipal is found with
			// GameObject.Find, which returns only active objects, so the main menu must still be
			// active when this runs.
			Singleton<AudioManager>.Instance.PlayMusic(musicTienda, 2f);
			//Ejecutamos la animacion de salida del Panel SearchMarket
			GameObject.Find ("PanelPrincipal").GetComponent<MainMenuManager>().AtrasCuandoPlay();
			// The main menu's AtrasCuandoPlay is called before the shop is activated, and the shop
			// must be active before any of its coroutines start below.
			gameObject.SetActive (true);
			panelBebidas.SetActive (false);
			panelLujo.SetActive (false);
			panelEquipamiento.SetActive (false);
			// Unlike ShowDesdeMainMenu, seccionAbierta and the equipment sub-panels are left as
			// they are here.
			panelDineroReal.SetActive (false);
			//Llamada al script de equipacion para desponer que esta y que no esta comprado       
			equipo.SaberQueEstaComprado ();
			//Ocultamos los botones del principal MenuS
			other.OcultarBotones(1f);
			other.panelBloqueBotones.SetActive (true);
			// AnimationShow and BotonDineroReal both start coroutines here, so the shop slides in
			// while the coins section opens. BotonDineroReal opens coins only when seccionAbierta is
			// false; otherwise it runs the back animation.
			AnimationShow ();
			//Lanzamos la aniamcion de ir al Panel de Coins
			BotonDineroReal();
		}
	}
	//Metodo para mostrar desde panel Accesorios 
	public void ShowDesdeAccesorios(){
		// Same guard and PanelPrincipal lookup as ShowDedeTopBar, but this entry ends by opening
		// the equipment section instead of coins, and it also closes the player's equipment panel
		// first.
		if(gameObject.activeInHierarchy != true){
			MainMenuManager other = GameObject.Find ("PanelPrincipal").GetComponent<MainMenuManager>();
			Singleton<AudioManager>.Instance.PlayMusic(musicTienda, 2f);
			//Ejecutamos la animacion de salida del Panel SearchMarket
			GameObject.Find ("PanelPrincipal").GetComponent<MainMenuManager>().AtrasCuandoPlay();
			gameObject.SetActive (true);
			panelBebidas.SetActive (false);
			panelLujo.SetActive (false);
			panelEquipamiento.SetActive (false);
			panelDineroReal.SetActive (false);
			//Llamada al script de equipacion para desponer que esta y que no esta comprado       
			equipo.SaberQueEstaComprado ();
			//Ocultamos los botones del principal MenuS
			other.OcultarBotones(1f);
			// The call goes through the main menu's menuJugador field, so this path depends on
			// that chain being set on PanelPrincipal.
			other.menuJugador.panelEquip.CloseParaTienda();
			other.panelBloqueBotones.SetActive (true);
			AnimationShow ();
				//Lanzamos la aniamcion de ir al Panel de Equipamiento
			botonEquipamiento.GetComponent<Image>().color = Color.white;
			// This opens equipment only if seccionAbierta is false. This method does not clear the
			// flag, so if it was left true the call plays the back animation instead.
			// SaberQueEstaComprado then runs a second time from BotonEquipamiento.
			BotonEquipamiento();
		}
	}
	#endregion

	#region Botones
	//Boton para ir al panel de Equipamiento
	public void BotonEquipamiento(){
		//efecto de sonido boton
		if (Singleton<AudioManager>.Instance.effectBoton != null)
		{
			// Each Boton method plays the click only when effectBoton is assigned, so the buttons
			// still work with no sound set.
			Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);
		}
		// seccionAbierta false means the four main buttons are showing, so this press opens a section.
		// seccionAbierta true means a section is open, and any main-button press then plays the back
		// animation of whichever panel is active, no matter which button was pressed.
		if (seccionAbierta == false) {
			// StartCoroutine runs the coroutine up to its first yield and then returns. The
			// deactivations below happen in the same frame, and panelEquipamiento itself turns on
			// only after the fade completes.
			StartCoroutine (AnimacionPanelEquipacion ());
			panelPelo.SetActive (false);
			panelAccesorios.SetActive (false);
			panelBebidas.SetActive (false);
			panelLujo.SetActive (false);
			panelDineroReal.SetActive (false);
			// The flag flips right away, before the opening finishes. A press during the fade
			// therefore takes the back branch, which finds no section panel active yet and only
			// clears the flag.
			seccionAbierta = true;
			//Llamada al script de equipacion para desponer que esta y que no esta comprado       
			equipo.SaberQueEstaComprado ();
		} else {
			// Any main button lands here while a section is open, so pressing the open section's
			// button again closes it.
			AnimarAtrasTienda ();
		}
	}
	//Boton para ir a Panel de las Botas
	public void BotonBotas(){
		//efecto de sonido boton
		if (Singleton<AudioManager>.Instance.effectBoton != null)
		{
			Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);
		}
		// Switching sub-panels inside equipment has no animation and leaves seccionAbierta unchanged.
		// Exactly one of the three sub-panels stays active.
		panelBotas.SetActive (true);
		panelPelo.SetActive (false);
		panelAccesorios.SetActive (false);
	}
	//Boton para ir a Panel de los Peinados
	public void BotonPelo(){
		//efecto de sonido boton
		if (Singleton<AudioManager>.Instance.effectBoton != null)
		{
			Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);
		}
		// Same pattern as BotonBotas with the hair sub-panel selected.
		panelBotas.SetActive (false);
		panelPelo.SetActive (true);
		panelAccesorios.SetActive (false);
	}
	//Boton para ir a Panel de los Accesorios
	public void BotonAccesorios(){
		//efecto de sonido boton
		if (Singleton<AudioManager>.Instance.effectBoton != null)
		{
			Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);
		}
		// Same pattern as BotonBotas with the accessories sub-panel selected.
		panelBotas.SetActive (false);
		panelPelo.SetActive (false);
		panelAccesorios.SetActive (true);
	}
	//Boton para ir a Panel de Bebidas Energeticas
	public void BotonBebidas(){
		//efecto de sonido boton
		if (Singleton<AudioManager>.Instance.effectBoton != null)
		{
			Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);
		}
		if (seccionAbierta == false) {
			// Drinks has no secondary buttons and no sub-panels. Its opening fades the other three
			// buttons while botonBebidas slides along desplazarBotonBebidas.
			StartCoroutine (AnimacionPanelBebidas ());
			// The equipment sub-panels are not touched here, so they keep their last selection for
			// the next time equipment opens.
			panelEquipamiento.SetActive (false);
			panelLujo.SetActive (false);
			panelDineroReal.SetActive (false);
			seccionAbierta = true;
		} else {
			AnimarAtrasTienda ();
		}
	}
	//Boton para ir al panel de Lujo
	public void BotonLujo(){
		//efecto de sonido boton
		if (Singleton<AudioManager>.Instance.effectBoton != null)
		{
			Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);
		}
		if (seccionAbierta == false) {
			// Casas and LujoExtremo are turned off so that panelVehiculos, which
			// AnimacionPanelLujo turns on at the end, becomes the only luxury sub-panel showing.
			StartCoroutine (AnimacionPanelLujo ());
			panelEquipamiento.SetActive (false);
			panelBebidas.SetActive (false);
			panelCasas.SetActive (false);
			panelLujoExtremo.SetActive (false);
			panelDineroReal.SetActive (false);
			// As in the other openers, the flag is set before the animation ends.
			// SaberQueEstaComprado runs on lujo right after.
			seccionAbierta = true;
			//Llamada al script de lujo para desponer que esta y que no esta comprado       
			lujo.SaberQueEstaComprado ();
		} else {
			AnimarAtrasTienda ();
		}
	}
	//Boton para ir al panel de Lujo de Vehiculos
	public void BotonVehiculos(){
		//efecto de sonido boton
		if (Singleton<AudioManager>.Instance.effectBoton != null)
		{
			Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);
		}
		// Switching sub-panels inside luxury has no animation and leaves seccionAbierta unchanged. Exactly
		// one of the three sub-panels stays active.
		panelVehiculos.SetActive (true);
		panelCasas.SetActive (false);
		panelLujoExtremo.SetActive (false);
	}
	//Boton para ir al panel de Lujo de Casas
	public void BotonCasas(){
		//efecto de sonido boton
		if (Singleton<AudioManager>.Instance.effectBoton != null)
		{
			Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);
		}
		// Same pattern as BotonVehiculos with the houses sub-panel selected.
		panelVehiculos.SetActive (false);
		panelCasas.SetActive (true);
		panelLujoExtremo.SetActive (false);
	}
	//Boton para ir al panel de Lujo Extremo
	public void BotonLujoExtremo(){
		//efecto de sonido boton
		if (Singleton<AudioManager>.Instance.effectBoton != null)
		{
			Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);
		}
		// Same pattern as BotonVehiculos with the extreme-luxury sub-panel selected.
		panelVehiculos.SetActive (false);
		panelCasas.SetActive (false);
		panelLujoExtremo.SetActive (true);
	}
	//Boton para ir al panel de dinero real
	public void BotonDineroReal(){
		//efecto de sonido boton
		if (Singleton<AudioManager>.Instance.effectBoton != null)
		{
			Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);
		}
		if (seccionAbierta == false) {
			// This is also the path ShowDedeTopBar takes, running in the same frame as the shop's
			// own slide-in.
			StartCoroutine (AnimacionPanelDineroReal ());
			panelEquipamiento.SetActive (false);
			panelBebidas.SetActive (false);
			panelLujo.SetActive (false);
			seccionAbierta = true;
		} else {
			AnimarAtrasTienda ();
		}
	}
	#endregion

	#region Animacion

	//Funciona con la Animacion
	//ShowsAnimations
	void AnimationShow(){
		// The slide-in is a coroutine, so callers continue in the same frame while the shop moves
		// over later frames.
		StartCoroutine(AnimacionPanel());
	}

	IEnumerator AnimacionPanel(){
		// The curve is sampled at time 0 before the loop. If that value is already zero or more,
		// the loop never runs and the shop is not moved at all.
		float currentTime = 0.0f;
		float curveAmount = show.Evaluate (currentTime);
		while (curveAmount < 0.0f) {
			// Time advances by deltaTime × showSpeed per frame. For example, with showSpeed 2 at
			// 60 frames per second each frame adds about 0.033.
			currentTime += Time.deltaTime * showSpeed;
			curveAmount = show.Evaluate (currentTime);
			// Only x comes from the curve. The current y is kept and z is forced to 0. The loop
			// stops on the first frame the written x is zero or more, so that value is the shop's
			// final x.
			gameObject.GetComponent<RectTransform>().localPosition = new Vector3 (curveAmount, gameObject.transform.localPosition.y, 0.0f);
			yield return null;
		}

	}
	#region PanelEquipacion


	//Animacion desde el jugador al equipo
	IEnumerator AnimacionPanelEquipacion(){
		// Opening of equipment, first step: the other three main buttons fade out together, then
		// they are hidden, their colors reset, and the secondary buttons and content slide in.
		// botonEquipamiento itself neither fades nor moves.
		float currentTime = 0.0f;
		float curveAmount = desvanecimiento.Evaluate (currentTime);

		// Color is a struct, so blanco is a local copy. Its RGB comes from botonBebidas' Image and
		// is written, with changing alpha, to every image and text of all three buttons.
		Color blanco = botonBebidas.GetComponent<Image>().color;

		// The twelve child lookups are done once, before the loop, so each frame only writes
		// colors.
		Text textBebidas = botonBebidas.transform.FindChild ("Text").GetComponent<Text>();
		Image imageBebidas = botonBebidas.transform.FindChild ("Image").GetComponent<Image>();
		Image imagenBebidas = imageBebidas.transform.FindChild ("Image").GetComponent<Image> ();
		Image barraSeparatorBebidas = imageBebidas.transform.FindChild ("Image (1)").GetComponent<Image> ();

		Text textLujo = botonLujo.transform.FindChild ("Text").GetComponent<Text>();
		Image imageLujo = botonLujo.transform.FindChild ("Image").GetComponent<Image>();
		Image imagenLujo = imageLujo.transform.FindChild ("Image").GetComponent<Image> ();
		Image barraSeparatorLujo = imageLujo.transform.FindChild ("Image (1)").GetComponent<Image> ();

		Text textDineroReal = botonDinerReal.transform.FindChild ("Text").GetComponent<Text>() ;
		Image imageDineroReal = botonDinerReal.transform.FindChild ("Image").GetComponent<Image> ();
		Image imagenDineroReal = imageDineroReal.transform.FindChild ("Image").GetComponent<Image> ();
		Image barraSeparatorDineroReal = imageDineroReal.transform.FindChild ("Image (1)").GetComponent<Image> ();

		// The loop runs while time is under 1, so its last frame samples a little past 1. For
		// example, with speedDesvanecimiento 2 at 60 frames per second it takes about 30 frames,
		// with the last sample near 1.0.
		while (currentTime < 1.0f) {
			currentTime += Time.deltaTime * speedDesvanecimiento;
			curveAmount = desvanecimiento.Evaluate (currentTime);
			//Pasos para hacer que toda la imagen desaparesca hay que acceder a derecha y desbuges todo hijo del boton
			blanco.a = curveAmount;
			// Each frame the same alpha goes to the button image, its text, its inner image, that
			// image's child and the separator, so the whole button fades as one.
			botonBebidas.GetComponent<Image> ().color = blanco;
			textBebidas.color = blanco;
			imageBebidas.color = blanco;
			imagenBebidas.color = blanco;
			barraSeparatorBebidas.color = blanco;
			botonLujo.GetComponent<Image> ().color = blanco;
			textLujo.color = blanco;
			imageLujo.color = blanco;
			imagenLujo.color = blanco;
			barraSeparatorLujo.color = blanco;
			botonDinerReal.GetComponent<Image> ().color = blanco;
			textDineroReal.color = blanco;
			imageDineroReal.color = blanco;
			imagenDineroReal.color = blanco;
			barraSeparatorDineroReal.color = blanco;
			yield return null;
		}

		// The buttons are hidden only after the fade, so they stay clickable while fading.
		botonBebidas.SetActive (false);
		botonLujo.SetActive (false);
		botonDinerReal.SetActive (false);

		// The colors are reset to opaque white while the buttons are hidden. That way they show
		// fully when re-enabled, and the back fades read white from them.
		botonBebidas.GetComponent<Image> ().color = Color.white;
		textBebidas.color = Color.white;
		imageBebidas.color = Color.white;
		imagenBebidas.color = Color.white;
		barraSeparatorBebidas.color = Color.white;
		botonLujo.GetComponent<Image> ().color = Color.white;
		textLujo.color = Color.white;
		imageLujo.color = Color.white;
		imagenLujo.color = Color.white;
		barraSeparatorLujo.color = Color.white;
		botonDinerReal.GetComponent<Image> ().color = Color.white;
		textDineroReal.color = Color.white;
		imageDineroReal.color = Color.white;
		imagenDineroReal.color = Color.white;
		barraSeparatorDineroReal.color = Color.white;

		// Both slides start in this same frame and each runs its first step right away. Because
		// they use speedMovimientoBoton and speedMovimientoTienda, they can end on different
		// frames.
		StartCoroutine (DesplegueBotonesEquipacion());
		StartCoroutine (DespleguePanelEquipacion());

		// The section is turned on after both slides have already written their first position, so
		// it first appears partly slid in rather than at its old position.
		panelEquipamiento.SetActive (true);
		panelBotas.SetActive (true);
	}

	//Animacion de los botones secundarios
	IEnumerator DesplegueBotonesEquipacion(){
		// Opening slide of the equipment secondary buttons from time 0 to just past 1. There is no
		// end action; the holder stays at the last sampled y.
		float currentTime = 0.0f;
		float curveAmount = desplazaarBotonesSecundarios.Evaluate (currentTime);
		while (currentTime <1.0f) {
			currentTime += Time.deltaTime * speedMovimientoBoton;
			curveAmount = desplazaarBotonesSecundarios.Evaluate (currentTime);
			// Only y follows the curve; x and z are forced to 0 every frame.
			panelBotonesEquipo.transform.localPosition = new Vector3 (0.0f, curveAmount, 0.0f);
			yield return null;
		}
	}

	//Animacion del panel de Equipacion
	IEnumerator DespleguePanelEquipacion(){
		// Opening slide of the equipment content along desplazarTienda, timed by
		// speedMovimientoTienda.
		float currentTime = 0.0f;
		float curveAmount = desplazarTienda.Evaluate (currentTime);
		while (currentTime <1.0f) {
			currentTime += Time.deltaTime * speedMovimientoTienda;
			curveAmount = desplazarTienda.Evaluate (currentTime);
			panelConObjectosEquipamiento.transform.localPosition = new Vector3 (0.0f, curveAmount, 0.0f);
			yield return null;
		}
	}

	#endregion

	#region PanelBebidas

	IEnumerator AnimacionPanelBebidas(){
		// Drinks opening: the fade and the slide of botonBebidas share one time value scaled by
		// speedDesvanecimiento, so the button reaches its curve end on the same frame the others
		// vanish.
		float currentTime = 0.0f;
		float curveAmountDes = desvanecimiento.Evaluate (currentTime);
		float curveAmountMov = desplazarBotonBebidas.Evaluate (currentTime);

		// Here blanco takes its RGB from botonEquipamiento's Image, since botonBebidas is the one
		// kept visible.
		Color blanco = botonEquipamiento.GetComponent<Image>().color;

		Text textEquipo = botonEquipamiento.transform.FindChild ("Text").GetComponent<Text>();
		Image imageEquipo = botonEquipamiento.transform.FindChild ("Image").GetComponent<Image> ();
		Image imagenEquipo = imageEquipo.transform.FindChild ("Image").GetComponent<Image> ();
		Image barraSeparatorEquipo = imageEquipo.transform.FindChild ("Image (1)").GetComponent<Image> ();

		Text textLujo = botonLujo.transform.FindChild ("Text").GetComponent<Text>();
		Image imageLujo = botonLujo.transform.FindChild ("Image").GetComponent<Image>();
		Image imagenLujo = imageLujo.transform.FindChild ("Image").GetComponent<Image> ();
		Image barraSeparatorLujo = imageLujo.transform.FindChild ("Image (1)").GetComponent<Image> ();

		Text textDineroReal = botonDinerReal.transform.FindChild ("Text").GetComponent<Text>() ;
		Image imageDineroReal = botonDinerReal.transform.FindChild ("Image").GetComponent<Image> ();
		Image imagenDineroReal = imageDineroReal.transform.FindChild ("Image").GetComponent<Image> ();
		Image barraSeparatorDineroReal = imageDineroReal.transform.FindChild ("Image (1)").GetComponent<Image> ();

		while (currentTime < 1.0f) {
			currentTime += Time.deltaTime * speedDesvanecimiento;
			curveAmountDes = desvanecimiento.Evaluate (currentTime);
			curveAmountMov = desplazarBotonBebidas.Evaluate (currentTime);
			//Pasos para hacer que toda la imagen desaparesca hay que acceder a derecha y desbuges todo hijo del boton
			blanco.a = curveAmountDes;
			botonEquipamiento.GetComponent<Image> ().color = blanco;
			textEquipo.color = blanco;
			imageEquipo.color = blanco;
			imagenEquipo.color = blanco;
			barraSeparatorEquipo.color = blanco;
			botonLujo.GetComponent<Image> ().color = blanco;
			textLujo.color = blanco;
			imageLujo.color = blanco;
			imagenLujo.color = blanco;
			barraSeparatorLujo.color = blanco;
			botonDinerReal.GetComponent<Image> ().color = blanco;
			textDineroReal.color = blanco;
			imageDineroReal.color = blanco;
			imagenDineroReal.color = blanco;
			barraSeparatorDineroReal.color = blanco;
			// botonBebidas stays visible and clickable while it slides, which is how it is pressed
			// again to go back.
			botonBebidas.transform.localPosition = new Vector3 (0.0f, curveAmountMov, 0.0f);
			yield return null;
		}

		// Hidden after the fade ends, then reset to opaque white as in the equipment opening.
		botonEquipamiento.SetActive (false);
		botonLujo.SetActive (false);
		botonDinerReal.SetActive (false);

		botonEquipamiento.GetComponent<Image> ().color = Color.white;
		textEquipo.color = Color.white;
		imageEquipo.color = Color.white;
		imagenEquipo.color = Color.white;
		barraSeparatorEquipo.color = Color.white;
		botonLujo.GetComponent<Image> ().color = Color.white;
		textLujo.color = Color.white;
		imageLujo.color = Color.white;
		imagenLujo.color = Color.white;
		barraSeparatorLujo.color = Color.white;
		botonDinerReal.GetComponent<Image> ().color = Color.white;
		textDineroReal.color = Color.white;
		imageDineroReal.color = Color.white;
		imagenDineroReal.color = Color.white;
		barraSeparatorDineroReal.color = Color.white;

		// Drinks has no secondary-button holder, so only the content slide starts.
		StartCoroutine (DespleguePanelBebidas());

		// The panel is turned on after the slide's first step has already placed it.
		panelBebidas.SetActive (true);
	}

	IEnumerator DespleguePanelBebidas(){
		// Unlike equipment and luxury, drinks slides the section panel itself rather than an inner
		// content holder.
		float currentTime = 0.0f;
		float curveAmount = desplazarTienda.Evaluate (currentTime);
		while (currentTime <1.0f) {
			currentTime += Time.deltaTime * speedMovimientoTienda;
			curveAmount = desplazarTienda.Evaluate (currentTime);
			panelBebidas.transform.localPosition = new Vector3 (0.0f, curveAmount, 0.0f);
			yield return null;
		}
	}

	#endregion

	#region PanelLujo

	//Animacion desde el jugador al lujo
	IEnumerator AnimacionPanelLujo(){
		// Luxury opening: same shape as drinks for the main buttons, with botonLujo sliding along
		// desplazarBotonLujo, plus the secondary-button and content slides that equipment uses.
		float currentTime = 0.0f;
		float curveAmount = desvanecimiento.Evaluate (currentTime);
		float curveAmountMov = desplazarBotonLujo.Evaluate (currentTime);

		// RGB for all faded parts comes from botonBebidas' Image, as in the equipment opening.
		Color blanco = botonBebidas.GetComponent<Image>().color;

		Text textBebidas = botonBebidas.transform.FindChild ("Text").GetComponent<Text>();
		Image imageBebidas = botonBebidas.transform.FindChild ("Image").GetComponent<Image>();
		Image imagenBebidas = imageBebidas.transform.FindChild ("Image").GetComponent<Image> ();
		Image barraSeparatorBebidas = imageBebidas.transform.FindChild ("Image (1)").GetComponent<Image> ();

		Text textEquipo = botonEquipamiento.transform.FindChild ("Text").GetComponent<Text>();
		Image imageEquipo = botonEquipamiento.transform.FindChild ("Image").GetComponent<Image>();
		Image imagenEquipo = imageEquipo.transform.FindChild ("Image").GetComponent<Image> ();
		Image barraSeparatorEquipo = imageEquipo.transform.FindChild ("Image (1)").GetComponent<Image> ();

		Text textDineroReal = botonDinerReal.transform.FindChild ("Text").GetComponent<Text>() ;
		Image imageDineroReal = botonDinerReal.transform.FindChild ("Image").GetComponent<Image> ();
		Image imagenDineroReal = imageDineroReal.transform.FindChild ("Image").GetComponent<Image> ();
		Image barraSeparatorDineroReal = imageDineroReal.transform.FindChild ("Image (1)").GetComponent<Image> ();


		while (currentTime < 1.0f) {
			currentTime += Time.deltaTime * speedDesvanecimiento;
			curveAmount = desvanecimiento.Evaluate (currentTime);
			curveAmountMov = desplazarBotonLujo.Evaluate (currentTime); 
			//Pasos para hacer que toda la imagen desaparesca hay que acceder a derecha y desbuges todo hijo del boton
			blanco.a = curveAmount;
			botonBebidas.GetComponent<Image> ().color = blanco;
			textBebidas.color = blanco;
			imageBebidas.color = blanco;
			imagenBebidas.color = blanco;
			barraSeparatorBebidas.color = blanco;
			botonEquipamiento.GetComponent<Image> ().color = blanco;
			textEquipo.color = blanco;
			imageEquipo.color = blanco;
			imagenEquipo.color = blanco;
			barraSeparatorEquipo.color = blanco;
			botonDinerReal.GetComponent<Image> ().color = blanco;
			textDineroReal.color = blanco;
			imageDineroReal.color = blanco;
			imagenDineroReal.color = blanco;
			barraSeparatorDineroReal.color = blanco;
			// botonLujo moves on the same time value as the fade, so its slide also lasts about
			// 1/speedDesvanecimiento seconds.
			botonLujo.transform.localPosition = new Vector3 (0.0f, curveAmountMov, 0.0f);
			yield return null;
		}

		botonBebidas.SetActive (false);
		botonEquipamiento.SetActive (false);
		botonDinerReal.SetActive (false);

		botonBebidas.GetComponent<Image> ().color = Color.white;
		textBebidas.color = Color.white;
		imageBebidas.color = Color.white;
		imagenBebidas.color = Color.white;
		barraSeparatorBebidas.color = Color.white;
		botonEquipamiento.GetComponent<Image> ().color = Color.white;
		textEquipo.color = Color.white;
		imageEquipo.color = Color.white;
		imagenEquipo.color = Color.white;
		barraSeparatorEquipo.color = Color.white;
		botonDinerReal.GetComponent<Image> ().color = Color.white;
		textDineroReal.color = Color.white;
		imageDineroReal.color = Color.white;
		imagenDineroReal.color = Color.white;
		barraSeparatorDineroReal.color = Color.white;

		// As in equipment, the two slides start together with separate speeds and can end on
		// different frames.
		StartCoroutine (DesplegueBotonesLujo());
		StartCoroutine (DespleguePanelLujo());

		panelLujo.SetActive (true);
		// Vehiculos is the only luxury sub-panel turned on here. BotonLujo turned the other two
		// off before this coroutine started.
		panelVehiculos.SetActive (true);
	}

	//Animacion de los botones secundarios
	IEnumerator DesplegueBotonesLujo(){
		// Opening slide of the luxury secondary buttons. It uses the same curve and speed as the
		// equipment ones, so both sections move alike.
		float currentTime = 0.0f;
		float curveAmount = desplazaarBotonesSecundarios.Evaluate (currentTime);
		while (currentTime <1.0f) {
			currentTime += Time.deltaTime * speedMovimientoBoton;
			curveAmount = desplazaarBotonesSecundarios.Evaluate (currentTime);
			panelBotonesLujo.transform.localPosition = new Vector3 (0.0f, curveAmount, 0.0f);
			yield return null;
		}
	}

	//Animacion del panel de Lujo
	IEnumerator DespleguePanelLujo(){
		// Opening slide of the luxury content along the shared desplazarTienda curve.
		float currentTime = 0.0f;
		float curveAmount = desplazarTienda.Evaluate (currentTime);
		while (currentTime <1.0f) {
			currentTime += Time.deltaTime * speedMovimientoTienda;
			curveAmount = desplazarTienda.Evaluate (currentTime);
			panelConObjectosLujo.transform.localPosition = new Vector3 (0.0f, curveAmount, 0.0f);
			yield return null;
		}
	}

	#endregion

	#region DineroReal

	IEnumerator AnimacionPanelDineroReal(){
		// Coins opening: the other three buttons fade while botonDinerReal slides along
		// desplazarBotonDineroReal, and then only the coins panel slides in.
		float currentTime = 0.0f;
		float curveAmountDes = desvanecimiento.Evaluate (currentTime);
		float curveAmountMov = desplazarBotonDineroReal.Evaluate (currentTime);

		// RGB for the fade comes from botonEquipamiento's Image.
		Color blanco = botonEquipamiento.GetComponent<Image>().color;

		Text textEquipo = botonEquipamiento.transform.FindChild ("Text").GetComponent<Text>();
		Image imageEquipo = botonEquipamiento.transform.FindChild ("Image").GetComponent<Image>();
		Image imagenEquipo = imageEquipo.transform.FindChild ("Image").GetComponent<Image> ();
		Image barraSeparatorEquipo = imageEquipo.transform.FindChild ("Image (1)").GetComponent<Image> ();

		Text textLujo = botonLujo.transform.FindChild ("Text").GetComponent<Text>();
		Image imageLujo = botonLujo.transform.FindChild ("Image").GetComponent<Image>();
		Image imagenLujo = imageLujo.transform.FindChild ("Image").GetComponent<Image> ();
		Image barraSeparatorLujo = imageLujo.transform.FindChild ("Image (1)").GetComponent<Image> ();

		Text textBebidas = botonBebidas.transform.FindChild ("Text").GetComponent<Text>();
		Image imageBebidas = botonBebidas.transform.FindChild ("Image").GetComponent<Image>();
		Image imagenBebidas = imageBebidas.transform.FindChild ("Image").GetComponent<Image> ();
		Image barraSeparatorBebidas = imageBebidas.transform.FindChild ("Image (1)").GetComponent<Image> ();

		while (currentTime < 1.0f) {
			currentTime += Time.deltaTime * speedDesvanecimiento;
			curveAmountDes = desvanecimiento.Evaluate (currentTime);
			curveAmountMov = desplazarBotonDineroReal.Evaluate (currentTime);
			//Pasos para hacer que toda la imagen desaparesca hay que acceder a derecha y desbuges todo hijo del boton
			blanco.a = curveAmountDes;
			botonEquipamiento.GetComponent<Image> ().color = blanco;
			textEquipo.color = blanco;
			imageEquipo.color = blanco;
			imagenEquipo.color = blanco;
			barraSeparatorEquipo.color = blanco;
			botonLujo.GetComponent<Image> ().color = blanco;
			textLujo.color = blanco;
			imageLujo.color = blanco;
			imagenLujo.color = blanco;
			barraSeparatorLujo.color = blanco;
			botonBebidas.GetComponent<Image> ().color = blanco;
			textBebidas.color = blanco;
			imageBebidas.color = blanco;
			imagenBebidas.color = blanco;
			barraSeparatorBebidas.color = blanco;
			// The pressed button keeps x at 0 and takes its y from its own curve at the same time
			// as the fade.
			botonDinerReal.transform.localPosition = new Vector3 (0.0f, curveAmountMov, 0.0f);
			yield return null;
		}

		botonEquipamiento.SetActive (false);
		botonLujo.SetActive (false);
		botonBebidas.SetActive (false);

		botonEquipamiento.GetComponent<Image> ().color = Color.white;
		textEquipo.color = Color.white;
		imageEquipo.color = Color.white;
		imagenEquipo.color = Color.white;
		barraSeparatorEquipo.color = Color.white;
		botonLujo.GetComponent<Image> ().color = Color.white;
		textLujo.color = Color.white;
		imageLujo.color = Color.white;
		imagenLujo.color = Color.white;
		barraSeparatorLujo.color = Color.white;
		botonBebidas.GetComponent<Image> ().color = Color.white;
		textBebidas.color = Color.white;
		imageBebidas.color = Color.white;
		imagenBebidas.color = Color.white;
		barraSeparatorBebidas.color = Color.white;

		// Coins has no secondary buttons, so this is the only slide.
		StartCoroutine (DespleguePanelDineroReal());

		// Like drinks, coins moves the section panel itself, and it is turned on only after the
		// slide's first step.
		panelDineroReal.SetActive (true);
	}


	IEnumerator DespleguePanelDineroReal(){
		// Opening slide of panelDineroReal along desplazarTienda, timed by speedMovimientoTienda.
		float currentTime = 0.0f;
		float curveAmount = desplazarTienda.Evaluate (currentTime);
		while (currentTime <1.0f) {
			currentTime += Time.deltaTime * speedMovimientoTienda;
			curveAmount = desplazarTienda.Evaluate (currentTime);
			panelDineroReal.transform.localPosition = new Vector3 (0.0f, curveAmount, 0.0f);
			yield return null;
		}
	}
	#endregion

	#region MovimientoTienda

	//Metodo para deshacer los movimientos de la tienda
	public void DeshacerMovimientoTienda(){
		// This resets the shop at once, with no animation. It closes every section, shows the four
		// main buttons and clears seccionAbierta, so the next main-button press opens a section.
		seccionAbierta = false;
		panelEquipamiento.SetActive (false);
		panelBebidas.SetActive (false);
		panelLujo.SetActive (false);
		panelDineroReal.SetActive (false);

		// All four main buttons are shown again. Their alpha is not written here, and the last
		// opening left the hidden ones at opaque white.
		botonEquipamiento.SetActive (true);
		botonBebidas.SetActive (true);
		botonLujo.SetActive (true);
		botonDinerReal.SetActive (true);

		//Sacamos la posicion Actual de la curva para ponerla directamente en todos los botones
		//El error en la pos en la ultima vez que se realizo la animacion 
		//es habido a que la animacion es mas lenta que la invocacion de los botones.

		float currentTime = 0.0f;

		// Each curve at time 0 gives that button's resting y, the same value the opening
		// animations start from.
		float curveAmountBebidas = desplazarBotonBebidas.Evaluate (currentTime);
		float curveAmountLujo = desplazarBotonLujo.Evaluate (currentTime);
		float curveAmountDinero = desplazarBotonDineroReal.Evaluate (currentTime);

		// botonEquipamiento has no movement curve and no opening moves it, so it is not
		// repositioned. The other three get x and z set to 0 and y set to their resting value.
		botonBebidas.transform.localPosition = new Vector3 (0.0f, curveAmountBebidas, 0.0f);
		botonLujo.transform.localPosition = new Vector3 (0.0f, curveAmountLujo, 0.0f);
		botonDinerReal.transform.localPosition = new Vector3 (0.0f, curveAmountDinero, 0.0f);


	}
	#endregion
	#region Atras desde Panel Tienda
	//Metodo para ejecutar la animación de atras con respecto al panel donde estemos
	public void AnimarAtrasTienda(){
		// The flag is cleared before any back animation starts, so a main-button press during the
		// reverse slide takes the opening branch again.
		seccionAbierta = false;
		// Only the first active panel in this order gets a back animation. If none is active,
		// nothing moves and only seccionAbierta is reset. Every back animation is passed
		// speedDesvanecimiento, so sliding back uses the fade speed rather than
		// speedMovimientoTienda or speedMovimientoBoton.
		if (panelEquipamiento.activeInHierarchy == true) {
			//Lanzamos la animacion de vuelta desde el Panel de Equipamiento
			StartCoroutine(RepliegueBotonesEquipacion(speedDesvanecimiento));
		} else if (panelBebidas.activeInHierarchy == true) {
			//Lanzamos la animacion de vuelta desde el Panel de Bebidas Energeticas
			StartCoroutine(ReplieguePanelBebidas(speedDesvanecimiento));
		}else if (panelLujo.activeInHierarchy == true) {
			//Lanzamos la animacion de vuelta desde el Panel de Lujo
			StartCoroutine(RepliegueBotonesLujo(speedDesvanecimiento));
		}else if (panelDineroReal.activeInHierarchy == true) {
			//Lanzamos la animacion de vuelta desde el Panel de Dinero Real
			StartCoroutine(ReplieguePanelDineroReal(speedDesvanecimiento));
		}
	}

	#region AtrasEquipacion
	//Metodo de animacion del desvanecimiento del panel equipacion
	IEnumerator DesAnimacionPanelEquipacion(float speedAnim){
		// Final step of the equipment back chain. It runs after the content has slid out, and
		// plays the opening fade in reverse from time 1 down past 0.
		float currentTime = 1.0f;
		float curveAmount = desvanecimiento.Evaluate (currentTime);

		// The three buttons are re-enabled at opaque white. The loop body runs once before the
		// first yield, so alpha is already set from the curve before they are ever drawn.
		botonBebidas.SetActive (true);
		botonLujo.SetActive (true);
		botonDinerReal.SetActive (true);

		// The section and its default sub-panel go off at the start of the fade-in. Pelo or
		// Accesorios, if selected, stay on inside the inactive section.
		panelEquipamiento.SetActive (false);
		panelBotas.SetActive (false);

		// RGB is read from botonBebidas, which the opening left white, so the fade-in is white
		// with changing alpha.
		Color blanco = botonBebidas.GetComponent<Image>().color;

		Text textBebidas = botonBebidas.transform.FindChild ("Text").GetComponent<Text>();
		Image imageBebidas = botonBebidas.transform.FindChild ("Image").GetComponent<Image>();
		Image imagenBebidas = imageBebidas.transform.FindChild ("Image").GetComponent<Image> ();
		Image barraSeparatorBebidas = imageBebidas.transform.FindChild ("Image (1)").GetComponent<Image> ();

		Text textLujo = botonLujo.transform.FindChild ("Text").GetComponent<Text>();
		Image imageLujo = botonLujo.transform.FindChild ("Image").GetComponent<Image>();
		Image imagenLujo = imageLujo.transform.FindChild ("Image").GetComponent<Image> ();
		Image barraSeparatorLujo = imageLujo.transform.FindChild ("Image (1)").GetComponent<Image> ();

		Text textDineroReal = botonDinerReal.transform.FindChild ("Text").GetComponent<Text>() ;
		Image imageDineroReal = botonDinerReal.transform.FindChild ("Image").GetComponent<Image> ();
		Image imagenDineroReal = imageDineroReal.transform.FindChild ("Image").GetComponent<Image> ();
		Image barraSeparatorDineroReal = imageDineroReal.transform.FindChild ("Image (1)").GetComponent<Image> ();

		// The loop runs while time is above 0, so its last frame samples a little below 0. With
		// speedAnim 2 at 60 frames per second that takes about 30 frames.
		while (currentTime > 0.0f) {
			currentTime -= Time.deltaTime * speedAnim;
			curveAmount = desvanecimiento.Evaluate (currentTime);
			//Pasos para hacer que toda la imagen desaparesca hay que acceder a derecha y desbuges todo hijo del boton
			blanco.a = curveAmount;
			botonBebidas.GetComponent<Image> ().color = blanco;
			textBebidas.color = blanco;
			imageBebidas.color = blanco;
			imagenBebidas.color = blanco;
			barraSeparatorBebidas.color = blanco;
			botonLujo.GetComponent<Image> ().color = blanco;
			textLujo.color = blanco;
			imageLujo.color = blanco;
			imagenLujo.color = blanco;
			barraSeparatorLujo.color = blanco;
			botonDinerReal.GetComponent<Image> ().color = blanco;
			textDineroReal.color = blanco;
			imageDineroReal.color = blanco;
			imagenDineroReal.color = blanco;
			barraSeparatorDineroReal.color = blanco;
			yield return null;
		}

		// The colors are set to opaque white at the end, so any alpha the curve leaves near time 0
		// is replaced by full opacity.
		botonBebidas.GetComponent<Image> ().color = Color.white;
		textBebidas.color = Color.white;
		imageBebidas.color = Color.white;
		imagenBebidas.color = Color.white;
		barraSeparatorBebidas.color = Color.white;
		botonLujo.GetComponent<Image> ().color = Color.white;
		textLujo.color = Color.white;
		imageLujo.color = Color.white;
		imagenLujo.color = Color.white;
		barraSeparatorLujo.color = Color.white;
		botonDinerReal.GetComponent<Image> ().color = Color.white;
		textDineroReal.color = Color.white;
		imageDineroReal.color = Color.white;
		imagenDineroReal.color = Color.white;
		barraSeparatorDineroReal.color = Color.white;

	}

	//Metodo de animacion del replieguede los botones secundarios
	IEnumerator RepliegueBotonesEquipacion(float speedAnim){
		// The content slide-out is started first and runs its first step at once. This coroutine
		// then runs the secondary-button slide on the same speedAnim, so both advance by the same
		// amount each frame and end on the same frame.
		StartCoroutine(ReplieguePanelEquipacion(speedAnim));

		// Time starts at 1, the end of the opening curve, and moves down to just below 0.
		float currentTime = 1.0f;
		float curveAmount = desplazaarBotonesSecundarios.Evaluate (currentTime);
		while (currentTime > 0.0f) {
			currentTime -= Time.deltaTime * speedAnim;
			curveAmount = desplazaarBotonesSecundarios.Evaluate (currentTime);
			// Only y follows the curve, with x and z forced to 0, as in the opening slide.
			panelBotonesEquipo.transform.localPosition = new Vector3 (0.0f, curveAmount, 0.0f);
			yield return null;
		}

	}

	//Metodo de animacion del repliegue del panel de Equipacion
	IEnumerator ReplieguePanelEquipacion(float speedAnim){
		// Reverse slide of the equipment content from time 1 down past 0.
		float currentTime = 1.0f;
		float curveAmount = desplazarTienda.Evaluate (currentTime);
		while (currentTime > 0.0f) {
			currentTime -= Time.deltaTime * speedAnim;
			curveAmount = desplazarTienda.Evaluate (currentTime);
			panelConObjectosEquipamiento.transform.localPosition = new Vector3 (0.0f, curveAmount, 0.0f);
			yield return null;
		}
		// The fade-in of the main buttons starts only after this slide ends, so the three buttons
		// reappear once the content is gone.
		StartCoroutine(DesAnimacionPanelEquipacion(speedAnim));
	}
	#endregion

	#region AtrasBebidas

	IEnumerator DesAnimacionPanelBebidas(float speedAnim){
		// Drinks back animation: the three hidden buttons fade in while botonBebidas slides back
		// to its resting y, both on one time value going from 1 down past 0.
		float currentTime = 1.0f;
		float curveAmountDes = desvanecimiento.Evaluate (currentTime);
		float curveAmountMov = desplazarBotonBebidas.Evaluate (currentTime);

		// The section panel goes off first, because its slide-out has already finished before this
		// coroutine starts.
		panelBebidas.SetActive (false);
		botonEquipamiento.SetActive (true);
		botonLujo.SetActive (true);
		botonDinerReal.SetActive (true);

		// RGB is read from botonEquipamiento, which the drinks opening left at opaque white.
		Color blanco = botonEquipamiento.GetComponent<Image>().color;

		Text textEquipo = botonEquipamiento.transform.FindChild ("Text").GetComponent<Text>();
		Image imageEquipo = botonEquipamiento.transform.FindChild ("Image").GetComponent<Image>();
		Image imagenEquipo = imageEquipo.transform.FindChild ("Image").GetComponent<Image> ();
		Image barraSeparatorEquipo = imageEquipo.transform.FindChild ("Image (1)").GetComponent<Image> ();

		Text textLujo = botonLujo.transform.FindChild ("Text").GetComponent<Text>();
		Image imageLujo = botonLujo.transform.FindChild ("Image").GetComponent<Image>();
		Image imagenLujo = imageLujo.transform.FindChild ("Image").GetComponent<Image> ();
		Image barraSeparatorLujo = imageLujo.transform.FindChild ("Image (1)").GetComponent<Image> ();

		Text textDineroReal = botonDinerReal.transform.FindChild ("Text").GetComponent<Text>() ;
		Image imageDineroReal = botonDinerReal.transform.FindChild ("Image").GetComponent<Image> ();
		Image imagenDineroReal = imageDineroReal.transform.FindChild ("Image").GetComponent<Image> ();
		Image barraSeparatorDineroReal = imageDineroReal.transform.FindChild ("Image (1)").GetComponent<Image> ();

		while (currentTime > 0.0f) {
			currentTime -= Time.deltaTime * speedAnim;
			curveAmountDes = desvanecimiento.Evaluate (currentTime);
			curveAmountMov = desplazarBotonBebidas.Evaluate (currentTime);
			//Pasos para hacer que toda la imagen desaparesca hay que acceder a derecha y desbuges todo hijo del boton
			blanco.a = curveAmountDes;
			botonEquipamiento.GetComponent<Image> ().color = blanco;
			textEquipo.color = blanco;
			imageEquipo.color = blanco;
			imagenEquipo.color = blanco;
			barraSeparatorEquipo.color = blanco;
			botonLujo.GetComponent<Image> ().color = blanco;
			textLujo.color = blanco;
			imageLujo.color = blanco;
			imagenLujo.color = blanco;
			barraSeparatorLujo.color = blanco;
			botonDinerReal.GetComponent<Image> ().color = blanco;
			textDineroReal.color = blanco;
			imageDineroReal.color = blanco;
			imagenDineroReal.color = blanco;
			barraSeparatorDineroReal.color = blanco;
			// At the last sample, just below time 0, botonBebidas reaches about its resting y, the
			// one DeshacerMovimientoTienda uses.
			botonBebidas.transform.localPosition = new Vector3 (0.0f, curveAmountMov, 0.0f);
			yield return null;
		}
		// Full opacity is restored after the loop, as in the other back fades.
		botonEquipamiento.GetComponent<Image> ().color = Color.white;
		textEquipo.color = Color.white;
		imageEquipo.color = Color.white;
		imagenEquipo.color = Color.white;
		barraSeparatorEquipo.color = Color.white;
		botonLujo.GetComponent<Image> ().color = Color.white;
		textLujo.color = Color.white;
		imageLujo.color = Color.white;
		imagenLujo.color = Color.white;
		barraSeparatorLujo.color = Color.white;
		botonDinerReal.GetComponent<Image> ().color = Color.white;
		textDineroReal.color = Color.white;
		imageDineroReal.color = Color.white;
		imagenDineroReal.color = Color.white;
		barraSeparatorDineroReal.color = Color.white;
	}

	//Metodo de animacion del repliegue del panel de bebidas
	IEnumerator ReplieguePanelBebidas(float speedAnim){
		// Reverse slide of panelDineroReal's counterpart for drinks: panelBebidas moves from time
		// 1 down past 0 before the buttons fade back.
		float currentTime = 1.0f;
		float curveAmount = desplazarTienda.Evaluate (currentTime);
		while (currentTime > 0.0f) {
			currentTime -= Time.deltaTime * speedAnim;
			curveAmount = desplazarTienda.Evaluate (currentTime);
			panelBebidas.transform.localPosition = new Vector3 (0.0f, curveAmount, 0.0f);
			yield return null;
		}
		// The next step is started only after the slide, so the panel is fully out before it is
		// turned off.
		StartCoroutine(DesAnimacionPanelBebidas(speedAnim));
	}


	#endregion

	#region AtrasLujo

	//Metodo de animacion del desvanecimiento del panel lujo
	IEnumerator DesAnimacionPanelLujo(float speedAnim){
		// Luxury back animation, final step: the other three buttons fade in while botonLujo
		// slides back along desplazarBotonLujo, all timed by speedAnim.
		float currentTime = 1.0f;
		float curveAmount = desvanecimiento.Evaluate (currentTime);
		float curveAmountMov = desplazarBotonLujo.Evaluate (currentTime);

		// Vehiculos is turned off together with its section. Casas or LujoExtremo, if selected,
		// stay on inside the inactive section.
		panelLujo.SetActive (false);
		panelVehiculos.SetActive (false);

		botonBebidas.SetActive (true);
		botonEquipamiento.SetActive (true);
		botonDinerReal.SetActive (true);

		Color blanco = botonBebidas.GetComponent<Image>().color;

		Text textBebidas = botonBebidas.transform.FindChild ("Text").GetComponent<Text>();
		Image imageBebidas = botonBebidas.transform.FindChild ("Image").GetComponent<Image>();
		Image imagenBebidas = imageBebidas.transform.FindChild ("Image").GetComponent<Image> ();
		Image barraSeparatorBebidas = imageBebidas.transform.FindChild ("Image (1)").GetComponent<Image> ();

		Text textEquipo = botonEquipamiento.transform.FindChild ("Text").GetComponent<Text>();
		Image imageEquipo = botonEquipamiento.transform.FindChild ("Image").GetComponent<Image>();
		Image imagenEquipo = imageEquipo.transform.FindChild ("Image").GetComponent<Image> ();
		Image barraSeparatorEquipo = imageEquipo.transform.FindChild ("Image (1)").GetComponent<Image> ();

		Text textDineroReal = botonDinerReal.transform.FindChild ("Text").GetComponent<Text>() ;
		Image imageDineroReal = botonDinerReal.transform.FindChild ("Image").GetComponent<Image> ();
		Image imagenDineroReal = imageDineroReal.transform.FindChild ("Image").GetComponent<Image> ();
		Image barraSeparatorDineroReal = imageDineroReal.transform.FindChild ("Image (1)").GetComponent<Image> ();

		while (currentTime > 0.0f) {
			currentTime -= Time.deltaTime * speedAnim;
			curveAmount = desvanecimiento.Evaluate (currentTime);
			curveAmountMov = desplazarBotonLujo.Evaluate (currentTime);
			//Pasos para hacer que toda la imagen desaparesca hay que acceder a derecha y desbuges todo hijo del boton
			blanco.a = curveAmount;
			botonBebidas.GetComponent<Image> ().color = blanco;
			textBebidas.color = blanco;
			imageBebidas.color = blanco;
			imagenBebidas.color = blanco;
			barraSeparatorBebidas.color = blanco;
			botonEquipamiento.GetComponent<Image> ().color = blanco;
			textEquipo.color = blanco;
			imageEquipo.color = blanco;
			imagenEquipo.color = blanco;
			barraSeparatorEquipo.color = blanco;
			botonDinerReal.GetComponent<Image> ().color = blanco;
			textDineroReal.color = blanco;
			imageDineroReal.color = blanco;
			imagenDineroReal.color = blanco;
			barraSeparatorDineroReal.color = blanco;
			// botonLujo ends at about the resting y its curve gives at time 0.
			botonLujo.transform.localPosition = new Vector3 (0.0f, curveAmountMov, 0.0f);
			yield return null;
		}

		botonBebidas.GetComponent<Image> ().color = Color.white;
		textBebidas.color = Color.white;
		imageBebidas.color = Color.white;
		imagenBebidas.color = Color.white;
		barraSeparatorBebidas.color = Color.white;
		botonEquipamiento.GetComponent<Image> ().color = Color.white;
		textEquipo.color = Color.white;
		imageEquipo.color = Color.white;
		imagenEquipo.color = Color.white;
		barraSeparatorEquipo.color = Color.white;
		botonDinerReal.GetComponent<Image> ().color = Color.white;
		textDineroReal.color = Color.white;
		imageDineroReal.color = Color.white;
		imagenDineroReal.color = Color.white;
		barraSeparatorDineroReal.color = Color.white;
	}

	//Metodo de animacion del replieguede los botones secundarios
	IEnumerator RepliegueBotonesLujo(float speedAnim){
		// As in equipment, the content slide is started first and the secondary buttons slide here
		// on the same speed, so both end on the same frame.
		StartCoroutine(ReplieguePanelLujo(speedAnim));

		float currentTime = 1.0f;
		float curveAmount = desplazaarBotonesSecundarios.Evaluate (currentTime);
		while (currentTime > 0.0f) {
			currentTime -= Time.deltaTime * speedAnim;
			curveAmount = desplazaarBotonesSecundarios.Evaluate (currentTime);
			// Luxury secondary buttons return along the same curve they opened with, with x and z
			// forced to 0.
			panelBotonesLujo.transform.localPosition = new Vector3 (0.0f, curveAmount, 0.0f);
			yield return null;
		}

	}

	//Metodo de animacion del repliegue del panel de Lujo
	IEnumerator ReplieguePanelLujo(float speedAnim){
		// Reverse slide of the luxury content from time 1 down past 0.
		float currentTime = 1.0f;
		float curveAmount = desplazarTienda.Evaluate (currentTime);
		while (currentTime > 0.0f) {
			currentTime -= Time.deltaTime * speedAnim;
			curveAmount = desplazarTienda.Evaluate (currentTime);
			panelConObjectosLujo.transform.localPosition = new Vector3 (0.0f, curveAmount, 0.0f);
			yield return null;
		}
		// The button fade-in starts only after the content has slid out.
		StartCoroutine(DesAnimacionPanelLujo(speedAnim));
	}

	#endregion

	#region AtrasDineroReal

	IEnumerator DesAnimacionPanelDineroReal(float speedAnim){
		// Coins back animation, final step: the other three buttons fade in while botonDinerReal
		// slides back along desplazarBotonDineroReal.
		float currentTime = 1.0f;
		float curveAmountDes = desvanecimiento.Evaluate (currentTime);
		float curveAmountMov = desplazarBotonDineroReal.Evaluate (currentTime);

		// The coins panel goes off here, after its slide-out has finished, and the three buttons
		// are re-enabled at the white left by the opening.
		panelDineroReal.SetActive (false);
		botonEquipamiento.SetActive (true);
		botonLujo.SetActive (true);
		botonBebidas.SetActive (true);

		// RGB for the fade is read from botonEquipamiento.
		Color blanco = botonEquipamiento.GetComponent<Image>().color;

		Text textEquipo = botonEquipamiento.transform.FindChild ("Text").GetComponent<Text>();
		Image imageEquipo = botonEquipamiento.transform.FindChild ("Image").GetComponent<Image>();
		Image imagenEquipo = imageEquipo.transform.FindChild ("Image").GetComponent<Image> ();
		Image barraSeparatorEquipo = imageEquipo.transform.FindChild ("Image (1)").GetComponent<Image> ();

		Text textLujo = botonLujo.transform.FindChild ("Text").GetComponent<Text>();
		Image imageLujo = botonLujo.transform.FindChild ("Image").GetComponent<Image>();
		Image imagenLujo = imageLujo.transform.FindChild ("Image").GetComponent<Image> ();
		Image barraSeparatorLujo = imageLujo.transform.FindChild ("Image (1)").GetComponent<Image> ();

		Text textBebidas = botonBebidas.transform.FindChild ("Text").GetComponent<Text>();
		Image imageBebidas = botonBebidas.transform.FindChild ("Image").GetComponent<Image>();
		Image imagenBebidas = imageBebidas.transform.FindChild ("Image").GetComponent<Image> ();
		Image barraSeparatorBebidas = imageBebidas.transform.FindChild ("Image (1)").GetComponent<Image> ();

		while (currentTime > 0.0f) {
			currentTime -= Time.deltaTime * speedAnim;
			curveAmountDes = desvanecimiento.Evaluate (currentTime);
			curveAmountMov = desplazarBotonDineroReal.Evaluate (currentTime);
			//Pasos para hacer que toda la imagen desaparesca hay que acceder a derecha y desbuges todo hijo del boton
			blanco.a = curveAmountDes;
			botonEquipamiento.GetComponent<Image> ().color = blanco;
			textEquipo.color = blanco;
			imageEquipo.color = blanco;
			imagenEquipo.color = blanco;
			barraSeparatorEquipo.color = blanco;
			botonLujo.GetComponent<Image> ().color = blanco;
			textLujo.color = blanco;
			imageLujo.color = blanco;
			imagenLujo.color = blanco;
			barraSeparatorLujo.color = blanco;
			botonBebidas.GetComponent<Image> ().color = blanco;
			textBebidas.color = blanco;
			imageBebidas.color = blanco;
			imagenBebidas.color = blanco;
			barraSeparatorBebidas.color = blanco;
			// botonDinerReal ends at about its resting y from the curve at time 0.
			botonDinerReal.transform.localPosition = new Vector3 (0.0f, curveAmountMov, 0.0f);
			yield return null;
		}

		botonEquipamiento.GetComponent<Image> ().color = Color.white;
		textEquipo.color = Color.white;
		imageEquipo.color = Color.white;
		imagenEquipo.color = Color.white;
		barraSeparatorEquipo.color = Color.white;
		botonLujo.GetComponent<Image> ().color = Color.white;
		textLujo.color = Color.white;
		imageLujo.color = Color.white;
		imagenLujo.color = Color.white;
		barraSeparatorLujo.color = Color.white;
		botonBebidas.GetComponent<Image> ().color = Color.white;
		textBebidas.color = Color.white;
		imageBebidas.color = Color.white;
		imagenBebidas.color = Color.white;
		barraSeparatorBebidas.color = Color.white;
	}

	IEnumerator ReplieguePanelDineroReal(float speedAnim){
		// Reverse slide of panelDineroReal from time 1 down past 0, using speedAnim rather than
		// speedMovimientoTienda.
		float currentTime = 1.0f;
		float curveAmount = desplazarTienda.Evaluate (currentTime);
		while (currentTime > 0.0f) {
			currentTime -= Time.deltaTime * speedAnim;
			curveAmount = desplazarTienda.Evaluate (currentTime);
			panelDineroReal.transform.localPosition = new Vector3 (0.0f, curveAmount, 0.0f);
			yield return null;
		}
		// The fade-in starts only once the panel has fully slid out.
		StartCoroutine(DesAnimacionPanelDineroReal(speedAnim));
	}

	#endregion
	#endregion

	#endregion

	/// <summary>
	/// Only the colors and positions of the four main buttons are set here. Panels, sub-panels and
	/// seccionAbierta are left as they are.
	/// </summary>
	public void ResetPos (){
		// The lookups need the same child names that the fade coroutines use.
		Text textEquipo = botonEquipamiento.transform.FindChild ("Text").GetComponent<Text>();
		Image imageEquipo = botonEquipamiento.transform.FindChild ("Image").GetComponent<Image> ();
		Image imagenEquipo = imageEquipo.transform.FindChild ("Image").GetComponent<Image> ();
		Image barraSeparatorEquipo = imageEquipo.transform.FindChild ("Image (1)").GetComponent<Image> ();

		Text textLujo = botonLujo.transform.FindChild ("Text").GetComponent<Text>();
		Image imageLujo = botonLujo.transform.FindChild ("Image").GetComponent<Image>();
		Image imagenLujo = imageLujo.transform.FindChild ("Image").GetComponent<Image> ();
		Image barraSeparatorLujo = imageLujo.transform.FindChild ("Image (1)").GetComponent<Image> ();

		Text textBebidas = botonBebidas.transform.FindChild ("Text").GetComponent<Text>();
		Image imageBebidas = botonBebidas.transform.FindChild ("Image").GetComponent<Image>();
		Image imagenBebidas = imageBebidas.transform.FindChild ("Image").GetComponent<Image> ();
		Image barraSeparatorBebidas = imageBebidas.transform.FindChild ("Image (1)").GetComponent<Image> ();

		Text textDineroReal = botonDinerReal.transform.FindChild ("Text").GetComponent<Text>() ;
		Image imageDineroReal = botonDinerReal.transform.FindChild ("Image").GetComponent<Image> ();
		Image imagenDineroReal = imageDineroReal.transform.FindChild ("Image").GetComponent<Image> ();
		Image barraSeparatorDineroReal = imageDineroReal.transform.FindChild ("Image (1)").GetComponent<Image> ();

		// Color.white already has alpha 1, so this keeps every part fully opaque.
		Color blanco = Color.white;
		blanco.a = 1.0f;

		botonEquipamiento.GetComponent<Image> ().color = blanco;
		textEquipo.color = blanco;
		imageEquipo.color = blanco;
		imagenEquipo.color = blanco;
		barraSeparatorEquipo.color = blanco;

		botonLujo.GetComponent<Image> ().color = blanco;
		textLujo.color = blanco;
		imageLujo.color = blanco;
		imagenLujo.color = blanco;
		barraSeparatorLujo.color = blanco;

		botonBebidas.GetComponent<Image> ().color = blanco;
		textBebidas.color = blanco;
		imageBebidas.color = blanco;
		imagenBebidas.color = blanco;
		barraSeparatorBebidas.color = blanco; 

		botonDinerReal.GetComponent<Image> ().color = blanco;
		textDineroReal.color = blanco;
		imageDineroReal.color = blanco;
		imagenDineroReal.color = blanco;
		barraSeparatorDineroReal.color = blanco; 

		// Fixed local y values place the buttons from top to bottom in the order equipment,
		// drinks, luxury, coins, symmetric about 0. The x and z values are set to 0.
		botonEquipamiento.transform.localPosition = new Vector3 (0.0F, 550.0f, 0f);
		botonBebidas.transform.localPosition = new Vector3 (0.0F, 183.125f, 0f);
		botonLujo.transform.localPosition = new Vector3 (0.0F, -183.125f, 0f);
		botonDinerReal.transform.localPosition = new Vector3 (0.0F, -550.0f, 0f);
	}
}
