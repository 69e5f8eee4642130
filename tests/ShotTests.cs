// Job 10, the player's chance, run as a player does: the swipe, the clip events and the contacts that the engine would deliver.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class ShotTests
{
	/// <summary>
	/// A swipe from the bottom centre straight up over 0.3 seconds, which the tests treat as a full
	/// shot at goal.
	/// </summary>
	const string Straight = "swipe 540 240 540 1000 0.3";

	/// <summary>
	/// Reads a Vector3 member, which show returns as JSON with x, y and z fields.
	/// </summary>
	static Vector3 V(Play play, string member)
	{
		JObject v = JObject.Parse(play.Show(member));
		return new Vector3((float)v["x"], (float)v["y"], (float)v["z"]);
	}

	/// <summary>
	/// Speed on the ground plane with y dropped, so a lob's rise does not count.
	/// </summary>
	static float Flat(Vector3 v)
	{
		return new Vector3(v.x, 0, v.z).magnitude;
	}

	/// <summary>
	/// Angle in degrees between two directions seen from above.
	/// </summary>
	static float FlatAngle(Vector3 a, Vector3 b)
	{
		return Vector3.Angle(new Vector3(a.x, 0, a.z), new Vector3(b.x, 0, b.z));
	}

	/// <summary>
	/// Starts a career, marks the tutorial done when asked so chances take the swipe at once, runs
	/// the extra commands and kicks off.
	/// </summary>
	static void Match(Play play, bool tutorialDone, params string[] before)
	{
		play.NewCareer();
		if (tutorialDone) play.Run("set GameManager.GamePersistentData.Tutorial true");
		play.Run(before);
		KickOff(play);
	}

	static void KickOff(Play play)
	{
		play.Run("tap PanelPartidos.Show", "tap PanelPartidos.Show");
		if (play.Shown("EventosJuego.gameObject")) play.Run("tap EventosJuego.Rechazar");
		// liderazgo is set to 100 after EmpezarPartido, replacing the value the match started
		// with.
		play.Run("tap PanelPrePartido.Continue", "wait 2", "tap MatchSimulation.EmpezarPartido", "set MatchSimulation.liderazgo 100");
	}

	static void NextChance(Play play)
	{
		// A chance begins when the match panel goes away; up to 500 waits of 0.2 seconds, then the
		// panel must be gone with a play active.
		for (int i = 0; i < 500 && play.Shown("PanelPartido"); i++) play.Run("wait 0.2");
		Assert.False(play.Shown("PanelPartido"));
		Assert.Equal("True", play.Show("MatchSimulation.jugadaActiva"));
	}

	static Vector3 Shoot(Play play, string swipe)
	{
		// The ball's velocity just after the kick event is the shot's launch velocity.
		play.Run("event AnimationEvents.EnableGesture", swipe, "event AnimationEvents.ChutarPelota");
		return V(play, "Rigidbody.velocity");
	}

	static void BackToTheMatch(Play play)
	{
		// A finished chance returns to the match: panel shown, no play active, move reset to PASE,
		// the ball still, and the clock moving within 0.7 seconds unless the match has ended.
		Assert.True(play.Shown("PanelPartido"));
		Assert.Equal("False", play.Show("MatchSimulation.jugadaActiva"));
		Assert.Equal("PASE", play.Show("JugadorMover.currentMove"));
		Assert.Equal(0f, Flat(V(play, "Rigidbody.velocity")));
		int minute = int.Parse(play.Show("MatchSimulation.tiempo"));
		play.Run("wait 0.7");
		Assert.True(int.Parse(play.Show("MatchSimulation.tiempo")) > minute || !play.Shown("PanelPartido"));
	}

	[Fact]
	public void AStraightSwipeUpFromTheBottomCentreShootsAtTheGoalAndAMissGoesBackToTheMatch()
	{
		using (Play play = new Play())
		{
			Match(play, true);
			NextChance(play);
			Vector3 ball = V(play, "BallGuapa.transform.position");
			Vector3 goal = V(play, "Porteria.transform.position");
			play.Run("event AnimationEvents.EnableGesture", Straight);
			// The swipe takes the gesture, so canShoot falls to false, and the kick event then
			// launches the shot.
			Assert.Equal("False", play.Show("ShootGestureListener.canShoot"));
			Assert.DoesNotContain("Exception", play.Run("event AnimationEvents.ChutarPelota"));
			Vector3 v = V(play, "Rigidbody.velocity");
			// The launch must have a flat speed from 18 to 28 and lie within 12 degrees of the
			// line from ball to goal.
			Assert.InRange(Flat(v), 18f, 28f);
			Assert.InRange(FlatAngle(v, goal - ball), 0f, 12f);
			play.Run("wait 0.5");
			Vector3 flying = V(play, "BallGuapa.transform.position");
			// Half a second later the ball must be more than 7 units further along z and between
			// 0.5 and 2.4 high.
			Assert.True(flying.z > ball.z + 7 && flying.y > 0.5f && flying.y < 2.4f);
			// With nothing touched, the shot ends as a miss and play returns to the match.
			Assert.DoesNotContain("Exception", play.Run("wait 4.2"));
			BackToTheMatch(play);
		}
	}

	[Fact]
	public void ASwipeTooShortDownwardDippingFromOutsideTheCircleTooSlowOrAimedAwayIsNoShot()
	{
		using (Play play = new Play())
		{
			Match(play, true);
			NextChance(play);
			play.Run("event AnimationEvents.EnableGesture");
			// Refused in turn: too short, downward, dipping before rising, starting outside the
			// bottom circle, taking 5.5 seconds, and two aimed at the corners; each leaves
			// canShoot true and no shot set, so the next swipe can still be tried.
			foreach (string swipe in new[] { "swipe 540 240 540 300 0.3", "swipe 540 400 540 100 0.3", "swipe 540 300 540 100 540 1000 0.4",
				"swipe 540 1000 540 1800 0.3", "swipe 540 240 540 1000 5.5", "swipe 540 240 1080 1920 0.3", "swipe 540 240 0 1900 0.3" })
			{
				play.Run(swipe);
				Assert.Equal(swipe + "True", swipe + play.Show("ShootGestureListener.canShoot"));
				Assert.Equal("null", play.Show("Pelota.currentShoot"));
			}
			// A slightly angled swipe from just off centre is accepted.
			play.Run("swipe 600 300 700 1100 0.3");
			Assert.Equal("False", play.Show("ShootGestureListener.canShoot"));
			Assert.NotEqual("null", play.Show("Pelota.currentShoot"));
		}
	}

	[Fact]
	public void AQuickSwipeGetsTheFullPowerSlowerOnesLessAndABentSwipeCurlsTheBall()
	{
		using (Play play = new Play())
		{
			Match(play, true, "set GameManager.GamePersistentData.Potencia 60", "set GameManager.GamePersistentData.Precision 100");
			NextChance(play);
			// Power 60 gives fuerza 86 and precision 100 gives no random spread, so launch speeds
			// can be checked closely.
			Assert.Equal("86", play.Show("Pelota.fuerza"));
			Assert.Equal("0", play.Show("Pelota.rangoPrecision"));
			Vector3 quick = Shoot(play, Straight);
			// A straight swipe adds no curl force; minus signs are stripped so that -0.0 also
			// matches.
			Assert.Equal("{\"x\":0.0,\"y\":0.0,\"z\":0.0}", play.Show("ConstantForce.force").Replace("-", ""));
			Vector3 slower = Shoot(play, "swipe 540 240 540 1000 0.8");
			Vector3 slow = Shoot(play, "swipe 540 240 540 1000 1.5");
			Assert.InRange(Flat(quick), 23.0f, 23.3f);
			// At 0.8 seconds the flat speed is (86 + 15 / 0.78) / 5, about 21.05; at 1.5 seconds
			// (86 - 10 / 1.48) / 1.48 / 5, about 10.71; both slower shots also rise more than 5
			// faster than the quick one.
			Assert.InRange(Flat(slower), (86 + 15 / 0.78f) / 5 - 0.2f, (86 + 15 / 0.78f) / 5 + 0.2f);
			Assert.InRange(Flat(slow), (86 - 10 / 1.48f) / 1.48f / 5 - 0.2f, (86 - 10 / 1.48f) / 1.48f / 5 + 0.2f);
			Assert.True(slower.y > quick.y + 5 && slow.y > quick.y + 5);
			// A swipe bent to the left sends the ball left of the quick shot along the camera's
			// right with a curl force to the right, and the mirror swipe does the reverse.
			Vector3 right = V(play, "SpectacularCameraController.transform.right");
			Vector3 left = Shoot(play, "swipe 540 240 340 620 540 1000 0.3");
			Vector3 curl = V(play, "ConstantForce.force");
			Assert.True(Vector3.Dot(left - quick, right) < -1f && Vector3.Dot(curl, right) > 0.5f);
			Vector3 rightwards = Shoot(play, "swipe 540 240 740 620 540 1000 0.3");
			Assert.True(Vector3.Dot(rightwards - quick, right) > 1f && Vector3.Dot(V(play, "ConstantForce.force"), right) < -0.5f);
		}
	}

	[Fact]
	public void AGoalCountsForThePlayersSideAfterTheCelebrationTheKeeperADefenderOrTheBallGoingOutIsAMiss()
	{
		using (Play play = new Play())
		{
			Match(play, true, "set GameManager.GamePersistentData.Resistencia 100");
			// jugadorLocal tells whether the player's club is at home, which picks the score
			// counter to watch.
			string side = play.Show("MatchSimulation.jugadorLocal") == "True" ? "MatchSimulation.team1Gol" : "MatchSimulation.team2Gol";
			NextChance(play);
			Shoot(play, Straight);
			// The ghost ball touching the goal detector counts the goal for the player's side,
			// with a celebration before play resumes.
			play.Run("wait 0.8", "collide GolDetection GhostBall 0 0 1");
			Assert.Equal("1", play.Show(side));
			Assert.Equal("True", play.Show("MatchSimulation.goal"));
			Assert.Contains("GOL", play.Show("Mensaje.Text.text"));
			play.Run("wait 1.5");
			Assert.True(play.Shown("CamaraCelebracion") && play.Shown("PasarCelebracion"));
			Assert.DoesNotContain("Exception", play.Run("tap JugadorMover.StopCelebration"));
			Assert.Equal("1", play.Show("MatchSimulation.golesJugador"));
			Assert.Contains("     ", play.Show("MatchSimulation.resultado.text"));
			BackToTheMatch(play);
			// Keeper, a defender's body or legs, and the ball going out each end a chance as a
			// miss, so after five chances the score and hits stay at 1 and participations reach 5.
			foreach (string contact in new[] { "collide BallGuapa Goalkeeper", "collide CuerpoDefensa Ball", "collide PiernasDefensas Ball", "collide PelotaFantasma Fuera" })
			{
				NextChance(play);
				Shoot(play, Straight);
				Assert.DoesNotContain("Exception", play.Run("wait 0.6", contact, "wait 1.6"));
				BackToTheMatch(play);
			}
			Assert.Equal("1", play.Show(side));
			Assert.Equal("1", play.Show("MatchSimulation.aciertos"));
			Assert.Equal("5", play.Show("MatchSimulation.numParticipaciones"));
		}
	}

	static bool Near(Play play)
	{
		// A teammate is near when within 17 units of either side target.
		Vector3 mate = V(play, "Companero1.transform.position");
		return Vector3.Distance(mate, V(play, "ObjetivoIzq.transform.position")) <= 17 || Vector3.Distance(mate, V(play, "ObjetivoDer.transform.position")) <= 17;
	}

	static void ChanceWithTeammate(Play play, bool near)
	{
		// Chances are skipped by sending the ball out until one comes with the teammate as near or
		// far as asked; then the shot is taken.
		for (NextChance(play); Near(play) != near; NextChance(play)) play.Run("collide PelotaFantasma Fuera", "wait 1.2");
		Shoot(play, Straight);
		play.Run("wait 0.4");
	}

	[Fact]
	public void ATeammatesHeaderBodyOrFeetMakeAPassAndAGoalAfterItIsAnAssist()
	{
		using (Play play = new Play())
		{
			Match(play, true, "set GameManager.GamePersistentData.Resistencia 100");
			string side = play.Show("MatchSimulation.jugadorLocal") == "True" ? "MatchSimulation.team1Gol" : "MatchSimulation.team2Gol";
			ChanceWithTeammate(play, false);
			// A far teammate's body touching the ball counts as a pass.
			play.Run("collide CompaneroCuerpo Ball");
			Assert.Equal("True", play.Show("MatchSimulation.pase"));
			play.Run("wait 2.1");
			Assert.Equal("1", play.Show("MatchSimulation.pasesJugador"));
			BackToTheMatch(play);
			// A draw whose next header chance has the goal on the attacker's left.
			UnityEngine.Random.InitState(6);
			ChanceWithTeammate(play, true);
			Vector3 mate = V(play, "Companero1.transform.position");
			Assert.True(Vector3.Dot(V(play, "Companero1.transform.right"), V(play, "Objetivo.transform.position") - mate) < 0);
			// With the goal on the left of the teammate's facing, the trigger starts the left
			// header animation, and the header flies within a degree of one of the side targets.
			play.Run("trigger CompaneroCabeza Ball");
			Assert.Contains("\"RemateCabezaIzq\":true", play.Show("CompaneroAtacante.animAtac.parameters"));
			play.Run("collide CompaneroCabeza Ball");
			Vector3 header = V(play, "Rigidbody.velocity");
			Assert.True(FlatAngle(header, V(play, "ObjetivoIzq.transform.position") - mate) < 1 || FlatAngle(header, V(play, "ObjetivoDer.transform.position") - mate) < 1);
			Assert.Equal("2", play.Show("MatchSimulation.pasesJugador"));
			// A goal straight after a teammate's finish counts as the player's assist, not his
			// goal.
			play.Run("wait 0.5", "collide GolDetection GhostBall 0 0 1", "wait 1");
			Assert.Contains("ASIST", play.Show("Mensaje.Text.text"));
			play.Run("tap JugadorMover.StopCelebration");
			Assert.Equal("1", play.Show("MatchSimulation.asistenciasJugador"));
			Assert.Equal("0", play.Show("MatchSimulation.golesJugador"));
			Assert.Equal("1", play.Show(side));
			BackToTheMatch(play);
			ChanceWithTeammate(play, true);
			// A near teammate's feet take the pass and shoot on the attacker's kick event; three
			// passes in all, each counted as a hit.
			play.Run("collide CompaneroPies Ball");
			Assert.Equal("3", play.Show("MatchSimulation.pasesJugador"));
			Assert.DoesNotContain("Exception", play.Run("event AtacanteAnimationEvents.ChutarPelota"));
			Assert.True(Flat(V(play, "Rigidbody.velocity")) > 5);
			play.Run("wait 3.1");
			BackToTheMatch(play);
			Assert.Equal("3", play.Show("MatchSimulation.aciertos"));
		}
	}

	[Fact]
	public void TheCaptainsPlaysOpenPlayCornerFreeKickAndPenaltyPlaceTheCameraAndTheKickerAndTakeAShot()
	{
		using (Play play = new Play())
		{
			Match(play, true);
			HashSet<string> seen = new HashSet<string>();
			for (int match = 0; match < 3 && seen.Count < 7; match++)
			{
				if (match > 0)
				{
					for (int i = 0; i < 20 && !play.Shown("BotonSalir"); i++) play.Run("wait 0.5");
					play.Run("wait 2", "tap MatchSimulation.ResetPartido", "wait 2", "tap PanelPeriodico.Continuar");
					KickOff(play);
				}
				// As captain with two play options and high resistance, chances keep coming; each
				// kind is taken once, side suffixes merged, until all seven are seen or three
				// matches have passed.
				play.Run("set MatchSimulation.capitan true", "set MatchSimulation.opcionesDeJugar 2", "set MatchSimulation.resistencia 99");
				while (seen.Count < 7)
				{
					for (int i = 0; i < 500 && play.Shown("PanelPartido"); i++) play.Run("wait 0.2");
					// Leaves this match's loop when the match has ended or no chance came within
					// the polls.
					if (play.Shown("PanelFin") || play.Shown("PanelPartido")) break;
					string kind = play.Show("JugadorMover.currentMove");
					// Only a kind not seen before is checked and shot; every chance is then ended
					// by sending the ball out.
					if (seen.Add(kind.Replace("_IZQ", "").Replace("_DER", ""))) TakePlay(play, kind);
					play.Run("collide PelotaFantasma Fuera", "wait 1.2");
				}
			}
			Assert.Equal(new[] { "CENTRO", "CENTRO_JUGADA", "CHILENA", "FALTA", "JUGADA", "PASE", "PENALTY" }, seen.OrderBy(k => k));
		}
	}

	static void TakePlay(Play play, string kind)
	{
		// Crosses aim at the box centre and the rest at the goal; animated plays move the kicker
		// by animation, so his place is not checked.
		bool lateral = kind == "CENTRO" || kind == "CENTRO_JUGADA";
		bool animated = kind.StartsWith("JUGADA") || kind == "CHILENA";
		Vector3 ball = V(play, "BallGuapa.transform.position");
		Vector3 target = V(play, lateral ? "CentroArea.transform.position" : "Porteria.transform.position");
		Vector3 cam = V(play, "SpectacularCameraController.transform.position");
		Vector3 kicker = V(play, "PlayerNoDebug.transform.position");
		Vector3 wall = V(play, "Barrera.transform.position");
		// The camera must sit over the ball and face the target within 3 degrees.
		Assert.True(Flat(cam - ball) < 0.01f && FlatAngle(V(play, "SpectacularCameraController.transform.forward"), target - cam) < 3, kind);
		// The kicker must stand within 2.6 of the ball, on the far side of it from the target.
		if (!animated) Assert.True(Flat(kicker - ball) < 2.6f && Flat(kicker - target) > Flat(ball - target) + 0.1f, kind);
		// Only a free kick places the wall, 6.5 from the ball on the line to the target; otherwise
		// it sits at height 3000.
		if (kind == "FALTA") Assert.True(Mathf.Abs(Flat(wall - ball) - 6.5f) < 0.1f && FlatAngle(wall - ball, target - ball) < 1, kind);
		else Assert.Equal(3000, wall.y);
		// Open play and animated plays need the gesture enabled, and animated ones must show the
		// ball before the swipe.
		if (kind == "PASE" || animated) play.Run("event AnimationEvents.EnableGesture");
		if (animated) play.Run("event BallAnimationEvents.ShowBall");
		Assert.DoesNotContain("Exception", play.Run(Straight, "event AnimationEvents.ChutarPelota"));
		Vector3 v = V(play, "Rigidbody.velocity");
		Assert.True(Flat(v) > 15 && FlatAngle(v, target - ball) < 12, kind);
		if (kind != "FALTA") return;
		// A second jump event while the wall is in the air leaves it landing where it took off.
		play.Run("event Barrera2.AnimateJump", "wait 0.2", "event Barrera2.AnimateJump", "wait 0.6");
		Assert.Equal(wall.y, V(play, "Barrera2.transform.position").y, 3);
	}

	[Fact]
	public void TheFirstMatchsChanceShowsTheTutorialFirstAndASwipeBeforeItsStepsIsIgnored()
	{
		using (Play play = new Play())
		{
			Match(play, false);
			NextChance(play);
			Assert.True(play.Shown("Tutorial.gameObject") && play.Shown("Paso1"));
			// A swipe before the tutorial steps sets no shot; after the four steps the tutorial
			// flag is saved and the same swipe shoots.
			play.Run("event AnimationEvents.EnableGesture", Straight);
			Assert.Equal("null", play.Show("Pelota.currentShoot"));
			Assert.DoesNotContain("Exception", play.Run("tap Tutorial.BotonPaso1", "tap Tutorial.BotonPaso2", "tap Tutorial.BotonPaso3"));
			Assert.True(play.Shown("Paso4"));
			play.Run("tap Tutorial.BotonPaso4");
			Assert.False(play.Shown("Tutorial.gameObject"));
			Assert.Equal("True", play.Show("GameManager.GamePersistentData.Tutorial"));
			play.Run(Straight, "event AnimationEvents.ChutarPelota");
			Assert.True(Flat(V(play, "Rigidbody.velocity")) > 15);
			play.Run("wait 4.6");
			BackToTheMatch(play);
		}
	}
}
