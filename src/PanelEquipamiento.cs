using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Equipment panel with boot, hair and accessory tabs. Each buttons array is indexed in step with
/// its bought array in GameManager and must be at least as long.
/// </summary>
public class PanelEquipamiento : MonoBehaviour
{
	public Image gota;
	public GameObject panelBotas;
	public GameObject panelPelos;
	public GameObject panelAccesorios;
	public GameObject panelColores;
	public GameObject[] botonesBotas;
	public GameObject[] botonesPelos;
	public GameObject[] botonesAccesorios;
	public Color[] colores;
	public PanelNoEnergia panelNoEnergia;
	public PanelJugador jugador;
	public AudioClip effectEquipar;
	public Text noaccesoriosText;
	public Button noaccesoriosButton;

	//Metodo que abre el panel de equipamiento con el panel botas activado y muestra todos los objetos comprados
	public void BotonBotas ()
	{
		if (Singleton<AudioManager>.Instance.effectBoton != null) {
			Singleton<AudioManager>.Instance.PlaySoundEffect (Singleton<AudioManager>.Instance.effectBoton);
		}
		gameObject.SetActive (true);
		panelBotas.SetActive (true);
		panelPelos.SetActive (false);
		panelAccesorios.SetActive (false);
		// The scroll content grows 400 per bought item, so three bought boots give a height of
		// 1200. With nothing bought, the size is never set and keeps its previous value.
		Vector2 cont = new Vector2 (0, 0);

		// Buttons are only switched on here, never off. Green is likewise only added here; the
		// Equipar methods set white.
		for (int j = 0; j < Singleton<GameManager>.Instance.botasCompradas.Length; j++) {
			if (Singleton<GameManager>.Instance.botasCompradas [j].comprado == true) {
				cont.y = cont.y + 400;
				panelBotas.transform.FindChild ("Scroll View").FindChild ("Viewport").FindChild ("Content").GetComponent<RectTransform> ().sizeDelta = cont;
				botonesBotas [j].SetActive (true);
				botonesBotas [j].transform.FindChild ("Panel").FindChild ("Text").GetComponent<Text> ().text = Singleton<GameManager>.Instance.botasCompradas [j].name.ToUpper ();
				//Muestro las estadisticas en relacion con si es positiva o no
				if (Singleton<GameManager>.Instance.botasCompradas [j].modPotencia > 0) {
					botonesBotas [j].transform.FindChild ("Text (1)").GetComponent<Text> ().text = "+" + Singleton<GameManager>.Instance.botasCompradas [j].modPotencia.ToString () + " " + Localization.GetString (Singleton<GameManager>.Instance.GameLanguage, "Player.Stats.Potencia").ToUpper () + "\n";
				} else {
					// Only the potencia branch assigns the text; the others append. Either way the
					// text is reset before the appends, so reopening the panel does not pile up
					// lines. With modPotencia 0 and modPrecision 5, only the precision line is
					// shown.
					botonesBotas [j].transform.FindChild ("Text (1)").GetComponent<Text> ().text = string.Empty;
				}
				if (Singleton<GameManager>.Instance.botasCompradas [j].modPrecision > 0) {
					botonesBotas [j].transform.FindChild ("Text (1)").GetComponent<Text> ().text += "+" + Singleton<GameManager>.Instance.botasCompradas [j].modPrecision.ToString () + " " + Localization.GetString (Singleton<GameManager>.Instance.GameLanguage, "Player.Stats.Precision").ToUpper () + "\n";
				}
				if (Singleton<GameManager>.Instance.botasCompradas [j].modResistencia > 0) {
					botonesBotas [j].transform.FindChild ("Text (1)").GetComponent<Text> ().text += "+" + Singleton<GameManager>.Instance.botasCompradas [j].modResistencia.ToString () + " " + Localization.GetString (Singleton<GameManager>.Instance.GameLanguage, "Player.Stats.Resistencia").ToUpper ();
				}
			}
			//Muestro en verde el material que ya esta equipado
			if (Singleton<GameManager>.Instance.botasCompradas [j].equipado == true) {
				botonesBotas [j].gameObject.GetComponent<Image> ().color = Color.green;
			}
		}

		// This pass also refreshes the hair and accessory tabs from the boots button, but without
		// names or hair tint. The hair list starts at 400, so three bought hairs give 1600.
		Vector2 cont2;
		cont2 = new Vector2 (0, 400);
		for (int j = 0; j < Singleton<GameManager>.Instance.pelosComprados.Length; j++) {
			if (Singleton<GameManager>.Instance.pelosComprados [j].comprado == true) {
				cont2.y = cont2.y + 400;
				panelPelos.transform.FindChild ("Scroll View").FindChild ("Viewport").FindChild ("Content").GetComponent<RectTransform> ().sizeDelta = cont2;
				botonesPelos [j].SetActive (true);
			}

			if (Singleton<GameManager>.Instance.pelosComprados [j].equipado == true) {
				botonesPelos [j].gameObject.GetComponent<Image> ().color = Color.green;
			}
		}

		Vector2 cont3;
		cont3 = new Vector2 (0, 0); 
		for (int j = 0; j < Singleton<GameManager>.Instance.accesoriosComprados.Length; j++) {
			if (Singleton<GameManager>.Instance.accesoriosComprados [j].comprado == true) {
				cont3.y = cont3.y + 400;
				panelAccesorios.transform.FindChild ("Scroll View").FindChild ("Viewport").FindChild ("Content").GetComponent<RectTransform> ().sizeDelta = cont3;
				botonesAccesorios [j].SetActive (true); 
				if (Singleton<GameManager>.Instance.accesoriosComprados [j].modPotencia > 0) {
					botonesAccesorios [j].transform.FindChild ("Text (1)").GetComponent<Text> ().text = "+" + Singleton<GameManager>.Instance.accesoriosComprados [j].modPotencia.ToString () + " " + Localization.GetString (Singleton<GameManager>.Instance.GameLanguage, "Player.Stats.Potencia").ToUpper () + "\n";
				} else {
					botonesAccesorios [j].transform.FindChild ("Text (1)").GetComponent<Text> ().text = string.Empty;
				}
				if (Singleton<GameManager>.Instance.accesoriosComprados [j].modPrecision > 0) {
					botonesAccesorios [j].transform.FindChild ("Text (1)").GetComponent<Text> ().text += "+" + Singleton<GameManager>.Instance.accesoriosComprados [j].modPrecision.ToString () + " " + Localization.GetString (Singleton<GameManager>.Instance.GameLanguage, "Player.Stats.Precision").ToUpper () + "\n";
				}
				if (Singleton<GameManager>.Instance.accesoriosComprados [j].modResistencia > 0) {
					botonesAccesorios [j].transform.FindChild ("Text (1)").GetComponent<Text> ().text += "+" + Singleton<GameManager>.Instance.accesoriosComprados [j].modResistencia.ToString () + " " + Localization.GetString (Singleton<GameManager>.Instance.GameLanguage, "Player.Stats.Resistencia").ToUpper ();
				}
			}

			if (Singleton<GameManager>.Instance.accesoriosComprados [j].equipado == true) {
				botonesAccesorios [j].gameObject.GetComponent<Image> ().color = Color.green;
			}
		}
	}

