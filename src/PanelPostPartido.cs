using UnityEngine;

/// <summary>
/// Results of the round just played, opened by the main menu on the way back from a match
/// (GameManager.aftermatch). Show puts the round into ligaJugador: the player's match with the
/// score MatchSimulation left in gollocal and golvisit, and the other seven fixtures simulated.
/// The round then moves on, the career is saved, the table is shown and the newspaper opens on
/// top of it; the newspaper's Continuar hands back to the menu.
/// </summary>
public class PanelPostPartido : MonoBehaviour
{
	/// <summary>
	/// The table of this panel. Left empty, it is looked up among the panel's children.
	/// </summary>
	public PanelClasificacion clasificacion;
	/// <summary>
	/// The newspaper page. Left empty, it is looked up among the panel's children.
	/// </summary>
	public PanelPeriodico periodico;

	/// <summary>
	/// maletin true makes the newspaper tell of the briefcase instead of the result
	/// (MainMenuManager.DespuesDeMaletinFail).
	/// </summary>
	public void Show(bool maletin)
	{
		gameObject.SetActive(true);

		int jornada = GameManager.Instance.GamePersistentData.Jornada;
		if (jornada >= 1 && jornada <= 30)
		{
			JugarJornada(jornada);
			// The newspaper and PanelPeriodico.Continuar read the next round's number: after
			// round 27 Jornada is 28, and three rounds are left to play.
			GameManager.Instance.GamePersistentData.Jornada = jornada + 1;
		}
		GameManager.Instance.SaveData();

		if (clasificacion == null)
		{
			clasificacion = GetComponentInChildren<PanelClasificacion>();
		}
		if (periodico == null)
		{
			periodico = GetComponentInChildren<PanelPeriodico>();
		}

		if (clasificacion != null)
		{
			clasificacion.ShowPostPartido();
		}
		if (periodico != null)
		{
			periodico.Show(maletin);
		}
	}

	/// <summary>
	/// The eight fixtures of the round, Partidos.Match1 to Match8. The player's one is the
	/// fixture that PanelPartidos.SetTeams stored in localTemp and visitanteTemp; the others are
	/// simulated in their own slot of DataTemporalPartidos, as PanelFichajes.SimularLiga does.
	/// </summary>
	void JugarJornada(int jornada)
	{
		GameManager gm = GameManager.Instance;
		bool partidoJugador = false;

		for (int slot = 1; slot <= 8; slot++)
		{
			Emparejar(slot, jornada);
			int local = gm.Partidos.local;
			int visitante = gm.Partidos.visitante;

			if (local == gm.localTemp && visitante == gm.visitanteTemp)
			{
				Puntuar(local, visitante, gm.gollocal, gm.golvisit);
				partidoJugador = true;
			}
			else
			{
				gm.DataTemporalPartidos.SimulateMatch(local, visitante, slot);
				Puntuar(local, visitante, GolesLocal(slot), GolesVisitante(slot));
			}
		}

		if (!partidoJugador)
		{
			Debug.LogError("PanelPostPartido: round " + jornada + " has no fixture " + gm.localTemp + " - " + gm.visitanteTemp + "; the player's result was not recorded.");
		}
	}

	/// <summary>
	/// Scores one fixture the way PanelFichajes.SimularLiga does: the winner gets a match, a win
	/// and 3 points, the loser a match; a draw gives each side a match, a draw and 1 point.
	/// Losses are derived (TeamsInfo.PartidosPerdidos) and goals are not kept in the table.
	/// </summary>
	void Puntuar(int local, int visitante, int golLocal, int golVisitante)
	{
		TeamsInfo[] liga = GameManager.Instance.ligaJugador;
		if (golLocal > golVisitante)
		{
			liga[local - 1].PartidosTotales += 1;
			liga[local - 1].PartidosGanados += 1;
			liga[local - 1].Puntos += 3;
			liga[visitante - 1].PartidosTotales += 1;
		}
		if (golLocal < golVisitante)
		{
			liga[visitante - 1].PartidosTotales += 1;
			liga[visitante - 1].PartidosGanados += 1;
			liga[visitante - 1].Puntos += 3;
			liga[local - 1].PartidosTotales += 1;
		}
		if (golLocal == golVisitante)
		{
			liga[visitante - 1].PartidosTotales += 1;
			liga[visitante - 1].PartidosEmpatados += 1;
			liga[visitante - 1].Puntos += 1;
			liga[local - 1].PartidosTotales += 1;
			liga[local - 1].PartidosEmpatados += 1;
			liga[local - 1].Puntos += 1;
		}
	}

	/// <summary>
	/// Sets Partidos.local and Partidos.visitante to fixture slot (1 to 8) of the round.
	/// </summary>
	void Emparejar(int slot, int jornada)
	{
		Partidos partidos = GameManager.Instance.Partidos;
		switch (slot)
		{
			case 1: partidos.Match1(jornada); break;
			case 2: partidos.Match2(jornada); break;
			case 3: partidos.Match3(jornada); break;
			case 4: partidos.Match4(jornada); break;
			case 5: partidos.Match5(jornada); break;
			case 6: partidos.Match6(jornada); break;
			case 7: partidos.Match7(jornada); break;
			case 8: partidos.Match8(jornada); break;
		}
	}

	int GolesLocal(int slot)
	{
		DataTemporalPartidos datos = GameManager.Instance.DataTemporalPartidos;
		switch (slot)
		{
			case 1: return datos.golLocalMatch1;
			case 2: return datos.golLocalMatch2;
			case 3: return datos.golLocalMatch3;
			case 4: return datos.golLocalMatch4;
			case 5: return datos.golLocalMatch5;
			case 6: return datos.golLocalMatch6;
			case 7: return datos.golLocalMatch7;
			default: return datos.golLocalMatch8;
		}
	}

	int GolesVisitante(int slot)
	{
		DataTemporalPartidos datos = GameManager.Instance.DataTemporalPartidos;
		switch (slot)
		{
			case 1: return datos.golVisitMatch1;
			case 2: return datos.golVisitMatch2;
			case 3: return datos.golVisitMatch3;
			case 4: return datos.golVisitMatch4;
			case 5: return datos.golVisitMatch5;
			case 6: return datos.golVisitMatch6;
			case 7: return datos.golVisitMatch7;
			default: return datos.golVisitMatch8;
		}
	}
}
