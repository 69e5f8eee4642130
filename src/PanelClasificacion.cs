/*
 * Fills a 16-row league table from GameManager's ligaJugador list and slides the panel into place.
 * Show sets the local and visitor icons for the next match. It then runs DeterminarOrden to rank
 * teams by points, clears ocupado, and runs ColocarTabla to write each team into the row for its
 * rank, moving tied teams down to the next free row. ShowPostPartido repeats the ranking and the
 * table but skips the icons and places the panel without animating. Ranks are stored back on the
 * team entries inside GameManager, so they remain there between calls.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PanelClasificacion : MonoBehaviour
{
    /// <summary>
    /// Number of rows handled. Both show methods set it to 16, so ocupado and every row array below
    /// need at least 16 elements.
    /// </summary>
    private int equipos;
    /// <summary>
    /// Icon for the local side of the next match, set in Show by matching kit names.
    /// </summary>
    public Image localTeam;
    public Image visitorTeam;
    public Text nextMatch;
    /// <summary>
    /// Row texts indexed by row = rank - 1. Each name is written with its rank prefix and in upper
    /// case.
    /// </summary>
    public Text[] nombres;
    public Text[] puntos;
    /// <summary>
    /// pt, pg, pe and pp receive PartidosTotales, PartidosGanados, PartidosEmpatados and
    /// PartidosPerdidos respectively, each at the same row index as the name.
    /// </summary>
    public Text[] pt;
    public Text[] pg;
    public Text[] pe;
    public Text[] pp;
    /// <summary>
    /// One flag per row. A flag becomes true once a team has been written into that row during the
    /// current ColocarTabla pass.
    /// </summary>
    public bool[] ocupado;
    /// <summary>
    /// Star markers per row. Each written row turns its star on or off explicitly, so only the row
    /// holding the player's team shows it.
    /// </summary>
    public GameObject[] star;

    /// <summary>
    /// The curve value is used directly as the panel's local X position over time, not as a 0 to 1
    /// factor.
    /// </summary>
    public AnimationCurve show;
    /// <summary>
    /// Multiplies deltaTime, so a larger value runs through the curve faster.
    /// </summary>
    public float showSpeed;
    public void Show ()
    {
        this.gameObject.SetActive(true);

        // Kits are matched by name against the team names stored in the match entries. If no kit
        // name matches, the icon keeps whatever sprite it had before.
        for (int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
        {
            // localTemp and visitanteTemp are 1-based indexes into ligaJugador, hence the - 1.
            if (Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.localTemp - 1].EquipLocal)
            {
                localTeam.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
            }

            // If both indexes point to entries with the same EquipLocal, the visitor icon comes
            // from the visitor entry's EquipVisitante. Otherwise it comes from the visitor entry's
            // EquipLocal.
            if (Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.localTemp - 1].EquipLocal == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.visitanteTemp - 1].EquipLocal)
            {
                if (Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.visitanteTemp - 1].EquipVisitante)
                {
                    visitorTeam.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
                }
            }
            else
                if (Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.visitanteTemp - 1].EquipLocal)
            {
                visitorTeam.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
            }
        }




        // Fixed team count, read by both DeterminarOrden and ColocarTabla.
        equipos = 16;
        // Ranking must run before ColocarTabla because it resets every Clasificacion to its
        // points-based value, undoing the moves that the previous table pass wrote.
        DeterminarOrden();
        // INICIALIZAMOS EL ARRAY DE BOOLS
        for (int i = 0; i < equipos; i++)
        {
            // If rows were not cleared, a second Show would find every row taken. Every team would
            // then be moved past 16 and no text would be refreshed.
            ocupado[i] = false;
        }
        // Writes the rows and also rewrites the stored ranks of tied teams, so after this call
        // each stored Clasificacion is unique.
        ColocarTabla();
        // Starts the slide-in coroutine. The table is already filled before the panel moves.
        AnimationShow();

    }

    /// <summary>
    /// A team's rank is 1 plus the number of teams with strictly more points. Tied teams therefore
    /// share a rank, and the next rank skips ahead: points of 30, 30 and 25 give ranks 1, 1 and 3.
    /// </summary>
    public void DeterminarOrden()
    {
        for (int i = 0; i < equipos; i++)
        {
            // posicionComparando starts at -1 and is increased before use, so inside the loop it
            // always equals j.
            int posicionComparando = -1;
            // Reset to 1 each time, which discards any value that ColocarTabla moved down in an
            // earlier call.
            Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion = 1;
            for (int j = 0; j < equipos; j++)
            {
                posicionComparando++;
                // The team is also compared with itself, but the strict test never counts that
                // comparison.
                if (Singleton<GameManager>.Instance.ligaJugador[i].Puntos < Singleton<GameManager>.Instance.ligaJugador[posicionComparando].Puntos)
                {
                    Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion++;//cojo el numero de equipo y lo comparo, si gana alguno su clasificación suma 1
                }
            }
        }
    }

    /// <summary>
    /// Teams are visited in index order. The sixteen rank checks run one after another rather than
    /// as else-if, so a team moved from rank r to r+1 is tested again at r+1 in the same pass. With
    /// ranks 1, 1 and 3, the tied team with the lower index takes row 0; the other moves to rank 2
    /// and row 1 accepts it; the rank-3 team then finds row 2 free. Tied groups therefore fill
    /// consecutive rows in index order.
    /// </summary>
    private void ColocarTabla()
    {
        //He ordenado la tabla usando una técnica en la que cada equipo compara sus puntos con cada equipo y si su puntos 
        //son mayores, su posicón en la tabla baja 1. La clasificación del equipo está guardada en un atributo.

        //Lo que ocurre aquí es que, si el equipo (n, distinto de undecimo) es clasificado undecimo, hay que comprobar si en la tabla
        //hay otro equipo clasificado undecimo anteriormente, para evitar incongruencias en la tabla, donde dos equipos cuentan como undecimos.
        //Para ello, en la tabla, existe un array de bool de tamaño equipos, que funciona como buzon. Cuando se meta un equipo ocupa el lugar
        //true, de esta manera me aseguro que está ocupado y no voy a meter otro equipo en la misma posición
        //Por ello completo el array equipo true
        for (int i = 0; i < equipos; i++)
        {
            // Rank 1 goes to row index 0. Every block below follows the same mapping: row index =
            // rank - 1, with the rank used as the label prefix.
            if (Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion == 1)
            {
                if (ocupado[0] == false)
                {
                    nombres[0].text = "1) " + Singleton<GameManager>.Instance.ligaJugador[i].Name.ToUpper();
                    // Column values are taken straight from the team entry and converted to text
                    // with no formatting.
                    puntos[0].text = Singleton<GameManager>.Instance.ligaJugador[i].Puntos.ToString();
                    pt[0].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosTotales.ToString();
                    pg[0].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosGanados.ToString();
                    pe[0].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosEmpatados.ToString();
                    pp[0].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosPerdidos.ToString();
                    // Marks the row as taken, so a tied team that reaches rank 1 later is moved to
                    // rank 2.
                    ocupado[0] = true;
                    // GamePersistentData.Team is a 1-based index into ligaJugador. The player's
                    // team is recognised by comparing names, not by index.
                    if(Singleton<GameManager>.Instance.ligaJugador[i].Name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team - 1].Name)
                    {
                        star[0].SetActive(true);
                    }
                    else
                    {
                        star[0].SetActive(false);
                    }
                }
                else
                {
                    // The row is already held by an earlier tied team, so the rank grows by one.
                    // The check for rank 2 that follows picks the team up straight away.
                    Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion += 1;
                }
            }
            // Row 1 accepts teams ranked 2 outright and teams moved down from rank 1.
            if (Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion == 2)
            {
                if (ocupado[1] == false)
                {
                    nombres[1].text = "2) " + Singleton<GameManager>.Instance.ligaJugador[i].Name.ToUpper();
                    puntos[1].text = Singleton<GameManager>.Instance.ligaJugador[i].Puntos.ToString();
                    pt[1].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosTotales.ToString();
                    pg[1].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosGanados.ToString();
                    pe[1].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosEmpatados.ToString();
                    pp[1].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosPerdidos.ToString();
                    // Once set, any later team arriving at rank 2 in this pass moves on to rank 3.
                    ocupado[1] = true;
                    if (Singleton<GameManager>.Instance.ligaJugador[i].Name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team - 1].Name)
                    {
                        star[1].SetActive(true);
                    }
                    else
                    {
                        star[1].SetActive(false);
                    }
                }
                else
                {
                    // With three teams tied on top, the third of them in index order arrives here
                    // and moves on to rank 3.
                    Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion += 1;
                }
            }
            // Row 2 can be filled by a team ranked 3 outright or by one moving down from ranks 1
            // or 2.
            if (Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion == 3)
            {
                if (ocupado[2] == false)
                {
                    nombres[2].text = "3) " + Singleton<GameManager>.Instance.ligaJugador[i].Name.ToUpper();
                    puntos[2].text = Singleton<GameManager>.Instance.ligaJugador[i].Puntos.ToString();
                    pt[2].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosTotales.ToString();
                    pg[2].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosGanados.ToString();
                    pe[2].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosEmpatados.ToString();
                    pp[2].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosPerdidos.ToString();
                    ocupado[2] = true;
                    if (Singleton<GameManager>.Instance.ligaJugador[i].Name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team - 1].Name)
                    {
                        star[2].SetActive(true);
                    }
                    else
                    {
                        star[2].SetActive(false);
                    }
                }
                else
                {
                    // Each move is written to the stored Clasificacion, not to a local copy, so
                    // the final row number is what remains on the team entry.
                    Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion += 1;
                }
            }
            // Ranks 4 to 16 repeat the same pattern. Only the row index and the literal label
            // change, so both must be edited together.
            if (Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion == 4)
            {
                if (ocupado[3] == false)
                {
                    nombres[3].text = "4) " + Singleton<GameManager>.Instance.ligaJugador[i].Name.ToUpper();
                    puntos[3].text = Singleton<GameManager>.Instance.ligaJugador[i].Puntos.ToString();
                    pt[3].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosTotales.ToString();
                    pg[3].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosGanados.ToString();
                    pe[3].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosEmpatados.ToString();
                    pp[3].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosPerdidos.ToString();
                    ocupado[3] = true;
                    if (Singleton<GameManager>.Instance.ligaJugador[i].Name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team - 1].Name)
                    {
                        star[3].SetActive(true);
                    }
                    else
                    {
                        star[3].SetActive(false);
                    }
                }
                else
                {
                    Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion += 1;
                }
            }
            // Example: if one team has 20 points and three have 18 after the top three, the ranks
            // are 4, 5, 5 and 5. The three teams on rank 5 take row indexes 4, 5 and 6 in index
            // order.
            if (Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion == 5)
            {
                if (ocupado[4] == false)
                {
                    nombres[4].text = "5) " + Singleton<GameManager>.Instance.ligaJugador[i].Name.ToUpper();
                    puntos[4].text = Singleton<GameManager>.Instance.ligaJugador[i].Puntos.ToString();
                    pt[4].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosTotales.ToString();
                    pg[4].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosGanados.ToString();
                    pe[4].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosEmpatados.ToString();
                    pp[4].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosPerdidos.ToString();
                    ocupado[4] = true;
                    if (Singleton<GameManager>.Instance.ligaJugador[i].Name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team - 1].Name)
                    {
                        star[4].SetActive(true);
                    }
                    else
                    {
                        star[4].SetActive(false);
                    }
                }
                else
                {
                    // A team moved off rank 5 is tested against row index 5 by the next block.
                    Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion += 1;
                }
            }
            // A team lands on rank 6 directly only when exactly five teams have more points;
            // otherwise it arrives through a move from rank 5.
            if (Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion == 6)
            {
                if (ocupado[5] == false)
                {
                    nombres[5].text = "6) " + Singleton<GameManager>.Instance.ligaJugador[i].Name.ToUpper();
                    puntos[5].text = Singleton<GameManager>.Instance.ligaJugador[i].Puntos.ToString();
                    pt[5].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosTotales.ToString();
                    pg[5].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosGanados.ToString();
                    pe[5].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosEmpatados.ToString();
                    pp[5].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosPerdidos.ToString();
                    ocupado[5] = true;
                    if (Singleton<GameManager>.Instance.ligaJugador[i].Name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team - 1].Name)
                    {
                        star[5].SetActive(true);
                    }
                    else
                    {
                        star[5].SetActive(false);
                    }
                }
                else
                {
                    Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion += 1;
                }
            }
            if (Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion == 7)
            {
                if (ocupado[6] == false)
                {
                    nombres[6].text = "7) " + Singleton<GameManager>.Instance.ligaJugador[i].Name.ToUpper();
                    puntos[6].text = Singleton<GameManager>.Instance.ligaJugador[i].Puntos.ToString();
                    pt[6].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosTotales.ToString();
                    pg[6].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosGanados.ToString();
                    pe[6].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosEmpatados.ToString();
                    pp[6].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosPerdidos.ToString();
                    // As in every block, the flag is set before the star check, which only touches
                    // star and not ocupado.
                    ocupado[6] = true;
                    if (Singleton<GameManager>.Instance.ligaJugador[i].Name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team - 1].Name)
                    {
                        star[6].SetActive(true);
                    }
                    else
                    {
                        star[6].SetActive(false);
                    }
                }
                else
                {
                    Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion += 1;
                }
            }
            // Row index 7 shows rank 8. The label is a literal string inside the block rather than
            // computed from the index.
            if (Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion == 8)
            {
                if (ocupado[7] == false)
                {
                    nombres[7].text = "8) " + Singleton<GameManager>.Instance.ligaJugador[i].Name.ToUpper();
                    puntos[7].text = Singleton<GameManager>.Instance.ligaJugador[i].Puntos.ToString();
                    pt[7].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosTotales.ToString();
                    pg[7].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosGanados.ToString();
                    pe[7].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosEmpatados.ToString();
                    pp[7].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosPerdidos.ToString();
                    ocupado[7] = true;
                    if (Singleton<GameManager>.Instance.ligaJugador[i].Name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team - 1].Name)
                    {
                        star[7].SetActive(true);
                    }
                    else
                    {
                        star[7].SetActive(false);
                    }
                }
                else
                {
                    Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion += 1;
                }
            }
            // Rank 9 is the last label with a single digit.
            if (Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion == 9)
            {
                if (ocupado[8] == false)
                {
                    nombres[8].text = "9) " + Singleton<GameManager>.Instance.ligaJugador[i].Name.ToUpper();
                    puntos[8].text = Singleton<GameManager>.Instance.ligaJugador[i].Puntos.ToString();
                    pt[8].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosTotales.ToString();
                    pg[8].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosGanados.ToString();
                    pe[8].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosEmpatados.ToString();
                    pp[8].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosPerdidos.ToString();
                    ocupado[8] = true;
                    if (Singleton<GameManager>.Instance.ligaJugador[i].Name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team - 1].Name)
                    {
                        star[8].SetActive(true);
                    }
                    else
                    {
                        star[8].SetActive(false);
                    }
                }
                else
                {
                    Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion += 1;
                }
            }
            if (Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion == 10)
            {
                if (ocupado[9] == false)
                {
                    // From rank 10 on, the label prefix has two digits, for example "10) ".
                    nombres[9].text = "10) " + Singleton<GameManager>.Instance.ligaJugador[i].Name.ToUpper();
                    puntos[9].text = Singleton<GameManager>.Instance.ligaJugador[i].Puntos.ToString();
                    pt[9].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosTotales.ToString();
                    pg[9].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosGanados.ToString();
                    pe[9].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosEmpatados.ToString();
                    pp[9].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosPerdidos.ToString();
                    ocupado[9] = true;
                    if (Singleton<GameManager>.Instance.ligaJugador[i].Name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team - 1].Name)
                    {
                        star[9].SetActive(true);
                    }
                    else
                    {
                        star[9].SetActive(false);
                    }
                }
                else
                {
                    Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion += 1;
                }
            }
            if (Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion == 11)
            {
                // A team moved to rank 11 from above is checked against row index 10 just like a
                // team ranked 11 outright.
                if (ocupado[10] == false)
                {
                    nombres[10].text = "11) " + Singleton<GameManager>.Instance.ligaJugador[i].Name.ToUpper();
                    puntos[10].text = Singleton<GameManager>.Instance.ligaJugador[i].Puntos.ToString();
                    pt[10].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosTotales.ToString();
                    pg[10].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosGanados.ToString();
                    pe[10].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosEmpatados.ToString();
                    pp[10].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosPerdidos.ToString();
                    ocupado[10] = true;
                    if (Singleton<GameManager>.Instance.ligaJugador[i].Name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team - 1].Name)
                    {
                        star[10].SetActive(true);
                    }
                    else
                    {
                        star[10].SetActive(false);
                    }
                }
                else
                {
                    Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion += 1;
                }
             }
            // Ranks 12 and below are usually reached at the end of the table, where teams with
            // equal low points share a rank and spread over the rows that follow.
            if (Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion == 12)
            {
                if (ocupado[11] == false)
                {
                    nombres[11].text = "12) " + Singleton<GameManager>.Instance.ligaJugador[i].Name.ToUpper();
                    puntos[11].text = Singleton<GameManager>.Instance.ligaJugador[i].Puntos.ToString();
                    pt[11].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosTotales.ToString();
                    pg[11].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosGanados.ToString();
                    pe[11].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosEmpatados.ToString();
                    pp[11].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosPerdidos.ToString();
                    ocupado[11] = true;
                    if (Singleton<GameManager>.Instance.ligaJugador[i].Name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team - 1].Name)
                    {
                        star[11].SetActive(true);
                    }
                    else
                    {
                        star[11].SetActive(false);
                    }
                }
                else
                {
                    Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion += 1;
                }
            }
            // Rank 13 maps to row index 12.
            if (Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion == 13)
            {
                if (ocupado[12] == false)
                {
                    nombres[12].text = "13) " + Singleton<GameManager>.Instance.ligaJugador[i].Name.ToUpper();
                    puntos[12].text = Singleton<GameManager>.Instance.ligaJugador[i].Puntos.ToString();
                    pt[12].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosTotales.ToString();
                    pg[12].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosGanados.ToString();
                    pe[12].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosEmpatados.ToString();
                    pp[12].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosPerdidos.ToString();
                    ocupado[12] = true;
                    if (Singleton<GameManager>.Instance.ligaJugador[i].Name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team - 1].Name)
                    {
                        star[12].SetActive(true);
                    }
                    else
                    {
                        star[12].SetActive(false);
                    }
                }
                else
                {
                    Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion += 1;
                }
            }
            // Rank 14 maps to row index 13.
            if (Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion == 14)
            {
                if (ocupado[13] == false)
                {
                    nombres[13].text = "14) " + Singleton<GameManager>.Instance.ligaJugador[i].Name.ToUpper();
                    puntos[13].text = Singleton<GameManager>.Instance.ligaJugador[i].Puntos.ToString();
                    pt[13].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosTotales.ToString();
                    pg[13].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosGanados.ToString();
                    pe[13].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosEmpatados.ToString();
                    pp[13].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosPerdidos.ToString();
                    ocupado[13] = true;
                    if (Singleton<GameManager>.Instance.ligaJugador[i].Name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team - 1].Name)
                    {
                        star[13].SetActive(true);
                    }
                    else
                    {
                        star[13].SetActive(false);
                    }
                }
                else
                {
                    Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion += 1;
                }
            }
            // Rank 15 maps to row index 14. A team moved from here is caught by the final block
            // for rank 16.
            if (Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion == 15)
            {
                if (ocupado[14] == false)
                {
                    nombres[14].text = "15) " + Singleton<GameManager>.Instance.ligaJugador[i].Name.ToUpper();
                    puntos[14].text = Singleton<GameManager>.Instance.ligaJugador[i].Puntos.ToString();
                    pt[14].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosTotales.ToString();
                    pg[14].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosGanados.ToString();
                    pe[14].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosEmpatados.ToString();
                    pp[14].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosPerdidos.ToString();
                    ocupado[14] = true;
                    if (Singleton<GameManager>.Instance.ligaJugador[i].Name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team - 1].Name)
                    {
                        star[14].SetActive(true);
                    }
                    else
                    {
                        star[14].SetActive(false);
                    }
                }
                else
                {
                    Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion += 1;
                }
            }
            // Last row. Ranks from DeterminarOrden never push a team past 16, because a tied group
            // of k teams on rank r only needs rows r to r+k-1.
            if (Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion == 16)
            {
                if (ocupado[15] == false)
                {
                    nombres[15].text = "16) " + Singleton<GameManager>.Instance.ligaJugador[i].Name.ToUpper();
                    puntos[15].text = Singleton<GameManager>.Instance.ligaJugador[i].Puntos.ToString();
                    pt[15].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosTotales.ToString();
                    pg[15].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosGanados.ToString();
                    pe[15].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosEmpatados.ToString();
                    pp[15].text = Singleton<GameManager>.Instance.ligaJugador[i].PartidosPerdidos.ToString();
                    ocupado[15] = true;
                    if (Singleton<GameManager>.Instance.ligaJugador[i].Name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team - 1].Name)
                    {
                        star[15].SetActive(true);
                    }
                    else
                    {
                        star[15].SetActive(false);
                    }
                }
                else
                {
                    // A team moved to rank 17 matches no block and gets no row in the table.
                    Singleton<GameManager>.Instance.ligaJugador[i].Clasificacion += 1;
                }
            }

        }
    }


    /// <summary>
    /// Slides the panel in. The coroutine ends on its own once the curve value reaches 0 or below.
    /// </summary>
    void AnimationShow()
    {
        StartCoroutine(AnimacionPanel());
    }

    IEnumerator AnimacionPanel()
    {
        float currentTime = 0;
        // If the curve starts at 0 or below, the loop never runs and the panel stays where it is.
        float curveAmount = show.Evaluate(currentTime);

        while (curveAmount > 0)
        {
            // Each frame advances curve time by deltaTime times showSpeed, so the animation's
            // length depends on the curve's keys and showSpeed, not on the frame rate.
            currentTime += Time.deltaTime * showSpeed;
            curveAmount = show.Evaluate(currentTime);
            // Only X is driven by the curve. Y is copied from the current transform and Z is
            // forced to 0. On the final frame the first value at or below 0 is applied, and the
            // panel rests at that X.
            this.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(curveAmount, this.gameObject.transform.localPosition.y, 0);
            // Yielding null waits exactly one frame before the next step.
            yield return null;
        }
    }

    /// <summary>
    /// Applies the curve's value at time 0 in a single step, the same X from which AnimacionPanel
    /// starts.
    /// </summary>
    void AnimationNoAparecer()
    {
        float currentTime = 0;
        float curveAmount = show.Evaluate(currentTime);

        this.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(curveAmount, this.gameObject.transform.localPosition.y, 0);
    }
    //Show Post Partido

    public void ShowPostPartido()
    {
        // Same ranking and table as Show, but the match icons keep their current sprites.
        this.gameObject.SetActive(true);

        equipos = 16;
        DeterminarOrden();
        // INICIALIZAMOS EL ARRAY DE BOOLS
        for (int i = 0; i < equipos; i++)
        {
            ocupado[i] = false;
        }
        ColocarTabla();
        // Places the panel at the curve's starting X immediately instead of starting the
        // coroutine.
        AnimationNoAparecer();

    }


	// Update is called once per frame
	void Update () {
	
	}
}
