// Job 13, training: chosen in the menu's training panel, played in scene 4, back to the menu.
using System.Globalization;
using Xunit;

public class TrainingTests
{
	/// <summary>
	/// The one swipe gesture used for every shot in these tests, sent as a single command string.
	/// </summary>
	const string Shot = "swipe 540 200 540 1100 0.3";

	/// <summary>A started career that chooses a training (1 power, 2 precision, 3 stamina) as a player does.</summary>
	static Play Train(int tipo)
	{
		Play play = new Play();
		play.NewCareer();
		// Opens menu panel 2 and picks the training type, then waits 2 seconds so the training
		// scene is loaded before the caller acts; the caller owns the returned Play and disposes
		// it.
		play.Run("tap MainMenuManager.Show 2", "wait 1", "tap PanelEntrenar.Entreno " + tipo, "wait 2");
		return play;
	}

	static string Stars(Play play)
	{
		string stars = "";
		// Builds one character per star, "*" when its sprite is EstrellaBien and "-" otherwise;
		// first and third lit gives "*-*".
		for (int i = 0; i < 3; i++) stars += play.Show("PanelFinEntrenamiento.stars." + i + ".sprite.name") == "EstrellaBien" ? "*" : "-";
		return stars;
	}

	[Fact]
	public void ChoosingATrainingTakesOneEnergyOrOpensTheNoEnergyOrTheNoMorePanel()
	{
		using (Play play = new Play())
		{
			play.NewCareer();
			// With stamina at 0, choosing a training must open PanelNoEnergia instead of starting.
			play.Run("tap MainMenuManager.Show 2", "wait 1", "set GameManager.GamePersistentData.Stamina 0", "tap PanelEntrenar.Entreno 1");
			Assert.Equal("True", play.Show("PanelNoEnergia.gameObject.activeSelf"));
			// With limiteEntreno set to 3, the tap must open panelNoMas and leave stamina at 5, so
			// no energy is spent on a refused training.
			play.Run("set GameManager.GamePersistentData.Stamina 5", "set GameManager.limiteEntreno 3", "tap PanelEntrenar.Entreno 2");
			Assert.Equal("True", play.Show("PanelEntrenar.panelNoMas.activeSelf"));
			Assert.Equal("5", play.Show("GameManager.GamePersistentData.Stamina"));
			// After closing panelNoMas and setting limiteEntreno to 2, the same tap goes through
			// and costs exactly one stamina, 5 to 4.
			play.Run("tap PanelEntrenar.CloseNoMasEntrenos", "set GameManager.limiteEntreno 2", "tap PanelEntrenar.Entreno 2");
			Assert.Equal("4", play.Show("GameManager.GamePersistentData.Stamina"));
			Assert.Contains("Titulo: ENTRENAMIENTO DE PRECISIÓN", play.Run("wait 2", "screen"));
		}
	}

	[Fact]
	public void PowerFiveShotsCountTheGoalsAndGivePointsToPotencia()
	{
		using (Play play = Train(1))
		{
			play.Run("tap EntrenosManager.Empezar");
			for (int i = 0; i < 5; i++)
			{
				play.Run(Shot, "wait 0.5");
				// Only shots 0, 1 and 3 reach the goal detector, so 3 goals of 5, which the table
				// in the last test maps to +2 and "*-*".
				if (i != 2 && i != 4) play.Run("collide EntrenoDetection GhostBall 0 0 1");
				play.Run("wait 3");
			}
			string screen = play.Run("screen");
			Assert.Contains("Marca: 3", screen);
			Assert.Contains("Reloj: 5/5", screen);
			Assert.Contains("Conseguido: POTENCIA +2", screen);
			Assert.Equal("*-*", Stars(play));
			Assert.Equal("32", play.Show("GameManager.GamePersistentData.potencia"));
		}
	}

	[Fact]
	public void PrecisionFiveShotsCountThePassesToTeammatesAndGivePointsToPrecision()
	{
		using (Play play = Train(2))
		{
			play.Run("tap EntrenosManager.Empezar");
			// i % 3 + 1 cycles the receivers 1, 2, 3, 1, 2, so all five shots count as passes and
			// give +3.
			for (int i = 0; i < 5; i++) play.Run(Shot, "wait 0.5", "collide Companero" + (i % 3 + 1) + " Ball", "wait 3");
			string screen = play.Run("screen");
			Assert.Contains("Marca: 5", screen);
			Assert.Contains("Conseguido: PRECISIÓN +3", screen);
			Assert.Equal("***", Stars(play));
			Assert.Equal("33", play.Show("GameManager.GamePersistentData.precision"));
		}
	}

	[Fact]
	public void StaminaTapsRunToTheFinishLineAndTheTimeGivesPointsToResistencia()
	{
		using (Play play = Train(3))
		{
			Assert.Contains("CuentaAtras: 3", play.Run("tap EntrenosManager.Empezar", "screen"));
			Assert.Contains("CuentaAtras: ¡YA!", play.Run("wait 3.1", "screen"));
			// Taps every 0.08 seconds until the player's z reaches 0, capped at 200 taps;
			// InvariantCulture keeps the decimal point parse independent of the machine's locale.
			for (int i = 0; i < 200 && float.Parse(play.Show("PlayerNoDebug.transform.position.z"), CultureInfo.InvariantCulture) < 0; i++)
				play.Run("tap EntrenosManager.TapRun", "wait 0.08");
			// Reaching the finish line is simulated by firing the detector's trigger with the
			// player.
			play.Run("trigger EntrenoDetection Player");
			string clock = play.Show("EntrenosManager.reloj.text");
			// The clock must stop at the finish: its text one second later must equal the text
			// read right after the trigger.
			Assert.Equal(clock, play.Run("wait 1", "show EntrenosManager.reloj.text").Trim());
			float time = float.Parse(clock, CultureInfo.InvariantCulture);
			// This range is the band the end panel turns into +2 without the bonus, as listed in
			// the last test.
			Assert.InRange(time, 7.01f, 8.5f);
			Assert.Contains("RESISTENCIA +2", play.Run("screen"));
			Assert.Equal("*-*", Stars(play));
			Assert.Equal("32", play.Show("GameManager.GamePersistentData.resistencia"));
		}
	}

