/*
 * Shows the loading overlay with both team names and a random localized tip, then waits
 * tiempoEspera seconds before asking GameManager to load the requested scene. The names are
 * blanked whenever any of the three entr flags is set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PantallaDeCarga : MonoBehaviour {
	public Text tips;
	public Text local;
	public Text visitante;
	public float tiempoEspera;
	public GameObject cargar;

	public void Show(int escena) {
		if (GameManager.Instance.entrPotencia || GameManager.Instance.entrPrecision || GameManager.Instance.entrResistencia) {
			local.text = " ";
			visitante.text = " ";
		} else {
			// localTemp and visitanteTemp count from 1, so subtracting 1 gives the list index; for
			// example, localTemp 3 reads ligaJugador[2].
			local.text = GameManager.Instance.ligaJugador [(GameManager.Instance.localTemp-1)].Name.ToUpper ();
			visitante.text = GameManager.Instance.ligaJugador [(GameManager.Instance.visitanteTemp-1)].Name.ToUpper ();
		}

		cargar.SetActive(true);

		// The int overload excludes the upper bound, so i is 1 to 6 and always matches a case.
		int i = Random.Range(1, 7);

		switch(i){
		case 1:
			tips.text = Localization.GetString(GameManager.Instance.GameLanguage, "Tips.1").ToUpper();
			break;
		case 2: 
			tips.text = Localization.GetString(GameManager.Instance.GameLanguage, "Tips.2").ToUpper();
			break;
		case 3:
			tips.text = Localization.GetString(GameManager.Instance.GameLanguage, "Tips.3").ToUpper();
			break;
		case 4:
			tips.text = Localization.GetString(GameManager.Instance.GameLanguage, "Tips.4").ToUpper();
			break;
		case 5:
			tips.text = Localization.GetString(GameManager.Instance.GameLanguage, "Tips.5").ToUpper();
			break;
		case 6:
			tips.text = Localization.GetString(GameManager.Instance.GameLanguage, "Tips.6").ToUpper();
			break;
		}

		StartCoroutine(EnseñarTip(tiempoEspera,escena));
	}

	IEnumerator EnseñarTip(float time, int escena){

		// This delay is scaled by Time.timeScale.
		yield return new WaitForSeconds(time);

		GameManager.Instance.CargarEscena(escena);
	}
}
