/*
 * Runs the new-career start screen. ButtonOk first stores the player's name and then a one- or
 * two-digit shirt number in GameManager's persistent data, after which the character creator is
 * shown. On Start, one random team key is drawn from each of five 16-key blocks, and five offer
 * cards are filled with that team's name, division, a fixed salary of 20 and a kit icon. Pressing
 * a BotonEquipo method loads all fifteen league arrays from TeamsDB through GuardarDataEquipos,
 * turns the chosen key into a 1-based position inside its block, makes that league the player's,
 * and moves on to the tutorial. Start has to run before any BotonEquipo call, because Start is
 * where the opcion keys are drawn.
 */
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 0618

public class PanelInicioJuego : MonoBehaviour
{
	/// <summary>
	/// panelNombre holds the name and number entry and is hidden once a number is accepted. The
	/// first ButtonOk call swaps inputNombre for inputDorsal, so only one input shows at a time.
	/// </summary>
	public GameObject panelNombre, inputNombre, inputDorsal;
	/// <summary>
	/// Step counter for ButtonOk: 0 while the name is asked, 1 once it is stored. Nothing resets it
	/// or raises it above 1, so every later ButtonOk call retries the number step.
	/// </summary>
	int veces;
	/// <summary>
	/// mensajeDeInput is the prompt above the input, nombre and dorsal are read by ButtonOk,
	/// bienvenida receives the greeting, and each equipoN group of three texts is one offer card
	/// filled in Start.
	/// </summary>
	public Text mensajeDeInput, nombre, dorsal, bienvenida, equipo1, equipo1Sueldo, equipo1Division, equipo2, equipo2Sueldo, equipo2Division, equipo3, equipo3Sueldo, equipo3Division, equipo4, equipo4Sueldo, equipo4Division, equipo5, equipo5Sueldo, equipo5Division;
	/// <summary>
	/// Kit icons for the five offer cards. Each keeps its scene sprite if no entry in equipaciones
	/// matches the team's home kit name.
	/// </summary>
	public Image team1,team2,team3,team4,team5;

    /// <summary>
    /// Team keys drawn by EquiposInteresados, one per block. BotonEquipoN resolves opcionN; for
    /// example, opcion1 lies in 33-48, the keys GuardarDataEquipos loads into ligaEspanola3.
    /// </summary>
    public int opcion1, opcion2, opcion3, opcion4, opcion5;

    /// <summary>
    /// Shown once the shirt number has been accepted.
    /// </summary>
    public CreacionPersonaje creacionPersonaje;

    /// <summary>
    /// Shown as the last step of every BotonEquipo method.
    /// </summary>
    public TutorialInicio tutoInicio;

    /// <summary>
    /// Both are hidden once a club is picked.
    /// </summary>
    public GameObject panelBotones, panelTextoFichajes;

    /// <summary>
    /// Start replaces this with the MainMenuManager on the object named PanelPrincipal, so a value
    /// set in the inspector does not survive Start. UpdateValues is called on it after a club is
    /// picked.
    /// </summary>
    public MainMenuManager mainmenu;

	/// <summary>
	/// Advances the two-step entry. The first call stores the name and switches the input to the
	/// shirt number. Every later call parses the number, stores its two parts, and opens the
	/// character creator.
	/// </summary>
	public void ButtonOk()
	{
		if(veces == 0)
		{
			// Stored as typed with no check, so an empty name is accepted and appears as such in
			// the greeting.
			Singleton<GameManager>.Instance.GamePersistentData.Nombre = nombre.text;
			inputNombre.SetActive(false);
			inputDorsal.SetActive(true);
			mensajeDeInput.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Inicio.Dorsal");
			veces = 1;
		}
		else if (veces == 1)
		{
			// dorsal.text must start with one or two digits; anything else leaves the step asking
			// for the number. Characters after the second are ignored.
			string s = dorsal.text;
			if (!System.Text.RegularExpressions.Regex.IsMatch(s, "^[0-9]([0-9]|$)")) return;
			// Single digit: the digit goes to DorsalDerecha and DorsalIzquierda gets 10. For
			// example, "7" stores Derecha 7 and Izquierda 10.
			string dorsalDerecha = s[0].ToString();
			string dorsalIzquierda = "10";
			// Two digits: the first becomes the left value and the second the right. For example,
			// "23" stores Izquierda 2 and Derecha 3, and "07" stores Izquierda 0 and Derecha 7.
			if(s.Length > 1)
			{
				dorsalDerecha = s[1].ToString();
				dorsalIzquierda = s[0].ToString();
			}
			Singleton<GameManager>.Instance.GamePersistentData.DorsalDerecha = System.Convert.ToInt32(dorsalDerecha);
            Singleton<GameManager>.Instance.GamePersistentData.DorsalIzquierda = System.Convert.ToInt32(dorsalIzquierda);

			// The entry panel is hidden before the creator opens. If panelNombre is shown again
			// later, ButtonOk resumes at the number step, since veces stays 1.
			panelNombre.SetActive(false);
            
            creacionPersonaje.Show();
            
            // The localized greeting and the name are both uppercased and joined with no separator
            // added here, so any spacing has to come from the localized string. Three line breaks,
            // separated by spaces, follow.
            bienvenida.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Menu.Inicio.Bienvenido").ToUpper() + Singleton<GameManager>.Instance.GamePersistentData.Nombre.ToUpper() + "\n \n \n";
		}
	}