	//Metodo que abre el panel de equipamiento con el panel pelos activado y muestra todos los objetos comprados
	public void BotonPelos ()
	{
		if (Singleton<AudioManager>.Instance.effectBoton != null) {
			Singleton<AudioManager>.Instance.PlaySoundEffect (Singleton<AudioManager>.Instance.effectBoton);
		}
		// The drop icon shows the hair colour currently saved.
		gota.color = Singleton<GameManager>.Instance.GamePersistentData.Color;

		gameObject.SetActive (true);
		panelBotas.SetActive (false);
		panelPelos.SetActive (true);
		panelAccesorios.SetActive (false);
		Vector2 cont = new Vector2 (0, 400);

		for (int j = 0; j < Singleton<GameManager>.Instance.pelosComprados.Length; j++) {
			if (Singleton<GameManager>.Instance.pelosComprados [j].comprado == true) {
				cont.y = cont.y + 400;
				panelPelos.transform.FindChild ("Scroll View").FindChild ("Viewport").FindChild ("Content").GetComponent<RectTransform> ().sizeDelta = cont;
				botonesPelos [j].SetActive (true);
				// Names come from localization keys such as "Tienda.Pelos.3" for indice 3.
				botonesPelos [j].transform.FindChild ("Panel").FindChild ("Text").GetComponent<Text> ().text = Localization.GetString (Singleton<GameManager>.Instance.GameLanguage, "Tienda.Pelos." + Singleton<GameManager>.Instance.pelosComprados [j].indice.ToString ());
				if (Singleton<GameManager>.Instance.GamePersistentData.Color == Color.black) {
					botonesPelos [j].transform.FindChild ("Image").GetComponent<Image> ().color = Color.white; //Si el color del jugador es negro para los iconos muestro en blanco
				} else {
					botonesPelos [j].transform.FindChild ("Image").GetComponent<Image> ().color = Singleton<GameManager>.Instance.GamePersistentData.Color;
				}
			}
			//Muestro en verde el que este seleccionado
			if (Singleton<GameManager>.Instance.pelosComprados [j].equipado == true) {
				botonesPelos [j].gameObject.GetComponent<Image> ().color = Color.green;
			}
		}

	}

