/*
 * Checks the end of a season: after round 30 the table decides the final message, the promotions
 * and relegations between the three Spanish divisions, and the offers for the next season. Points
 * writes a table that puts one club at a chosen position, KeyAt finds which club then holds
 * another position, and EndOfSeason combines them to reach the end-of-season screen from a fresh
 * career. Clubs are compared by key rather than by name, so a club can be followed after it moves
 * into another division's list.
 */
using System.Collections.Generic;
using Xunit;

public class SeasonTests
{
	/// <summary>Points that put the club in slot team at that position of the 16 (the others tie in slot order).</summary>
	static string[] Points(int team, int position)
	{
		// Slots other than the player's are counted in order: the first position - 1 of them get
		// 40, the rest 20, the player's club 30. For position 3, two clubs sit above at 40 and
		// thirteen below at 20.
		List<string> lines = new List<string>();
		for (int i = 0, other = 0; i < 16; i++)
			lines.Add("set GameManager.ligaJugador." + i + ".puntos " + (i == team - 1 ? 30 : other++ < position - 1 ? 40 : 20));
		return lines.ToArray();
	}

	/// <summary>The key of the club that ends at that position when Points set the table.</summary>
	static string KeyAt(Play play, int team, int position, int at)
	{
		// Clubs above keep slot order among the 40s and those below among the 20s, so position at
		// maps to the (at - 1)th other club above the player and the (at - 2)th below; that index
		// is turned into a slot by stepping over the player's own. With team 5 and position 2, at
		// 1 gives slot 0 and at 15 gives slot 14.
		int other = at < position ? at - 1 : at - 2;
		return play.Show("GameManager.ligaJugador." + (other < team - 1 ? other : other + 1) + ".Key");
	}

	/// <summary>Puts the career in that Spanish division (club of slot 5) at the end of round 30 in that position,
	/// then, as a player does, the table and back: the end of the season.</summary>
	static string EndOfSeason(Play play, int division, int position)
	{
		play.NewCareer();
		// tempEquipo takes the key of the club at index 4 of that division and a Spanish league is
		// started there, which puts the player's club in slot 5; round 31 means 30 rounds have
		// been played.
		play.Run("set GameManager.tempEquipo " + play.Show("GameManager.ligaEspanola" + division + ".4.Key"), "tap GameManager.EmpezarNuevaLiga España " + division,
			"set GameManager.GamePersistentData.Jornada 31");
		play.Run(Points(5, position));
		play.Run("set GameManager.ligaJugador.0.totalPartidos 30");
		// Opening the table and going back is the player's route to the end-of-season screen,
		// whose message text is returned.
		return play.Run("tap MainMenuManager.Show 5", "wait 1", "tap MainMenuManager.Atras", "wait 1", "show FinLiga.mensaje.text");
	}

