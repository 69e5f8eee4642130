// Runs the game through the host, as a player does, with its own saved-data file and language.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Play : IDisposable
{
	public readonly string Prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");
	private readonly StringWriter output = new StringWriter();
	private GameHost host;

	public Play(string lang = "es_ES.UTF-8")
	{
		Environment.SetEnvironmentVariable("LANG", lang);
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Prefs);
		Start();
	}

	/// <summary>Starts the game as the phone does: scene 0 and its first frame.</summary>
	public void Start()
	{
		// The same draws each run, so a test sees the same match every time.
		UnityEngine.Random.InitState(1);
		host = new GameHost(output);
		host.Start();
	}

	/// <summary>Runs the commands and gives what the console showed meanwhile.</summary>
	public string Run(params string[] lines)
	{
		int mark = output.GetStringBuilder().Length;
		foreach (string line in lines) host.Run(line);
		return output.ToString().Substring(mark);
	}

	/// <summary>The values the show command prints, each trimmed, joined by spaces.</summary>
	public string Show(params string[] members)
	{
		string[] values = new string[members.Length];
		for (int i = 0; i < members.Length; i++) values[i] = Run("show " + members[i]).Trim();
		return string.Join(" ", values);
	}

	/// <summary>Whether the object is active in the loaded scenes.</summary>
	public bool Shown(string target)
	{
		return Show(target + ".activeInHierarchy") == "True";
	}

	/// <summary>From a first start, through the boot screen's touch, into the main menu.</summary>
	public string ToMenu()
	{
		return Run("wait 3.5", "touch 500 900", "wait 1");
	}

	/// <summary>From a first start into the menu of a started career: name, shirt number, the look as it
	/// comes, the first club offered, and the start tutorial stepped through to its end.</summary>
	public string NewCareer()
	{
		return ToMenu() + Run("set PanelInicioJuego.nombre.text Lucas", "tap PanelInicioJuego.ButtonOk",
			"set PanelInicioJuego.dorsal.text 27", "tap PanelInicioJuego.ButtonOk", "tap CreacionPersonaje.Continuar",
			"tap PanelInicioJuego.BotonEquipo1", "wait 1", "tap TutorialInicio.TouchScreen", "tap TutorialInicio.TouchScreen",
			"tap TutorialInicio.BotonBola", "tap TutorialInicio.TouchScreen", "wait 1");
	}

	public void Dispose()
	{
		Engine.Reset();
		File.Delete(Prefs);
	}
}
