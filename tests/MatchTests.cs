/*
 * Plays whole matches through Play commands: from the fixtures screen into a match, the player's
 * chances during it, the final whistle and the exit back to the menu. The helpers chain in that
 * order, ToMatch, then Chance called from PlayToWhistle, then Exit, and the tests assert on
 * energy, ads, match speed, the newspaper, events and bench or captain status around them. The
 * helpers poll with short waits and stop after a fixed number of tries, so a match that never ends
 * shows up as a failed assertion rather than a hang.
 */
using Xunit;

public class MatchTests
{
	/// <summary>From the menu, as a player does: the round's fixtures, play, the pre-match screen, the loading screen.</summary>
	static string ToMatch(Play play)
	{
		// The first tap shows the round's fixtures and the second plays; an event offered before
		// the match is declined so the pre-match screen follows.
		string output = play.Run("tap PanelPartidos.Show", "tap PanelPartidos.Show");
		if (play.Shown("EventosJuego.gameObject")) output += play.Run("tap EventosJuego.Rechazar");
		return output + play.Run("tap PanelPrePartido.Continue", "wait 2");
	}

	/// <summary>The player's chance, when one is on: the first match's tutorial steps, then a shot that meets
	/// nothing, which ends as a miss after its timer.</summary>
	static string Chance(Play play)
	{
		// A chance is under way only while neither the match panel nor the end panel is shown, so
		// nothing is sent otherwise.
		if (play.Shown("PanelPartido") || play.Shown("PanelFin")) return "";
		string output = play.Shown("Tutorial.gameObject") ? play.Run("tap Tutorial.BotonPaso1", "tap Tutorial.BotonPaso2", "tap Tutorial.BotonPaso3", "tap Tutorial.BotonPaso4") : "";
		// The gesture is enabled, a straight upward swipe is made and the kick event fired; the
		// five-second wait covers the flight and the miss timer.
		return output + play.Run("event AnimationEvents.EnableGesture", "swipe 540 240 540 1000 0.3", "event AnimationEvents.ChutarPelota", "wait 5");
	}

	static string PlayToWhistle(Play play)
	{
		string output = "";
		// At most 300 half-second waits, 150 seconds of play, taking any chance that comes up on
		// each pass.
		for (int i = 0; i < 300 && !play.Shown("PanelFin"); i++) output += play.Run("wait 0.5") + Chance(play);
		return output;
	}

	/// <summary>Waits for the exit button and the end of the salary count, then exits: back through the loader to the menu.</summary>
	static string Exit(Play play)
	{
		// Waits up to 10 seconds for the exit button; the two extra seconds let the salary count
		// finish, and the returned screen text is the end panel as it stood before ResetPartido.
		for (int i = 0; i < 20 && !play.Shown("BotonSalir"); i++) play.Run("wait 0.5");
		return play.Run("wait 2", "screen", "tap MatchSimulation.ResetPartido", "wait 2");
	}

	[Fact]
	public void TheRoundsFixturesThenPlayForOneEnergyThePreMatchAndTheLoadingScreenWithATipLeadToTheMatch()
	{
		using (Play play = new Play())
		{
			play.NewCareer();
			play.Run("set GameManager.GamePersistentData.Stamina 0");
			// With no energy the second tap on the fixtures opens the no-energy panel instead of
			// the match.
			string fixtures = play.Run("tap PanelPartidos.Show", "screen");
			Assert.Equal("JORNADA 1", play.Show("PanelPartidos.jornadaText.text"));
			Assert.Contains(play.Show("GameManager.ligaJugador.0.Name").ToUpper(), fixtures);
			Assert.StartsWith("Icono", play.Show("PanelPartidos.local1Equip.sprite.name"));
			play.Run("tap PanelPartidos.Show");
			Assert.True(play.Shown("PanelNoEnergia.gameObject"));
			// One energy point is enough, and the coach flag is set so the test can see that
			// entering the match clears it.
			play.Run("set GameManager.GamePersistentData.Stamina 1", "set GameManager.GamePersistentData.AffinityCoach true");
			// localTemp is the 1-based slot of the home club, so its row is localTemp - 1.
			string local = play.Show("GameManager.ligaJugador." + (int.Parse(play.Show("GameManager.localTemp")) - 1) + ".Name").ToUpper();
			Assert.DoesNotContain("Exception", play.Run("tap PanelPartidos.Show"));
			Assert.Equal(local, play.Show("PanelPrePartido.localTeam.text"));
			Assert.Equal("0", play.Show("GameManager.GamePersistentData.Stamina"));
			Assert.DoesNotContain("Exception", play.Run("tap PanelPrePartido.Continue"));
			// The loading screen's tip must start with a word character, so it cannot be empty.
			Assert.Matches("^\\w", play.Show("PantallaDeCarga.tips.text"));
			Assert.Equal("False", play.Show("GameManager.GamePersistentData.AffinityCoach"));
			Assert.Contains("PanelPartido/NombreLocal: " + local, play.Run("wait 2", "screen"));
		}
	}

