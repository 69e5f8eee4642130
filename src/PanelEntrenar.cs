/*
 * A training panel that shows the player's three stats and lets the player spend energy on a
 * training session. Update rewrites the three stat labels from the GameManager's persistent data
 * every frame. Show activates the panel and starts four coroutines: one slides the panel in, and
 * three fill the stat bars. Entreno first enforces a limit of three sessions, then a stamina cost
 * of one. On success it sets the matching training flag, counts the session, calls CargarEntreno
 * and hides both this panel and the main menu's play button.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PanelEntrenar : MonoBehaviour
{
	public Text potencia;
	public Image potenciaBar;
	public Text precision;
	public Image precisionBar;
	public Text resistencia;
	public Image resistenciaBar;
	public GameObject panelNoMas;
	public PanelNoEnergia panelNoEnergia;
	public AnimationCurve show;
	public AnimationCurve stats;
	/// <summary>
	/// Scales Time.deltaTime when advancing curve time in all four coroutines. For example, a value
	/// of 2 runs the curves twice as fast.
	/// </summary>
	public float showSpeed;

	public void Show ()
	{
		// Activation comes before AnimationShow because Unity cannot start a coroutine on an
		// inactive GameObject.
		gameObject.SetActive (true);
		AnimationShow ();
	}

	void Start ()
	{
		
	}

	void Update ()
	{
		// Refreshing every frame keeps the labels in step with stat changes made elsewhere, such
		// as equipment modifiers.
		potencia.text = Singleton<GameManager>.Instance.GamePersistentData.Potencia.ToString ();
		precision.text = Singleton<GameManager>.Instance.GamePersistentData.Precision.ToString ();
		resistencia.text = Singleton<GameManager>.Instance.GamePersistentData.Resistencia.ToString ();
	}

	public void Entreno (int tipo)
	{
		if (Singleton<AudioManager>.Instance.effectBoton != null) {
			Singleton<AudioManager>.Instance.PlaySoundEffect (Singleton<AudioManager>.Instance.effectBoton);
		}

		// The limit is checked before stamina, so a blocked attempt costs no energy. It only plays
		// the button sound and opens panelNoMas.
		if (Singleton<GameManager>.Instance.limiteEntreno >= 3) {
			panelNoMas.SetActive (true);
			return;
		}

		// The three cases differ only in which GameManager training flag is set. Any tipo other
		// than 1, 2 or 3 does nothing beyond the sound.
		switch (tipo) { //Switch que me indica que entrenamiento tengo que hacer dependiendo del Button pulsado en el panel
		case 1:
			if (Singleton<GameManager>.Instance.GamePersistentData.Stamina < 1) {
				panelNoEnergia.Show ();
			} else {
				Singleton<GameManager>.Instance.RestarEnergia (1);
				Singleton<GameManager>.Instance.entrPotencia = true;
				Singleton<GameManager>.Instance.limiteEntreno += 1;
				Singleton<GameManager>.Instance.CargarEntreno ();
				gameObject.SetActive (false);
				// Depends on a scene object named exactly PanelPrincipal that carries a
				// MainMenuManager.
				GameObject.Find ("PanelPrincipal").GetComponent<MainMenuManager> ().botonPlay.SetActive (false);
			}
			break;
		case 2:
			if (Singleton<GameManager>.Instance.GamePersistentData.Stamina < 1) {
				panelNoEnergia.Show ();
			} else {
				Singleton<GameManager>.Instance.RestarEnergia (1);
				Singleton<GameManager>.Instance.entrPrecision = true;
				Singleton<GameManager>.Instance.limiteEntreno += 1;
				Singleton<GameManager>.Instance.CargarEntreno ();
				gameObject.SetActive (false);
				GameObject.Find ("PanelPrincipal").GetComponent<MainMenuManager> ().botonPlay.SetActive (false);
			}
			break;
		case 3:
			if (Singleton<GameManager>.Instance.GamePersistentData.Stamina < 1) {
				panelNoEnergia.Show ();
			} else {
				Singleton<GameManager>.Instance.RestarEnergia (1);
				Singleton<GameManager>.Instance.entrResistencia = true;
				Singleton<GameManager>.Instance.limiteEntreno += 1;
				Singleton<GameManager>.Instance.CargarEntreno ();
				gameObject.SetActive (false);
				GameObject.Find ("PanelPrincipal").GetComponent<MainMenuManager> ().botonPlay.SetActive (false);
			}
			break;
		}
	}

	public void CloseNoMasEntrenos ()
	{
		if (Singleton<AudioManager>.Instance.effectBoton != null) {
			Singleton<AudioManager>.Instance.PlaySoundEffect (Singleton<AudioManager>.Instance.effectBoton);
		}
		panelNoMas.SetActive (false);
	}

	void AnimationShow ()
	{
		StartCoroutine (AnimacionPanel ());
		StartCoroutine (AnimacionPotencia ());
		StartCoroutine (AnimacionPreci ());
		StartCoroutine (AnimacionResis ());
	}

	IEnumerator AnimacionPanel ()
	{
		float currentTime = 0;
		float curveAmount = show.Evaluate (currentTime);
		// Moves the panel's x along the curve while the curve gives negative values. The loop
		// stops on the first non-negative value, which becomes the final x.
		while (curveAmount < 0) {
			currentTime += Time.deltaTime * showSpeed;
			curveAmount = show.Evaluate (currentTime);
			gameObject.GetComponent<RectTransform> ().localPosition = new Vector3 (curveAmount, gameObject.transform.localPosition.y, 0);
			yield return null;
		}
	}

	IEnumerator AnimacionPotencia ()
	{
		float currentTime = 0;
		float curveAmount = stats.Evaluate (currentTime);
		// Curve values are treated as stat points. With Potencia 45, the loop ends on the first
		// frame the curve value reaches at least 45.
		while (curveAmount < Singleton<GameManager>.Instance.GamePersistentData.Potencia) {
			currentTime += Time.deltaTime * showSpeed;
			curveAmount = stats.Evaluate (currentTime);
			// fillAmount runs from 0 to 1, so points are divided by 100. For example, 45 points
			// gives a fill of 0.45.
			potenciaBar.GetComponent<Image> ().fillAmount = curveAmount / 100;
			yield return null;
		}
	}

	IEnumerator AnimacionPreci ()
	{
		float currentTime = 0;
		float curveAmount = stats.Evaluate (currentTime);
		while (curveAmount < Singleton<GameManager>.Instance.GamePersistentData.Precision) {
			currentTime += Time.deltaTime * showSpeed;
			curveAmount = stats.Evaluate (currentTime);
			precisionBar.GetComponent<Image> ().fillAmount = curveAmount / 100;
			yield return null;
		}
	}

	IEnumerator AnimacionResis ()
	{
		float currentTime = 0;
		float curveAmount = stats.Evaluate (currentTime);
		while (curveAmount < Singleton<GameManager>.Instance.GamePersistentData.Resistencia) {
			currentTime += Time.deltaTime * showSpeed;
			curveAmount = stats.Evaluate (currentTime);
			resistenciaBar.GetComponent<Image> ().fillAmount = curveAmount / 100;
			yield return null;
		}
	}
}
