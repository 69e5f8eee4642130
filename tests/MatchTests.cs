using System;
using Xunit;
using Xunit.Abstractions;

public class MatchTests
{
	readonly ITestOutputHelper log;
	public MatchTests(ITestOutputHelper log) { this.log = log; }

	static bool Shown(Play play, string target)
	{
		return play.Run("show " + target + ".activeInHierarchy").Trim() == "True";
	}

	/// <summary>From the menu, as a player does: the round's fixtures, play, the pre-match screen, the loading screen.</summary>
	static string ToMatch(Play play)
	{
		if (System.IO.File.Exists("/tmp/scratch/direct")) return play.Run("tap PanelPartidos.Show", "tap GameManager.CargarEscena 3", "wait 0.5");
		return play.Run("tap PanelPartidos.Show", "tap PanelPartidos.Show", "tap PanelPrePartido.Continue", "wait 2");
	}

	/// <summary>Kicks off and plays to the final whistle; each chance of the player (after the first match's
	/// tutorial steps) is a shot that meets nothing, so it ends as a miss.</summary>
	static string PlayToWhistle(Play play)
	{
		string output = play.Run("tap MatchSimulation.EmpezarPartido");
		for (int i = 0; i < 400 && !Shown(play, "PanelFin"); i++)
		{
			output += play.Run("wait 0.5");
			if (Shown(play, "PanelPartido") || Shown(play, "PanelFin")) continue;
			if (Shown(play, "Tutorial"))
				output += play.Run("tap Tutorial.BotonPaso1", "tap Tutorial.BotonPaso2", "tap Tutorial.BotonPaso3", "tap Tutorial.BotonPaso4");
			output += play.Run("event AnimationEvents.EnableGesture", "swipe 540 240 540 1000 0.3", "event AnimationEvents.ChutarPelota", "wait 5");
		}
		return output;
	}

	[Fact]
	public void Scratch()
	{
		using (Play play = new Play())
		{
			string pre = play.NewCareer() + ToMatch(play);
			string m = PlayToWhistle(play);
			string[] cmds = System.IO.File.ReadAllLines("/tmp/scratch/cmds.txt");
			System.IO.File.WriteAllText("/tmp/scratch/out.txt", pre + "\n=====\n" + m + "\n=====\n" + play.Run(cmds));
		}
	}
}