	[Fact]
	public void TheMatchRunsToTheWhistleWithTheChancesAndASubstitutionThenRatesThePlayerAndPaysTheSalary()
	{
		using (Play play = new Play())
		{
			play.NewCareer();
			ToMatch(play);
			string team = play.Show("GameManager.GamePersistentData.Team");
			string name = play.Show("GameManager.ligaJugador." + (int.Parse(team) - 1) + ".Name").ToUpper();
			// The player's club may be either the home or the away side.
			Assert.Contains(name, new[] { play.Show("MatchSimulation.team1Name.text"), play.Show("MatchSimulation.team2Name.text") });
			play.Run("tap MatchSimulation.EmpezarPartido", "wait 2");
			// Two seconds after kick-off the clock text must start with a non-zero digit.
			Assert.Matches("^[1-9]", play.Show("MatchSimulation.time.text"));
			string match = PlayToWhistle(play);
			Assert.DoesNotContain("Exception", match);
			Assert.Equal("True", play.Show("MatchSimulation.suplente"));
			string end = Exit(play);
			// Three chances that all miss give 3 participations and the worst coach verdict, both
			// affinities fall by 5 from 30 to 25, and the salary of 20 is paid into Coins.
			Assert.Matches("PanelFin/ResultadoLocal: \\d+", end);
			Assert.Contains("PanelFin/Participaciones: 3", end);
			Assert.Contains("PanelFin/PanelValEntrenador/Panel/Text: EL ENTRENADOR ESTÁ MUY DECEPCIONADO", end);
			Assert.Contains("PanelFin/PanelValAficion/Panel (2)/Panel/Text: -5", end);
			Assert.Contains("PanelFin/Sueldo: SUELDO: +20", end);
			Assert.Equal("25", play.Show("GameManager.GamePersistentData.Entrenador"));
			Assert.Equal("25", play.Show("GameManager.GamePersistentData.Aficion"));
			Assert.Equal("20", play.Show("GameManager.GamePersistentData.Coins"));
			Assert.Contains("PanelPrincipal", play.Run("screen"));
		}
	}

	[Fact]
	public void TheExitButtonPaysTheWholeSalaryEvenWhileItsCountIsStillRunning()
	{
		using (Play play = new Play())
		{
			play.NewCareer();
			// A salary of 100 counts long enough for the exit to be tapped mid-count; 20 ms polls
			// tap it as soon as it shows, and all 100 must still be paid.
			play.Run("set GameManager.GamePersistentData.GainedCoins 100");
			ToMatch(play);
			play.Run("tap MatchSimulation.EmpezarPartido");
			PlayToWhistle(play);
			for (int i = 0; i < 300 && !play.Shown("BotonSalir"); i++) play.Run("wait 0.02");
			play.Run("tap MatchSimulation.ResetPartido", "wait 2");
			Assert.Equal("100", play.Show("GameManager.GamePersistentData.Coins"));
		}
	}

	[Fact]
	public void TheSpeedButtonGoesX1X2X3AndTheNextMatchStartsAtTheSpeedKept()
	{
		using (Play play = new Play())
		{
			play.NewCareer();
			ToMatch(play);
			// The speed button cycles X1, X2, X3 and back to X1; two more taps leave X3, which
			// MatchSpeed keeps as 3 into the next match after the newspaper.
			Assert.Contains("PanelPartido/Velocidad: X1", play.Run("screen"));
			Assert.Contains("PanelPartido/Velocidad: X2", play.Run("tap MatchSimulation.Velocidad", "screen"));
			Assert.Contains("PanelPartido/Velocidad: X3", play.Run("tap MatchSimulation.Velocidad", "screen"));
			Assert.Contains("PanelPartido/Velocidad: X1", play.Run("tap MatchSimulation.Velocidad", "screen"));
			play.Run("tap MatchSimulation.Velocidad", "tap MatchSimulation.Velocidad", "tap MatchSimulation.EmpezarPartido");
			Assert.Equal("3", play.Show("GameManager.MatchSpeed"));
			PlayToWhistle(play);
			Exit(play);
			play.Run("tap PanelPeriodico.Continuar");
			ToMatch(play);
			Assert.Contains("PanelPartido/Velocidad: X3", play.Run("screen"));
		}
	}