	[Fact]
	public void AfterRound30TheSeasonEndsWithThePositionTheCountrysMovesAndTheOffersAndStayingStartsTheNextSeason()
	{
		using (Play play = new Play())
		{
			play.NewCareer();
			int team = int.Parse(play.Show("GameManager.GamePersistentData.Team"));
			string key = play.Show("GameManager.ligaJugador." + (team - 1) + ".Key");
			string name = play.Show("GameManager.ligaJugador." + (team - 1) + ".Name");
			// Round 31 with energy 2 sets up the season's end, and the points put the player's
			// club first.
			play.Run("set GameManager.GamePersistentData.Jornada 31", "set GameManager.GamePersistentData.Stamina 2");
			play.Run(Points(team, 1));
			// The last round's table, then the phone closes before the end of the season is seen.
			play.Run("tap MainMenuManager.Show 5", "wait 1", "quit");
			play.Start();
			play.ToMenu();
			string end = play.Run("tap PanelPartidos.Show", "screen");
			// Winning the third division gives the champions message, the cup and promotion to the
			// second.
			Assert.Contains("FinLiga/PantallaFinLiga/Mensaje: ¡Campeones!\nHabéis ganado la 3ª división de España.\n\n¡Ascenso a la 2ª división de España!", end.Replace("\r", ""));
			Assert.Equal("True", play.Show("FinLiga.imagenCopa.activeSelf"));
			string moves = play.Run("tap FinLiga.BotonContinueAPantallaDeAscensosYDespcensos", "screen");
			Assert.Contains("FinLiga/PantallaDeAscensos/Sube3a21: " + name, moves);
			string offers = play.Run("tap FinLiga.OfertasFinTemporada", "screen");
			Assert.Contains("FinLiga/PantallaFichajes/Continuar/Nombre: " + name, offers);
			Assert.Contains("FinLiga/PantallaFichajes/Continuar/Division: División: 2", offers);
			Assert.Matches("Oferta5/Nombre: \\w.*\n.*Oferta5/Sueldo: Sueldo: \\d+", offers.Replace("\r", ""));
			Assert.DoesNotContain("Exception", play.Run("tap FinLiga.BotonContinuar", "wait 1"));
			// The drawn moves of the other two divisions are applied too.
			foreach (string[] move in new[] { new[] { "sube2a11", "1" }, new[] { "baja1a22", "2" }, new[] { "baja2a31", "3" } })
				Assert.Contains("\"name\":\"" + play.Show("FinLiga." + move[0] + ".text") + "\"", play.Show("GameManager.ligaEspanola" + move[1]));
			play.Run("tap PanelPartidos.Show");
			Assert.Equal("JORNADA 1", play.Show("PanelPartidos.jornadaText.text"));
			Assert.Contains(name.ToUpper(), play.Run("screen"));
			play.Run("quit");
			play.Start();
			play.ToMenu();
			team = int.Parse(play.Show("GameManager.GamePersistentData.Team"));
			Assert.Equal(key, play.Show("GameManager.ligaJugador." + (team - 1) + ".Key"));
			Assert.Equal("2", play.Show("GameManager.ligaJugador." + (team - 1) + ".Division"));
			// After a restart the club is kept by key, now in division 2, with the round back to
			// 1, age 19 and energy refilled to 15.
			Assert.Equal("1 19 15", play.Show("GameManager.GamePersistentData.Jornada") + " " + play.Show("GameManager.GamePersistentData.Edad") + " " + play.Show("GameManager.GamePersistentData.Stamina"));
		}
	}

	/// <summary>
	/// Each row gives the division and final position, the start of the message and the move text,
	/// then partner, the position of another club whose move is checked (0 for none), the division
	/// that club must land in, and the division the player plays next. Second in division 3 goes up
	/// with the club in first; 16th in division 3 stays there with the club in 15th, as there is no
	/// lower division.
	/// </summary>
	[Theory]
	[InlineData(3, 2, "¡Subcampeones!", "¡Ascenso a la 2ª división", 1, 2, 2)]
	[InlineData(3, 16, "Una temporada difícil.", "", 15, 3, 3)]
	[InlineData(2, 1, "¡Campeones!", "¡Ascenso a la 1ª división", 2, 1, 1)]
	[InlineData(2, 15, "Una temporada difícil.", "El equipo baja a la 3ª división", 16, 3, 3)]
	[InlineData(2, 8, "Temporada terminada: puesto 8 en la 2ª división", "", 0, 0, 2)]
	[InlineData(1, 1, "¡Campeones de liga!", "", 2, 1, 1)]
	[InlineData(1, 16, "Una temporada difícil.", "El equipo baja a la 2ª división", 15, 2, 2)]
	public void TopTwoGoUpBottomTwoGoDownButNotFromTheLastDivisionAndThePlayersClubLandsWhereThePositionSays(int division, int position, string message, string move, int partner, int partnerDivision, int next)
	{
		using (Play play = new Play())
		{
			string shown = EndOfSeason(play, division, position);
			Assert.StartsWith(message, shown);
			if (move != "") Assert.Contains(move, shown);
			else Assert.DoesNotMatch("¡Ascenso|baja a la", shown);
			string key = play.Show("GameManager.ligaJugador.4.Key");
			string other = partner == 0 ? "" : KeyAt(play, 5, position, partner);
			play.Run("tap FinLiga.BotonContinueAPantallaDeAscensosYDespcensos", "tap FinLiga.OfertasFinTemporada", "tap FinLiga.BotonContinuar", "wait 1");
			int team = int.Parse(play.Show("GameManager.GamePersistentData.Team"));
			Assert.Equal(key, play.Show("GameManager.ligaJugador." + (team - 1) + ".Key"));
			string table = play.Show("GameManager.ligaJugador");
			Assert.Equal(play.Show("GameManager.ligaEspanola" + next), table);
			// The next season's table must start with no points and no games played for any club.
			Assert.DoesNotMatch("\"(puntos|totalPartidos)\":[1-9]", table);
			if (partner != 0) Assert.Contains("\"key\":" + other + ",", play.Show("GameManager.ligaEspanola" + partnerDivision));
		}
	}