	[Fact]
	public void BotonFinGoesBackToTheMenuWhereThePlayerPanelShowsTheNewValueAndTheSaveKeepsIt()
	{
		using (Play play = Train(3))
		{
			// One tap and an immediate finish give a time short enough for the 3 points the test
			// expects, so resistencia ends at 33.
			play.Run("tap EntrenosManager.Empezar", "wait 3.1", "tap EntrenosManager.TapRun", "trigger EntrenoDetection Player");
			Assert.Contains("PanelArriba/Nombre: LUCAS", play.Run("tap EntrenosManager.BotonFin", "wait 2", "screen"));
			Assert.Equal("33", play.Show("GameManager.GamePersistentData.resistencia"));
			play.Run("tap MainMenuManager.Show 1", "wait 1");
			Assert.Equal("33", play.Show("PanelJugador.numRes.text"));
			// Quitting and starting again makes the last check read the value loaded from the save
			// rather than the one still in memory.
			play.Run("quit");
			play.Start();
			play.ToMenu();
			Assert.Equal("33", play.Show("GameManager.GamePersistentData.resistencia"));
		}
	}

	[Fact]
	public void TheTrainingBodyShowsAOneDigitShirtNumberAsTheOtherScenesDo()
	{
		using (Play play = new Play())
		{
			play.NewCareer();
			play.Run("set GameManager.GamePersistentData.DorsalDerecha 7", "set GameManager.GamePersistentData.DorsalIzquierda 10",
				"tap MainMenuManager.Show 2", "wait 1", "tap PanelEntrenar.Entreno 1", "wait 2");
			// Both materials of Dorsal2 must get the same texture offset.
			Assert.Equal("{\"x\":0.745,\"y\":0.09}", play.Show("Dorsal2.MeshRenderer.materials.0.mainTextureOffset"));
			Assert.Equal("{\"x\":0.745,\"y\":0.09}", play.Show("Dorsal2.MeshRenderer.materials.1.mainTextureOffset"));
		}
	}

	[Fact]
	public void TheGhostBallGoingOutInTrainingLeavesTheShotToItsRespawn()
	{
		using (Play play = Train(1))
		{
			// A ghost ball leaving the field must not throw, must count the shot, and must make
			// the training ball kickable again.
			string output = play.Run("tap EntrenosManager.Empezar", Shot, "wait 0.5", "collide PelotaFantasma Fuera", "wait 3");
			Assert.DoesNotContain("Exception", output);
			Assert.Equal("1", play.Show("EntrenosManager.cuenta"));
			Assert.Equal("True", play.Show("PelotaEntreno.KickEnabled"));
		}
	}

	[Fact]
	public void TheEndPanelGivesPointsByGoalsPassesOrTimeAndOneMoreWithTheTrainingBonus()
	{
		using (Play play = Train(1))
		{
			// Each case reads: mode flag, EntrenosManager field, its value, PlusEntrenos, stat,
			// expected points, expected stars; "entrPotencia goles 0 True potencia 1 ---" shows
			// the bonus adds a point without adding a star.
			string[] cases =
			{
				"entrPotencia goles 0 False potencia 0 ---", "entrPotencia goles 1 False potencia 1 *--", "entrPotencia goles 2 False potencia 1 *--",
				"entrPotencia goles 3 False potencia 2 *-*", "entrPotencia goles 4 False potencia 2 *-*", "entrPotencia goles 5 False potencia 3 ***",
				"entrPotencia goles 0 True potencia 1 ---", "entrPotencia goles 5 True potencia 4 ***",
				"entrPrecision pases 0 False precision 0 ---", "entrPrecision pases 2 False precision 1 *--", "entrPrecision pases 3 False precision 2 *-*",
				"entrPrecision pases 5 True precision 4 ***",
				"entrResistencia tiempo 10.5 False resistencia 0 ---", "entrResistencia tiempo 10 False resistencia 1 *--",
				"entrResistencia tiempo 8.6 False resistencia 1 *--", "entrResistencia tiempo 8.5 False resistencia 2 *-*",
				"entrResistencia tiempo 7.01 False resistencia 2 *-*", "entrResistencia tiempo 7 True resistencia 4 ***"
			};
			foreach (string line in cases)
			{
				string[] c = line.Split(' ');
				// All three mode flags are cleared first so the previous case's mode cannot stay
				// active.
				play.Run("set GameManager.entrPotencia False", "set GameManager.entrPrecision False", "set GameManager.entrResistencia False",
					"set GameManager." + c[0] + " True", "set EntrenosManager." + c[1] + " " + c[2], "set GameManager.GamePersistentData.PlusEntrenos " + c[3]);
				// The stat keeps growing across cases on the same Play, so the gain is measured as
				// after minus before.
				int before = int.Parse(play.Show("GameManager.GamePersistentData." + c[4]));
				play.Run("tap PanelFinEntrenamiento.Show");
				int points = int.Parse(play.Show("GameManager.GamePersistentData." + c[4])) - before;
				// The case line is part of both strings so a failure names the case that broke.
				Assert.Equal(c[5] + " " + c[6] + " for " + line, points + " " + Stars(play) + " for " + line);
			}
		}
	}
}