	//Metodo que abre el panel de equipamiento con el panel accesorios activado y muestra todos los objetos comprados
	public void BotonAccesorios ()
	{
		if (Singleton<AudioManager>.Instance.effectBoton != null) {
			Singleton<AudioManager>.Instance.PlaySoundEffect (Singleton<AudioManager>.Instance.effectBoton);
		}
		gameObject.SetActive (true);
		panelBotas.SetActive (false);
		panelPelos.SetActive (false);
		panelAccesorios.SetActive (true);
		Vector2 cont = new Vector2 (0, 0);
		// Tracks whether any accessory is bought, to choose between the list and the empty-state
		// text below.
		bool comprado = false;
		for (int j = 0; j < Singleton<GameManager>.Instance.accesoriosComprados.Length; j++) {
			if (Singleton<GameManager>.Instance.accesoriosComprados [j].comprado == true) {
				comprado = true;
				cont.y = cont.y + 400;
				panelAccesorios.transform.FindChild ("Scroll View").FindChild ("Viewport").FindChild ("Content").GetComponent<RectTransform> ().sizeDelta = cont;
				botonesAccesorios [j].SetActive (true);
				botonesAccesorios [j].transform.FindChild ("Panel").FindChild ("Text").GetComponent<Text> ().text = Singleton<GameManager>.Instance.accesoriosComprados [j].name.ToUpper ();
				if (Singleton<GameManager>.Instance.accesoriosComprados [j].modPotencia > 0) {
					botonesAccesorios [j].transform.FindChild ("Text (1)").GetComponent<Text> ().text = "+" + Singleton<GameManager>.Instance.accesoriosComprados [j].modPotencia.ToString () + " " + Localization.GetString (Singleton<GameManager>.Instance.GameLanguage, "Player.Stats.Potencia").ToUpper () + "\n";
				} else {
					botonesAccesorios [j].transform.FindChild ("Text (1)").GetComponent<Text> ().text = string.Empty;
				}
				if (Singleton<GameManager>.Instance.accesoriosComprados [j].modPrecision > 0) {
					botonesAccesorios [j].transform.FindChild ("Text (1)").GetComponent<Text> ().text += "+" + Singleton<GameManager>.Instance.accesoriosComprados [j].modPrecision.ToString () + " " + Localization.GetString (Singleton<GameManager>.Instance.GameLanguage, "Player.Stats.Precision").ToUpper () + "\n";
				}
				if (Singleton<GameManager>.Instance.accesoriosComprados [j].modResistencia > 0) {
					botonesAccesorios [j].transform.FindChild ("Text (1)").GetComponent<Text> ().text += "+" + Singleton<GameManager>.Instance.accesoriosComprados [j].modResistencia.ToString () + " " + Localization.GetString (Singleton<GameManager>.Instance.GameLanguage, "Player.Stats.Resistencia").ToUpper ();
				}
			}
			//Muestro el que este seleccionado en verde
			if (Singleton<GameManager>.Instance.accesoriosComprados [j].equipado == true) {
				botonesAccesorios [j].gameObject.GetComponent<Image> ().color = Color.green;
			}
		}

		//Si no se ha comprado ningun accesorio muestro el texto  de que no tiene nigun accesorio comprado
		if (!comprado) {
			noaccesoriosButton.gameObject.SetActive (true);
			noaccesoriosText.gameObject.SetActive (true);
		}
		//Si tiene un accesorio comprado se quita el texto de que no tiene ningun accesorio comprado
		else {
			noaccesoriosButton.gameObject.SetActive (false);
			noaccesoriosText.gameObject.SetActive (false);
		}
	}

