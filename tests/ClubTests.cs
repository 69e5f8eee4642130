/*
 * Checks the club screen of a new career: coach and fan affinity events, the once-per-round and
 * energy limits on them, and a transfer request that ends in signing for another club. Steps drive
 * the game through Play commands and read saved values back as text. Offers on screen are parsed
 * with regular expressions to get club names, divisions and salaries, which are then compared with
 * the saved career after signing.
 */
using System.Text.RegularExpressions;
using Xunit;

public class ClubTests
{
	[Fact]
	public void AffinityOncePerRoundThenATransferRequestSignsForAnotherLeagueCaughtUpToTheRound()
	{
		using (Play play = new Play())
		{
			play.NewCareer();
			// Round 5 is set before opening the club panel (Show 3), so the affinity and coach
			// message shown belong to a season already under way.
			play.Run("set GameManager.GamePersistentData.Jornada 5", "tap MainMenuManager.Show 3", "wait 1");
			string panel = play.Run("screen");
			Assert.Contains("PanelEquipo/entrena: 30", panel);
			Assert.Contains("PanelEquipo/mensajeEntrenador: NO ESTOY CONTENTO CON TU ACTITUD.", panel);
			// The first leadership event raises coach affinity from 30 to 35 and costs one energy;
			// a second try in the same round only opens the affinity panel and changes nothing.
			play.Run("tap PanelEquipo.EventosLiderazgo 1");
			Assert.Equal("35", play.Show("GameManager.GamePersistentData.Entrenador"));
			Assert.Equal("14", play.Show("GameManager.GamePersistentData.Stamina"));
			Assert.Equal("True", play.Show("PanelPopUp.gameObject.activeSelf"));
			play.Run("tap PanelPopUp.Cerrar", "tap PanelEquipo.EventosLiderazgo 1", "wait 0.1");
			Assert.Equal("True True", play.Show("PanelAffinity.gameObject.activeSelf", "PanelAffinity._active"));
			Assert.Equal("35", play.Show("GameManager.GamePersistentData.Entrenador"));
			// With PlusAficion on, the fan event must leave fan affinity at 40; with no energy, an
			// event opens the no-energy panel instead.
			play.Run("wait 3", "set GameManager.GamePersistentData.PlusAficion true", "tap PanelEquipo.EventosLiderazgo 2", "tap PanelPopUp.Cerrar");
			Assert.Equal("40", play.Show("GameManager.GamePersistentData.Aficion"));
			play.Run("set GameManager.GamePersistentData.Stamina 0", "tap PanelEquipo.EventosLiderazgo 1");
			Assert.Equal("True", play.Show("PanelNoEnergia.gameObject.activeSelf"));

			// Confirming the transfer request drops fan and coach affinity to 15 and 10 and lists
			// five third-division offers.
			play.Run("tap PanelEquipo.BotonTraspaso", "tap PanelEquipo.PedirTraspasoSi true", "wait 1");
			Assert.Equal("15", play.Show("GameManager.GamePersistentData.Aficion"));
			Assert.Equal("10", play.Show("GameManager.GamePersistentData.Entrenador"));
			string offers = play.Run("screen");
			Assert.Equal(5, Regex.Matches(offers, @"oferta\dDivision: División: 3").Count);
			// The second offer's name and salary are read before signing so they can be compared
			// with the new club row and GainedCoins.
			string club = Regex.Match(offers, @"oferta2Nombre: (.*)").Groups[1].Value.Trim();
			string salary = Regex.Match(offers, @"oferta2Sueldo: Sueldo: (\d+)").Groups[1].Value;
			play.Run("tap PanelFichajes.Boton2", "wait 1");
			// The new league is French and is caught up to the round: in round 5 the player's new
			// club has already played 4 games.
			Assert.Equal("Francia", play.Show("GameManager.ligaJugador.0.LeagueName"));
			string row = "GameManager.ligaJugador." + (int.Parse(play.Show("GameManager.GamePersistentData.Team")) - 1);
			Assert.Equal(club, play.Show(row + ".Name"));
			Assert.Equal("4", play.Show(row + ".PartidosTotales"));
			Assert.Equal(salary, play.Show("GameManager.GamePersistentData.GainedCoins"));
			Assert.Equal("True", play.Show("PanelPopUp.gameObject.activeSelf"));
			Assert.Contains(club.ToUpper(), play.Run("screen"));
			// Once signed, the transfer button no longer opens the transfer panel.
			play.Run("tap MainMenuManager.Show 3", "tap PanelEquipo.BotonTraspaso");
			Assert.Equal("False", play.Show("PanelEquipo.panelTraspaso.activeSelf"));
		}
	}

	[Fact]
	public void AThirdDivisionPlayerFrom70GetsSecondDivisionOffersInTheirSalaryBandAndBackSignsNothing()
	{
		using (Play play = new Play())
		{
			play.NewCareer();
			string team = play.Show("GameManager.GamePersistentData.Team");
			// Power, precision and stamina at 70 must bring five second-division offers, each with
			// a salary from 50 to 80.
			play.Run("set GameManager.GamePersistentData.Potencia 70", "set GameManager.GamePersistentData.Precision 70",
				"set GameManager.GamePersistentData.Resistencia 70", "tap MainMenuManager.Show 3", "tap PanelEquipo.BotonTraspaso",
				"tap PanelEquipo.PedirTraspasoSi true");
			string offers = play.Run("screen");
			Assert.Equal(5, Regex.Matches(offers, @"oferta\dDivision: División: 2").Count);
			foreach (Match salary in Regex.Matches(offers, @"oferta\dSueldo: Sueldo: (\d+)"))
				Assert.InRange(int.Parse(salary.Groups[1].Value), 50, 80);
			// Going back closes the offers without changing the team or the division.
			play.Run("tap PanelFichajes.Atras");
			Assert.Equal("False", play.Show("PanelFichajes.gameObject.activeSelf"));
			Assert.Equal(team, play.Show("GameManager.GamePersistentData.Team"));
			Assert.Equal("3", play.Show("GameManager.ligaJugador.0.Division"));
		}
	}
}
