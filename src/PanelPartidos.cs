/*
 * Runs the match-day panel of the main menu in two presses. The first Show call slides the panel
 * in, fills the eight fixtures of the current jornada with names and kit icons, and sets
 * panelShowed. The second call spends one stamina and leaves for either the event panel or the
 * pre-match panel, resetting panelShowed so the next press starts again from the first step.
 * SetTeams calls each MatchN on GameManager.Instance.Partidos and then reads the local and
 * visitante fields it leaves set, so each call must come before the reads after it. AnimacionPanel
 * moves the panel along the show curve.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;

/// <summary>
/// Script para el panel de partidos del menú.
/// </summary>

public class PanelPartidos : MonoBehaviour {

    //Equipos de cada partido de la jornada.
    public Text local1, visitante1, local2, visitante2, local3, visitante3, local4, visitante4, local5,
        visitante5, local6, visitante6, local7, visitante7, local8, visitante8;

    /// <summary>
    /// Kit icon slots, one per side of each fixture. SetTeams fills them by matching a team's kit
    /// name against the names in GameManager.Instance.equipaciones.
    /// </summary>
    public Image visitante1Equip;
    public Image local1Equip;
    public Image local2Equip;
    public Image visitante2Equip;
    public Image local3Equip;
    public Image visitante3Equip;
    public Image local4Equip;
    public Image visitante4Equip;
    public Image local5Equip;
    public Image visitante5Equip;
    public Image local6Equip;
    public Image visitante6Equip;
    public Image local7Equip;
    public Image visitante7Equip;
    public Image local8Equip;
    public Image visitante8Equip;

    /// <summary>
    /// Header that SetTeams fills with the localized label in upper case, then a space and
    /// GamePersistentData.Jornada. It reads that stored value, not the jornada argument SetTeams
    /// receives.
    /// </summary>
    public Text jornadaText;
    //Indica si el panel ya se ha mostrado.
    public bool panelShowed = false;

    //Panel de energía.
    public PanelNoEnergia panelNoEnergia;

    /// <summary>
    /// Pre-match panel opened on every non-event exit of the second press; panelBloqueo is hidden
    /// on those same exits, and only if it is active.
    /// </summary>
    public PanelPrePartido previo;
    public GameObject panelBloqueo;

    //Mostrar panel.
    public AnimationCurve show;
    /// <summary>
    /// Multiplies Time.deltaTime to advance the curve time each frame, so a larger value finishes
    /// the slide in fewer frames. With zero the time stays at 0 and the curve value never changes.
    /// </summary>
    public float showSpeed;

    /// <summary>
    /// Método para mostrar el panel.
    /// </summary>
    public void Show()
    {
        //Selección del comportamiento en función del botón que haya pulsado. Muestra lo que toque.

        MainMenuManager mainMenu = GameObject.Find("PanelPrincipal").GetComponent<MainMenuManager>();
        // If any of these five sub-menus is open, AtrasCuandoPlay runs first, before the sound and
        // the jornada check, whichever branch follows.
        if (mainMenu.menuEntrenar.gameObject.activeInHierarchy || mainMenu.menuEquipo.gameObject.activeInHierarchy || mainMenu.menuJugador.gameObject.activeInHierarchy || mainMenu.menuLiga.gameObject.activeInHierarchy || mainMenu.menuTienda.gameObject.activeInHierarchy)
        {
            mainMenu.AtrasCuandoPlay();
        }

        //Sonido de pulsar botón.
        if (AudioManager.Instance.effectBoton != null)
        {
            // The click sound plays only when an effect clip is assigned, so a missing clip skips
            // it without stopping the rest of Show.
            AudioManager.Instance.PlaySoundEffect(AudioManager.Instance.effectBoton);
        }
        // A jornada above 30 opens panelfin instead of the match flow: 30 still plays, 31 does
        // not. No stamina is spent, and panelShowed is left unchanged.
        if (GameManager.Instance.GamePersistentData.Jornada > 30)
        {
            mainMenu.panelfin.Show();
        }
        else
        {
            // First press: show the fixtures. A later press takes the else branch and actually
            // plays.
            if (panelShowed == false)
            {
                // The object is activated before AnimationShow because Unity cannot start a
                // coroutine on an inactive GameObject.
                gameObject.SetActive(true);
                AnimationShow();
                mainMenu.OcultarBotones(1f);
                // The player sub-menu is switched off directly here, in addition to the earlier
                // AtrasCuandoPlay check.
                mainMenu.menuJugador.gameObject.SetActive(false);

                //Música de pre partido.
                if (mainMenu.musicaPrePartido != null)
                {
                    // Pre-match music starts only when a clip is assigned on the main menu.
                    Singleton<AudioManager>.Instance.PlayMusic(mainMenu.musicaPrePartido, 1.5f);
                }

                // Set teams in classification.
                SetTeams(GameManager.Instance.GamePersistentData.Jornada);

                // Marks the fixtures as shown, so the next Show call skips the setup and goes to
                // the stamina check.
                panelShowed = true;
            }

            else
            {
                // At least one stamina is needed to play. Without it, panelNoEnergia opens and
                // panelShowed stays true, so a later press comes straight back to this check.
                if (GameManager.Instance.GamePersistentData.Stamina >= 1)
                {
                    // Energy is spent before the event choice, so both the event outcome and the
                    // pre-match outcome cost exactly one.
                    GameManager.Instance.RestarEnergia(1);
                    // Si tenemos el plus de eventos, hay evento cada tres jornadas.
                    if (GameManager.Instance.GamePersistentData.PlusEventos == true)
                    {

                        // With PlusEventos the counter alone decides. Counter 0 goes to the match
                        // and becomes 1, 1 goes to the match and becomes 2, and 2 opens the event
                        // and resets to 0. That gives one event on every third play.
                        if (GameManager.Instance.GamePersistentData.JornadasSinEventos >= 2)
                        {
                            panelShowed = false;
                            GameManager.Instance.GamePersistentData.JornadasSinEventos = 0;
                            GameManager.Instance.limiteEntreno = 0;
                            mainMenu.panelEventos.Show();
                            // On the event exits, coroutines on this component are stopped, such
                            // as a slide still in progress, before the panel is switched off.
                            StopAllCoroutines();
                            // The play button is hidden on every exit of the second press, so it
                            // cannot be pressed again while the next panel is open.
                            mainMenu.botonPlay.SetActive(false);
                            gameObject.SetActive(false);
                        }
                        else
                        {
                            // The counter is below 2: play a normal match and count one more
                            // jornada without an event.
                            panelShowed = false;
                            GameManager.Instance.GamePersistentData.JornadasSinEventos++;
                            // limiteEntreno is reset to 0 on every exit that plays or opens an
                            // event, together with clearing panelShowed.
                            GameManager.Instance.limiteEntreno = 0;
                            previo.Show();
                            mainMenu.botonPlay.SetActive(false);
                            gameObject.SetActive(false);
                            // The blocking overlay is hidden only on the pre-match exits; the
                            // event exits leave it as it is.
                            if (panelBloqueo.activeInHierarchy)
                            {
                                panelBloqueo.SetActive(false);
                            }
                        }

                    }

                    else if (GameManager.Instance.GamePersistentData.JornadasSinEventos >= 3)
                    {
                        // Without PlusEventos, once three or more jornadas have passed without an
                        // event, an integer roll from 1 to 99 is compared with Aficion. With
                        // Aficion 40, a roll of 70 plays a normal match and keeps the counter
                        // rising, while a roll of 25 opens the event and resets the counter. So a
                        // higher Aficion makes an event more likely.
                        float aleatorio = UnityEngine.Random.Range(1, 100);
                        // Only a roll strictly above Aficion avoids the event. When Aficion is 99
                        // or more, every roll leads to the event; at 0 or below, none does.
                        if (aleatorio > GameManager.Instance.GamePersistentData.Aficion)
                        {
                            panelShowed = false;
                            GameManager.Instance.GamePersistentData.JornadasSinEventos++;
                            GameManager.Instance.limiteEntreno = 0;
                            previo.Show();
                            mainMenu.botonPlay.SetActive(false);
                            gameObject.SetActive(false);
                            if (panelBloqueo.activeInHierarchy)
                            {
                                panelBloqueo.SetActive(false);
                            }
                        }
                        else
                        {
                            // Event chosen: the counter goes back to 0, so at least three more
                            // plays must pass before the next roll.
                            panelShowed = false;
                            GameManager.Instance.GamePersistentData.JornadasSinEventos = 0;
                            GameManager.Instance.limiteEntreno = 0;
                            mainMenu.panelEventos.Show();
                            StopAllCoroutines();
                            mainMenu.botonPlay.SetActive(false);
                            gameObject.SetActive(false);
                        }
                    }

                    else
                    {
                        // Fewer than three jornadas since the last event and no PlusEventos:
                        // always a normal match, and the counter grows by one.
                        panelShowed = false;
                        GameManager.Instance.GamePersistentData.JornadasSinEventos++;
                        GameManager.Instance.limiteEntreno = 0;
                        previo.Show();
                        mainMenu.botonPlay.SetActive(false);
                        gameObject.SetActive(false);
                        if (panelBloqueo.activeInHierarchy)
                        {
                            panelBloqueo.SetActive(false);
                        }
                    }

                }
                else
                {
                    // Not enough stamina: only the no-energy panel opens. No counters change, and
                    // this panel stays active.
                    panelNoEnergia.Show();
                }
            }

        }
    }

    /// <summary>
    /// Runs the same block once per fixture, eight times. Each MatchN(jornada) sets Partidos.local
    /// and Partidos.visitante, which are 1-based team numbers, so team 1 is read from
    /// ligaJugador[0]. Names are shown in upper case, and kit icons are picked by name from
    /// equipaciones. When GamePersistentData.Team plays in a fixture, that pair is copied to
    /// localTemp and visitanteTemp. If it plays in none, those two keep their earlier values.
    /// </summary>
    public void SetTeams(int jornada)
    {
        //Asigna la jornada. Asigna los equipos con los escudos correspondientes dentro de la clasificación.

        jornadaText.text = Localization.GetString(GameManager.Instance.GameLanguage, "Partidos.Jornada").ToUpper() + " " + GameManager.Instance.GamePersistentData.Jornada.ToString();

         
        // Must come before the two reads below, because they use the local and visitante values
        // this call leaves on Partidos.
        GameManager.Instance.Partidos.Match1(jornada);
        // The -1 turns the team number into an array index; team 5 reads ligaJugador[4].
        local1.text = GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].Name.ToUpper();
        visitante1.text = GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].Name.ToUpper();
        // The loop has no break, so if two entries share a name, the later one wins. If no entry
        // matches, the image keeps whatever sprite it showed before.
        for (int i = 0; i < GameManager.Instance.equipaciones.Length; i++)
        {
            if (GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].EquipLocal)
            {
                local1Equip.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
            }
            // Clash rule: when both teams' EquipLocal names are equal, the visitor is shown with
            // its EquipVisitante kit; otherwise it wears its own EquipLocal. For example, if both
            // home kits are named the same, the visitor switches to its away kit.
            if (GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].EquipLocal == GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].EquipLocal)
            {
                if (GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].EquipVisitante)
                {
                    visitante1Equip.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
                }
            }
            else
            {
                if (GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].EquipLocal)
                {
                    visitante1Equip.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
                }
            }
        }
        // Records which fixture involves the player's team, for use outside this class. If the
        // team appears in two fixtures, the later one overwrites the earlier.
        if (GameManager.Instance.Partidos.local == GameManager.Instance.GamePersistentData.Team || GameManager.Instance.Partidos.visitante == GameManager.Instance.GamePersistentData.Team)
        {
            GameManager.Instance.localTemp = GameManager.Instance.Partidos.local;
            GameManager.Instance.visitanteTemp = GameManager.Instance.Partidos.visitante;
        }

        // Second fixture, with the same steps as the first: read names, pick kits with the clash
        // rule, and record the player's pair.
        GameManager.Instance.Partidos.Match2(jornada);
        local2.text = GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].Name.ToUpper();
        visitante2.text = GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].Name.ToUpper();
        for (int i = 0; i < GameManager.Instance.equipaciones.Length; i++)
        {
            if (GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].EquipLocal)
            {
                local2Equip.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
            }
            if (GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].EquipLocal == GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].EquipLocal)
            {
                if (GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].EquipVisitante)
                {
                    visitante2Equip.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
                }
            }
            else
            {
                if (GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].EquipLocal)
                {
                    visitante2Equip.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
                }
            }
        }
        if (GameManager.Instance.Partidos.local == GameManager.Instance.GamePersistentData.Team || GameManager.Instance.Partidos.visitante == GameManager.Instance.GamePersistentData.Team)
        {
            GameManager.Instance.localTemp = GameManager.Instance.Partidos.local;
            GameManager.Instance.visitanteTemp = GameManager.Instance.Partidos.visitante;
        }

        // Third fixture; Match3 replaces the local and visitante values left by Match2 before they
        // are read.
        GameManager.Instance.Partidos.Match3(jornada);
        local3.text = GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].Name.ToUpper();
        visitante3.text = GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].Name.ToUpper();
        for (int i = 0; i < GameManager.Instance.equipaciones.Length; i++)
        {
            if (GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].EquipLocal)
            {
                local3Equip.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
            }
            if (GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].EquipLocal == GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].EquipLocal)
            {
                if (GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].EquipVisitante)
                {
                    visitante3Equip.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
                }
            }
            else
            {
                if (GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].EquipLocal)
                {
                    visitante3Equip.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
                }
            }
        }
        if (GameManager.Instance.Partidos.local == GameManager.Instance.GamePersistentData.Team || GameManager.Instance.Partidos.visitante == GameManager.Instance.GamePersistentData.Team)
        {
            GameManager.Instance.localTemp = GameManager.Instance.Partidos.local;
            GameManager.Instance.visitanteTemp = GameManager.Instance.Partidos.visitante;
        }

        // Fourth fixture, handled with the same steps.
        GameManager.Instance.Partidos.Match4(jornada);
        local4.text = GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].Name.ToUpper();
        visitante4.text = GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].Name.ToUpper();
        for (int i = 0; i < GameManager.Instance.equipaciones.Length; i++)
        {
            if (GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].EquipLocal)
            {
                local4Equip.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
            }
            if (GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].EquipLocal == GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].EquipLocal)
            {
                if (GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].EquipVisitante)
                {
                    visitante4Equip.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
                }
            }
            else
            {
                if (GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].EquipLocal)
                {
                    visitante4Equip.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
                }
            }
        }
        if (GameManager.Instance.Partidos.local == GameManager.Instance.GamePersistentData.Team || GameManager.Instance.Partidos.visitante == GameManager.Instance.GamePersistentData.Team)
        {
            GameManager.Instance.localTemp = GameManager.Instance.Partidos.local;
            GameManager.Instance.visitanteTemp = GameManager.Instance.Partidos.visitante;
        }

        // Fifth fixture; the kit loop again keeps the last matching name.
        GameManager.Instance.Partidos.Match5(jornada);
        local5.text = GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].Name.ToUpper();
        visitante5.text = GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].Name.ToUpper();
        for (int i = 0; i < GameManager.Instance.equipaciones.Length; i++)
        {
            if (GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].EquipLocal)
            {
                local5Equip.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
            }
            if (GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].EquipLocal == GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].EquipLocal)
            {
                if (GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].EquipVisitante)
                {
                    visitante5Equip.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
                }
            }
            else
            {
                if (GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].EquipLocal)
                {
                    visitante5Equip.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
                }
            }
        }
        if (GameManager.Instance.Partidos.local == GameManager.Instance.GamePersistentData.Team || GameManager.Instance.Partidos.visitante == GameManager.Instance.GamePersistentData.Team)
        {
            GameManager.Instance.localTemp = GameManager.Instance.Partidos.local;
            GameManager.Instance.visitanteTemp = GameManager.Instance.Partidos.visitante;
        }

        // Sixth fixture, handled with the same steps.
        GameManager.Instance.Partidos.Match6(jornada);
        local6.text = GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].Name.ToUpper();
        visitante6.text = GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].Name.ToUpper();
        for (int i = 0; i < GameManager.Instance.equipaciones.Length; i++)
        {
            if (GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].EquipLocal)
            {
                local6Equip.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
            }
            if (GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].EquipLocal == GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].EquipLocal)
            {
                if (GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].EquipVisitante)
                {
                    visitante6Equip.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
                }
            }
            else
            {
                if (GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].EquipLocal)
                {
                    visitante6Equip.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
                }
            }
        }
        if (GameManager.Instance.Partidos.local == GameManager.Instance.GamePersistentData.Team || GameManager.Instance.Partidos.visitante == GameManager.Instance.GamePersistentData.Team)
        {
            GameManager.Instance.localTemp = GameManager.Instance.Partidos.local;
            GameManager.Instance.visitanteTemp = GameManager.Instance.Partidos.visitante;
        }

        // Seventh fixture, handled with the same steps.
        GameManager.Instance.Partidos.Match7(jornada);
        local7.text = GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].Name.ToUpper();
        visitante7.text = GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].Name.ToUpper();
        for (int i = 0; i < GameManager.Instance.equipaciones.Length; i++)
        {
            if (GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].EquipLocal)
            {
                local7Equip.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
            }
            if (GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].EquipLocal == GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].EquipLocal)
            {
                if (GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].EquipVisitante)
                {
                    visitante7Equip.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
                }
            }
            else
            {
                if (GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].EquipLocal)
                {
                    visitante7Equip.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
                }
            }
        }
        if (GameManager.Instance.Partidos.local == GameManager.Instance.GamePersistentData.Team || GameManager.Instance.Partidos.visitante == GameManager.Instance.GamePersistentData.Team)
        {
            GameManager.Instance.localTemp = GameManager.Instance.Partidos.local;
            GameManager.Instance.visitanteTemp = GameManager.Instance.Partidos.visitante;
        }

        // Eighth and last fixture. After it, Partidos still holds this pair, while localTemp and
        // visitanteTemp hold the player's fixture.
        GameManager.Instance.Partidos.Match8(jornada);
        local8.text = GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].Name.ToUpper();
        visitante8.text = GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].Name.ToUpper();
        for (int i = 0; i < GameManager.Instance.equipaciones.Length; i++)
        {
            if (GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].EquipLocal)
            {
                local8Equip.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
            }
            if (GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.local - 1].EquipLocal == GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].EquipLocal)
            {
                if (GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].EquipVisitante)
                {
                    visitante8Equip.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
                }
            }
            else
            {
                if (GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.Partidos.visitante - 1].EquipLocal)
                {
                    visitante8Equip.sprite = GameManager.Instance.equipaciones[i].iconoEquipacion;
                }
            }
        }
        // The last chance to record the player's fixture for this jornada.
        if (GameManager.Instance.Partidos.local == GameManager.Instance.GamePersistentData.Team || GameManager.Instance.Partidos.visitante == GameManager.Instance.GamePersistentData.Team)
        {
            GameManager.Instance.localTemp = GameManager.Instance.Partidos.local;
            GameManager.Instance.visitanteTemp = GameManager.Instance.Partidos.visitante;
        }

    }

    /// <summary>
    /// Animación de bajar el panel.
    /// </summary>
    private void AnimationShow()
    {
        // Called only after the object is active; the slide runs over several frames while Show
        // returns at once.
        StartCoroutine(AnimacionPanel());
    }

    private IEnumerator AnimacionPanel()
    {
        // The slide always restarts from curve time 0, so calling it again replays it from the
        // start.
        float currentTime = 0.0f;

        float curveAmount = show.Evaluate(currentTime);

        // The loop runs while the curve value is below zero. Each pass advances the time, sets the
        // y position and then tests again, so the first non-negative value is still applied before
        // the loop ends. If the curve at time 0 is already zero or more, the position is never
        // touched. For example, with showSpeed 2 and a 0.02 s frame, time grows by 0.04 per frame,
        // so reaching time 1 takes about 25 frames.
        while (curveAmount < 0.0f)
        {
            currentTime += Time.deltaTime * showSpeed;
            curveAmount = show.Evaluate(currentTime);
            // x and z are forced to 0, and the curve value is used directly as the local y
            // position.
            gameObject.GetComponent<RectTransform>().localPosition = new Vector3(0f, curveAmount, 0f);
            // Waits one frame before the next step, so the movement follows the frame rate through
            // Time.deltaTime.
            yield return null;
        }
    }

}