	//Boton para cerrar el panel de equipamiento
	public void Close ()
	{
		if (Singleton<AudioManager>.Instance.effectBoton != null) {
			Singleton<AudioManager>.Instance.PlaySoundEffect (Singleton<AudioManager>.Instance.effectBoton);
		}
		gameObject.SetActive (false);
		panelBotas.SetActive (false);
		panelPelos.SetActive (false);
		panelAccesorios.SetActive (false);
		// This call is the only difference from CloseParaTienda: it lets the player panel rebuild
		// itself after changes.
		jugador.Start ();
	}

	//Boton para cerrar el panel de equipamiento cuando se abre desde la tienda
	public void CloseParaTienda ()
	{
		if (Singleton<AudioManager>.Instance.effectBoton != null) {
			Singleton<AudioManager>.Instance.PlaySoundEffect (Singleton<AudioManager>.Instance.effectBoton);
		}
		gameObject.SetActive (false);
		panelBotas.SetActive (false);
		panelPelos.SetActive (false);
		panelAccesorios.SetActive (false);
	}

	//Metodo para equipar las botas que se le pasa por parametro
	public void EquiparBotas (int bota)
	{
		if (effectEquipar != null) {
			Singleton<AudioManager>.Instance.PlaySoundEffect (effectEquipar);
		}
		//Recojo las estadisticas de todos los materiales y le resto el modificador de cada uno
		for (int j = 0; j < Singleton<GameManager>.Instance.botasCompradas.Length; j++) {
			if (Singleton<GameManager>.Instance.botasCompradas [j].equipado) {
				Singleton<GameManager>.Instance.GamePersistentData.potencia -= Singleton<GameManager>.Instance.botasCompradas [j].modPotencia;
				Singleton<GameManager>.Instance.GamePersistentData.precision -= Singleton<GameManager>.Instance.botasCompradas [j].modPrecision;
				Singleton<GameManager>.Instance.GamePersistentData.resistencia -= Singleton<GameManager>.Instance.botasCompradas [j].modResistencia;
			}
		}

		//Ahora que ya tengo las estadisticas sin modificadores recorro todas las botas para poner en equipado a true la que le paso por parametro y le pongo el verde a esta, el resto lo pongo a false y pongo el color blanco
		for (int j = 0; j < Singleton<GameManager>.Instance.botasCompradas.Length; j++) {
			if (j == bota) {
				Singleton<GameManager>.Instance.botasCompradas [j].equipado = true;
				botonesBotas [j].gameObject.GetComponent<Image> ().color = Color.green;
				Singleton<GameManager>.Instance.GamePersistentData.Botas = GameObject.Find ("PanelPrincipal").GetComponent<MainMenuManager> ().menuTienda.equipo.botas [j].textura.name;
				Singleton<GameManager>.Instance.GamePersistentData.potencia += Singleton<GameManager>.Instance.botasCompradas [j].modPotencia;
				Singleton<GameManager>.Instance.GamePersistentData.precision += Singleton<GameManager>.Instance.botasCompradas [j].modPrecision;
				Singleton<GameManager>.Instance.GamePersistentData.resistencia += Singleton<GameManager>.Instance.botasCompradas [j].modResistencia;
				// The texture must exist under Resources/Botas with the same name as the boots'
				// texture. It replaces the first material of the "polySurface1308" child.
				jugador.cuerpo.transform.FindChild ("polySurface1308").GetComponent<Renderer> ().materials [0].mainTexture = Resources.Load<Texture> ("Botas/" + Singleton<GameManager>.Instance.GamePersistentData.Botas);
			} else {
				Singleton<GameManager>.Instance.botasCompradas [j].equipado = false;
				botonesBotas [j].gameObject.GetComponent<Image> ().color = Color.white;
			}
		}
	}