	[Fact]
	public void TheBannerShowsInPlayAndAnInterstitialIsAskedForEveryThirdMatchButNoneOnceAdFree()
	{
		using (Play play = new Play())
		{
			play.NewCareer();
			// The counters on UM_AdManager are static, so they are zeroed after the career starts
			// to count only these matches.
			UM_AdManager.InterstitialsRequested = UM_AdManager.InterstitialsShown = UM_AdManager.InitCalls = 0;
			for (int match = 1; match <= 3; match++)
			{
				ToMatch(play);
				Assert.Equal("True", play.Show("AdMobBanner.IsShowing"));
				// Only the third match asks for an interstitial, and it is shown by the time that
				// match has been exited.
				Assert.Equal(match == 3 ? 1 : 0, UM_AdManager.InterstitialsRequested);
				// X3 speed shortens the waits; the banner must be hidden whenever a chance takes
				// the match panel away.
				play.Run("tap MatchSimulation.Velocidad", "tap MatchSimulation.Velocidad", "tap MatchSimulation.EmpezarPartido");
				for (int i = 0; i < 100 && play.Shown("PanelPartido") && !play.Shown("PanelFin"); i++) play.Run("wait 0.5");
				if (!play.Shown("PanelPartido")) Assert.Equal("False", play.Show("AdMobBanner.IsShowing"));
				Chance(play);
				PlayToWhistle(play);
				Assert.Equal("False", play.Show("AdMobBanner.IsShowing"));
				Exit(play);
				Assert.Equal(match == 3 ? 1 : 0, UM_AdManager.InterstitialsShown);
				play.Run("tap PanelPeriodico.Continuar");
				// After the newspaper the third match brings an offer popup and the first the shop
				// tutorial, whose buttons are tapped in the order it expects, 1 before 0.
				Assert.Equal(match == 3, play.Shown("PopUpOferta.gameObject"));
				Assert.Equal(match == 1, play.Shown("TutorialTienda.gameObject"));
				if (match == 1) play.Run("tap TutorialTienda.Boton1", "tap TutorialTienda.Boton0", "tap TutorialTienda.Boton2", "tap TutorialTienda.Boton3",
					"tap TutorialTienda.Boton4", "tap TutorialTienda.Boton5", "tap TutorialTienda.Boton6", "tap TutorialTienda.BotonFinal", "wait 1");
			}
			// With AddFree set the banner stays hidden in a fourth match, and InitCalls stays at
			// the 3 from the earlier matches.
			play.Run("set GameManager.GamePersistentData.AddFree true");
			ToMatch(play);
			play.Run("tap MatchSimulation.EmpezarPartido", "wait 5");
			Assert.Equal(3, UM_AdManager.InitCalls);
			Assert.Equal("False", play.Show("AdMobBanner.IsShowing"));
		}
	}