    /// <summary>
    /// Draws one key from each of five 16-key blocks. Random.Range with ints excludes the upper
    /// bound, so opcion1 is 33-48, opcion2 81-96, opcion3 129-144, opcion4 177-192 and opcion5
    /// 225-240. These are the keys GuardarDataEquipos loads into ligaEspanola3, ligaAlemana3,
    /// ligaFrancesa3, ligaItaliana3 and ligaInglesa3.
    /// </summary>
    void EquiposInteresados()
    {
        opcion1 = Random.Range(33, 49);
        opcion2 = Random.Range(81, 97);
        opcion3 = Random.Range(129, 145);
        opcion4 = Random.Range(177, 193);
        opcion5 = Random.Range(225, 241);
    }

	// Use this for initialization
	void Start () 
	{
        // GameObject.Find returns null when no active object has this name. GetComponent on that
        // null throws, which stops Start before any key is drawn or card filled.
        mainmenu = GameObject.Find("PanelPrincipal").GetComponent<MainMenuManager>();
        // The keys must exist before the card lookups below read them.
        EquiposInteresados();

        // Traspasado is cleared every time this panel starts, before any club is offered.
        Singleton<GameManager>.Instance.GamePersistentData.Traspasado = false;
        // The cards are filled from opcion2, opcion3, opcion5, opcion4 and opcion1 in that order,
        // while each BotonEquipoN resolves opcionN. TeamsDB is queried with the key as text; for
        // example, opcion2 = 85 is passed as "85".
        equipo1.text = TeamsDB.GetTeamName("name", opcion2.ToString()).ToUpper();
        // The localized division suffix is appended directly after the division value from
        // TeamsDB, with no separator added here.
        equipo1Division.text = TeamsDB.GetTeamDivision("division", opcion2.ToString()) + Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Inicio.Division");
        // The salary text is a fixed 20 on every card, the same amount each BotonEquipo method
        // stores in GainedCoins.
        equipo1Sueldo.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Fichar.Sueldo") + ": 20";
		for(int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
        {
            // Linear scan over every kit with no early exit. If several entries share the home
            // kit's name, the last one sets the sprite; if none match, the sprite is left as it
            // was. GetTeamLocalEquip is called again on each pass.
            if(Singleton<GameManager>.Instance.equipaciones[i].name == TeamsDB.GetTeamLocalEquip("equipLocal", opcion2.ToString()))
            {
                team1.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
            }
        }

        equipo2.text = TeamsDB.GetTeamName("name", opcion3.ToString()).ToUpper();
        equipo2Division.text = TeamsDB.GetTeamDivision("division", opcion3.ToString()) + Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Inicio.Division");
        equipo2Sueldo.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Fichar.Sueldo") + ": 20";
		for(int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
        {
            if(Singleton<GameManager>.Instance.equipaciones[i].name == TeamsDB.GetTeamLocalEquip("equipLocal", opcion3.ToString()))
            {
                team2.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
            }
        }

        // The third card takes opcion5 and the fourth takes opcion4, so card order does not follow
        // opcion order.
        equipo3.text = TeamsDB.GetTeamName("name", opcion5.ToString()).ToUpper();
        equipo3Division.text = TeamsDB.GetTeamDivision("division", opcion5.ToString()) + Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Inicio.Division");
        equipo3Sueldo.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Fichar.Sueldo") + ": 20";
		for(int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
        {
            if(Singleton<GameManager>.Instance.equipaciones[i].name == TeamsDB.GetTeamLocalEquip("equipLocal", opcion5.ToString()))
            {
                team3.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
            }
        }

        equipo4.text = TeamsDB.GetTeamName("name", opcion4.ToString()).ToUpper();
        equipo4Division.text = TeamsDB.GetTeamDivision("division", opcion4.ToString()) + Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Inicio.Division");
        equipo4Sueldo.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Fichar.Sueldo") + ": 20";
		for(int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
        {
            if(Singleton<GameManager>.Instance.equipaciones[i].name == TeamsDB.GetTeamLocalEquip("equipLocal", opcion4.ToString()))
            {
                team4.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
            }
        }

        // The fifth card shows opcion1, the key that BotonEquipo1 resolves within the 33-48 block.
        equipo5.text = TeamsDB.GetTeamName("name", opcion1.ToString()).ToUpper();
        equipo5Division.text = TeamsDB.GetTeamDivision("division", opcion1.ToString()) + Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Inicio.Division");
        equipo5Sueldo.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Fichar.Sueldo") + ": 20";
		for(int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
        {
            if(Singleton<GameManager>.Instance.equipaciones[i].name == TeamsDB.GetTeamLocalEquip("equipLocal", opcion1.ToString()))
            {
                team5.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
            }
        }
	}

    /// <summary>
    /// Fills fifteen league arrays of 16 entries each from TeamsDB, using keys 1 to 240 in
    /// consecutive blocks, then calls SaveLigas once. Every BotonEquipo method calls this first, so
    /// each pick rewrites every league entry from TeamsDB before the chosen block is used.
    /// </summary>
    public void GuardarDataEquipos()
    {
        // The career counts as started only once a club is picked, so closing the game before
        // that opens the new-career screen again.
        Singleton<GameManager>.Instance.GamePersistentData.Iniciado = true;
        // clave is the TeamsDB key and advances once per team, so the 0-based block b covers keys
        // 16*b+1 to 16*b+16. For example, ligaEspanola3 is block 2, keys 33-48.
        int clave = 1;
        // Writes indices 0-15, so each league array needs at least 16 entries. Otherwise this
        // throws partway through, before SaveLigas runs.
        for (int i = 0; i < 16; i++)
        {
            Singleton<GameManager>.Instance.ligaEspanola1[i].Name = TeamsDB.GetTeamName("name", clave.ToString());
            Singleton<GameManager>.Instance.ligaEspanola1[i].TeamValue = TeamsDB.GetTeamValue("value", clave.ToString());
            Singleton<GameManager>.Instance.ligaEspanola1[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", clave.ToString());
            Singleton<GameManager>.Instance.ligaEspanola1[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", clave.ToString());
            Singleton<GameManager>.Instance.ligaEspanola1[i].Division = TeamsDB.GetTeamDivision("division", clave.ToString());
            Singleton<GameManager>.Instance.ligaEspanola1[i].LeagueName = TeamsDB.GetTeamCountry("pais", clave.ToString());
            // Key keeps the entry's TeamsDB key. For example, ligaEspanola1[0].Key is 1 and
            // ligaEspanola1[15].Key is 16.
            Singleton<GameManager>.Instance.ligaEspanola1[i].Key = clave;
            clave += 1;
        }

        // Each reset equals the value clave already has after the previous block (16 + 1 = 17, and
        // so on), which keeps the blocks contiguous. Changing one start value shifts only that
        // block's keys.
        clave = 17;
        for (int i = 0; i < 16; i++)
        {
            Singleton<GameManager>.Instance.ligaEspanola2[i].Name = TeamsDB.GetTeamName("name", clave.ToString());
            Singleton<GameManager>.Instance.ligaEspanola2[i].TeamValue = TeamsDB.GetTeamValue("value", clave.ToString());
            Singleton<GameManager>.Instance.ligaEspanola2[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", clave.ToString());
            Singleton<GameManager>.Instance.ligaEspanola2[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", clave.ToString());
            Singleton<GameManager>.Instance.ligaEspanola2[i].Division = TeamsDB.GetTeamDivision("division", clave.ToString());
            Singleton<GameManager>.Instance.ligaEspanola2[i].LeagueName = TeamsDB.GetTeamCountry("pais", clave.ToString());
            Singleton<GameManager>.Instance.ligaEspanola2[i].Key = clave;
            clave += 1;
        }

        clave = 33;
        for (int i = 0; i < 16; i++)
        {
            Singleton<GameManager>.Instance.ligaEspanola3[i].Name = TeamsDB.GetTeamName("name", clave.ToString());
            Singleton<GameManager>.Instance.ligaEspanola3[i].TeamValue = TeamsDB.GetTeamValue("value", clave.ToString());
            Singleton<GameManager>.Instance.ligaEspanola3[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", clave.ToString());
            Singleton<GameManager>.Instance.ligaEspanola3[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", clave.ToString());
            Singleton<GameManager>.Instance.ligaEspanola3[i].Division = TeamsDB.GetTeamDivision("division", clave.ToString());
            Singleton<GameManager>.Instance.ligaEspanola3[i].LeagueName = TeamsDB.GetTeamCountry("pais", clave.ToString());
            Singleton<GameManager>.Instance.ligaEspanola3[i].Key = clave;
            clave += 1;
        }

        // German blocks: 49-64, 65-80 and 81-96. The last one holds the keys opcion2 is drawn
        // from.
        clave = 49;
        for (int i = 0; i < 16; i++)
        {
            Singleton<GameManager>.Instance.ligaAlemana1[i].Name = TeamsDB.GetTeamName("name", clave.ToString());
            Singleton<GameManager>.Instance.ligaAlemana1[i].TeamValue = TeamsDB.GetTeamValue("value", clave.ToString());
            Singleton<GameManager>.Instance.ligaAlemana1[i].Division = TeamsDB.GetTeamDivision("division", clave.ToString());
            Singleton<GameManager>.Instance.ligaAlemana1[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", clave.ToString());
            Singleton<GameManager>.Instance.ligaAlemana1[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", clave.ToString());
            Singleton<GameManager>.Instance.ligaAlemana1[i].LeagueName = TeamsDB.GetTeamCountry("pais", clave.ToString());
            Singleton<GameManager>.Instance.ligaAlemana1[i].Key = clave;
            clave += 1;
        }

        clave = 65;
        for (int i = 0; i < 16; i++)
        {
            Singleton<GameManager>.Instance.ligaAlemana2[i].Name = TeamsDB.GetTeamName("name", clave.ToString());
            Singleton<GameManager>.Instance.ligaAlemana2[i].TeamValue = TeamsDB.GetTeamValue("value", clave.ToString());
            Singleton<GameManager>.Instance.ligaAlemana2[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", clave.ToString());
            Singleton<GameManager>.Instance.ligaAlemana2[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", clave.ToString());
            Singleton<GameManager>.Instance.ligaAlemana2[i].Division = TeamsDB.GetTeamDivision("division", clave.ToString());
            Singleton<GameManager>.Instance.ligaAlemana2[i].LeagueName = TeamsDB.GetTeamCountry("pais", clave.ToString());
            Singleton<GameManager>.Instance.ligaAlemana2[i].Key = clave;
            clave += 1;
        }

        clave = 81;
        for (int i = 0; i < 16; i++)
        {
            Singleton<GameManager>.Instance.ligaAlemana3[i].Name = TeamsDB.GetTeamName("name", clave.ToString());
            Singleton<GameManager>.Instance.ligaAlemana3[i].TeamValue = TeamsDB.GetTeamValue("value", clave.ToString());
            Singleton<GameManager>.Instance.ligaAlemana3[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", clave.ToString());
            Singleton<GameManager>.Instance.ligaAlemana3[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", clave.ToString());
            Singleton<GameManager>.Instance.ligaAlemana3[i].Division = TeamsDB.GetTeamDivision("division", clave.ToString());
            Singleton<GameManager>.Instance.ligaAlemana3[i].LeagueName = TeamsDB.GetTeamCountry("pais", clave.ToString());
            Singleton<GameManager>.Instance.ligaAlemana3[i].Key = clave;
            clave += 1;
        }

        // French blocks: 97-112, 113-128 and 129-144. The last one holds the keys opcion3 is drawn
        // from.
        clave = 97;
        for (int i = 0; i < 16; i++)
        {
            Singleton<GameManager>.Instance.ligaFrancesa1[i].Name = TeamsDB.GetTeamName("name", clave.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa1[i].TeamValue = TeamsDB.GetTeamValue("value", clave.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa1[i].Division = TeamsDB.GetTeamDivision("division", clave.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa1[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", clave.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa1[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", clave.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa1[i].LeagueName = TeamsDB.GetTeamCountry("pais", clave.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa1[i].Key = clave;
            clave += 1;
        }

        clave = 113;
        for (int i = 0; i < 16; i++)
        {
            Singleton<GameManager>.Instance.ligaFrancesa2[i].Name = TeamsDB.GetTeamName("name", clave.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa2[i].TeamValue = TeamsDB.GetTeamValue("value", clave.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa2[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", clave.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa2[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", clave.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa2[i].Division = TeamsDB.GetTeamDivision("division", clave.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa2[i].LeagueName = TeamsDB.GetTeamCountry("pais", clave.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa2[i].Key = clave;
            clave += 1;
        }

        clave = 129;
        for (int i = 0; i < 16; i++)
        {
            Singleton<GameManager>.Instance.ligaFrancesa3[i].Name = TeamsDB.GetTeamName("name", clave.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa3[i].TeamValue = TeamsDB.GetTeamValue("value", clave.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa3[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", clave.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa3[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", clave.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa3[i].Division = TeamsDB.GetTeamDivision("division", clave.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa3[i].LeagueName = TeamsDB.GetTeamCountry("pais", clave.ToString());
            Singleton<GameManager>.Instance.ligaFrancesa3[i].Key = clave;
            clave += 1;
        }

        // Italian blocks: 145-160, 161-176 and 177-192. The last one holds the keys opcion4 is
        // drawn from.
        clave = 145;
        for (int i = 0; i < 16; i++)
        {
            Singleton<GameManager>.Instance.ligaItaliana1[i].Name = TeamsDB.GetTeamName("name", clave.ToString());
            Singleton<GameManager>.Instance.ligaItaliana1[i].TeamValue = TeamsDB.GetTeamValue("value", clave.ToString());
            Singleton<GameManager>.Instance.ligaItaliana1[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", clave.ToString());
            Singleton<GameManager>.Instance.ligaItaliana1[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", clave.ToString());
            Singleton<GameManager>.Instance.ligaItaliana1[i].Division = TeamsDB.GetTeamDivision("division", clave.ToString());
            Singleton<GameManager>.Instance.ligaItaliana1[i].LeagueName = TeamsDB.GetTeamCountry("pais", clave.ToString());
            Singleton<GameManager>.Instance.ligaItaliana1[i].Key = clave;
            clave += 1;
        }

        clave = 161;
        for (int i = 0; i < 16; i++)
        {
            Singleton<GameManager>.Instance.ligaItaliana2[i].Name = TeamsDB.GetTeamName("name", clave.ToString());
            Singleton<GameManager>.Instance.ligaItaliana2[i].TeamValue = TeamsDB.GetTeamValue("value", clave.ToString());
            Singleton<GameManager>.Instance.ligaItaliana2[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", clave.ToString());
            Singleton<GameManager>.Instance.ligaItaliana2[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", clave.ToString());
            Singleton<GameManager>.Instance.ligaItaliana2[i].Division = TeamsDB.GetTeamDivision("division", clave.ToString());
            Singleton<GameManager>.Instance.ligaItaliana2[i].LeagueName = TeamsDB.GetTeamCountry("pais", clave.ToString());
            Singleton<GameManager>.Instance.ligaItaliana2[i].Key = clave;
            clave += 1;
        }

        clave = 177;
        for (int i = 0; i < 16; i++)
        {
            Singleton<GameManager>.Instance.ligaItaliana3[i].Name = TeamsDB.GetTeamName("name", clave.ToString());
            Singleton<GameManager>.Instance.ligaItaliana3[i].TeamValue = TeamsDB.GetTeamValue("value", clave.ToString());
            Singleton<GameManager>.Instance.ligaItaliana3[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", clave.ToString());
            Singleton<GameManager>.Instance.ligaItaliana3[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", clave.ToString());
            Singleton<GameManager>.Instance.ligaItaliana3[i].Division = TeamsDB.GetTeamDivision("division", clave.ToString());
            Singleton<GameManager>.Instance.ligaItaliana3[i].LeagueName = TeamsDB.GetTeamCountry("pais", clave.ToString());
            Singleton<GameManager>.Instance.ligaItaliana3[i].Key = clave;
            clave += 1;
        }

        // English blocks: 193-208, 209-224 and 225-240. The last one holds the keys opcion5 is
        // drawn from.
        clave = 193;
        for (int i = 0; i < 16; i++)
        {
            Singleton<GameManager>.Instance.ligaInglesa1[i].Name = TeamsDB.GetTeamName("name", clave.ToString());
            Singleton<GameManager>.Instance.ligaInglesa1[i].TeamValue = TeamsDB.GetTeamValue("value", clave.ToString());
            Singleton<GameManager>.Instance.ligaInglesa1[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", clave.ToString());
            Singleton<GameManager>.Instance.ligaInglesa1[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", clave.ToString());
            Singleton<GameManager>.Instance.ligaInglesa1[i].Division = TeamsDB.GetTeamDivision("division", clave.ToString());
            Singleton<GameManager>.Instance.ligaInglesa1[i].LeagueName = TeamsDB.GetTeamCountry("pais", clave.ToString());
            Singleton<GameManager>.Instance.ligaInglesa1[i].Key = clave;
            clave += 1;
        }

        clave = 209;
        for (int i = 0; i < 16; i++)
        {
            Singleton<GameManager>.Instance.ligaInglesa2[i].Name = TeamsDB.GetTeamName("name", clave.ToString());
            Singleton<GameManager>.Instance.ligaInglesa2[i].TeamValue = TeamsDB.GetTeamValue("value", clave.ToString());
            Singleton<GameManager>.Instance.ligaInglesa2[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", clave.ToString());
            Singleton<GameManager>.Instance.ligaInglesa2[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", clave.ToString());
            Singleton<GameManager>.Instance.ligaInglesa2[i].Division = TeamsDB.GetTeamDivision("division", clave.ToString());
            Singleton<GameManager>.Instance.ligaInglesa2[i].LeagueName = TeamsDB.GetTeamCountry("pais", clave.ToString());
            Singleton<GameManager>.Instance.ligaInglesa2[i].Key = clave;
            clave += 1;
        }

        clave = 225;
        for (int i = 0; i < 16; i++)
        {
            Singleton<GameManager>.Instance.ligaInglesa3[i].Name = TeamsDB.GetTeamName("name", clave.ToString());
            Singleton<GameManager>.Instance.ligaInglesa3[i].TeamValue = TeamsDB.GetTeamValue("value", clave.ToString());
            Singleton<GameManager>.Instance.ligaInglesa3[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", clave.ToString());
            Singleton<GameManager>.Instance.ligaInglesa3[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", clave.ToString());
            Singleton<GameManager>.Instance.ligaInglesa3[i].Division = TeamsDB.GetTeamDivision("division", clave.ToString());
            Singleton<GameManager>.Instance.ligaInglesa3[i].LeagueName = TeamsDB.GetTeamCountry("pais", clave.ToString());
            Singleton<GameManager>.Instance.ligaInglesa3[i].Key = clave;
            clave += 1;
        }
        // Called once, after all fifteen arrays are filled, so an exception in any block above
        // skips it.
        Singleton<GameManager>.Instance.SaveLigas();
    }

	/// <summary>
	/// Picks the club behind opcion1. GuardarDataEquipos runs first, so ligaEspanola3 holds TeamsDB
	/// data before it becomes the player's league.
	/// </summary>
	public void BotonEquipo1()
	{
        GuardarDataEquipos();
        // Turns the key into a 1-based position in the 33-48 block, which amounts to opcion1 - 32.
        // For example, opcion1 = 40 matches at i = 7 and stores Team 8. A key outside the block
        // never matches and leaves Team unchanged.
        int team = 33;
        for (int i = 0; i < 16; i++)
        {
            if (team == opcion1)
            {
                Singleton<GameManager>.Instance.GamePersistentData.Team = i + 1;
            }
            team += 1;
        }
	    // GainedCoins is 20 when UpdateValues runs and is written again afterwards, so it holds 20
	    // whatever UpdateValues does with it.
	    Singleton<GameManager>.Instance.GamePersistentData.GainedCoins = 20;
        // ligaEspanola3 was loaded from keys 33-48, the block opcion1 was drawn from.
        Singleton<GameManager>.Instance.ligaJugador = Singleton<GameManager>.Instance.ligaEspanola3;
        mainmenu.UpdateValues();
        Singleton<GameManager>.Instance.GamePersistentData.GainedCoins = 20;
	    // The offer panels close before the tutorial is shown.
	    panelBotones.SetActive(false);
	    panelTextoFichajes.SetActive(false);
        tutoInicio.Show();
    }
	
	/// <summary>
	/// Same steps as BotonEquipo1, using opcion2, the 81-96 block and ligaAlemana3.
	/// </summary>
	public void BotonEquipo2()
	{
        GuardarDataEquipos();
        // Team becomes opcion2 - 80; for example, 81 gives 1 and 96 gives 16.
        int team = 81;
        for (int i = 0; i < 16; i++)
        {
            if (team == opcion2)
            {
                Singleton<GameManager>.Instance.GamePersistentData.Team = i + 1;
            }
            team += 1;
        }
        Singleton<GameManager>.Instance.GamePersistentData.GainedCoins = 20;
        Singleton<GameManager>.Instance.ligaJugador = Singleton<GameManager>.Instance.ligaAlemana3;
        mainmenu.UpdateValues();
        Singleton<GameManager>.Instance.GamePersistentData.GainedCoins = 20;
	    panelBotones.SetActive(false);
	    panelTextoFichajes.SetActive(false);
        tutoInicio.Show();
    }

	/// <summary>
	/// Same steps as BotonEquipo1, using opcion3, the 129-144 block and ligaFrancesa3.
	/// </summary>
	public void BotonEquipo3()
	{
        GuardarDataEquipos();
        // Team becomes opcion3 - 128; for example, 140 gives 12.
        int team = 129;
        for (int i = 0; i < 16; i++)
        {
            if (team == opcion3)
            {
                Singleton<GameManager>.Instance.GamePersistentData.Team = i + 1;
            }
            team += 1;
        }
        Singleton<GameManager>.Instance.GamePersistentData.GainedCoins = 20;
        Singleton<GameManager>.Instance.ligaJugador = Singleton<GameManager>.Instance.ligaFrancesa3;
        mainmenu.UpdateValues();
        Singleton<GameManager>.Instance.GamePersistentData.GainedCoins = 20;
	    panelBotones.SetActive(false);
	    panelTextoFichajes.SetActive(false);
        tutoInicio.Show();
    }
			
	/// <summary>
	/// Same steps as BotonEquipo1, using opcion4, the 177-192 block and ligaItaliana3.
	/// </summary>
	public void BotonEquipo4()
	{
        GuardarDataEquipos();
        // Team becomes opcion4 - 176; for example, 180 gives 4.
        int team = 177;
        for (int i = 0; i < 16; i++)
        {
            if (team == opcion4)
            {
                Singleton<GameManager>.Instance.GamePersistentData.Team = i + 1;
            }
            team += 1;
        }
        Singleton<GameManager>.Instance.GamePersistentData.GainedCoins = 20;
        Singleton<GameManager>.Instance.ligaJugador = Singleton<GameManager>.Instance.ligaItaliana3;
        mainmenu.UpdateValues();
        Singleton<GameManager>.Instance.GamePersistentData.GainedCoins = 20;
	    panelBotones.SetActive(false);
	    panelTextoFichajes.SetActive(false);
        tutoInicio.Show();
    }
			
	/// <summary>
	/// Same steps as BotonEquipo1, using opcion5, the 225-240 block and ligaInglesa3.
	/// </summary>
	public void BotonEquipo5()
	{
        GuardarDataEquipos();
        // Team becomes opcion5 - 224; for example, 240 gives 16, the last slot.
        int team = 225;
        for (int i = 0; i < 16; i++)
        {
            if (team == opcion5)
            {
                Singleton<GameManager>.Instance.GamePersistentData.Team = i + 1;
            }
            team += 1;
        }
        Singleton<GameManager>.Instance.GamePersistentData.GainedCoins = 20;
        Singleton<GameManager>.Instance.ligaJugador = Singleton<GameManager>.Instance.ligaInglesa3;
        mainmenu.UpdateValues();
        Singleton<GameManager>.Instance.GamePersistentData.GainedCoins = 20;
	    panelBotones.SetActive(false);
	    panelTextoFichajes.SetActive(false);
        tutoInicio.Show();
    }

	// Update is called once per frame
	void Update () 
	{
	
	}
}
