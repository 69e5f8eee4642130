/*
 * Shows five transfer offers, one club from each of the German, French, English, Italian and
 * Spanish leagues, and moves the player's team to the one picked. Show looks up each offered club
 * by its key across that country's three division arrays, draws a salary per offer with
 * DineroCobrara, and fills the five offer slots with name, division, salary and kit sprite. Each
 * Boton method accepts one offer: it switches GameManager.Instance.ligaJugador to the club's
 * league array if needed, sets the team position, catches the new league up with SimularLiga, then
 * writes the persistent salary, Aficion, Entrenador and Traspasado values before closing the
 * panel. Show has to run before any Boton method or Atras, since they read the fields it fills.
 */
using UnityEngine;
using UnityEngine.UI;

using System;

/// <summary>
/// MonoBehaviour on the transfer panel; its offer data lives in five parallel sets of fields, one
/// per country suffix (Ale, Fra, Ing, Ita, Esp), filled by Show and read by the matching Boton
/// method.
/// </summary>
public class PanelFichajes : MonoBehaviour
{



    /// <summary>
    /// Division of each offered club, copied from its league record. Show passes it to
    /// DineroCobrara to pick a salary band, and the Boton methods use the values 1, 2 and 3 to
    /// choose among the three league arrays of that country. These stay 0 until Show finds a club.
    /// </summary>
    private int divisioAle, divisioFra, divisioIng, divisioIta, divisioEsp;
    /// <summary>
    /// Club display names, written into the offer name texts.
    /// </summary>
    private string nombreAle, nombreFra, nombreIng, nombreIta, nombreEsp;
    /// <summary>
    /// Kit name of each club (its EquipLocal). It is matched by string equality against
    /// GameManager.Instance.equipaciones[].name to find the sprite for the offer image.
    /// </summary>
    private string equipacionAle, equipacionFra, equipacionIng, equipacionIta, equipacionEsp;

    /// <summary>
    /// 1-based position of each club inside the league array where it was found (loop index plus
    /// one). An accepted offer writes it into GamePersistentData.Team, and the Boton methods and
    /// SimularLiga subtract one again when indexing ligaJugador.
    /// </summary>
    private int tempIAle, tempIFra, tempIIng, tempIIta, tempIEsp; //Para emepezar
    /// <summary>
    /// Drawn in DineroCobrara from each offer's own division, and copied into GainedCoins when
    /// that offer is accepted.
    /// </summary>
    private int cobraAle, cobraFra, cobraIng, cobraIta, cobraEsp; //Para el sueldo


    /// <summary>
    /// Inspector references for the first offer slot, which Show fills with the German club: name,
    /// division and salary texts, plus ofertaAle for its kit.
    /// </summary>
    public Text oferta1Nombre;
    public Text oferta1Division;
    public Text oferta1Sueldo;
    public Image ofertaAle;

    /// <summary>
    /// The second slot's texts are filled with the French club and its kit sprite goes to
    /// ofertaFra, while ofertaIng, declared here, receives the English club's sprite.
    /// </summary>
    public Text oferta2Nombre;
    public Text oferta2Division;
    public Text oferta2Sueldo;
    public Image ofertaIng;

    /// <summary>
    /// The third slot's texts show the English club, and ofertaIta, declared here, receives the
    /// Italian kit.
    /// </summary>
    public Text oferta3Nombre;
    public Text oferta3Division;
    public Text oferta3Sueldo;
    public Image ofertaIta;

    /// <summary>
    /// The fourth slot's texts show the Italian club, and ofertaFra, declared here, receives the
    /// French kit.
    /// </summary>
    public Text oferta4Nombre;
    public Text oferta4Division;
    public Text oferta4Sueldo;
    public Image ofertaFra;

    /// <summary>
    /// The fifth slot's texts and ofertaEsp both belong to the Spanish club.
    /// </summary>
    public Text oferta5Nombre;
    public Text oferta5Division;
    public Text oferta5Sueldo;
    public Image ofertaEsp;

    /// <summary>
    /// Pop-up shown with argument 3 after any offer is accepted.
    /// </summary>
    public PanelPopUp popup;

    /// <summary>
    /// MainMenuManager taken from the PanelPrincipal object. Show caches it here and Atras uses it,
    /// while the Boton methods look it up again into a local of the same name instead of using this
    /// field.
    /// </summary>
    private MainMenuManager main;



    // Use this for initialization
    void Start()
    {


    }



