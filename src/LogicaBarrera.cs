using UnityEngine;

/// <summary>
/// Makes the free-kick wall jump when the player shoots. It uses the first league entry's division:
/// the higher the division number, the fewer wall players can jump.
/// </summary>
public class LogicaBarrera : MonoBehaviour
{
	public Animator[] jugadoresAnimator;

	public void PlayerShot()
	{

		// Depending on the division we want one or more players to jump.

		int division = GameManager.Instance.ligaJugador [0].division;

		if (division == 1) {
			// Each player jumps at random.
			for (int i = 0; i < jugadoresAnimator.Length; i++) {
				float prob = Random.Range (0f, 1f);
				if (prob >= 0.5f) {
					jugadoresAnimator [i].SetTrigger ("Salto1");
				}
			}

		} else if (division == 2) {
			// Center jump.
			for (int i = 0; i < jugadoresAnimator.Length; i++) {
				// Indices 1 and 2 are the two centre players. The loop bound means a shorter array
				// just skips them.
				if (i == 1 || i == 2) {
					jugadoresAnimator [i].SetTrigger ("Salto1");
				}
			}
		} else {
			// Center players jump at random.
			for (int i = 0; i < jugadoresAnimator.Length; i++) {
				if (i == 1 || i == 2) {
					float prob = Random.Range (0f, 1f);
					if (prob >= 0.5f) {
						jugadoresAnimator [i].SetTrigger ("Salto1");
					}
				}
			}

		}

	}

	/// <summary>
	/// Fires "Reset" on every wall player so the next kick starts from the standing pose.
	/// </summary>
	public void ResetBarrera()
	{
		for (int i = 0; i < jugadoresAnimator.Length; i++) {
			jugadoresAnimator [i].SetTrigger ("Reset");
		}
	}
}
