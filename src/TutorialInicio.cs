/*
 * Drives an intro dialog with a tap counter, fase. Show fills the trainer message and sets fase to
 * 0, and a first tap changes the text and sets fase 1. Later taps in fase 1 switch to panel2 and
 * start looping arrow animations. BotonBola returns to panel1 with a new message and sets fase 2,
 * after which a tap hides panelinicio and shows panelBloqueo.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TutorialInicio : MonoBehaviour {

	public GameObject panel1;
	public GameObject panel2;
	public Text mensajeEntrenador;
	public GameObject panelBloqueo;
	public Image flecha1;
	public Image flecha2;

	public AnimationCurve animFlechaMov;
	public AnimationCurve animFlechaColor;
	public AnimationCurve animTouchScreen;

	public float velAnimacion;
	public float tiempoRetrasoFlecha;

	public GameObject panelinicio;
	private int fase = 0;

	public void Show()
	{
		gameObject.SetActive (true);
		fase = 0;
		// The format string receives the player's name as argument 0 and the team name as argument
		// 1. Team is 1-based, so Team 1 reads ligaJugador[0]. The whole message is upper-cased.
		mensajeEntrenador.text = string.Format (Localization.GetString (GameManager.Instance.GameLanguage, "Tutorial.Inicio.1"), GameManager.Instance.GamePersistentData.Nombre, GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].Name).ToUpper();
	}

	public void TouchScreen()
	{
		if (fase == 0)
		{
			mensajeEntrenador.text = Localization.GetString (GameManager.Instance.GameLanguage, "Tutorial.Inicio.2").ToUpper();
			fase = 1;
		}
		else if (fase == 1)
		{
			panel1.SetActive (false);
			panel2.SetActive (true);

			// fase stays 1 here, so this branch runs again on each tap until BotonBola sets fase
			// to 2.
			StartCoroutine(animacionFlechas());
		}
		else if (fase == 2)
		{
			panelinicio.SetActive (false);
			panelBloqueo.SetActive (true);
		}
	}

	public void BotonBola()
	{
		panel2.SetActive (false);
		panel1.SetActive (true);
		mensajeEntrenador.text = Localization.GetString (GameManager.Instance.GameLanguage, "Tutorial.Inicio.4").ToUpper();
		fase = 2;
	}

	/// <summary>
	/// The second arrow starts tiempoRetrasoFlecha seconds later, keeping the pair out of step.
	/// </summary>
	IEnumerator animacionFlechas()
	{
		StartCoroutine(animacionFlecha1());
		yield return new WaitForSeconds(tiempoRetrasoFlecha);
		StartCoroutine(animacionFlecha2());
	}

	/// <summary>
	/// Moves the arrow vertically at x 0 over 1 / velAnimacion seconds, fading and scaling it by
	/// the curves. It then restarts itself indefinitely.
	/// </summary>
	IEnumerator animacionFlecha1 ()
	{
		float currentTime = 0.0f;
		float curveAmountMov = animFlechaMov.Evaluate(currentTime);
		float curveAmountColor = animFlechaColor.Evaluate(currentTime);
		float curveAmountScale = animTouchScreen.Evaluate(currentTime);
		Color color = flecha1.color;
		color.a = curveAmountColor;

		while(currentTime < 1.0f)
		{
			currentTime += Time.deltaTime * velAnimacion;
			curveAmountMov = animFlechaMov.Evaluate(currentTime);
			curveAmountColor = animFlechaColor.Evaluate(currentTime);
			curveAmountScale = animTouchScreen.Evaluate(currentTime);

			flecha1.rectTransform.localPosition = new Vector2(0.0f, curveAmountMov);
			// The copied Color must be written back for the alpha to apply.
			color.a = curveAmountColor;
			flecha1.color = color;

			flecha1.rectTransform.localScale = new Vector3(curveAmountScale,curveAmountScale,curveAmountScale);


			yield return null;
		}

		StartCoroutine(animacionFlecha1());
	}

	IEnumerator animacionFlecha2 ()
	{
		
		float currentTime = 0.0f;
		float curveAmountMov = animFlechaMov.Evaluate(currentTime);
		float curveAmountColor = animFlechaColor.Evaluate(currentTime);
		float curveAmountScale = animTouchScreen.Evaluate(currentTime);
		Color color = flecha2.color;
		color.a = curveAmountColor;

		while(currentTime < 1.0f)
		{
			currentTime += Time.deltaTime * velAnimacion;
			curveAmountMov = animFlechaMov.Evaluate(currentTime);
			curveAmountColor = animFlechaColor.Evaluate(currentTime);
			curveAmountScale = animTouchScreen.Evaluate(currentTime);

			flecha2.rectTransform.localPosition = new Vector2(0.0f, curveAmountMov);
			color.a = curveAmountColor;
			flecha2.color = color;

			flecha2.rectTransform.localScale = new Vector3(curveAmountScale,curveAmountScale,curveAmountScale);

			yield return null;
		}

		StartCoroutine(animacionFlecha2());
	}

	void Update () {
	
	}
}