    /// <summary>
    /// Draws one salary for the given division and writes it into all five cobra fields at once, so
    /// a caller needing different bands per country must read its field before the next call.
    /// Unity's integer Random.Range excludes its upper bound, so Range(120, 151) yields 120 to 150
    /// inclusive. A division other than 1, 2 or 3 matches no case and leaves every cobra field as
    /// it was.
    /// </summary>
    void DineroCobrara(int divisio)
    {
        switch (divisio)
        {
            case 1:
                // For division 1 the band depends on GameManager.Instance.equipoEspanol, whichever
                // country the division came from. A value below 6 gives 120 to 150, and any other
                // value gives 80 to 120.
                if (GameManager.Instance.equipoEspanol < 6)
                {
                    cobraAle = UnityEngine.Random.Range(120, 151);
                    cobraEsp = UnityEngine.Random.Range(120, 151);
                    cobraIta = UnityEngine.Random.Range(120, 151);
                    cobraFra = UnityEngine.Random.Range(120, 151);
                    cobraIng = UnityEngine.Random.Range(120, 151);
                }
                else
                {
                    cobraAle = UnityEngine.Random.Range(80, 121);
                    cobraEsp = UnityEngine.Random.Range(80, 121);
                    cobraIta = UnityEngine.Random.Range(80, 121);
                    cobraFra = UnityEngine.Random.Range(80, 121);
                    cobraIng = UnityEngine.Random.Range(80, 121);
                }

                break;

            // Division 2 band: 50 to 80 inclusive.
            case 2:
                cobraAle = UnityEngine.Random.Range(50, 81);
                cobraEsp = UnityEngine.Random.Range(50, 81);
                cobraIta = UnityEngine.Random.Range(50, 81);
                cobraFra = UnityEngine.Random.Range(50, 81);
                cobraIng = UnityEngine.Random.Range(50, 81);
                break;

            // Division 3 band: 20 to 50 inclusive. The bands touch at their edges: 50 and 80 each
            // fall in two bands, and 120 falls in both division 1 bands.
            case 3:
                cobraAle = UnityEngine.Random.Range(20, 51);
                cobraEsp = UnityEngine.Random.Range(20, 51);
                cobraIta = UnityEngine.Random.Range(20, 51);
                cobraFra = UnityEngine.Random.Range(20, 51);
                cobraIng = UnityEngine.Random.Range(20, 51);
                break;

        }
    }

