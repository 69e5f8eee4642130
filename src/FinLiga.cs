/*
 * Runs the end-of-season flow for the player's club across a chain of screens. Show writes a
 * summary of the final place. BotonContinueAPantallaDeAscensosYDespcensos lists who moves between
 * divisions in the player's country. OfertasFinTemporada applies the player's own promotion or
 * relegation and builds five transfer offers, one per country. The player then picks
 * BotonContinuar to stay or one of BotonFichaje1 to BotonFichaje5 to move; each starts a new
 * league through GameManager and saves. State is shared through the Singleton<GameManager>
 * instance and through private fields that OfertasFinTemporada fills and the buttons read, so the
 * offers step has to run before any of those buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// A MonoBehaviour whose public methods are wired to UI buttons. It keeps no season data of its own
/// beyond the values cached for the offer screen; everything else is read from and written back to
/// GameManager.
/// </summary>
public class FinLiga : MonoBehaviour {

	public Text mensaje;
	/// <summary>
	/// The three screens are swapped in order: end-of-league summary, then promotions and
	/// relegations, then transfer offers. Each step hides the previous panel before showing the
	/// next.
	/// </summary>
	public GameObject pantallaFinLiga;
	public GameObject pantallaDeAscensos;
	public GameObject pantallaFichajes;
	public GameObject imagenCopa;
	public MainMenuManager mainmenu;
	public PanelClasificacion clasificacion;
	/// <summary>
	/// Flag sprites, indexed by country in a fixed order: 0 Alemania, 1 Francia, 2 Inglaterra, 3
	/// Italia, 4 España. OfertasFinTemporada relies on this order.
	/// </summary>
	public Sprite[] paises;
	public PanelPopUp popup;
	/// <summary>
	/// Labels on the promotions screen. Names follow the moves they show: campeon and subcampeon
	/// for division 1, baja1a2 for 1 to 2, sube2a1 for 2 to 1, baja2a3 for 2 to 3, and sube3a2 for
	/// 3 to 2. Each label is filled either from real standings or from a random draw.
	/// </summary>
	public Text campeon;
	public Text subcampeon;
	public Text baja1a21;
	public Text baja1a22;
	public Text sube2a11;
	public Text sube2a12;
	public Text baja2a31;
	public Text baja2a32;
	public Text sube3a21;
	public Text sube3a22;

	/// <summary>
	/// Indices into a 16-team table, set by CalcularResultadosOtrasLigas and read right after
	/// within the same call. In division 1 they are drawn from separate ranges; otherwise they are
	/// four distinct values from 0 to 15.
	/// </summary>
	int primero, segundo, penultimo, ultimo;

	/// <summary>
	/// divisio is the player's division after the end-of-season move and is read by BotonContinuar.
	/// The per-country fields hold each interested club's division, name and kit name, all filled
	/// by OfertasFinTemporada and read by the matching BotonFichaje method.
	/// </summary>
	int divisio, divisioAle, divisioFra, divisioIng, divisioIta, divisioEsp;
	string nombre, nombreAle, nombreFra, nombreIng, nombreIta, nombreEsp;
	/// <summary>
	/// Salaries offered by each country's club. DineroCobrara overwrites all five on every call, so
	/// OfertasFinTemporada saves and restores them around its calls.
	/// </summary>
	int cobraAle, cobraFra, cobraIng, cobraIta, cobraEsp;
	string equipacionAle, equipacionIng, equipacionFra, equipacionIta, equipacionEsp;

	/// <summary>
	/// Widgets for the "stay with current club" option on the offers screen.
	/// </summary>
	public Text continuar;
	public Text sueldoContinuar;
	public Text divisionContinuar;
	public Image iconoContinuar;
	public Image paisContinuar;

	/// <summary>
	/// Five offer slots in fixed country order: 1 Alemania, 2 Francia, 3 Inglaterra, 4 Italia, 5
	/// España. Each slot matches BotonFichaje with the same number.
	/// </summary>
	public Text oferta1;
	public Text sueldoOferta1;
	public Text divisionOferta1;
	public Image iconoOferta1;
	public Text oferta2;
	public Text sueldoOferta2;
	public Text divisionOferta2;
	public Image iconoOferta2;
	public Text oferta3;
	public Text sueldoOferta3;
	public Text divisionOferta3;
	public Image iconoOferta3;
	public Text oferta4;
	public Text sueldoOferta4;
	public Text divisionOferta4;
	public Image iconoOferta4;
	public Text oferta5;
	public Text sueldoOferta5;
	public Text divisionOferta5;
	public Image iconoOferta5;

	/// <summary>
	/// Opens the end-of-league panel, hides the menu's play button and top bar until a continue or
	/// transfer button restores them, and picks a localized message from the player's final place
	/// and division.
	/// </summary>
	public void Show()
	{
		gameObject.SetActive(true);
		mainmenu.botonPlay.SetActive(false);
		mainmenu.topBar.gameObject.SetActive(false);
		// The cup shows only for a title won this season.
		imagenCopa.SetActive (false);
		// ligaJugador is indexed with Team-1, so Team is 1-based. This outer test splits divisions
		// 2 and 3, which can be promoted, from division 1. Within each side, places 1 and 2 count
		// as top, places above 14 (15 and 16) count as bottom, and anything else is mid-table.
		if (Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team-1].Division > 1) {
			if (Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team-1].Clasificacion < 3) {
				if (Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team-1].Clasificacion == 1) {
					// The win template receives a line break, the division number and the
					// localized league name. For example, Division 2 and place 1 passes "2" and
					// raises the cup image.
					mensaje.text = string.Format(Localization.GetString(Singleton<GameManager> .Instance.GameLanguage, "Fintemporada.mensaje.win"), "\n", Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team-1].Division.ToString(), Localization.GetString(Singleton<GameManager> .Instance.GameLanguage, Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team-1].LeagueName));
					imagenCopa.SetActive (true);
				} else {
					mensaje.text = string.Format (Localization.GetString (Singleton<GameManager> .Instance.GameLanguage, "Fintemporada.mensaje.second"), "\n", Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team-1].Division.ToString (), Localization.GetString(Singleton<GameManager> .Instance.GameLanguage, Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team - 1].LeagueName));

				}
				// Appended to both the win and the second-place text. It passes two line breaks
				// and Division-1, so a runner-up in division 3 is told about division 2.
				mensaje.text = mensaje.text+string.Format(Localization.GetString(Singleton<GameManager> .Instance.GameLanguage, "Fintemporada.mensaje.ascenso"), "\n", "\n", (Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team-1].Division-1).ToString (), Localization.GetString(Singleton<GameManager> .Instance.GameLanguage, Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team - 1].LeagueName));
			} else if (Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team-1].Clasificacion > 14) {
				mensaje.text = string.Format(Localization.GetString(Singleton<GameManager> .Instance.GameLanguage, "Fintemporada.mensaje.baja"), "\n", Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team-1].Division.ToString(), Localization.GetString(Singleton<GameManager> .Instance.GameLanguage, Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team - 1].LeagueName));

				// A bottom place in division 3 gets only the baja text. There is no lower
				// division, so no descent line is appended.
				if (Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team-1].Division == 3) {
					
				} else {
					// Names Division+1 as the new division, so for example 15th in division 2
					// points to division 3.
					mensaje.text = mensaje.text + string.Format(Localization.GetString(Singleton<GameManager> .Instance.GameLanguage, "Fintemporada.mensaje.descenso"), "\n", "\n", (Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team-1].Division+1).ToString (), Localization.GetString(Singleton<GameManager> .Instance.GameLanguage, Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team - 1].LeagueName));

				}
			} else {
				// The mid-table template takes the place first, then the division, then the league
				// name. For example, 8th in division 2 passes "8", "2" and the name.
				mensaje.text = string.Format(Localization.GetString(Singleton<GameManager> .Instance.GameLanguage, "Fintemporada.mensaje.nada"), Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team-1].Clasificacion.ToString(), Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team-1].Division.ToString(), Localization.GetString(Singleton<GameManager> .Instance.GameLanguage, Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team - 1].LeagueName));
			}
		} else {
			// Division 1 branch. The top two are not promoted here, so no ascenso text is
			// appended.
			if (Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team-1].Clasificacion < 3) {
				if (Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team-1].Clasificacion == 1) {
					// The champion template takes only a line break and the league name, with no
					// division number, and the cup is shown.
					mensaje.text = string.Format(Localization.GetString(Singleton<GameManager> .Instance.GameLanguage, "Fintemporada.mensaje.Champion"), "\n", Localization.GetString(Singleton<GameManager> .Instance.GameLanguage, Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team-1].LeagueName));
					imagenCopa.SetActive (true);
				} else {
					mensaje.text = string.Format (Localization.GetString (Singleton<GameManager> .Instance.GameLanguage, "Fintemporada.mensaje.second"), "\n", Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team - 1].Division.ToString (), Localization.GetString(Singleton<GameManager> .Instance.GameLanguage, Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team - 1].LeagueName));

				}
			} else if (Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team-1].Clasificacion > 14) {
				// A bottom place in division 1 always gets the descent line, and Division+1 is 2.
				mensaje.text = string.Format(Localization.GetString(Singleton<GameManager> .Instance.GameLanguage, "Fintemporada.mensaje.baja"), "\n", Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team-1].Division.ToString(), Localization.GetString(Singleton<GameManager> .Instance.GameLanguage, Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team - 1].LeagueName));

				mensaje.text = mensaje.text + string.Format(Localization.GetString(Singleton<GameManager> .Instance.GameLanguage, "Fintemporada.mensaje.descenso"), "\n", "\n", (Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team-1].Division+1).ToString (), Localization.GetString(Singleton<GameManager> .Instance.GameLanguage, Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team - 1].LeagueName));
			} else {
				mensaje.text = string.Format(Localization.GetString(Singleton<GameManager> .Instance.GameLanguage, "Fintemporada.mensaje.nada"), Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team-1].Clasificacion.ToString(), Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team-1].Division.ToString(), Localization.GetString(Singleton<GameManager> .Instance.GameLanguage, Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team - 1].LeagueName));

			}
		}
	}

	/// <summary>
	/// Fills the promotions screen for the player's country. The player's own division uses the
	/// real standings in ligaJugador. The other two divisions are simulated by
	/// CalcularResultadosOtrasLigas. Every result is both written to a label and stored as a team
	/// key on GameManager.
	/// </summary>
	public void BotonContinueAPantallaDeAscensosYDespcensos()
	{
		pantallaFinLiga.SetActive (false);
		pantallaDeAscensos.SetActive (true);
		// The league name doubles as the country key that CalcularResultadosOtrasLigas switches
		// on, so it has to be one of the five Spanish country names it handles, or nothing is
		// simulated.
		string liga = Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team-1].LeagueName;
		int divi = Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team-1].Division;
		if (divi == 3) {

			// The other two divisions are simulated inside this loop, so each of the 16 passes
			// draws them again and the labels and keys left afterwards come from the final pass.
			// The standings scan assumes ligaJugador has 16 entries at indices 0 to 15.
			for (int k = 0; k < 16; k++) {
				CalcularResultadosOtrasLigas (1, liga);
				CalcularResultadosOtrasLigas (2, liga);
				// Only places 1 and 2 are stored for division 3, because there is no lower
				// division to relegate into.
				if (Singleton<GameManager> .Instance.ligaJugador [k].Clasificacion == 1) {
					Singleton<GameManager> .Instance.subeA2a1 = Singleton<GameManager> .Instance.ligaJugador [k].Key;
					sube3a21.text = Singleton<GameManager> .Instance.ligaJugador [k].Name;
				}
				if (Singleton<GameManager> .Instance.ligaJugador [k].Clasificacion == 2) {
					Singleton<GameManager> .Instance.subeA2a2 = Singleton<GameManager> .Instance.ligaJugador [k].Key;
					sube3a22.text = Singleton<GameManager> .Instance.ligaJugador [k].Name;
				}
			}
		}
		// Division 2 records two promotions to division 1 and two relegations to division 3, by
		// matching final places 1, 2, 15 and 16.
		if (divi == 2) {
			CalcularResultadosOtrasLigas (1, liga);
			CalcularResultadosOtrasLigas (3, liga);
			for (int k = 0; k < 16; k++) {
				
				if (Singleton<GameManager> .Instance.ligaJugador [k].Clasificacion == 1) {
					Singleton<GameManager> .Instance.subeA1a1 = Singleton<GameManager> .Instance.ligaJugador [k].Key;
					sube2a11.text = Singleton<GameManager> .Instance.ligaJugador [k].Name;
				}
				if (Singleton<GameManager> .Instance.ligaJugador [k].Clasificacion == 2) {
					Singleton<GameManager> .Instance.subeA1a2 = Singleton<GameManager> .Instance.ligaJugador [k].Key;
					sube2a12.text = Singleton<GameManager> .Instance.ligaJugador [k].Name;
				}
				if (Singleton<GameManager> .Instance.ligaJugador [k].Clasificacion == 15) {
					Singleton<GameManager> .Instance.bajaA3a1 = Singleton<GameManager> .Instance.ligaJugador [k].Key;
					baja2a31.text = Singleton<GameManager> .Instance.ligaJugador [k].Name;
				}
				if (Singleton<GameManager> .Instance.ligaJugador [k].Clasificacion == 16) {
					Singleton<GameManager> .Instance.bajaA3a2 = Singleton<GameManager> .Instance.ligaJugador [k].Key;
					baja2a32.text = Singleton<GameManager> .Instance.ligaJugador [k].Name;
				}
			}
		}
		// Division 1 records champion, runner-up and the two relegated clubs. Its simulated
		// counterparts are divisions 2 and 3.
		if (divi == 1) {
			CalcularResultadosOtrasLigas (2, liga);
			CalcularResultadosOtrasLigas (3, liga);
			for (int k = 0; k < 16; k++) {
				
				if (Singleton<GameManager> .Instance.ligaJugador [k].Clasificacion == 1) {
					Singleton<GameManager> .Instance.campeon1a = Singleton<GameManager> .Instance.ligaJugador [k].Key;
					campeon.text = Singleton<GameManager> .Instance.ligaJugador [k].Name;
				}
				if (Singleton<GameManager> .Instance.ligaJugador [k].Clasificacion == 2) {
					Singleton<GameManager> .Instance.subcampeon1a = Singleton<GameManager> .Instance.ligaJugador [k].Key;
					subcampeon.text = Singleton<GameManager> .Instance.ligaJugador [k].Name;
				}
				if (Singleton<GameManager> .Instance.ligaJugador [k].Clasificacion == 15) {
					Singleton<GameManager> .Instance.bajaA2a1 = Singleton<GameManager> .Instance.ligaJugador [k].Key;
					baja1a21.text = Singleton<GameManager> .Instance.ligaJugador [k].Name;
				}
				if (Singleton<GameManager> .Instance.ligaJugador [k].Clasificacion == 16) {
					Singleton<GameManager> .Instance.bajaA2a2 = Singleton<GameManager> .Instance.ligaJugador [k].Key;
					baja1a22.text = Singleton<GameManager> .Instance.ligaJugador [k].Name;
				}
			}
		}	
	}
	/// <summary>
	/// Simulates a season for a division the player is not in by drawing table indices at random.
	/// The chosen clubs' names go to the labels and their keys go to the same GameManager fields
	/// the real standings use. Unknown countries or divisions outside 1 to 3 change nothing.
	/// </summary>
	void CalcularResultadosOtrasLigas(int division, string pais)
	{
		if (division == 1) {
			// Random.Range with int arguments excludes the maximum, so the top two come from
			// indices 0 to 5. The loop draws again until the runner-up differs from the champion.
			primero = Random.Range (0, 6);
			segundo = Random.Range (0, 6);		
			while (primero == segundo) {
				segundo = Random.Range (0, 6);
			}
			// The relegated pair comes from indices 6 to 15. That range cannot overlap the top
			// pair, so only the two bottom picks are compared with each other.
			penultimo = Random.Range (6, 16);
			ultimo = Random.Range (6, 16);
			while (penultimo == ultimo) {
				ultimo = Random.Range (6, 16);
			}
		} else {
			// Below division 1 any of the 16 clubs can finish top. Each later pick is redrawn
			// until it differs from every earlier one, giving four distinct indices.
			primero = Random.Range (0, 16);
			segundo = Random.Range (0, 16);		
			while (primero == segundo) {
				segundo = Random.Range (0, 16);
			}
			penultimo = Random.Range (0, 16);
			while (penultimo == primero || penultimo == segundo) {
				penultimo = Random.Range (0, 16);
			}
			ultimo = Random.Range (0, 16);
			while (ultimo == primero || ultimo == segundo || ultimo == penultimo) {
				ultimo = Random.Range (0, 16);
			}
		}
		// Each country case indexes its own three tables with the same drawn indices, and only the
		// block for the requested division runs.
		switch (pais) {
		case "España":
			if (division == 1) {
				campeon.text = Singleton<GameManager>.Instance.ligaEspanola1 [primero].Name;
				Singleton<GameManager> .Instance.campeon1a = Singleton<GameManager>.Instance.ligaEspanola1 [primero]
					.Key;
				subcampeon.text = Singleton<GameManager>.Instance.ligaEspanola1 [segundo].Name;
				Singleton<GameManager> .Instance.subcampeon1a = Singleton<GameManager>.Instance.ligaEspanola1 [segundo]
					.Key;
				baja1a21.text = Singleton<GameManager>.Instance.ligaEspanola1 [penultimo].Name;
				Singleton<GameManager> .Instance.bajaA2a1 = Singleton<GameManager>.Instance.ligaEspanola1 [penultimo]
					.Key;
				baja1a22.text = Singleton<GameManager>.Instance.ligaEspanola1 [ultimo].Name;
				Singleton<GameManager> .Instance.bajaA2a2 = Singleton<GameManager>.Instance.ligaEspanola1 [ultimo]
					.Key;
			}
			if (division == 2) {
				sube2a11.text = Singleton<GameManager>.Instance.ligaEspanola2 [primero].Name;
				Singleton<GameManager> .Instance.subeA1a1 = Singleton<GameManager>.Instance.ligaEspanola2 [primero]
					.Key;
				sube2a12.text = Singleton<GameManager>.Instance.ligaEspanola2 [segundo].Name;
				Singleton<GameManager> .Instance.subeA1a2 = Singleton<GameManager>.Instance.ligaEspanola2 [segundo]
					.Key;
				baja2a31.text = Singleton<GameManager>.Instance.ligaEspanola2 [penultimo].Name;
				Singleton<GameManager> .Instance.bajaA3a1 = Singleton<GameManager>.Instance.ligaEspanola2 [penultimo]
					.Key;
				baja2a32.text = Singleton<GameManager>.Instance.ligaEspanola2 [ultimo].Name;
				Singleton<GameManager> .Instance.bajaA3a2 = Singleton<GameManager>.Instance.ligaEspanola2 [ultimo]
					.Key;
			}
			// Division 3 fills only the two promotion slots. The bottom indices drawn for it are
			// not read.
			if (division == 3) {
				sube3a21.text = Singleton<GameManager>.Instance.ligaEspanola3 [primero].Name;
				Singleton<GameManager> .Instance.subeA2a1 = Singleton<GameManager>.Instance.ligaEspanola3 [primero]
					.Key;
				sube3a22.text = Singleton<GameManager>.Instance.ligaEspanola3 [segundo].Name;
				Singleton<GameManager> .Instance.subeA2a2 = Singleton<GameManager>.Instance.ligaEspanola3 [segundo]
					.Key;
			}
			break;
		case "Alemania":
			if (division == 1) {
				campeon.text = Singleton<GameManager>.Instance.ligaAlemana1 [primero].Name;
				Singleton<GameManager> .Instance.campeon1a = Singleton<GameManager>.Instance.ligaAlemana1 [primero]
					.Key;
				subcampeon.text = Singleton<GameManager>.Instance.ligaAlemana1 [segundo].Name;
				Singleton<GameManager> .Instance.subcampeon1a = Singleton<GameManager>.Instance.ligaAlemana1 [segundo]
					.Key;
				baja1a21.text = Singleton<GameManager>.Instance.ligaAlemana1 [penultimo].Name;
				Singleton<GameManager> .Instance.bajaA2a1 = Singleton<GameManager>.Instance.ligaAlemana1 [penultimo]
					.Key;
				baja1a22.text = Singleton<GameManager>.Instance.ligaAlemana1 [ultimo].Name;
				Singleton<GameManager> .Instance.bajaA2a2 = Singleton<GameManager>.Instance.ligaAlemana1 [ultimo]
					.Key;
			}
			if (division == 2) {
				sube2a11.text = Singleton<GameManager>.Instance.ligaAlemana2 [primero].Name;
				Singleton<GameManager> .Instance.subeA1a1 = Singleton<GameManager>.Instance.ligaAlemana2 [primero]
					.Key;
				sube2a12.text = Singleton<GameManager>.Instance.ligaAlemana2 [segundo].Name;
				Singleton<GameManager> .Instance.subeA1a2 = Singleton<GameManager>.Instance.ligaAlemana2 [segundo]
					.Key;
				baja2a31.text = Singleton<GameManager>.Instance.ligaAlemana2 [penultimo].Name;
				Singleton<GameManager> .Instance.bajaA3a1 = Singleton<GameManager>.Instance.ligaAlemana2 [penultimo]
					.Key;
				baja2a32.text = Singleton<GameManager>.Instance.ligaAlemana2 [ultimo].Name;
				Singleton<GameManager> .Instance.bajaA3a2 = Singleton<GameManager>.Instance.ligaAlemana2 [ultimo]
					.Key;
			}
			if (division == 3) {
				sube3a21.text = Singleton<GameManager>.Instance.ligaAlemana3 [primero].Name;
				Singleton<GameManager> .Instance.subeA2a1 = Singleton<GameManager>.Instance.ligaAlemana3 [primero]
					.Key;
				sube3a22.text = Singleton<GameManager>.Instance.ligaAlemana3 [segundo].Name;
				Singleton<GameManager> .Instance.subeA2a2 = Singleton<GameManager>.Instance.ligaAlemana3 [segundo]
					.Key;
			}
			break;
		case "Francia":
			if (division == 1) {
				campeon.text = Singleton<GameManager>.Instance.ligaFrancesa1 [primero].Name;
				Singleton<GameManager> .Instance.campeon1a = Singleton<GameManager>.Instance.ligaFrancesa1 [primero]
					.Key;
				subcampeon.text = Singleton<GameManager>.Instance.ligaFrancesa1 [segundo].Name;
				Singleton<GameManager> .Instance.subcampeon1a = Singleton<GameManager>.Instance.ligaFrancesa1 [segundo]
					.Key;
				baja1a21.text = Singleton<GameManager>.Instance.ligaFrancesa1 [penultimo].Name;
				Singleton<GameManager> .Instance.bajaA2a1 = Singleton<GameManager>.Instance.ligaFrancesa1 [penultimo]
					.Key;
				baja1a22.text = Singleton<GameManager>.Instance.ligaFrancesa1 [ultimo].Name;
				Singleton<GameManager> .Instance.bajaA2a2 = Singleton<GameManager>.Instance.ligaFrancesa1 [ultimo]
					.Key;
			}
			if (division == 2) {
				sube2a11.text = Singleton<GameManager>.Instance.ligaFrancesa2 [primero].Name;
				Singleton<GameManager> .Instance.subeA1a1 = Singleton<GameManager>.Instance.ligaFrancesa2 [primero]
					.Key;
				sube2a12.text = Singleton<GameManager>.Instance.ligaFrancesa2 [segundo].Name;
				Singleton<GameManager> .Instance.subeA1a2 = Singleton<GameManager>.Instance.ligaFrancesa2 [segundo]
					.Key;
				baja2a31.text = Singleton<GameManager>.Instance.ligaFrancesa2 [penultimo].Name;
				Singleton<GameManager> .Instance.bajaA3a1 = Singleton<GameManager>.Instance.ligaFrancesa2 [penultimo]
					.Key;
				baja2a32.text = Singleton<GameManager>.Instance.ligaFrancesa2 [ultimo].Name;
				Singleton<GameManager> .Instance.bajaA3a2 = Singleton<GameManager>.Instance.ligaFrancesa2 [ultimo]
					.Key;
			}
			if (division == 3) {
				sube3a21.text = Singleton<GameManager>.Instance.ligaFrancesa3 [primero].Name;
				Singleton<GameManager> .Instance.subeA2a1 = Singleton<GameManager>.Instance.ligaFrancesa3 [primero]
					.Key;
				sube3a22.text = Singleton<GameManager>.Instance.ligaFrancesa3 [segundo].Name;
				Singleton<GameManager> .Instance.subeA2a2 = Singleton<GameManager>.Instance.ligaFrancesa3 [segundo]
					.Key;
			}
			break;
		case "Italia":
			if (division == 1) {
				campeon.text = Singleton<GameManager>.Instance.ligaItaliana1 [primero].Name;
				Singleton<GameManager> .Instance.campeon1a = Singleton<GameManager>.Instance.ligaItaliana1 [primero]
					.Key;
				subcampeon.text = Singleton<GameManager>.Instance.ligaItaliana1 [segundo].Name;
				Singleton<GameManager> .Instance.subcampeon1a = Singleton<GameManager>.Instance.ligaItaliana1 [segundo]
					.Key;
				baja1a21.text = Singleton<GameManager>.Instance.ligaItaliana1 [penultimo].Name;
				Singleton<GameManager> .Instance.bajaA2a1 = Singleton<GameManager>.Instance.ligaItaliana1 [penultimo]
					.Key;
				baja1a22.text = Singleton<GameManager>.Instance.ligaItaliana1 [ultimo].Name;
				Singleton<GameManager> .Instance.bajaA2a2 = Singleton<GameManager>.Instance.ligaItaliana1 [ultimo]
					.Key;
			}
			if (division == 2) {
				sube2a11.text = Singleton<GameManager>.Instance.ligaItaliana2 [primero].Name;
				Singleton<GameManager> .Instance.subeA1a1 = Singleton<GameManager>.Instance.ligaItaliana2 [primero]
					.Key;
				sube2a12.text = Singleton<GameManager>.Instance.ligaItaliana2 [segundo].Name;
				Singleton<GameManager> .Instance.subeA1a2 = Singleton<GameManager>.Instance.ligaItaliana2 [segundo]
					.Key;
				baja2a31.text = Singleton<GameManager>.Instance.ligaItaliana2 [penultimo].Name;
				Singleton<GameManager> .Instance.bajaA3a1 = Singleton<GameManager>.Instance.ligaItaliana2 [penultimo]
					.Key;
				baja2a32.text = Singleton<GameManager>.Instance.ligaItaliana2 [ultimo].Name;
				Singleton<GameManager> .Instance.bajaA3a2 = Singleton<GameManager>.Instance.ligaItaliana2 [ultimo]
					.Key;
			}
			if (division == 3) {
				sube3a21.text = Singleton<GameManager>.Instance.ligaItaliana3 [primero].Name;
				Singleton<GameManager> .Instance.subeA2a1 = Singleton<GameManager>.Instance.ligaItaliana3 [primero]
					.Key;
				sube3a22.text = Singleton<GameManager>.Instance.ligaItaliana3 [segundo].Name;
				Singleton<GameManager> .Instance.subeA2a2 = Singleton<GameManager>.Instance.ligaItaliana3 [segundo]
					.Key;
			}
			break;
		case "Inglaterra":
			if (division == 1) {
				campeon.text = Singleton<GameManager>.Instance.ligaInglesa1 [primero].Name;
				Singleton<GameManager> .Instance.campeon1a = Singleton<GameManager>.Instance.ligaInglesa1 [primero]
					.Key;
				subcampeon.text = Singleton<GameManager>.Instance.ligaInglesa1 [segundo].Name;
				Singleton<GameManager> .Instance.subcampeon1a = Singleton<GameManager>.Instance.ligaInglesa1 [segundo]
					.Key;
				baja1a21.text = Singleton<GameManager>.Instance.ligaInglesa1 [penultimo].Name;
				Singleton<GameManager> .Instance.bajaA2a1 = Singleton<GameManager>.Instance.ligaInglesa1 [penultimo]
					.Key;
				baja1a22.text = Singleton<GameManager>.Instance.ligaInglesa1 [ultimo].Name;
				Singleton<GameManager> .Instance.bajaA2a2 = Singleton<GameManager>.Instance.ligaInglesa1 [ultimo]
					.Key;
			}
			if (division == 2) {
				sube2a11.text = Singleton<GameManager>.Instance.ligaInglesa2 [primero].Name;
				Singleton<GameManager> .Instance.subeA1a1 = Singleton<GameManager>.Instance.ligaInglesa2 [primero]
					.Key;
				sube2a12.text = Singleton<GameManager>.Instance.ligaInglesa2 [segundo].Name;
				Singleton<GameManager> .Instance.subeA1a2 = Singleton<GameManager>.Instance.ligaInglesa2 [segundo]
					.Key;
				baja2a31.text = Singleton<GameManager>.Instance.ligaInglesa2 [penultimo].Name;
				Singleton<GameManager> .Instance.bajaA3a1 = Singleton<GameManager>.Instance.ligaInglesa2 [penultimo]
					.Key;
				baja2a32.text = Singleton<GameManager>.Instance.ligaInglesa2 [ultimo].Name;
				Singleton<GameManager> .Instance.bajaA3a2 = Singleton<GameManager>.Instance.ligaInglesa2 [ultimo]
					.Key;
			}
			if (division == 3) {
				sube3a21.text = Singleton<GameManager>.Instance.ligaInglesa3 [primero].Name;
				Singleton<GameManager> .Instance.subeA2a1 = Singleton<GameManager>.Instance.ligaInglesa3 [primero]
					.Key;
				sube3a22.text = Singleton<GameManager>.Instance.ligaInglesa3 [segundo].Name;
				Singleton<GameManager> .Instance.subeA2a2 = Singleton<GameManager>.Instance.ligaInglesa3 [segundo]
					.Key;
			}
			break;
		}
	}

	/// <summary>
	/// Applies the player's promotion or relegation, fills the "stay" option, asks GameManager for
	/// one interested club per country, and lists their divisions, salaries and kits.
	/// </summary>
	public void OfertasFinTemporada()
	{
		// Places 1 and 2 lower the Division number by one, which is a promotion, except in
		// division 1. For example, Division 3 and place 2 becomes Division 2.
		if (Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team-1].Clasificacion == 1 || Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team-1].Clasificacion == 2) {
			if (Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team-1].Division != 1) {
				Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team-1].Division--;
			}
		}
		// Places 15 and 16 raise the Division number by one, except in division 3. This runs after
		// the promotion test, and a club cannot be both top two and bottom two, so at most one
		// change applies.
		if (Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team-1].Clasificacion == 15 || Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team-1].Clasificacion == 16) {
			if (Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team-1].Division != 3) {
				Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team-1].Division++;
			}
		}

		pantallaDeAscensos.SetActive (false);
		pantallaFichajes.SetActive (true);
		// The "stay" option shows the club's name, its updated division and the current
		// GainedCoins as the salary. No new salary is drawn for staying.
		continuar.text = Singleton<GameManager>.Instance.ligaJugador [Singleton<GameManager>.Instance.GamePersistentData.Team-1].Name;
		divisionContinuar.text = Localization.GetString(Singleton<GameManager> .Instance.GameLanguage, "Fichar.Division") +": "+Singleton<GameManager>.Instance.ligaJugador [Singleton<GameManager>.Instance.GamePersistentData.Team-1].Division.ToString ();
		sueldoContinuar.text = Localization.GetString(Singleton<GameManager> .Instance.GameLanguage, "Fichar.Sueldo")+": "+Singleton<GameManager>.Instance.GamePersistentData.GainedCoins.ToString ();
		string iconolocal = Singleton<GameManager>.Instance.ligaJugador [Singleton<GameManager>.Instance.GamePersistentData.Team-1].EquipLocal;
		// The loop does not stop at a match, so if several kits share the name, the last one sets
		// the icon. No match leaves the icon unchanged.
		for (int n = 0; n < Singleton<GameManager> .Instance.equipaciones.Length; n++) {
			if (Singleton<GameManager> .Instance.equipaciones [n].name == iconolocal) {
				iconoContinuar.sprite = Singleton<GameManager> .Instance.equipaciones [n].iconoEquipacion;
			}
		}
		string paisin = Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team-1].LeagueName;
		// Maps the league name to a flag using the fixed order of paises. A name outside these
		// five leaves the flag unchanged.
		if (paisin == "Alemania") {
			paisContinuar.sprite = paises [0];
		}
		if (paisin == "Francia") {
			paisContinuar.sprite = paises [1];
		}
		if (paisin == "Inglaterra") {
			paisContinuar.sprite = paises [2];
		}
		if (paisin == "Italia") {
			paisContinuar.sprite = paises [3];
		}
		if (paisin == "España") {
			paisContinuar.sprite = paises [4];
		}


		// tempEquipo starts as the player's own key. BotonContinuar keeps it, and each
		// BotonFichaje replaces it with the chosen club's key.
		Singleton<GameManager>.Instance.tempEquipo = Singleton<GameManager>.Instance.ligaJugador [Singleton<GameManager>.Instance.GamePersistentData.Team-1].Key;
		// Cached after the division update above, so staying restarts the player in the division
		// just earned.
		divisio = Singleton<GameManager>.Instance.ligaJugador [Singleton<GameManager>.Instance.GamePersistentData.Team-1].Division;
		// EquiposInteresados chooses the key of one interested club per country. The loop below
		// finds each of those clubs across that country's three divisions. It runs before
		// ActualizarLigas, whose reload replaces the rows ligaJugador may share, so it still reads
		// the player's own row with the updated Division.
		Singleton<GameManager>.Instance.EquiposInteresados ();
		Singleton<GameManager> .Instance.ActualizarLigas (Singleton<GameManager>.Instance.ligaJugador [Singleton<GameManager>.Instance.GamePersistentData.Team-1].LeagueName);
			
		// Scans all 16 rows of every country's three tables for that country's interested key and
		// records the matching club's division, name and kit. If a key matches no row, that
		// country's fields keep whatever they held before.
		for (int i = 0; i < 16; i++) {
			if (Singleton<GameManager>.Instance.ligaAlemana1 [i].Key == Singleton<GameManager>.Instance.equipoAleman) {
				divisioAle = Singleton<GameManager>.Instance.ligaAlemana1 [i].Division;
				nombreAle = Singleton<GameManager>.Instance.ligaAlemana1 [i].Name;
				equipacionAle = Singleton<GameManager>.Instance.ligaAlemana1 [i].EquipLocal;
			}
			if (Singleton<GameManager>.Instance.ligaAlemana2 [i].Key == Singleton<GameManager>.Instance.equipoAleman) {
				divisioAle = Singleton<GameManager>.Instance.ligaAlemana2 [i].Division;
				nombreAle = Singleton<GameManager>.Instance.ligaAlemana2 [i].Name;
				equipacionAle = Singleton<GameManager>.Instance.ligaAlemana2 [i].EquipLocal;
			}
			if (Singleton<GameManager>.Instance.ligaAlemana3 [i].Key == Singleton<GameManager>.Instance.equipoAleman) {
				divisioAle = Singleton<GameManager>.Instance.ligaAlemana3 [i].Division;
				nombreAle = Singleton<GameManager>.Instance.ligaAlemana3 [i].Name;
				equipacionAle = Singleton<GameManager>.Instance.ligaAlemana3 [i].EquipLocal;
			}

			if (Singleton<GameManager>.Instance.ligaInglesa1 [i].Key == Singleton<GameManager>.Instance.equipoIngles) {
				divisioIng = Singleton<GameManager>.Instance.ligaInglesa1 [i].Division;
				nombreIng = Singleton<GameManager>.Instance.ligaInglesa1 [i].Name;
				equipacionIng = Singleton<GameManager>.Instance.ligaInglesa1 [i].EquipLocal;
			}
			if (Singleton<GameManager>.Instance.ligaInglesa2 [i].Key == Singleton<GameManager>.Instance.equipoIngles) {
				divisioIng = Singleton<GameManager>.Instance.ligaInglesa2 [i].Division;
				nombreIng = Singleton<GameManager>.Instance.ligaInglesa2 [i].Name;
				equipacionIng = Singleton<GameManager>.Instance.ligaInglesa2 [i].EquipLocal;
			}
			if (Singleton<GameManager>.Instance.ligaInglesa3 [i].Key == Singleton<GameManager>.Instance.equipoIngles) {
				divisioIng = Singleton<GameManager>.Instance.ligaInglesa3 [i].Division;
				nombreIng = Singleton<GameManager>.Instance.ligaInglesa3 [i].Name;
				equipacionIng = Singleton<GameManager>.Instance.ligaInglesa3 [i].EquipLocal;
			}

			if (Singleton<GameManager>.Instance.ligaItaliana1 [i].Key == Singleton<GameManager>.Instance.equipoItaliano) {
				divisioIta = Singleton<GameManager>.Instance.ligaItaliana1 [i].Division;
				nombreIta = Singleton<GameManager>.Instance.ligaItaliana1 [i].Name;
				equipacionIta = Singleton<GameManager>.Instance.ligaItaliana1 [i].EquipLocal;
			}
			if (Singleton<GameManager>.Instance.ligaItaliana2 [i].Key == Singleton<GameManager>.Instance.equipoItaliano) {
				divisioIta = Singleton<GameManager>.Instance.ligaItaliana2 [i].Division;
				nombreIta = Singleton<GameManager>.Instance.ligaItaliana2 [i].Name;
				equipacionIta = Singleton<GameManager>.Instance.ligaItaliana2 [i].EquipLocal;
			}
			if (Singleton<GameManager>.Instance.ligaItaliana3 [i].Key == Singleton<GameManager>.Instance.equipoItaliano) {
				divisioIta = Singleton<GameManager>.Instance.ligaItaliana3 [i].Division;
				nombreIta = Singleton<GameManager>.Instance.ligaItaliana3 [i].Name;
				equipacionIta = Singleton<GameManager>.Instance.ligaItaliana3 [i].EquipLocal;
			}

			if (Singleton<GameManager>.Instance.ligaFrancesa1 [i].Key == Singleton<GameManager>.Instance.equipoFrances) {
				divisioFra = Singleton<GameManager>.Instance.ligaFrancesa1 [i].Division;
				nombreFra = Singleton<GameManager>.Instance.ligaFrancesa1 [i].Name;
				equipacionFra = Singleton<GameManager>.Instance.ligaFrancesa1 [i].EquipLocal;
			}
			if (Singleton<GameManager>.Instance.ligaFrancesa2 [i].Key == Singleton<GameManager>.Instance.equipoFrances) {
				divisioFra = Singleton<GameManager>.Instance.ligaFrancesa2 [i].Division;
				nombreFra = Singleton<GameManager>.Instance.ligaFrancesa2 [i].Name;
				equipacionFra = Singleton<GameManager>.Instance.ligaFrancesa2 [i].EquipLocal;
			}
			if (Singleton<GameManager>.Instance.ligaFrancesa3 [i].Key == Singleton<GameManager>.Instance.equipoFrances) {
				divisioFra = Singleton<GameManager>.Instance.ligaFrancesa3 [i].Division;
				nombreFra = Singleton<GameManager>.Instance.ligaFrancesa3 [i].Name;
				equipacionFra = Singleton<GameManager>.Instance.ligaFrancesa3 [i].EquipLocal;
			}

			if (Singleton<GameManager>.Instance.ligaEspanola1 [i].Key == Singleton<GameManager>.Instance.equipoEspanol) {
				divisioEsp = Singleton<GameManager>.Instance.ligaEspanola1 [i].Division;
				nombreEsp = Singleton<GameManager>.Instance.ligaEspanola1 [i].Name;
				equipacionEsp = Singleton<GameManager>.Instance.ligaEspanola1 [i].EquipLocal;
			}
			if (Singleton<GameManager>.Instance.ligaEspanola2 [i].Key == Singleton<GameManager>.Instance.equipoEspanol) {
				divisioEsp = Singleton<GameManager>.Instance.ligaEspanola2 [i].Division;
				nombreEsp = Singleton<GameManager>.Instance.ligaEspanola2 [i].Name;
				equipacionEsp = Singleton<GameManager>.Instance.ligaEspanola2 [i].EquipLocal;
			}
			if (Singleton<GameManager>.Instance.ligaEspanola3 [i].Key == Singleton<GameManager>.Instance.equipoEspanol) {
				divisioEsp = Singleton<GameManager>.Instance.ligaEspanola3 [i].Division;
				nombreEsp = Singleton<GameManager>.Instance.ligaEspanola3 [i].Name;
				equipacionEsp = Singleton<GameManager>.Instance.ligaEspanola3 [i].EquipLocal;
			}

		}
		// Each offer keeps the salary drawn from its own club's division bracket.
		DineroCobrara (divisioAle); int sueldoAle = cobraAle;
		DineroCobrara (divisioFra); int sueldoFra = cobraFra;
		DineroCobrara (divisioIng); int sueldoIng = cobraIng;
		DineroCobrara (divisioIta); int sueldoIta = cobraIta;
		DineroCobrara (divisioEsp);
		cobraAle = sueldoAle; cobraFra = sueldoFra; cobraIng = sueldoIng; cobraIta = sueldoIta;
		// Slot order follows the fixed country order, so each BotonFichaje reads the fields shown
		// in its own slot.
		oferta1.text = nombreAle;
		divisionOferta1.text =Localization.GetString(Singleton<GameManager> .Instance.GameLanguage, "Fichar.Division") + ": " + divisioAle.ToString ();
		sueldoOferta1.text = Localization.GetString(Singleton<GameManager> .Instance.GameLanguage, "Fichar.Sueldo") + ": "+ cobraAle.ToString ();
		oferta2.text = nombreFra;
		divisionOferta2.text = Localization.GetString(Singleton<GameManager> .Instance.GameLanguage, "Fichar.Division") + ": "+ divisioFra.ToString ();
		sueldoOferta2.text = Localization.GetString(Singleton<GameManager> .Instance.GameLanguage, "Fichar.Sueldo") + ": " + cobraFra.ToString ();
		oferta3.text = nombreIng;
		divisionOferta3.text = Localization.GetString(Singleton<GameManager> .Instance.GameLanguage, "Fichar.Division") + ": " + divisioIng.ToString ();
		sueldoOferta3.text = Localization.GetString(Singleton<GameManager> .Instance.GameLanguage, "Fichar.Sueldo") + ": " + cobraIng.ToString ();
		oferta4.text = nombreIta;
		divisionOferta4.text = Localization.GetString(Singleton<GameManager> .Instance.GameLanguage, "Fichar.Division") + ": " + divisioIta.ToString ();
		sueldoOferta4.text = Localization.GetString(Singleton<GameManager> .Instance.GameLanguage, "Fichar.Sueldo") + ": " + cobraIta.ToString ();
		oferta5.text = nombreEsp;
		divisionOferta5.text = Localization.GetString(Singleton<GameManager> .Instance.GameLanguage, "Fichar.Division") + ": " + divisioEsp.ToString ();
		sueldoOferta5.text =Localization.GetString(Singleton<GameManager> .Instance.GameLanguage, "Fichar.Sueldo") + ": " + cobraEsp.ToString ();

		// Same lookup as the stay icon, done once for all five kit names. The last match wins for
		// each slot, and an unmatched name leaves that slot's previous sprite.
		for (int n = 0; n < Singleton<GameManager> .Instance.equipaciones.Length; n++) {
			if (Singleton<GameManager> .Instance.equipaciones [n].name == equipacionAle) {
				iconoOferta1.sprite = Singleton<GameManager> .Instance.equipaciones [n].iconoEquipacion;
			}
			if (Singleton<GameManager> .Instance.equipaciones [n].name == equipacionFra) {
				iconoOferta2.sprite = Singleton<GameManager> .Instance.equipaciones [n].iconoEquipacion;
			}
			if (Singleton<GameManager> .Instance.equipaciones [n].name == equipacionIng) {
				iconoOferta3.sprite = Singleton<GameManager> .Instance.equipaciones [n].iconoEquipacion;
			}
			if (Singleton<GameManager> .Instance.equipaciones [n].name == equipacionIta) {
				iconoOferta4.sprite = Singleton<GameManager> .Instance.equipaciones [n].iconoEquipacion;
			}
			if (Singleton<GameManager> .Instance.equipaciones [n].name == equipacionEsp) {
				iconoOferta5.sprite = Singleton<GameManager> .Instance.equipaciones [n].iconoEquipacion;
			}
		}

	}
	/// <summary>
	/// Draws a salary for the given division into all five cobra fields at once. Because the caller
	/// keeps only one of them per call, this works as a single draw for one club. A division
	/// outside 1 to 3 leaves all five unchanged.
	/// </summary>
	void DineroCobrara(int divisio)
	{
		switch(divisio)
		{
		case 1:

			// In division 1 the bracket depends on equipoEspanol: below 6 draws from 120 to 150,
			// otherwise from 80 to 120. The upper bound passed to Random.Range is exclusive.
			if (Singleton<GameManager>.Instance.equipoEspanol < 6)
			{
				cobraAle = Random.Range (120, 151);
				cobraEsp = Random.Range (120, 151);
				cobraIta = Random.Range (120, 151);
				cobraFra = Random.Range (120, 151);
				cobraIng = Random.Range (120, 151);
			}
			else
			{
				cobraAle = Random.Range (80, 121);
				cobraEsp = Random.Range (80, 121);
				cobraIta = Random.Range (80, 121);
				cobraFra = Random.Range (80, 121);
				cobraIng = Random.Range (80, 121);}
			break;
		// Division 2 draws from 50 to 80.
		case 2:
			cobraAle = Random.Range (50, 81);
			cobraEsp = Random.Range (50, 81);
			cobraIta = Random.Range (50, 81);
			cobraFra = Random.Range (50, 81);
			cobraIng = Random.Range (50, 81);
			break;
		// Division 3 draws from 20 to 50. The three brackets touch at 50 and 80 but do not
		// otherwise overlap.
		case 3:
			cobraAle = Random.Range (20, 51);
			cobraEsp =Random.Range (20, 51);
			cobraIta = Random.Range (20, 51);
			cobraFra = Random.Range (20, 51);
			cobraIng = Random.Range (20, 51);
			break;
		}
	}

	/// <summary>
	/// Keeps the player at the current club. A new league starts in the same country at the
	/// division cached by OfertasFinTemporada, and GainedCoins, Aficion and Entrenador are left
	/// untouched.
	/// </summary>
	public void BotonContinuar()
	{
		// divisio is only set in OfertasFinTemporada, so this relies on that screen having been
		// built first.
		Singleton<GameManager>.Instance.EmpezarNuevaLiga (Singleton<GameManager> .Instance.ligaJugador [Singleton<GameManager> .Instance.GamePersistentData.Team-1].LeagueName, divisio);
		mainmenu.UpdateValues();		
		gameObject.SetActive (false);
		mainmenu.Atras();
		// Restores the play button and top bar that Show hid.
		mainmenu.botonPlay.SetActive(true);
		mainmenu.topBar.gameObject.SetActive(true);
			// Saving is the last step, after the new league has been started and the menu
			// refreshed.
			Singleton<GameManager>.Instance.SaveData ();
	}

	/// <summary>
	/// Accepts the German offer. The interested club's key becomes tempEquipo before
	/// EmpezarNuevaLiga runs, and the new league uses that club's country and cached division.
	/// </summary>
	public void BotonFichaje1()
	{
		Singleton<GameManager>.Instance.tempEquipo = Singleton<GameManager>.Instance.equipoAleman;
		Singleton<GameManager>.Instance.EmpezarNuevaLiga ("Alemania", divisioAle);
		mainmenu.UpdateValues();
		// The offered salary replaces GainedCoins, and Aficion and Entrenador both restart at 30
		// for the new club, unlike when staying.
		Singleton<GameManager>.Instance.GamePersistentData.GainedCoins = cobraAle;
		Singleton<GameManager>.Instance.GamePersistentData.Aficion = 30;
		Singleton<GameManager>.Instance.GamePersistentData.Entrenador = 30;
		gameObject.SetActive (false);
		mainmenu.botonPlay.SetActive(true);
		mainmenu.topBar.gameObject.SetActive(true);
		mainmenu.Atras ();
		// A popup is shown with code 3 after returning to the menu, and the game is saved last.
		popup.Show (3);
		Singleton<GameManager>.Instance.SaveData ();
	}
	/// <summary>
	/// Same sequence as BotonFichaje1, for the French offer in slot 2.
	/// </summary>
	public void BotonFichaje2()
	{
		Singleton<GameManager>.Instance.tempEquipo = Singleton<GameManager>.Instance.equipoFrances;
		Singleton<GameManager>.Instance.EmpezarNuevaLiga ("Francia", divisioFra);
		mainmenu.UpdateValues();
		Singleton<GameManager>.Instance.GamePersistentData.GainedCoins = cobraFra;
		Singleton<GameManager>.Instance.GamePersistentData.Aficion = 30;
		Singleton<GameManager>.Instance.GamePersistentData.Entrenador = 30;
		gameObject.SetActive (false);
		mainmenu.botonPlay.SetActive(true);
		mainmenu.topBar.gameObject.SetActive(true);
		mainmenu.Atras ();
		popup.Show (3);
		Singleton<GameManager>.Instance.SaveData ();
	}
	/// <summary>
	/// Same sequence as BotonFichaje1, for the English offer in slot 3.
	/// </summary>
	public void BotonFichaje3()
	{
		Singleton<GameManager>.Instance.tempEquipo = Singleton<GameManager>.Instance.equipoIngles;
		Singleton<GameManager>.Instance.EmpezarNuevaLiga ("Inglaterra", divisioIng);
		mainmenu.UpdateValues();
		Singleton<GameManager>.Instance.GamePersistentData.GainedCoins = cobraIng;
		Singleton<GameManager>.Instance.GamePersistentData.Aficion = 30;
		Singleton<GameManager>.Instance.GamePersistentData.Entrenador = 30;
		gameObject.SetActive (false);
		mainmenu.botonPlay.SetActive(true);
		mainmenu.topBar.gameObject.SetActive(true);
		mainmenu.Atras ();
		popup.Show (3);
		Singleton<GameManager>.Instance.SaveData ();
	}
	/// <summary>
	/// Same sequence as BotonFichaje1, for the Italian offer in slot 4.
	/// </summary>
	public void BotonFichaje4()
	{
		Singleton<GameManager>.Instance.tempEquipo = Singleton<GameManager>.Instance.equipoItaliano;
		Singleton<GameManager>.Instance.EmpezarNuevaLiga ("Italia", divisioIta);
		mainmenu.UpdateValues();
		Singleton<GameManager>.Instance.GamePersistentData.GainedCoins = cobraIta;
		Singleton<GameManager>.Instance.GamePersistentData.Aficion = 30;
		Singleton<GameManager>.Instance.GamePersistentData.Entrenador = 30;
		gameObject.SetActive (false);
		mainmenu.botonPlay.SetActive(true);
		mainmenu.topBar.gameObject.SetActive(true);
		mainmenu.Atras ();
		popup.Show (3);
		Singleton<GameManager>.Instance.SaveData ();
	}
	/// <summary>
	/// Same sequence as BotonFichaje1, for the Spanish offer in slot 5.
	/// </summary>
	public void BotonFichaje5()
	{
		Singleton<GameManager>.Instance.tempEquipo = Singleton<GameManager>.Instance.equipoEspanol;
		Singleton<GameManager>.Instance.EmpezarNuevaLiga ("España", divisioEsp);
		mainmenu.UpdateValues();
		Singleton<GameManager>.Instance.GamePersistentData.GainedCoins = cobraEsp;
		Singleton<GameManager>.Instance.GamePersistentData.Aficion = 30;
		Singleton<GameManager>.Instance.GamePersistentData.Entrenador = 30;
		gameObject.SetActive (false);
		mainmenu.botonPlay.SetActive(true);
		mainmenu.topBar.gameObject.SetActive(true);
		mainmenu.Atras ();
		popup.Show (3);
		Singleton<GameManager>.Instance.SaveData ();
	}

	/// <summary>
	/// Empty Unity hooks. All the work in this class runs from Show and the button handlers.
	/// </summary>
	void Start () {
		
	}
	

	void Update () {
		
	}
}