	//Metodo para equipar los pelos que se le pasa por parametro
	public void EquiparPelos (int pelo)
	{
		if (effectEquipar != null) {
			Singleton<AudioManager>.Instance.PlaySoundEffect (effectEquipar);
		}

		//Si el pelo no esta disponible no hago nada
		if (Singleton<GameManager>.Instance.pelosComprados [pelo].name == "NO DISPONIBLE") {
		}
		//Sino, hago todos los pasos
		else {
			//Recorro todos los pelos para poner en equipado a true el que le paso por parametro y le pongo el verde a este, el resto lo pongo a false y pongo el color blanco
			for (int j = 0; j < Singleton<GameManager>.Instance.pelosComprados.Length; j++) {
				if (j == pelo) {
					Singleton<GameManager>.Instance.pelosComprados [j].equipado = true;
					botonesPelos [j].gameObject.GetComponent<Image> ().color = Color.green;
					Singleton<GameManager>.Instance.GamePersistentData.Pelo = Singleton<GameManager>.Instance.pelosComprados [j].objeto;
					Singleton<GameManager>.Instance.GamePersistentData.PeloIndex = Singleton<GameManager>.Instance.pelosComprados [j].indice;
					
					// The new hair copies the current "pelazo" child's position and rotation and
					// is parented to posPelo.
					jugador.pelo = Instantiate (Singleton<GameManager>.Instance.LoadPelo (Singleton<GameManager>.Instance.pelosComprados [j].indice), jugador.posPelo.FindChild ("pelazo").transform.position, jugador.posPelo.FindChild ("pelazo").transform.rotation, jugador.posPelo) as GameObject;
					// Instantiate adds "(Clone)" to the name. Pelo7 tints only its second
					// material, Pelo10 tints its first two, and every other hair tints its first.
					if (jugador.pelo.name == "Pelo7(Clone)") {
						jugador.pelo.GetComponentInChildren<Renderer> ().materials [1].color = Singleton<GameManager>.Instance.GamePersistentData.Color;
					} else if (jugador.pelo.name == "Pelo10(Clone)") {
						jugador.pelo.GetComponentInChildren<Renderer> ().materials [0].color = Singleton<GameManager>.Instance.GamePersistentData.Color;
						jugador.pelo.GetComponentInChildren<Renderer> ().materials [1].color = Singleton<GameManager>.Instance.GamePersistentData.Color;
					} else {
						jugador.pelo.GetComponentInChildren<Renderer> ().material.color = Singleton<GameManager>.Instance.GamePersistentData.Color;
					}
					// Scale is reset to 1 after parenting.
					jugador.pelo.transform.localScale = new Vector3 (1f, 1f, 1f);
					// The old hair must be found and destroyed before the new one is renamed
					// "pelazo". Otherwise this lookup could pick up the new one.
					jugador.posPelo.FindChild ("pelazo").GetComponent<PeloDestroy> ().SelfDestruction ();
					jugador.pelo.name = "pelazo";
					GameObject.Find ("PanelPrincipal").GetComponent<MainMenuManager> ().UpdateOnlyFoto ();
				} else {
					Singleton<GameManager>.Instance.pelosComprados [j].equipado = false;
					botonesPelos [j].gameObject.GetComponent<Image> ().color = Color.white;
				}
			}
		}
	}