	[Fact]
	public void OffersFollowTheDivisionTheClubGoesToAndSigningStartsTheSeasonThereWithTheOfferedSalary()
	{
		using (Play play = new Play())
		{
			EndOfSeason(play, 3, 1);
			// With skills at 60 and fans at 80, the champion's first four offers must come from
			// division 2, and the seeded draw brings a fifth in division 3.
			play.Run("set GameManager.GamePersistentData.Potencia 60", "set GameManager.GamePersistentData.Precision 60", "set GameManager.GamePersistentData.Resistencia 60",
				"set GameManager.GamePersistentData.Aficion 80", "tap FinLiga.BotonContinueAPantallaDeAscensosYDespcensos");
			// A draw in which the interested Spanish club is one that goes down as the season ends.
			UnityEngine.Random.InitState(6);
			string offers = play.Run("tap FinLiga.OfertasFinTemporada", "screen");
			for (int i = 1; i <= 4; i++) Assert.Contains("Oferta" + i + "/Division: División: 2", offers);
			Assert.Equal("División: 3", play.Show("FinLiga.divisionOferta5.text"));
			for (int i = 1; i <= 5; i++)
			{
				int division = int.Parse(play.Show("FinLiga.divisionOferta" + i + ".text").Replace("División: ", ""));
				// Salary bands are indexed by division number: division 1 from 80 to 150, 2 from
				// 50 to 80, 3 from 20 to 50.
				Assert.InRange(int.Parse(play.Show("FinLiga.sueldoOferta" + i + ".text").Replace("Sueldo: ", "")), new[] { 0, 80, 50, 20 }[division], new[] { 0, 150, 80, 50 }[division]);
			}
			string club = play.Show("FinLiga.oferta1.text");
			string salary = play.Show("FinLiga.sueldoOferta1.text").Replace("Sueldo: ", "");
			// Signing the first offer moves the player to the German second division with its
			// salary, fan affinity at 30 and round 1.
			play.Run("tap FinLiga.BotonFichaje1", "wait 1");
			int team = int.Parse(play.Show("GameManager.GamePersistentData.Team"));
			Assert.Equal(club, play.Show("GameManager.ligaJugador." + (team - 1) + ".Name"));
			Assert.Equal(play.Show("GameManager.ligaAlemana2"), play.Show("GameManager.ligaJugador"));
			Assert.Equal(salary + " 30 1", play.Show("GameManager.GamePersistentData.GainedCoins") + " " + play.Show("GameManager.GamePersistentData.Aficion") + " " + play.Show("GameManager.GamePersistentData.Jornada"));
			Assert.Equal("True", play.Show("PanelPopUp.mensajeFichaje.activeSelf"));
		}
	}
}