    /// <summary>
    /// Opens the panel and builds the five offers. It must run before any Boton method or Atras,
    /// because those read the division, position and salary fields and the cached main reference
    /// set here.
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);
        // GameObject.Find only finds an active object named PanelPrincipal. The result is kept in
        // the field for Atras.
        main = GameObject.Find("PanelPrincipal").GetComponent<MainMenuManager>();
        // League data is saved and reloaded, and EquiposInteresados is called, before the search
        // loop below reads equipoAleman, equipoIngles and the other club keys from GameManager.
        GameManager.Instance.SaveLigas();
        GameManager.Instance.LoadLigas();
        GameManager.Instance.EquiposInteresados();


        // Walks slots 0 to 15 of all fifteen league arrays together, so each array must hold at
        // least 16 entries. A key matched in several places keeps the last match in the order the
        // checks appear. A country with no match keeps the values left from an earlier Show, or 0
        // and null on the first.
        for (int i = 0; i < 16; i++)
        {
            // German club: searched by Key in ligaAlemana1, 2 and 3, copying division, name, kit
            // and position.
            if (GameManager.Instance.ligaAlemana1[i].Key == GameManager.Instance.equipoAleman)
            {
                this.divisioAle = GameManager.Instance.ligaAlemana1[i].Division;
                this.nombreAle = GameManager.Instance.ligaAlemana1[i].Name;
                this.equipacionAle = GameManager.Instance.ligaAlemana1[i].EquipLocal;
                // Example: a match at slot i = 4 stores position 5.
                this.tempIAle = i + 1;
            }
            // The same check runs on the second and third German arrays, and a later match
            // overwrites an earlier one.
            if (GameManager.Instance.ligaAlemana2[i].Key == GameManager.Instance.equipoAleman)
            {
                this.divisioAle = GameManager.Instance.ligaAlemana2[i].Division;
                this.nombreAle = GameManager.Instance.ligaAlemana2[i].Name;
                this.equipacionAle = GameManager.Instance.ligaAlemana2[i].EquipLocal;
                this.tempIAle = i + 1;
            }
            if (GameManager.Instance.ligaAlemana3[i].Key == GameManager.Instance.equipoAleman)
            {
                this.divisioAle = GameManager.Instance.ligaAlemana3[i].Division;
                this.nombreAle = GameManager.Instance.ligaAlemana3[i].Name;
                this.equipacionAle = GameManager.Instance.ligaAlemana3[i].EquipLocal;
                this.tempIAle = i + 1;
            }
            // English club, searched the same way in the three ligaInglesa arrays.
            if (GameManager.Instance.ligaInglesa1[i].Key == GameManager.Instance.equipoIngles)
            {
                this.divisioIng = GameManager.Instance.ligaInglesa1[i].Division;
                this.nombreIng = GameManager.Instance.ligaInglesa1[i].Name;
                this.equipacionIng = GameManager.Instance.ligaInglesa1[i].EquipLocal;
                this.tempIIng = i + 1;
            }
            if (GameManager.Instance.ligaInglesa2[i].Key == GameManager.Instance.equipoIngles)
            {
                this.divisioIng = GameManager.Instance.ligaInglesa2[i].Division;
                this.nombreIng = GameManager.Instance.ligaInglesa2[i].Name;
                this.equipacionIng = GameManager.Instance.ligaInglesa2[i].EquipLocal;
                this.tempIIng = i + 1;
            }
            if (GameManager.Instance.ligaInglesa3[i].Key == GameManager.Instance.equipoIngles)
            {
                this.divisioIng = GameManager.Instance.ligaInglesa3[i].Division;
                this.nombreIng = GameManager.Instance.ligaInglesa3[i].Name;
                this.equipacionIng = GameManager.Instance.ligaInglesa3[i].EquipLocal;
                this.tempIIng = i + 1;
            }
            // Italian club, searched in the ligaItaliana arrays.
            if (GameManager.Instance.ligaItaliana1[i].Key == GameManager.Instance.equipoItaliano)
            {
                this.divisioIta = GameManager.Instance.ligaItaliana1[i].Division;
                this.nombreIta = GameManager.Instance.ligaItaliana1[i].Name;
                this.equipacionIta = GameManager.Instance.ligaItaliana1[i].EquipLocal;
                this.tempIIta = i + 1;
            }
            if (GameManager.Instance.ligaItaliana2[i].Key == GameManager.Instance.equipoItaliano)
            {
                this.divisioIta = GameManager.Instance.ligaItaliana2[i].Division;
                this.nombreIta = GameManager.Instance.ligaItaliana2[i].Name;
                this.equipacionIta = GameManager.Instance.ligaItaliana2[i].EquipLocal;
                this.tempIIta = i + 1;
            }
            if (GameManager.Instance.ligaItaliana3[i].Key == GameManager.Instance.equipoItaliano)
            {
                this.divisioIta = GameManager.Instance.ligaItaliana3[i].Division;
                this.nombreIta = GameManager.Instance.ligaItaliana3[i].Name;
                this.equipacionIta = GameManager.Instance.ligaItaliana3[i].EquipLocal;
                this.tempIIta = i + 1;
            }
            // French club, searched in the ligaFrancesa arrays.
            if (GameManager.Instance.ligaFrancesa1[i].Key == GameManager.Instance.equipoFrances)
            {
                this.divisioFra = GameManager.Instance.ligaFrancesa1[i].Division;
                this.nombreFra = GameManager.Instance.ligaFrancesa1[i].Name;
                this.equipacionFra = GameManager.Instance.ligaFrancesa1[i].EquipLocal;
                this.tempIFra = i + 1;
            }
            if (GameManager.Instance.ligaFrancesa2[i].Key == GameManager.Instance.equipoFrances)
            {
                this.divisioFra = GameManager.Instance.ligaFrancesa2[i].Division;
                this.nombreFra = GameManager.Instance.ligaFrancesa2[i].Name;
                this.equipacionFra = GameManager.Instance.ligaFrancesa2[i].EquipLocal;
                this.tempIFra = i + 1;
            }
            if (GameManager.Instance.ligaFrancesa3[i].Key == GameManager.Instance.equipoFrances)
            {
                this.divisioFra = GameManager.Instance.ligaFrancesa3[i].Division;
                this.nombreFra = GameManager.Instance.ligaFrancesa3[i].Name;
                this.equipacionFra = GameManager.Instance.ligaFrancesa3[i].EquipLocal;
                this.tempIFra = i + 1;
            }
            // Spanish club, searched in the ligaEspanola arrays.
            if (GameManager.Instance.ligaEspanola1[i].Key == GameManager.Instance.equipoEspanol)
            {
                this.divisioEsp = GameManager.Instance.ligaEspanola1[i].Division;
                this.nombreEsp = GameManager.Instance.ligaEspanola1[i].Name;
                this.equipacionEsp = GameManager.Instance.ligaEspanola1[i].EquipLocal;
                this.tempIEsp = i + 1;
            }
            if (GameManager.Instance.ligaEspanola2[i].Key == GameManager.Instance.equipoEspanol)
            {
                this.divisioEsp = GameManager.Instance.ligaEspanola2[i].Division;
                this.nombreEsp = GameManager.Instance.ligaEspanola2[i].Name;
                this.equipacionEsp = GameManager.Instance.ligaEspanola2[i].EquipLocal;
                this.tempIEsp = i + 1;
            }
            if (GameManager.Instance.ligaEspanola3[i].Key == GameManager.Instance.equipoEspanol)
            {
                this.divisioEsp = GameManager.Instance.ligaEspanola3[i].Division;
                this.nombreEsp = GameManager.Instance.ligaEspanola3[i].Name;
                this.equipacionEsp = GameManager.Instance.ligaEspanola3[i].EquipLocal;
                this.tempIEsp = i + 1;
            }
        }

        // Each offer keeps the salary drawn from its own club's division band.
        this.DineroCobrara(this.divisioAle); int sueldoAle = this.cobraAle;
        // Each call overwrites every cobra field, so each country's salary is copied to a local
        // right after the call for its own division. Example: divisioAle 1 with equipoEspanol 3
        // may give 140. Then divisioFra 3 rewrites all five fields with, say, 35, but sueldoAle
        // still holds 140.
        this.DineroCobrara(this.divisioFra); int sueldoFra = this.cobraFra;
        this.DineroCobrara(this.divisioIng); int sueldoIng = this.cobraIng;
        this.DineroCobrara(this.divisioIta); int sueldoIta = this.cobraIta;
        // The Spanish salary comes from this last call, so cobraEsp needs no copy.
        this.DineroCobrara(this.divisioEsp);
        // Putting the saved values back leaves every cobra field holding the band of its own club.
        // The display lines below and the Boton methods rely on this.
        this.cobraAle = sueldoAle; this.cobraFra = sueldoFra; this.cobraIng = sueldoIng; this.cobraIta = sueldoIta;

        // Slot 1 shows the German offer and is accepted by Boton1. The division and salary labels
        // use the Localization keys Fichar.Division and Fichar.Sueldo for the current
        // GameLanguage, followed by the number.
        this.oferta1Nombre.text = this.nombreAle;
        this.oferta1Division.text = Localization.GetString(GameManager.Instance.GameLanguage, "Fichar.Division") + ": " + this.divisioAle;
        this.oferta1Sueldo.text = Localization.GetString(GameManager.Instance.GameLanguage, "Fichar.Sueldo") + ": " + this.cobraAle;
        // Scans every kit entry, and the last one whose name equals the club's kit wins. If none
        // matches, the image keeps its previous sprite.
        for (int i = 0; i < GameManager.Instance.equipaciones.Length; i++)
        {
            if(GameManager.Instance.equipaciones[i].name == this.equipacionAle)
            {
                this.ofertaAle.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
            }
        }



        // Slot 2 shows the French offer and is accepted by Boton2; its sprite goes to ofertaFra.
        this.oferta2Nombre.text = this.nombreFra;
        this.oferta2Division.text = Localization.GetString(GameManager.Instance.GameLanguage, "Fichar.Division") + ": " + this.divisioFra;
        this.oferta2Sueldo.text = Localization.GetString(GameManager.Instance.GameLanguage, "Fichar.Sueldo") + ": " + this.cobraFra;
        for (int i = 0; i < GameManager.Instance.equipaciones.Length; i++)
        {
            if (GameManager.Instance.equipaciones[i].name == this.equipacionFra)
            {
                this.ofertaFra.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
            }
        }


        // Slot 3 shows the English offer and is accepted by Boton3; its sprite goes to ofertaIng.
        this.oferta3Nombre.text = this.nombreIng;
        this.oferta3Division.text = Localization.GetString(GameManager.Instance.GameLanguage, "Fichar.Division") + ": " + this.divisioIng;
        this.oferta3Sueldo.text = Localization.GetString(GameManager.Instance.GameLanguage, "Fichar.Sueldo") + ": " + this.cobraIng;
        for (int i = 0; i < GameManager.Instance.equipaciones.Length; i++)
        {
            if (GameManager.Instance.equipaciones[i].name == this.equipacionIng)
            {
                this.ofertaIng.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
            }
        }


        // Slot 4 shows the Italian offer and is accepted by Boton4; its sprite goes to ofertaIta.
        this.oferta4Nombre.text = this.nombreIta;
        this.oferta4Division.text = Localization.GetString(GameManager.Instance.GameLanguage, "Fichar.Division") + ": " + this.divisioIta;
        this.oferta4Sueldo.text = Localization.GetString(GameManager.Instance.GameLanguage, "Fichar.Sueldo") + ": " + this.cobraIta;
        for (int i = 0; i < GameManager.Instance.equipaciones.Length; i++)
        {
            if (GameManager.Instance.equipaciones[i].name == this.equipacionIta)
            {
                this.ofertaIta.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
            }
        }


        // Slot 5 shows the Spanish offer and is accepted by Boton5; its sprite goes to ofertaEsp.
        this.oferta5Nombre.text = this.nombreEsp;
        this.oferta5Division.text = Localization.GetString(GameManager.Instance.GameLanguage, "Fichar.Division") + ": " + this.divisioEsp;
        this.oferta5Sueldo.text = Localization.GetString(GameManager.Instance.GameLanguage, "Fichar.Sueldo") + ": " + this.cobraEsp;
        for (int i = 0; i < GameManager.Instance.equipaciones.Length; i++)
        {
            if (GameManager.Instance.equipaciones[i].name == this.equipacionEsp)
            {
                this.ofertaEsp.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
            }
        }
    }

    /// <summary>
    /// Accepts the German offer in slot 1. Boton2 to Boton5 repeat these steps for the French,
    /// English, Italian and Spanish clubs with their own fields and league name strings.
    /// </summary>
    public void Boton1()
    {
        // The click sound plays only when an effect clip is assigned.
        if (AudioManager.Instance.effectBoton != null)
            AudioManager.Instance.PlaySoundEffect(AudioManager.Instance.effectBoton);

        // GamePersistentData.Team is 1-based, hence the minus one. The player counts as already in
        // the offered league when the current team's record has the same division and its
        // LeagueName is exactly Alemania.
        if (GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].Division == this.divisioAle && GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].LeagueName == "Alemania")
        {            
            // Same league: only the new club's position is stored, ligaJugador is left as it is,
            // and SimularLiga is not called.
            GameManager.Instance.GamePersistentData.Team = this.tempIAle;                      
        }
        else
        {
            // Otherwise ligaJugador is pointed at the German array for the club's division. For a
            // division outside 1 to 3 none of these branches runs, and ligaJugador keeps the
            // previous league.
            if (this.divisioAle == 1)
            {
                GameManager.Instance.ligaJugador = GameManager.Instance.ligaAlemana1;
            }

            if (this.divisioAle == 2)
            {
                GameManager.Instance.ligaJugador = GameManager.Instance.ligaAlemana2;
            }

            if (this.divisioAle == 3)
            {
                GameManager.Instance.ligaJugador = GameManager.Instance.ligaAlemana3;
            }

            // Team must be set before SimularLiga, which reads the new team's PartidosTotales to
            // decide which round to start from.
            GameManager.Instance.GamePersistentData.Team = this.tempIAle;
            this.SimularLiga();
        }

        
        // A fresh lookup into a local that hides the main field. PanelPrincipal must be active at
        // this point.
        MainMenuManager main = GameObject.Find("PanelPrincipal").GetComponent<MainMenuManager>();
        // UpdateValues runs before the salary, Aficion, Entrenador and Traspasado values below are
        // written, so any of those four it reads still hold their values from before the transfer.
        main.UpdateValues();
        // The salary kept in cobraAle, drawn for this club's division in Show, becomes the new
        // GainedCoins.
        GameManager.Instance.GamePersistentData.GainedCoins = cobraAle;
        // Every accepted offer resets Aficion and Entrenador to 30 and sets Traspasado to true.
        GameManager.Instance.GamePersistentData.Aficion = 30;
        GameManager.Instance.GamePersistentData.Entrenador = 30;
        GameManager.Instance.GamePersistentData.Traspasado = true;
        // Restores the main menu: play button on, menu buttons shown, pop-up 3 shown, button
        // blocker hidden, and finally this panel deactivated.
        main.botonPlay.SetActive(true);
        main.MostrarBotones();
        this.popup.Show(3);
        main.panelBloqueBotones.SetActive(false);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Accepts the French offer in slot 2. It matches the league name Francia and switches among
    /// the ligaFrancesa arrays.
    /// </summary>
    public void Boton2()
    {
        if (AudioManager.Instance.effectBoton != null)
            AudioManager.Instance.PlaySoundEffect(AudioManager.Instance.effectBoton);

        if (GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].Division == this.divisioFra && GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].LeagueName == "Francia")
        {
            GameManager.Instance.GamePersistentData.Team = this.tempIFra;
        }
        else
        {
            if (this.divisioFra == 1)
            {
                GameManager.Instance.ligaJugador = GameManager.Instance.ligaFrancesa1;
            }

            if (this.divisioFra == 2)
            {
                GameManager.Instance.ligaJugador = GameManager.Instance.ligaFrancesa2;
            }

            if (this.divisioFra == 3)
            {
                GameManager.Instance.ligaJugador = GameManager.Instance.ligaFrancesa3;
            }

            // As in Boton1, Team is set before SimularLiga reads it.
            GameManager.Instance.GamePersistentData.Team = this.tempIFra;
            this.SimularLiga();
        }

        MainMenuManager main = GameObject.Find("PanelPrincipal").GetComponent<MainMenuManager>();
        main.UpdateValues();
        // The salary comes from cobraFra, which Show restored after the later DineroCobrara calls.
        GameManager.Instance.GamePersistentData.GainedCoins = cobraFra;
        GameManager.Instance.GamePersistentData.Aficion = 30;
        GameManager.Instance.GamePersistentData.Entrenador = 30;
        GameManager.Instance.GamePersistentData.Traspasado = true;
        main.botonPlay.SetActive(true);
        main.MostrarBotones();
        this.popup.Show(3);
        main.panelBloqueBotones.SetActive(false);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Accepts the English offer in slot 3. It matches Inglaterra and switches among the
    /// ligaInglesa arrays.
    /// </summary>
    public void Boton3()
    {
        if (AudioManager.Instance.effectBoton != null)
            AudioManager.Instance.PlaySoundEffect(AudioManager.Instance.effectBoton);

        if (GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].Division == this.divisioIng && GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].LeagueName == "Inglaterra")
        {
            GameManager.Instance.GamePersistentData.Team = this.tempIIng;
        }
        else
        {
            if (this.divisioIng == 1)
            {
                GameManager.Instance.ligaJugador = GameManager.Instance.ligaInglesa1;
            }

            if (this.divisioIng == 2)
            {
                GameManager.Instance.ligaJugador = GameManager.Instance.ligaInglesa2;
            }

            if (this.divisioIng == 3)
            {
                GameManager.Instance.ligaJugador = GameManager.Instance.ligaInglesa3;
            }
            // Team is set before SimularLiga reads it.
            GameManager.Instance.GamePersistentData.Team = this.tempIIng;
            this.SimularLiga();
        }

        MainMenuManager main = GameObject.Find("PanelPrincipal").GetComponent<MainMenuManager>();
        main.UpdateValues();
        // GainedCoins takes cobraIng, the English club's restored salary.
        GameManager.Instance.GamePersistentData.GainedCoins = cobraIng;
        GameManager.Instance.GamePersistentData.Aficion = 30;
        GameManager.Instance.GamePersistentData.Entrenador = 30;
        GameManager.Instance.GamePersistentData.Traspasado = true;
        main.botonPlay.SetActive(true);
        main.MostrarBotones();
        this.popup.Show(3);
        main.panelBloqueBotones.SetActive(false);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Accepts the Italian offer in slot 4. It matches Italia and switches among the ligaItaliana
    /// arrays.
    /// </summary>
    public void Boton4()
    {
        if (AudioManager.Instance.effectBoton != null)
            AudioManager.Instance.PlaySoundEffect(AudioManager.Instance.effectBoton);

        if (GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].Division == this.divisioIta && GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].LeagueName == "Italia")
        {
            GameManager.Instance.GamePersistentData.Team = this.tempIIta;
        }
        else
        {
            if (this.divisioIta == 1)
            {
                GameManager.Instance.ligaJugador = GameManager.Instance.ligaItaliana1;
            }

            if (this.divisioIta == 2)
            {
                GameManager.Instance.ligaJugador = GameManager.Instance.ligaItaliana2;
            }

            if (this.divisioIta == 3)
            {
                GameManager.Instance.ligaJugador = GameManager.Instance.ligaItaliana3;
            }
            // Team is set before SimularLiga reads it.
            GameManager.Instance.GamePersistentData.Team = this.tempIIta;
            this.SimularLiga();
        }

        MainMenuManager main = GameObject.Find("PanelPrincipal").GetComponent<MainMenuManager>();
        main.UpdateValues();
        GameManager.Instance.GamePersistentData.GainedCoins = cobraIta;
        GameManager.Instance.GamePersistentData.Aficion = 30;
        GameManager.Instance.GamePersistentData.Entrenador = 30;
        GameManager.Instance.GamePersistentData.Traspasado = true;
        main.botonPlay.SetActive(true);
        main.MostrarBotones();
        this.popup.Show(3);
        main.panelBloqueBotones.SetActive(false);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Accepts the Spanish offer in slot 5. It matches España, spelled with the tilde, and switches
    /// among the ligaEspanola arrays.
    /// </summary>
    public void Boton5()
    {
        if (AudioManager.Instance.effectBoton != null)
            AudioManager.Instance.PlaySoundEffect(AudioManager.Instance.effectBoton);

        if (GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].Division == this.divisioEsp && GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].LeagueName == "España")
        {
            GameManager.Instance.GamePersistentData.Team = this.tempIEsp;
        }
        else
        {
            if (this.divisioEsp == 1)
            {
                GameManager.Instance.ligaJugador = GameManager.Instance.ligaEspanola1;
            }

            if (this.divisioEsp == 2)
            {
                GameManager.Instance.ligaJugador = GameManager.Instance.ligaEspanola2;
            }

            if (this.divisioEsp == 3)
            {
                GameManager.Instance.ligaJugador = GameManager.Instance.ligaEspanola3;
            }
            // Team is set before SimularLiga reads it.
            GameManager.Instance.GamePersistentData.Team = this.tempIEsp;
            this.SimularLiga();
        }

        MainMenuManager main = GameObject.Find("PanelPrincipal").GetComponent<MainMenuManager>();
        main.UpdateValues();
        // cobraEsp holds the value from the final DineroCobrara call in Show.
        GameManager.Instance.GamePersistentData.GainedCoins = cobraEsp;
        GameManager.Instance.GamePersistentData.Aficion = 30;
        GameManager.Instance.GamePersistentData.Entrenador = 30;
        GameManager.Instance.GamePersistentData.Traspasado = true;
        main.botonPlay.SetActive(true);
        main.MostrarBotones();
        this.popup.Show(3);
        main.panelBloqueBotones.SetActive(false);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Brings the newly joined league up to date by simulating every round the new team has not
    /// played, up to but not including GamePersistentData.Jornada. It works on
    /// GameManager.Instance.ligaJugador and Team, so it must run after both are set for the new
    /// club. Example: PartidosTotales 10 and Jornada 14 simulate rounds 11, 12 and 13. If
    /// PartidosTotales + 1 is already at or past Jornada, nothing is played.
    /// </summary>
    private void SimularLiga()
    {
        
            // Only the player's team count is read to pick the start round. The other entries are
            // incremented from whatever values they already hold.
            int rondaPartido = GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].PartidosTotales + 1;
            for (int i = rondaPartido; i < GameManager.Instance.GamePersistentData.Jornada; i++)
            {
                // Each round plays eight fixtures. MatchN(i) is called before reading
                // Partidos.local and Partidos.visitante, which are used as 1-based team positions.
                // SimulateMatch receives the fixture number, and the result is then read from
                // golLocalMatchN and golVisitMatchN.
                GameManager.Instance.Partidos.Match1(i);
                GameManager.Instance.DataTemporalPartidos.SimulateMatch(GameManager.Instance.Partidos.local, GameManager.Instance.Partidos.visitante, 1);
                // Home win: the local team gets a played match, a win and 3 points, and the
                // visitor only gets the played match.
                if (GameManager.Instance.DataTemporalPartidos.golLocalMatch1 > GameManager.Instance.DataTemporalPartidos.golVisitMatch1)
                {
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosTotales += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosGanados += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].Puntos += 3;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosTotales += 1;
                }
                // Away win: the same as a home win with the roles swapped.
                if (GameManager.Instance.DataTemporalPartidos.golLocalMatch1 < GameManager.Instance.DataTemporalPartidos.golVisitMatch1)
                {
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosTotales += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosGanados += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].Puntos += 3;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosTotales += 1;
                }
                // Draw: both teams get a played match, a draw and 1 point. The three conditions
                // are exclusive and cover every integer score, so each fixture adds exactly one
                // played match to each side.
                if (GameManager.Instance.DataTemporalPartidos.golLocalMatch1 == GameManager.Instance.DataTemporalPartidos.golVisitMatch1)
                {
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosTotales += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosEmpatados += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].Puntos += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosTotales += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosEmpatados += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].Puntos += 1;
                }

                // Fixture 2 is scored the same way from golLocalMatch2 and golVisitMatch2.
                GameManager.Instance.Partidos.Match2(i);
                GameManager.Instance.DataTemporalPartidos.SimulateMatch(GameManager.Instance.Partidos.local, GameManager.Instance.Partidos.visitante, 2);
                if (GameManager.Instance.DataTemporalPartidos.golLocalMatch2 > GameManager.Instance.DataTemporalPartidos.golVisitMatch2)
                {
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosTotales += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosGanados += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].Puntos += 3;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosTotales += 1;
                }
                if (GameManager.Instance.DataTemporalPartidos.golLocalMatch2 < GameManager.Instance.DataTemporalPartidos.golVisitMatch2)
                {
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosTotales += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosGanados += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].Puntos += 3;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosTotales += 1;
                }
                if (GameManager.Instance.DataTemporalPartidos.golLocalMatch2 == GameManager.Instance.DataTemporalPartidos.golVisitMatch2)
                {
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosTotales += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosEmpatados += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].Puntos += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosTotales += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosEmpatados += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].Puntos += 1;
                }

                // Fixtures 3 to 8 repeat the same scoring, each with its own goal fields and
                // fixture number.
                GameManager.Instance.Partidos.Match3(i);
                GameManager.Instance.DataTemporalPartidos.SimulateMatch(GameManager.Instance.Partidos.local, GameManager.Instance.Partidos.visitante, 3);
                if (GameManager.Instance.DataTemporalPartidos.golLocalMatch3 > GameManager.Instance.DataTemporalPartidos.golVisitMatch3)
                {
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosTotales += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosGanados += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].Puntos += 3;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosTotales += 1;
                }
                if (GameManager.Instance.DataTemporalPartidos.golLocalMatch3 < GameManager.Instance.DataTemporalPartidos.golVisitMatch3)
                {
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosTotales += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosGanados += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].Puntos += 3;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosTotales += 1;
                }
                if (GameManager.Instance.DataTemporalPartidos.golLocalMatch3 == GameManager.Instance.DataTemporalPartidos.golVisitMatch3)
                {
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosTotales += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosEmpatados += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].Puntos += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosTotales += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosEmpatados += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].Puntos += 1;
                }

                GameManager.Instance.Partidos.Match4(i);
                GameManager.Instance.DataTemporalPartidos.SimulateMatch(GameManager.Instance.Partidos.local, GameManager.Instance.Partidos.visitante, 4);
                if (GameManager.Instance.DataTemporalPartidos.golLocalMatch4 > GameManager.Instance.DataTemporalPartidos.golVisitMatch4)
                {
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosTotales += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosGanados += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].Puntos += 3;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosTotales += 1;
                }
                if (GameManager.Instance.DataTemporalPartidos.golLocalMatch4 < GameManager.Instance.DataTemporalPartidos.golVisitMatch4)
                {
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosTotales += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosGanados += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].Puntos += 3;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosTotales += 1;

                }
                if (GameManager.Instance.DataTemporalPartidos.golLocalMatch4 == GameManager.Instance.DataTemporalPartidos.golVisitMatch4)
                {
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosTotales += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosEmpatados += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].Puntos += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosTotales += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosEmpatados += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].Puntos += 1;
                }

                GameManager.Instance.Partidos.Match5(i);
                GameManager.Instance.DataTemporalPartidos.SimulateMatch(GameManager.Instance.Partidos.local, GameManager.Instance.Partidos.visitante, 5);
                if (GameManager.Instance.DataTemporalPartidos.golLocalMatch5 > GameManager.Instance.DataTemporalPartidos.golVisitMatch5)
                {
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosTotales += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosGanados += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].Puntos += 3;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosTotales += 1;
                }
                if (GameManager.Instance.DataTemporalPartidos.golLocalMatch5 < GameManager.Instance.DataTemporalPartidos.golVisitMatch5)
                {
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosTotales += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosGanados += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].Puntos += 3;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosTotales += 1;

                }
                if (GameManager.Instance.DataTemporalPartidos.golLocalMatch5 == GameManager.Instance.DataTemporalPartidos.golVisitMatch5)
                {
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosTotales += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosEmpatados += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].Puntos += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosTotales += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosEmpatados += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].Puntos += 1;
                }

                GameManager.Instance.Partidos.Match6(i);
                GameManager.Instance.DataTemporalPartidos.SimulateMatch(GameManager.Instance.Partidos.local, GameManager.Instance.Partidos.visitante, 6);
                if (GameManager.Instance.DataTemporalPartidos.golLocalMatch6 > GameManager.Instance.DataTemporalPartidos.golVisitMatch6)
                {
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosTotales += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosGanados += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].Puntos += 3;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosTotales += 1;
                }
                if (GameManager.Instance.DataTemporalPartidos.golLocalMatch6 < GameManager.Instance.DataTemporalPartidos.golVisitMatch6)
                {
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosTotales += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosGanados += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].Puntos += 3;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosTotales += 1;

                }
                if (GameManager.Instance.DataTemporalPartidos.golLocalMatch6 == GameManager.Instance.DataTemporalPartidos.golVisitMatch6)
                {
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosTotales += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosEmpatados += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].Puntos += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosTotales += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosEmpatados += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].Puntos += 1;
                }

                GameManager.Instance.Partidos.Match7(i);
                GameManager.Instance.DataTemporalPartidos.SimulateMatch(GameManager.Instance.Partidos.local, GameManager.Instance.Partidos.visitante, 7);
                if (GameManager.Instance.DataTemporalPartidos.golLocalMatch7 > GameManager.Instance.DataTemporalPartidos.golVisitMatch7)
                {
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosTotales += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosGanados += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].Puntos += 3;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosTotales += 1;
                }
                if (GameManager.Instance.DataTemporalPartidos.golLocalMatch7 < GameManager.Instance.DataTemporalPartidos.golVisitMatch7)
                {
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosTotales += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosGanados += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].Puntos += 3;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosTotales += 1;

                }
                if (GameManager.Instance.DataTemporalPartidos.golLocalMatch7 == GameManager.Instance.DataTemporalPartidos.golVisitMatch7)
                {
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosTotales += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosEmpatados += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].Puntos += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosTotales += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosEmpatados += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].Puntos += 1;
                }

                // Fixture 8 is the last of the round. With two teams per fixture, a round touches
                // up to 16 league entries, the same count of slots Show searches.
                GameManager.Instance.Partidos.Match8(i);
                GameManager.Instance.DataTemporalPartidos.SimulateMatch(GameManager.Instance.Partidos.local, GameManager.Instance.Partidos.visitante, 8);
                if (GameManager.Instance.DataTemporalPartidos.golLocalMatch8 > GameManager.Instance.DataTemporalPartidos.golVisitMatch8)
                {
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosTotales += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosGanados += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].Puntos += 3;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosTotales += 1;
                }
                if (GameManager.Instance.DataTemporalPartidos.golLocalMatch8 < GameManager.Instance.DataTemporalPartidos.golVisitMatch8)
                {
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosTotales += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosGanados += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].Puntos += 3;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosTotales += 1;

                }
                if (GameManager.Instance.DataTemporalPartidos.golLocalMatch8 == GameManager.Instance.DataTemporalPartidos.golVisitMatch8)
                {
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosTotales += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].PartidosEmpatados += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].Puntos += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosTotales += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].PartidosEmpatados += 1;
                    GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].Puntos += 1;
                }

            }
        
    }

    /// <summary>
    /// Closes the panel without accepting an offer, leaving GamePersistentData and ligaJugador
    /// untouched. It uses the main field cached by Show, so Show must have run first.
    /// </summary>
    public void Atras()
    {
        if (AudioManager.Instance.effectBoton != null)
            AudioManager.Instance.PlaySoundEffect(AudioManager.Instance.effectBoton);

        // Restores the same main menu state as the Boton methods, without the pop-up.
        main.botonPlay.SetActive(true);
        main.panelBloqueBotones.SetActive(false);
        main.MostrarBotones();
        this.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }




}
