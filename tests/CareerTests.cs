/*
 * Drives a running game through a Play session with text commands to check the start of a career:
 * creating the player, taking a first club, the league table and the energy meter. Each test opens
 * its own Play in a using block, so the session is disposed when the test ends. The sequence
 * "quit", Start and ToMenu checks what survives a restart. Values read with "show" come back as
 * text, so they are trimmed and compared as strings, and "screen" output is searched for label:
 * value pairs.
 */
using System;
using UnityEngine;
using Xunit;

public class CareerTests
{
	/// <summary>
	/// Gives a local time that many minutes in the past as a round-trip ("o") string, the form the
	/// tests write into saved timestamps; Ago(31) is 31 minutes before now.
	/// </summary>
	private static string Ago(double minutes)
	{
		return DateTime.Now.AddMinutes(-minutes).ToString("o");
	}

	[Fact]
	public void NewCareerTakesNameNumberLookAndClubAndTheNextStartOpensIt()
	{
		using (Play play = new Play())
		{
			play.ToMenu();
			Assert.Equal("False", play.Run("show TopBar.gameObject.activeSelf").Trim());
			Assert.DoesNotContain("equipo1", play.Run("screen"));
			// The name and the shirt number are each confirmed with the same OK button; the
			// entered 7 goes to the right-hand number while the left one stays at 10.
			play.Run("set PanelInicioJuego.nombre.text Lucas", "tap PanelInicioJuego.ButtonOk", "set PanelInicioJuego.dorsal.text 7", "tap PanelInicioJuego.ButtonOk");
			Assert.Equal("7", play.Run("show GameManager.GamePersistentData.DorsalDerecha").Trim());
			Assert.Equal("10", play.Run("show GameManager.GamePersistentData.DorsalIzquierda").Trim());
			Assert.Equal("True", play.Run("show CreacionPersonaje.gameObject.activeSelf").Trim());
			// The look is set with the minus and plus buttons before Continuar, and the saved hair
			// index, skin texture and boots checked below are what that sequence must leave.
			play.Run("tap CreacionPersonaje.BotonMenos 1", "tap CreacionPersonaje.BotonMas 2", "tap CreacionPersonaje.Continuar");
			Assert.Equal("10", play.Run("show GameManager.GamePersistentData.PeloIndex").Trim());
			Assert.Equal("piel2", play.Run("show GameManager.GamePersistentData.Textura").Trim());
			Assert.Equal("negras", play.Run("show GameManager.GamePersistentData.Botas").Trim());
			string offers = play.Run("screen");
			Assert.Contains("equipo1Division: 3ª División", offers);
			Assert.Contains("equipo5Sueldo: Sueldo: 20", offers);
			play.Run("tap PanelInicioJuego.BotonEquipo1", "wait 1");
			// Team is a 1-based slot, so the club's row in ligaJugador is Team - 1; Team 3 reads
			// row 2.
			string club = play.Run("show GameManager.ligaJugador." + (int.Parse(play.Run("show GameManager.GamePersistentData.Team")) - 1) + ".name").Trim();
			Assert.Equal("3", play.Run("show GameManager.ligaJugador.0.division").Trim());
			// Taking a third-division offer loads the Spanish third division as the player's
			// league, so both serialise to the same text, and the offered salary of 20 becomes
			// GainedCoins.
			Assert.Equal(play.Run("show GameManager.ligaEspanola3"), play.Run("show GameManager.ligaJugador"));
			Assert.Equal("20", play.Run("show GameManager.GamePersistentData.GainedCoins").Trim());
			string menu = play.Run("screen");
			Assert.Contains("InfoJugador: EQUIPO:", menu);
			// The club name must stand on a line of its own in capitals; carriage returns are
			// dropped so the check holds with either line ending.
			Assert.Contains("\n" + club.ToUpper() + "\n", menu.Replace("\r", ""));
			Assert.Contains(club.ToUpper(), play.Run("show PanelClasificacion.nextMatch.text"));
			// Four taps walk through the opening tutorial, after which neither the start panel nor
			// the tutorial may be active anywhere in the hierarchy.
			play.Run("tap TutorialInicio.TouchScreen", "tap TutorialInicio.TouchScreen", "tap TutorialInicio.BotonBola", "tap TutorialInicio.TouchScreen", "wait 1");
			Assert.Equal("False False", play.Show("PanelInicioJuego.gameObject.activeInHierarchy", "TutorialInicio.gameObject.activeInHierarchy"));
			play.Run("quit");
			play.Start();
			// After the restart the start panel stays closed and the saved name shows in capitals,
			// so the career was stored.
			play.ToMenu();
			Assert.Equal("False", play.Run("show PanelInicioJuego.gameObject.activeSelf").Trim());
			Assert.Contains("Nombre: LUCAS", play.Run("screen"));
		}
	}