	//Metodo para equipar los accesorios que se le pasa por parametro
	public void EquiparAccesorios (int accesorio)
	{
		if (effectEquipar != null) {
			Singleton<AudioManager>.Instance.PlaySoundEffect (effectEquipar);
		}
		//Recojo las estadisticas de todos los accesorios y le resto el modificador de cada uno
		for (int j = 0; j < Singleton<GameManager>.Instance.accesoriosComprados.Length; j++) {
			if (Singleton<GameManager>.Instance.accesoriosComprados [j].equipado) {
				Singleton<GameManager>.Instance.GamePersistentData.potencia -= Singleton<GameManager>.Instance.accesoriosComprados [j].modPotencia;
				Singleton<GameManager>.Instance.GamePersistentData.precision -= Singleton<GameManager>.Instance.accesoriosComprados [j].modPrecision;
				Singleton<GameManager>.Instance.GamePersistentData.resistencia -= Singleton<GameManager>.Instance.accesoriosComprados [j].modResistencia;
			}
		}
		//Ahora que ya tengo las estadisticas sin modificadores recorro todos los accesorios para poner en equipado a true el que le paso por parametro y le pongo el verde a este, el resto lo pongo a false y pongo el color blanco
		for (int j = 0; j < Singleton<GameManager>.Instance.accesoriosComprados.Length; j++) {
			// Same steps as the boots, but accessories change only stats and the button colour,
			// not the model.
			if (j == accesorio) {
				Singleton<GameManager>.Instance.accesoriosComprados [j].equipado = true;
				botonesAccesorios [j].gameObject.GetComponent<Image> ().color = Color.green;
				Singleton<GameManager>.Instance.GamePersistentData.potencia += Singleton<GameManager>.Instance.accesoriosComprados [j].modPotencia;
				Singleton<GameManager>.Instance.GamePersistentData.precision += Singleton<GameManager>.Instance.accesoriosComprados [j].modPrecision;
				Singleton<GameManager>.Instance.GamePersistentData.resistencia += Singleton<GameManager>.Instance.accesoriosComprados [j].modResistencia;
			} else {
				Singleton<GameManager>.Instance.accesoriosComprados [j].equipado = false;
				botonesAccesorios [j].gameObject.GetComponent<Image> ().color = Color.white;
			}
		}
	}

	//Boton para abrir el panel de colores
	public void CambiarColor ()
	{
		if (Singleton<AudioManager>.Instance.effectBoton != null) {
			Singleton<AudioManager>.Instance.PlaySoundEffect (Singleton<AudioManager>.Instance.effectBoton);
		}
		// Energy is spent when the palette opens; ColorSelect itself charges nothing.
		if (Singleton<GameManager>.Instance.GamePersistentData.Stamina >= 1) {
			panelColores.SetActive (true);
			Singleton<GameManager>.Instance.RestarEnergia (1);
		} else {
			panelNoEnergia.Show ();
		}
	}

	//Metodo para que el jugador asigne un nuevo color a su pelar
	public void ColorSelect (int color)
	{
		if (effectEquipar != null) {
			Singleton<AudioManager>.Instance.PlaySoundEffect (effectEquipar);
		}
		// The color index selects an entry in colores. The hair is rebuilt from the saved
		// PeloIndex with the same steps as EquiparPelos.
		Singleton<GameManager>.Instance.GamePersistentData.Color = colores [color];

		jugador.pelo = Instantiate (Singleton<GameManager>.Instance.LoadPelo (Singleton<GameManager>.Instance.GamePersistentData.PeloIndex), jugador.posPelo.FindChild ("pelazo").transform.position, jugador.posPelo.FindChild ("pelazo").transform.rotation, jugador.posPelo) as GameObject;
		if (jugador.pelo.name == "Pelo7(Clone)") {
			jugador.pelo.GetComponentInChildren<Renderer> ().materials [1].color = Singleton<GameManager>.Instance.GamePersistentData.Color;
		} else if (jugador.pelo.name == "Pelo10(Clone)") {
			jugador.pelo.GetComponentInChildren<Renderer> ().materials [0].color = Singleton<GameManager>.Instance.GamePersistentData.Color;
			jugador.pelo.GetComponentInChildren<Renderer> ().materials [1].color = Singleton<GameManager>.Instance.GamePersistentData.Color;
		} else {
			jugador.pelo.GetComponentInChildren<Renderer> ().material.color = Singleton<GameManager>.Instance.GamePersistentData.Color;
		}
		jugador.pelo.transform.localScale = new Vector3 (1f, 1f, 1f);
		jugador.posPelo.FindChild ("pelazo").GetComponent<PeloDestroy> ().SelfDestruction ();
		jugador.pelo.name = "pelazo"; 
		GameObject.Find ("PanelPrincipal").GetComponent<MainMenuManager> ().UpdateOnlyFoto ();
		// Reopening the hair tab retints the drop and the hair icons with the new colour, and
		// plays the button sound again.
		BotonPelos ();
		panelColores.SetActive (false);
		Singleton<GameManager>.Instance.SaveData (); //Guardo los datos porque puede ser que luego quite el panel de color y si el color es el negro no se veria la foto del ciudadano
	}

	void Update ()
	{

	}
}