	[Fact]
	public void AfterTheMatchTheRoundGoesIntoTheTableTheNewspaperTellsOfItAndOfAClinchedTitleAndTheNextRoundIsShown()
	{
		// An English locale makes the newspaper and fixtures text come out in English, as the
		// expected strings show.
		using (Play play = new Play("en_US.UTF-8"))
		{
			play.NewCareer();
			ToMatch(play);
			play.Run("tap MatchSimulation.EmpezarPartido");
			PlayToWhistle(play);
			Assert.DoesNotContain("Exception", Exit(play));
			Assert.Matches("^\\w", play.Show("PanelPeriodico.titular.text"));
			Assert.Equal("2", play.Show("GameManager.GamePersistentData.Jornada"));
			int played = 0;
			// One round of a 16-club league is 8 games of two clubs each, so games played summed
			// over all rows must be 16.
			for (int i = 0; i < 16; i++) played += int.Parse(play.Show("GameManager.ligaJugador." + i + ".PartidosTotales"));
			Assert.Equal(16, played);
			int leader = 0;
			while (play.Show("GameManager.ligaJugador." + leader + ".Clasificacion") != "1") leader++;
			// 99 points put the leader out of reach after round 1, which the next newspaper page
			// must report.
			play.Run("set GameManager.ligaJugador." + leader + ".puntos 99", "tap PanelPeriodico.Continuar");
			Assert.Equal("THE DIVISION 3 TITLE IN SPAIN WAS DECIDED IN ROUND 1.", play.Show("PanelPeriodico.descripcion.text"));
			Assert.DoesNotContain("Exception", play.Run("tap PanelPeriodico.Continuar", "wait 3"));
			// The one match's salary of 20 shows in both Coins and the top bar.
			Assert.Equal("20", play.Show("GameManager.GamePersistentData.Coins"));
			Assert.Equal("20", play.Show("TopBar.monedas.text"));
			play.Run("tap PanelPartidos.Show");
			Assert.Equal("ROUND 2", play.Show("PanelPartidos.jornadaText.text"));
		}
	}

	[Fact]
	public void TheEventRuleOpensTheBriefcaseWhoseCoinsArePaidAndAFailedDealMakesTheNews()
	{
		using (Play play = new Play())
		{
			play.NewCareer();
			// PlusEventos with two rounds without events makes the next round offer an event
			// before the pre-match screen.
			play.Run("set GameManager.GamePersistentData.PlusEventos true", "set GameManager.GamePersistentData.JornadasSinEventos 2", "tap PanelPartidos.Show", "tap PanelPartidos.Show");
			Assert.True(play.Shown("EventosJuego.gameObject"));
			Assert.False(play.Shown("PanelPrePartido.gameObject"));
			// Accepting takes the briefcase: 500 coins paid at once and maletin set.
			play.Run("tap EventosJuego.Aceptar");
			Assert.Equal("500", play.Show("GameManager.GamePersistentData.Coins"));
			Assert.Equal("True", play.Show("GameManager.maletin"));
			Assert.True(play.Shown("PanelPrePartido.gameObject"));
			play.Run("tap PanelPrePartido.Continue", "wait 2", "tap MatchSimulation.EmpezarPartido");
			PlayToWhistle(play);
			// maletinFail is set before the exit, so the failed deal is shown afterwards, then
			// cleared, and the newspaper leads with the scandal.
			play.Run("set GameManager.maletinFail true");
			Exit(play);
			Assert.True(play.Shown("EventosJuego.gameObject"));
			play.Run("tap EventosJuego.ContinuarMaletinFail", "wait 1");
			Assert.Equal("False", play.Show("GameManager.maletinFail"));
			Assert.StartsWith("¡ESCÁNDALO!", play.Show("PanelPeriodico.titular.text"));
		}
	}

	[Fact]
	public void BelowCoach25ThePlayerStartsOnTheBenchAndComesOnFromMinute66AndFrom95HeIsCaptain()
	{
		using (Play play = new Play())
		{
			play.NewCareer();
			// Coach affinity of 20, below 25, puts the player on the bench, and he must still be a
			// substitute at minute 65.
			play.Run("set GameManager.GamePersistentData.Entrenador 20");
			ToMatch(play);
			Assert.Equal("True", play.Show("GameManager.GamePersistentData.Suplente"));
			Assert.Equal("False", play.Show("GameManager.GamePersistentData.Capitan"));
			play.Run("tap MatchSimulation.EmpezarPartido");
			// Polls the match minute, up to 300 half-second waits, until it reaches 65.
			for (int i = 0; i < 300 && int.Parse(play.Show("MatchSimulation.tiempo")) < 65; i++) play.Run("wait 0.5");
			Assert.Equal("True", play.Show("MatchSimulation.suplente"));
			PlayToWhistle(play);
			Assert.Equal("False", play.Show("GameManager.GamePersistentData.Suplente"));
			Exit(play);
			// By the whistle Suplente is cleared; coach affinity of 95 then makes him captain in
			// the next match.
			play.Run("tap PanelPeriodico.Continuar", "set GameManager.GamePersistentData.Entrenador 95");
			ToMatch(play);
			Assert.Equal("True", play.Show("GameManager.GamePersistentData.Capitan"));
		}
	}
}