	[Fact]
	public void AShirtNumberNotOfOneOrTwoDigitsIsAskedAgainTheLookKeepsTheChosenHairAndClosingBeforeAClubOpensTheScreenAgain()
	{
		using (Play play = new Play())
		{
			play.ToMenu();
			play.Run("set PanelInicioJuego.nombre.text Lucas", "tap PanelInicioJuego.ButtonOk");
			// An empty entry, a letter and a digit followed by a letter must each be refused
			// without an exception, leaving the number input open and the look screen closed.
			foreach (string number in new[] { "", "x", "7x" })
				Assert.DoesNotContain("Exception", play.Run("set PanelInicioJuego.dorsal.text " + number, "tap PanelInicioJuego.ButtonOk"));
			Assert.Equal("False True", play.Show("CreacionPersonaje.gameObject.activeSelf", "PanelInicioJuego.inputDorsal.activeSelf"));
			// After a valid 7, one plus tap picks the second hair, and pressing OK again must keep
			// that hair shown rather than the first.
			play.Run("set PanelInicioJuego.dorsal.text 7", "tap PanelInicioJuego.ButtonOk", "tap CreacionPersonaje.BotonMas 1", "tap PanelInicioJuego.ButtonOk");
			Assert.Equal("False True", play.Show("CreacionPersonaje.pelazos.0.activeSelf", "CreacionPersonaje.pelazos.1.activeSelf"));
			// Quitting before a club is picked must bring the start panel back on the next launch,
			// and reaching the menu must not log an exception.
			play.Run("quit");
			play.Start();
			string menu = play.ToMenu();
			Assert.DoesNotContain("Exception", menu);
			Assert.Equal("True", play.Run("show PanelInicioJuego.gameObject.activeSelf").Trim());
		}
	}

	[Fact]
	public void LeagueTableListsTheClubsByPointsWithAStarOnThePlayersClub()
	{
		using (Play play = new Play())
		{
			play.NewCareer();
			int team = int.Parse(play.Run("show GameManager.GamePersistentData.Team"));
			// Picks the neighbouring slot, wrapping from 16 to 1 so the rival is always one of the
			// 16 clubs.
			int other = team == 16 ? 1 : team + 1;
			// The rival gets 9 points and the player's club 4 from one win and one draw in two
			// games, so the table must put the rival first and the player second with no losses.
			play.Run("set GameManager.ligaJugador." + (other - 1) + ".puntos 9", "set GameManager.ligaJugador." + (team - 1) + ".puntos 4",
				"set GameManager.ligaJugador." + (team - 1) + ".partidosGanados 1", "set GameManager.ligaJugador." + (team - 1) + ".totalPartidos 2",
				"set GameManager.ligaJugador." + (team - 1) + ".partidosEmpatados 1");
			string otherName = play.Run("show GameManager.ligaJugador." + (other - 1) + ".name").Trim().ToUpper();
			string name = play.Run("show GameManager.ligaJugador." + (team - 1) + ".name").Trim().ToUpper();
			// Show 5 opens the table; rows are numbered from 0, so row 1 is second place and must
			// carry the star.
			string table = play.Run("tap MainMenuManager.Show 5", "wait 1", "screen");
			Assert.Contains("nombres0: 1) " + otherName, table);
			Assert.Contains("puntos0: 9", table);
			Assert.Contains("nombres1: 2) " + name, table);
			Assert.Contains("pt1: 2", table);
			Assert.Contains("pg1: 1", table);
			Assert.Contains("pe1: 1", table);
			Assert.Contains("pp1: 0", table);
			Assert.Equal("True", play.Run("show PanelClasificacion.star.1.activeSelf").Trim());
			Assert.Equal("False", play.Run("show PanelClasificacion.star.0.activeSelf").Trim());
		}
	}

	[Fact]
	public void EnergyIsSpentOnlyWhenThereIsEnoughAndComesBackEveryPeriodUpTo15()
	{
		using (Play play = new Play())
		{
			play.NewCareer();
			// Spending one point from the full 15 leaves 14 and starts a countdown that reads
			// 29:5x after the one-second wait.
			play.Run("tap GameManager.RestarEnergia 1", "wait 1");
			string bar = play.Run("screen");
			Assert.Contains("TopBar/Energia: 14/15", bar);
			Assert.Contains("TopBar/TiempoHastaEnergia: 29:5", bar);
			// With no energy left the spend is refused and Stamina stays at 0.
			play.Run("set GameManager.GamePersistentData.Stamina 0", "tap GameManager.RestarEnergia 1");
			Assert.Equal("0", play.Run("show GameManager.GamePersistentData.Stamina").Trim());
			// Backdating the countdown by 31 minutes lets one full period pass and restores one
			// point; 65 minutes across a restart restores two more, for 3.
			play.Run("set GameManager.GamePersistentData.TiempoCuentaAtras " + Ago(31), "wait 0.1");
			Assert.Equal("1", play.Run("show GameManager.GamePersistentData.Stamina").Trim());
			play.Run("set GameManager.GamePersistentData.TiempoCuentaAtras " + Ago(65), "quit");
			play.Start();
			play.ToMenu();
			Assert.Equal("3", play.Run("show GameManager.GamePersistentData.Stamina").Trim());
			// A purchase of 24 whose start is an hour back shows FREE and leaves Stamina untouched
			// when energy is spent; moving its start 25 hours back switches it off.
			play.Run("set GameManager.GamePersistentData.TiempoComprado 24", "tap TopBar.ActulizarTiempoComprado",
				"set GameManager.GamePersistentData.TiempoEmpiezaComprado " + Ago(60), "set GameManager.GamePersistentData.TiempoIlimitado true", "wait 0.1");
			Assert.Contains("TopBar/Energia: FREE", play.Run("tap GameManager.RestarEnergia 1", "screen"));
			Assert.Equal("3", play.Run("show GameManager.GamePersistentData.Stamina").Trim());
			play.Run("set GameManager.GamePersistentData.TiempoEmpiezaComprado " + Ago(25 * 60), "wait 0.1");
			Assert.Equal("False", play.Run("show GameManager.GamePersistentData.TiempoIlimitado").Trim());
		}
	}
}
