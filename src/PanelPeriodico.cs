/*
 * Drives a newspaper-style panel shown after a match, reading all match and league data from the
 * GameManager singleton. Show fills a headline and a description from localized format strings,
 * chosen by the match result as seen from the player's side and by a rating band. Continuar closes
 * the panel. While the persistent ExtraExtra flag is false, it may instead rewrite the same two
 * texts as a champion notice, play the page animation and set the flag. Once the flag is set, the
 * next Continuar opens the end-of-league panel after matchday 30, and otherwise returns to the
 * main menu. Team lookups use 1-based ids from localTemp and visitanteTemp, while the leader
 * search stores 0-based array positions.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PanelPeriodico : MonoBehaviour {

	/// <summary>
	/// The headline text. Both Show and the champion notice in Continuar overwrite it, always in
	/// upper case.
	/// </summary>
	public Text titular;
	/// <summary>
	/// The body text, written alongside titular in every branch that sets a headline.
	/// </summary>
	public Text descripcion;
	/// <summary>
	/// The page object moved by AnimacionPanel. Its RectTransform gets x position, uniform scale
	/// and z rotation from the three curves.
	/// </summary>
	public GameObject diario;
	/// <summary>
	/// Gives the page's x position over animation time. It also decides when the animation ends,
	/// because the loop stops once this curve gives a value at or below zero.
	/// </summary>
	public AnimationCurve animPos;
	/// <summary>
	/// Gives a single scale factor over animation time, applied to all three axes at once.
	/// </summary>
	public AnimationCurve animScale;
	public AnimationCurve animRot;
	/// <summary>
	/// Multiplies Time.deltaTime to advance the time at which all three curves are sampled. A value
	/// of 2 plays the curves twice as fast.
	/// </summary>
	public float posSpeed;
	public float rotSpeed;

	/// <summary>
	/// Array positions (0-based) in ligaJugador of the teams with Clasificacion 1 and 2. They are
	/// filled by BuscarPrimeroYSegundo and stay 0 until it finds a match.
	/// </summary>
	private int primero;
	private int segundo;

	/// <summary>
	/// Opened by Continuar after the champion notice, once ExtraExtra is already set and Jornada is
	/// over 30.
	/// </summary>
	public FinLiga panelFinLiga;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Activates the panel and writes both texts but starts no animation. The four rating tests are
	/// disjoint and together cover every non-NaN value: below 2.5, 2.5 up to but not including 5, 5
	/// to 7.5 inclusive, and above 7.5. So each result block writes each text at most once.
	/// Example: a rating of 7.5 lands in the Bien band, and 7.6 lands in the top band.
	/// </summary>
	public void Show(bool maletin){
		this.gameObject.SetActive(true);
		// When maletin is true the score and rating are ignored. Only the team order in the
		// description depends on whether the player is home.
		if (maletin) {
			// Passes a newline as the only argument, so the localized headline can break across
			// two lines wherever the string places its placeholder.
			titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Maletin"), "\n").ToUpper();
			// The player's own team always fills the second argument and the opponent the third,
			// whichever side the player is on. ligaJugador is indexed with the team id minus one.
			if(GameManager.Instance.GamePersistentData.Team == GameManager.Instance.localTemp){
				descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Maletin"), GameManager.Instance.GamePersistentData.Nombre, GameManager.Instance.ligaJugador[GameManager.Instance.localTemp - 1].Name, GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp - 1].Name).ToUpper();
			}else{
				descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Maletin"), GameManager.Instance.GamePersistentData.Nombre, GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp - 1].Name, GameManager.Instance.ligaJugador[GameManager.Instance.localTemp - 1].Name).ToUpper();
			}

		} else {
			// The player counts as home only when Team equals localTemp. Any other value takes the
			// else branch, which treats the player as the visitor.
			if (GameManager.Instance.GamePersistentData.Team == GameManager.Instance.localTemp) {

				//Gana el local y el jugador juega en el local
				if (GameManager.Instance.gollocal > GameManager.Instance.golvisit) {
					// In the home branch a win means gollocal is greater than golvisit. In the
					// away branch the same headline keys are reached with the comparison reversed.
					if (GameManager.Instance.tempValoracion < 2.5) {
						titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Gana.Fatal"), GameManager.Instance.ligaJugador[GameManager.Instance.localTemp -1].Name).ToUpper();
						descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Gana.Fatal"), GameManager.Instance.GamePersistentData.Nombre).ToUpper();
					}
					if (GameManager.Instance.tempValoracion >= 2.5 && GameManager.Instance.tempValoracion < 5) {
						titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Gana.Mal"), GameManager.Instance.ligaJugador[GameManager.Instance.localTemp -1].Name).ToUpper();
						descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Gana.Mal"), GameManager.Instance.ligaJugador[GameManager.Instance.localTemp -1].Name, GameManager.Instance.GamePersistentData.Nombre).ToUpper();
					}
					if (GameManager.Instance.tempValoracion >= 5 && GameManager.Instance.tempValoracion <= 7.5) {
						// In the Bien headline the opponent comes first and the player's team
						// second. The away branch keeps this order by swapping localTemp and
						// visitanteTemp.
						titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Gana.Bien"), GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp -1].Name, GameManager.Instance.ligaJugador[GameManager.Instance.localTemp -1].Name).ToUpper();
						descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Gana.Bien"), GameManager.Instance.ligaJugador[GameManager.Instance.localTemp -1].Name, GameManager.Instance.GamePersistentData.Nombre).ToUpper();
					}
					// The top band only produces the Excelente texts when tempParticipaciones is
					// over 5. With 5 or fewer, the Bien texts are used instead.
					if (GameManager.Instance.tempValoracion > 7.5) {
						if (GameManager.Instance.tempParticipaciones > 5) {
							// For a Division 1 team the headline's second argument is the league
							// name, itself run through Localization as a key. For other divisions
							// it is the team name.
							if (GameManager.Instance.ligaJugador [GameManager.Instance.localTemp - 1].Division == 1) {
								titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Gana.Excelente"), GameManager.Instance.GamePersistentData.Nombre, Localization.GetString (GameManager.Instance.GameLanguage, GameManager.Instance.ligaJugador [GameManager.Instance.localTemp - 1].LeagueName)).ToUpper ();
							} else {
								titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Gana.Excelente"), GameManager.Instance.GamePersistentData.Nombre, GameManager.Instance.ligaJugador [GameManager.Instance.localTemp - 1].Name).ToUpper ();
							}
							descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Gana.Excelente"), GameManager.Instance.GamePersistentData.Nombre).ToUpper ();
						} else {
							// Repeats the Bien headline and description so that a high rating with
							// 5 or fewer participations reads like the middle band.
							titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Gana.Bien"), GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp -1].Name, GameManager.Instance.ligaJugador[GameManager.Instance.localTemp -1].Name).ToUpper ();
							descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Gana.Bien"), GameManager.Instance.ligaJugador[GameManager.Instance.localTemp -1].Name, GameManager.Instance.GamePersistentData.Nombre).ToUpper ();
						}
					}
				}
				//Pierde el local y el jugador juega en el local
				if(GameManager.Instance.gollocal < GameManager.Instance.golvisit){
					if (GameManager.Instance.tempValoracion < 2.5) {
						titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Pierde.Fatal"), GameManager.Instance.ligaJugador[GameManager.Instance.localTemp -1].Name).ToUpper();
						descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Pierde.Fatal"), GameManager.Instance.ligaJugador[GameManager.Instance.localTemp -1].Name, GameManager.Instance.GamePersistentData.Nombre).ToUpper();
					}
					if (GameManager.Instance.tempValoracion >= 2.5 && GameManager.Instance.tempValoracion < 5) {
						titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Pierde.Mal"), GameManager.Instance.ligaJugador[GameManager.Instance.localTemp -1].Name).ToUpper();
						descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Pierde.Mal"), GameManager.Instance.GamePersistentData.Nombre).ToUpper();
					}
					if (GameManager.Instance.tempValoracion >= 5 && GameManager.Instance.tempValoracion <= 7.5) {
						titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Pierde.Bien"), GameManager.Instance.ligaJugador[GameManager.Instance.localTemp -1].Name, GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp -1].Name).ToUpper();
						descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Pierde.Bien"), GameManager.Instance.ligaJugador[GameManager.Instance.localTemp -1].Name, GameManager.Instance.GamePersistentData.Nombre).ToUpper();
					}
					if (GameManager.Instance.tempValoracion > 7.5) {
						// The Pierde.Excelente headline takes no arguments, so it is written
						// without string.Format. The description still gets the player's name and
						// team.
						titular.text = Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Pierde.Excelente").ToUpper();
						descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Pierde.Excelente"), GameManager.Instance.GamePersistentData.Nombre, GameManager.Instance.ligaJugador[GameManager.Instance.localTemp -1].Name).ToUpper();
					}
					
				}
				// A draw checks the same four bands. The Fatal and Excelente headlines here also
				// take no arguments.
				if(GameManager.Instance.gollocal == GameManager.Instance.golvisit){
					if (GameManager.Instance.tempValoracion < 2.5) {
						titular.text = Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Empata.Fatal").ToUpper();
						descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Empata.Fatal"), GameManager.Instance.GamePersistentData.Nombre).ToUpper();
					}
					if (GameManager.Instance.tempValoracion >= 2.5 && GameManager.Instance.tempValoracion < 5) {
						titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Empata.Mal"), GameManager.Instance.ligaJugador[GameManager.Instance.localTemp -1].Name).ToUpper();
						descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Empata.Mal"), GameManager.Instance.GamePersistentData.Nombre).ToUpper();
					}
					if (GameManager.Instance.tempValoracion >= 5 && GameManager.Instance.tempValoracion <= 7.5) {
						titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Empata.Bien"), GameManager.Instance.ligaJugador[GameManager.Instance.localTemp -1].Name, GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp -1].Name).ToUpper();
						descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Empata.Bien"), GameManager.Instance.GamePersistentData.Nombre, GameManager.Instance.ligaJugador[GameManager.Instance.localTemp -1].Name).ToUpper();
					}
					if (GameManager.Instance.tempValoracion > 7.5) {
						titular.text = Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Empata.Excelente").ToUpper();
						descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Empata.Excelente"), GameManager.Instance.ligaJugador[GameManager.Instance.localTemp -1].Name, GameManager.Instance.GamePersistentData.Nombre).ToUpper();
					}
				}	
			} else {
				//Gana el visitante y el jugador juega en el visitante
				if (GameManager.Instance.gollocal < GameManager.Instance.golvisit) {
					// Away branch: each key and band matches the home branch, with localTemp and
					// visitanteTemp swapped so the player's team fills the same slots.
					if (GameManager.Instance.tempValoracion < 2.5) {
						titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Gana.Fatal"), GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp -1].Name).ToUpper();
						descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Gana.Fatal"), GameManager.Instance.GamePersistentData.Nombre).ToUpper();
					}
					if (GameManager.Instance.tempValoracion >= 2.5 && GameManager.Instance.tempValoracion < 5) {
						titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Gana.Mal"), GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp -1].Name).ToUpper();
						descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Gana.Mal"), GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp -1].Name, GameManager.Instance.GamePersistentData.Nombre).ToUpper();
					}
					if (GameManager.Instance.tempValoracion >= 5 && GameManager.Instance.tempValoracion <= 7.5) {
						titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Gana.Bien"), GameManager.Instance.ligaJugador[GameManager.Instance.localTemp -1].Name, GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp -1].Name).ToUpper();
						descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Gana.Bien"), GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp -1].Name, GameManager.Instance.GamePersistentData.Nombre).ToUpper();
					}
					if (GameManager.Instance.tempValoracion > 7.5) {
						if (GameManager.Instance.tempParticipaciones > 5) {
							if (GameManager.Instance.ligaJugador [GameManager.Instance.visitanteTemp - 1].Division == 1) {
								titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Gana.Excelente"), GameManager.Instance.GamePersistentData.Nombre, Localization.GetString (GameManager.Instance.GameLanguage, GameManager.Instance.ligaJugador [GameManager.Instance.visitanteTemp - 1].LeagueName)).ToUpper ();
							} else {
								titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Gana.Excelente"), GameManager.Instance.GamePersistentData.Nombre, GameManager.Instance.ligaJugador [GameManager.Instance.visitanteTemp - 1].Name).ToUpper ();
							}
							descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Gana.Excelente"), GameManager.Instance.GamePersistentData.Nombre).ToUpper ();
						} else {
							titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Gana.Bien"), GameManager.Instance.ligaJugador[GameManager.Instance.localTemp -1].Name, GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp -1].Name).ToUpper ();
							descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Gana.Bien"), GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp -1].Name, GameManager.Instance.GamePersistentData.Nombre).ToUpper ();
						}
					}
				}
				//Pierde el visitante y el jugador juega en el visitante
				if (GameManager.Instance.gollocal > GameManager.Instance.golvisit) {
					if (GameManager.Instance.tempValoracion < 2.5) {
						titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Pierde.Fatal"), GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp -1].Name).ToUpper();
						descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Pierde.Fatal"), GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp -1].Name, GameManager.Instance.GamePersistentData.Nombre).ToUpper();
					}
					if (GameManager.Instance.tempValoracion >= 2.5 && GameManager.Instance.tempValoracion < 5) {
						titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Pierde.Mal"), GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp -1].Name).ToUpper();
						descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Pierde.Mal"), GameManager.Instance.GamePersistentData.Nombre).ToUpper();
					}
					if (GameManager.Instance.tempValoracion >= 5 && GameManager.Instance.tempValoracion <= 7.5) {
						titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Pierde.Bien"), GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp -1].Name, GameManager.Instance.ligaJugador[GameManager.Instance.localTemp -1].Name).ToUpper();
						descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Pierde.Bien"), GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp -1].Name, GameManager.Instance.GamePersistentData.Nombre).ToUpper();
					}
					if (GameManager.Instance.tempValoracion > 7.5) {
						titular.text = Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Pierde.Excelente").ToUpper();
						descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Pierde.Excelente"), GameManager.Instance.GamePersistentData.Nombre, GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp -1].Name).ToUpper();
					}

				}
				// An away draw mirrors the home draw, naming visitanteTemp wherever the home
				// branch names localTemp.
				if (GameManager.Instance.gollocal == GameManager.Instance.golvisit) {
					if (GameManager.Instance.tempValoracion < 2.5) {
						titular.text = Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Empata.Fatal").ToUpper();
						descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Empata.Fatal"), GameManager.Instance.GamePersistentData.Nombre).ToUpper();
					}
					if (GameManager.Instance.tempValoracion >= 2.5 && GameManager.Instance.tempValoracion < 5) {
						titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Empata.Mal"), GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp -1].Name).ToUpper();
						descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Empata.Mal"), GameManager.Instance.GamePersistentData.Nombre).ToUpper();
					}
					if (GameManager.Instance.tempValoracion >= 5 && GameManager.Instance.tempValoracion <= 7.5) {
						titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Empata.Bien"), GameManager.Instance.ligaJugador[GameManager.Instance.localTemp -1].Name, GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp -1].Name).ToUpper();
						descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Empata.Bien"), GameManager.Instance.GamePersistentData.Nombre, GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp -1].Name).ToUpper();
					}
					if (GameManager.Instance.tempValoracion > 7.5) {
						titular.text = Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Empata.Excelente").ToUpper();
						descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Empata.Excelente"), GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp - 1].Name, GameManager.Instance.GamePersistentData.Nombre).ToUpper();
					}
				}
			}
		}
	}

	/// <summary>
	/// Scans the whole league table, so if several entries share a position, the last one found
	/// wins. If no entry has position 1 or 2, the earlier value of primero or segundo is kept.
	/// </summary>
	void BuscarPrimeroYSegundo(){
		for (int cuenta = 0; cuenta < GameManager.Instance.ligaJugador.Length; cuenta++) {
			if(GameManager.Instance.ligaJugador[cuenta].Clasificacion == 1){
				primero = cuenta;
			}
			if(GameManager.Instance.ligaJugador[cuenta].Clasificacion == 2){
				segundo = cuenta;
			}
		}
	}

	/// <summary>
	/// Called to move on from the newspaper. What it does depends on ExtraExtra, Jornada and the
	/// standings.
	/// </summary>
	public void Continuar(){
		// ExtraExtra is false until a champion notice has been shown.
		if (!(GameManager.Instance.GamePersistentData.ExtraExtra)) {
			BuscarPrimeroYSegundo ();
			// The leader is champion early when its points exceed the runner-up's points plus
			// three times (31 minus Jornada). Example: at Jornada 25 the margin is 6 × 3 = 18, so
			// a leader on 60 against a runner-up on 41 passes (60 > 59), but 59 does not.
			if (GameManager.Instance.ligaJugador [primero].Puntos > GameManager.Instance.ligaJugador [segundo].Puntos + (31 - GameManager.Instance.GamePersistentData.Jornada) * 3) {
				//Lanza aviso de campeon
				titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Campeon"), GameManager.Instance.ligaJugador [primero].Name).ToUpper ();
				// The description's arguments are the leader's division, its localized league
				// name, and Jornada minus one as text.
				descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Campeon"), GameManager.Instance.ligaJugador [primero].Division, Localization.GetString (GameManager.Instance.GameLanguage, GameManager.Instance.ligaJugador [primero].LeagueName), (GameManager.Instance.GamePersistentData.Jornada - 1).ToString()).ToUpper();
				AnimationShow ();
				// The panel stays active after this, so the next Continuar call takes the
				// ExtraExtra branch below.
				GameManager.Instance.GamePersistentData.ExtraExtra = true;
			} else {
				// After matchday 30 the season's leader gets the same champion notice even without
				// a clinching margin.
				if (GameManager.Instance.GamePersistentData.Jornada > 30) {
					titular.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Titular.Campeon"), GameManager.Instance.ligaJugador [primero].Name).ToUpper ();
					descripcion.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Periodico.Descripcion.Campeon"), GameManager.Instance.ligaJugador [primero].Division, Localization.GetString (GameManager.Instance.GameLanguage, GameManager.Instance.ligaJugador [primero].LeagueName), (GameManager.Instance.GamePersistentData.Jornada - 1).ToString()).ToUpper();
					AnimationShow ();
					GameManager.Instance.GamePersistentData.ExtraExtra = true;
				} else {
					// Returning to the main menu requires an active object named PanelPrincipal
					// with a MainMenuManager. GameObject.Find does not find inactive objects.
					this.gameObject.SetActive(false);
					MainMenuManager mainManager = GameObject.Find ("PanelPrincipal").GetComponent<MainMenuManager> ();
					mainManager.MostrarBotones ();
					mainManager.topBar.HacerAnimacionCobrar();
					mainManager.botonPlay.SetActive(true);
					// The shop tutorial opens only while Tutorial is on and TutorialTienda is
					// still false.
					if(GameManager.Instance.GamePersistentData.Tutorial && !GameManager.Instance.GamePersistentData.TutorialTienda){
						mainManager.tutoTienda.Show();
					}
					// Counts returns to the menu on this path. The ExtraExtra path below reads the
					// counter but does not increment it.
					GameManager.Instance.cuentaOferta++;
					// The offer popup needs the counter at 3 or more and the product "oferta1" not
					// yet recorded as purchased in the Android in-app inventory.
					if(GameManager.Instance.cuentaOferta >= 3 && !AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased("oferta1")){
						mainManager.popOferta.Show();
						// Resetting to -5 means eight more increments are needed before the
						// counter reaches 3 again.
						GameManager.Instance.cuentaOferta = -5;
					}
				}
			}
		} else {
			// Reached after a champion notice or in any later session with ExtraExtra saved as
			// true. Past matchday 30 it hands over to the end-of-league panel.
			if (GameManager.Instance.GamePersistentData.Jornada > 30) {
				this.gameObject.SetActive(false);
				panelFinLiga.Show();
			} else {
				this.gameObject.SetActive(false);
				MainMenuManager mainManager = GameObject.Find ("PanelPrincipal").GetComponent<MainMenuManager> ();
				mainManager.MostrarBotones ();
				mainManager.topBar.HacerAnimacionCobrar();
				mainManager.botonPlay.SetActive(true);
				if(GameManager.Instance.GamePersistentData.Tutorial && !GameManager.Instance.GamePersistentData.TutorialTienda){
					mainManager.tutoTienda.Show();
				}
				// The offer test here uses the counter as it stands, without the increment done on
				// the non-ExtraExtra path.
				if(GameManager.Instance.cuentaOferta >= 3 && !AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased("oferta1")){
					mainManager.popOferta.Show();
					GameManager.Instance.cuentaOferta = -5;
				}
			}
		}
	}

	/// <summary>
	/// Starts the page animation as a coroutine on this component, so the panel must be active when
	/// it is called.
	/// </summary>
	public void AnimationShow(){
		StartCoroutine (AnimacionPanel ());
	}

	/// <summary>
	/// Samples all three curves at the same time value, so their timing is set only by posSpeed.
	/// </summary>
	IEnumerator AnimacionPanel(){
		// The position curve is checked at time zero first. If it is already at or below zero, the
		// loop never runs and the page is not touched.
		float currentTime = 0.0f;
		float curveAmountPos = animPos.Evaluate (currentTime);
		float curveAmountScale = animScale.Evaluate (currentTime);
		float curveAmountRot = animRot.Evaluate (currentTime);
		
		// Stops only when animPos gives zero or less, so the curve must reach that value at some
		// time for the coroutine to end.
		while(curveAmountPos > 0.0f)
		{
			// Time advances before sampling, so the first applied pose is slightly past zero. The
			// last applied pose is the one whose position value ended the loop.
			currentTime += Time.deltaTime * posSpeed;
			curveAmountPos = animPos.Evaluate(currentTime);
			curveAmountScale = animScale.Evaluate(currentTime);
			curveAmountRot = animRot.Evaluate (currentTime);
			
			// Only the x offset comes from the curve. The y and z positions are reset to zero on
			// every frame.
			diario.GetComponent<RectTransform>().localPosition = new Vector3(curveAmountPos,0.0f,0.0f);
			diario.GetComponent<RectTransform>().localScale = new Vector3(curveAmountScale,curveAmountScale,curveAmountScale);
			diario.GetComponent<RectTransform>().localRotation = Quaternion.Euler(new Vector3(0.0f,0.0f,curveAmountRot));
			
			// Waits one frame between steps, so the animation follows frame time through
			// Time.deltaTime.
			yield return null;
		}
	}
}
