/*
 * Runs a four-step tutorial overlay: Show resets to the first step panel, and each BotonPaso
 * method hides the current panel and shows the next. Step two loops a finger pan animation and
 * pulsing left and right arrows, and step three loops a shoot-gesture finger. These coroutines
 * restart themselves, so they run until StopAllCoroutines or until the object is deactivated.
 * BotonPaso3 and BotonPaso4 turn on the kick gesture, and BotonPaso4 stores the completed-tutorial
 * flag and then hides the overlay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour {

	public AnimationCurve dedoPan;
	public AnimationCurve dedoShootX;
	public AnimationCurve dedoShootY;

	public AnimationCurve animFlechaMovL;
	public AnimationCurve animFlechaMovR;
	public AnimationCurve animFlechaColor;
	public AnimationCurve animFlechaScale;

	public float speedMovFelcha;
	public float tiempoEntreFlechas;

	public float panSpeed;
	public float dedoSpeed;

	public GameObject dedo1;
	public GameObject dedo2;

	public Image flechaL1;
	public Image flechaL2;
	public Image flechaR1;
	public Image flechaR2;

	public GameObject paso1;
	public GameObject paso2;
	public GameObject paso3;
	public GameObject paso4;

	public bool chutePrueba;
	private int index;

	/// <summary>
	/// Puts the overlay back at step one with both fingers hidden, so the tutorial can be replayed
	/// from the start.
	/// </summary>
	public void Show()
	{
		gameObject.SetActive(true);
		paso1.SetActive(true);
		paso2.SetActive(false);
		paso3.SetActive(false);
		paso4.SetActive(false);
		dedo1.SetActive(false);
		dedo2.SetActive(false);
		chutePrueba = false;
	}

	public void BotonPaso1()
	{
		paso1.SetActive(false);
		paso2.SetActive(true);
		dedo1.SetActive(true);
		AnimationPanShow();
	}

	public void BotonPaso2()
	{
		paso2.SetActive(false);
		dedo1.SetActive(false);
		// Stops the pan and arrow loops started in BotonPaso1 before the shoot loop begins.
		StopAllCoroutines();
		paso3.SetActive(true);
		dedo2.SetActive(true);
		AnimationShootShow();
		// Moves this object one place earlier among its siblings, for example from index 3 to 2.
		// UI siblings later in the list draw on top, so the overlay now renders beneath the
		// sibling that preceded it.
		index = gameObject.transform.GetSiblingIndex();
		index--;
		gameObject.transform.SetSiblingIndex(index);
	}

	IEnumerator Paso3()
	{
		paso3.SetActive(false);
		StopAllCoroutines();
		paso4.SetActive(true);
		yield return null;
	}

	public void BotonPaso3()
	{
		paso3.SetActive(false);
		StopAllCoroutines();
		// GameObject.Find only finds active objects, so an active object with exactly this name
		// must exist, or GetComponent is called on null.
		ShootGestureListener shootGesture = GameObject.Find("ShootGestureListener").GetComponent<ShootGestureListener>();
		shootGesture.EnableKickGesture();
		paso4.SetActive(true);
	}

	public void BotonPaso4()
	{
		paso4.SetActive(false);
		ShootGestureListener shootGesture = GameObject.Find("ShootGestureListener").GetComponent<ShootGestureListener>();
		shootGesture.EnableKickGesture();
		StartCoroutine(FinishTutorial());
	}

	IEnumerator FinishTutorial()
	{
		// The flag is written and the object disabled only after the current frame has finished
		// rendering. Disabling the object also stops any coroutine still running on it.
		yield return new WaitForEndOfFrame();
		GameManager.Instance.GamePersistentData.Tutorial = true;
		this.chutePrueba = false;
		this.gameObject.SetActive(false);
	}

	void AnimationPanShow()
	{
		StartCoroutine(AnimacionPan());
		StartCoroutine(animacionFlechasR());
		StartCoroutine(animacionFlechasL());
	}

	/// <summary>
	/// Slides the first finger horizontally at y 400, taking x from dedoPan. The curve must reach
	/// 350 ahead of time 0 and -350 behind the turning point, or a loop never exits. At 60 fps with
	/// panSpeed 2, time moves about 0.033 per frame.
	/// </summary>
	IEnumerator AnimacionPan()
	{
		float currentTime = 0.0f;
		float curveAmount = dedoPan.Evaluate(currentTime);
		while(curveAmount < 350.0f)
		{
			currentTime += Time.deltaTime * panSpeed;
			curveAmount = dedoPan.Evaluate(currentTime);
			dedo1.GetComponent<RectTransform>().localPosition = new Vector3(curveAmount,400.0f,0.0f);
			yield return null;
		}
		yield return new WaitForSeconds(0.5f);

		// Runs the same curve backwards from where the forward pass stopped, so the finger returns
		// along the same path.
		while(curveAmount > -350.0f)
		{
			currentTime -= Time.deltaTime * panSpeed;
			curveAmount = dedoPan.Evaluate(currentTime);
			dedo1.GetComponent<RectTransform>().localPosition = new Vector3(curveAmount,400.0f,0.0f);
			yield return null;
		}

		yield return new WaitForSeconds(0.5f);
		// Each cycle starts a fresh copy of itself, which begins again at curve time 0.
		StartCoroutine(AnimacionPan());
	}

	/// <summary>
	/// Starts the second left arrow tiempoEntreFlechas seconds after the first, so the two pulses
	/// stay out of phase.
	/// </summary>
	IEnumerator animacionFlechasL()
	{
		StartCoroutine(animacionFlechaL1());
		yield return new WaitForSeconds(tiempoEntreFlechas);
		StartCoroutine(animacionFlechaL2());
	}

	/// <summary>
	/// One cycle lasts 1 / speedMovFelcha seconds, for example 2 s at speed 0.5. A speed of 0 never
	/// ends the cycle. The last frame can overshoot time 1, such as 0.98 + 0.05 = 1.03, so the
	/// curves are evaluated slightly past their end.
	/// </summary>
	IEnumerator animacionFlechaL1()
	{
		float currentTime = 0.0f;
		float curveAmountMov = animFlechaMovL.Evaluate(currentTime);
		float curveAmountColor = animFlechaColor.Evaluate(currentTime);
		float curveAmountScale = animFlechaScale.Evaluate(currentTime);
		// Color is a struct, so this is a copy. It has to be assigned back to the image each frame
		// for the alpha change to show.
		Color color = flechaL1.color;
		color.a = curveAmountColor;

		while(currentTime < 1.0f)
		{
			currentTime += Time.deltaTime * speedMovFelcha;
			curveAmountMov = animFlechaMovL.Evaluate(currentTime);
			curveAmountColor = animFlechaColor.Evaluate(currentTime);
			curveAmountScale = animFlechaScale.Evaluate(currentTime);

			flechaL1.rectTransform.localPosition = new Vector2(curveAmountMov, 800.0f);
			color.a = curveAmountColor;
			flechaL1.color = color;

			flechaL1.rectTransform.localScale = new Vector3(curveAmountScale,curveAmountScale,curveAmountScale);

			yield return null;
		}

		// Restarts as a new coroutine, giving an endless loop until the coroutines are stopped.
		StartCoroutine(animacionFlechaL1());
	}

	IEnumerator animacionFlechaL2()
	{
		float currentTime = 0.0f;
		float curveAmountMov = animFlechaMovL.Evaluate(currentTime);
		float curveAmountColor = animFlechaColor.Evaluate(currentTime);
		float curveAmountScale = animFlechaScale.Evaluate(currentTime);
		Color color = flechaL2.color;
		color.a = curveAmountColor;

		while(currentTime < 1.0f)
		{
			currentTime += Time.deltaTime * speedMovFelcha;
			curveAmountMov = animFlechaMovL.Evaluate(currentTime);
			curveAmountColor = animFlechaColor.Evaluate(currentTime);
			curveAmountScale = animFlechaScale.Evaluate(currentTime);

			flechaL2.rectTransform.localPosition = new Vector2(curveAmountMov, 800.0f);
			color.a = curveAmountColor;
			flechaL2.color = color;
			flechaL2.rectTransform.localScale = new Vector3(curveAmountScale,curveAmountScale,curveAmountScale);

			yield return null;
		}

		StartCoroutine(animacionFlechaL2());
	}

	/// <summary>
	/// Same staggered start as the left pair, using animFlechaMovR for horizontal motion.
	/// </summary>
	IEnumerator animacionFlechasR()
	{
		StartCoroutine(animacionFlechaR1());
		yield return new WaitForSeconds(tiempoEntreFlechas);
		StartCoroutine(animacionFlechaR2());
	}

	IEnumerator animacionFlechaR1()
	{
		float currentTime = 0.0f;
		float curveAmountMov = animFlechaMovR.Evaluate(currentTime);
		float curveAmountColor = animFlechaColor.Evaluate(currentTime);
		float curveAmountScale = animFlechaScale.Evaluate(currentTime);
		Color color = flechaR1.color;
		color.a = curveAmountColor;

		while(currentTime < 1.0f)
		{
			currentTime += Time.deltaTime * speedMovFelcha;
			curveAmountMov = animFlechaMovR.Evaluate(currentTime);
			curveAmountColor = animFlechaColor.Evaluate(currentTime);
			curveAmountScale = animFlechaScale.Evaluate(currentTime);

			flechaR1.rectTransform.localPosition = new Vector2(curveAmountMov, 800.0f);
			color.a = curveAmountColor;
			flechaR1.color = color;

			flechaR1.rectTransform.localScale = new Vector3(curveAmountScale,curveAmountScale,curveAmountScale);

			yield return null;
		}

		StartCoroutine(animacionFlechaR1());
	}

	IEnumerator animacionFlechaR2()
	{
		float currentTime = 0.0f;
		float curveAmountMov = animFlechaMovR.Evaluate(currentTime);
		float curveAmountColor = animFlechaColor.Evaluate(currentTime);
		float curveAmountScale = animFlechaScale.Evaluate(currentTime);
		Color color = flechaR2.color;
		color.a = curveAmountColor;

		while(currentTime < 1.0f)
		{
			currentTime += Time.deltaTime * speedMovFelcha;
			curveAmountMov = animFlechaMovR.Evaluate(currentTime);
			curveAmountColor = animFlechaColor.Evaluate(currentTime);
			curveAmountScale = animFlechaScale.Evaluate(currentTime);

			flechaR2.rectTransform.localPosition = new Vector2(curveAmountMov, 800.0f);
			color.a = curveAmountColor;
			flechaR2.color = color;
			flechaR2.rectTransform.localScale = new Vector3(curveAmountScale,curveAmountScale,curveAmountScale);

			yield return null;
		}

		StartCoroutine(animacionFlechaR2());
	}

	void AnimationShootShow()
	{
		StartCoroutine(AnimacionShoot());
	}

	/// <summary>
	/// Moves the second finger along dedoShootX and dedoShootY until the Y value reaches 500,
	/// pauses, then repeats with X negated. This mirrors the swipe to the other side. dedoShootY
	/// must reach 500 or the loop never exits.
	/// </summary>
	IEnumerator AnimacionShoot()
	{
		yield return new WaitForSeconds(0.5f);
		float currentTime = 0.0f;
		float curveAmountY = dedoShootY.Evaluate(currentTime);
		float curveAmountX = dedoShootX.Evaluate(currentTime);
		while(curveAmountY < 500.0f)
		{
			currentTime += Time.deltaTime * dedoSpeed;
			curveAmountY = dedoShootY.Evaluate(currentTime);
			curveAmountX = dedoShootX.Evaluate(currentTime);
			dedo2.GetComponent<RectTransform>().localPosition = new Vector3(curveAmountX,curveAmountY,0.0f);
			yield return null;
		}
		yield return new WaitForSeconds(0.5f);
		// Both curves are re-evaluated from time 0 so the mirrored pass starts at the same height
		// as the first.
		currentTime = 0.0f;
		curveAmountY = dedoShootY.Evaluate(currentTime);
		curveAmountX = dedoShootX.Evaluate(currentTime);
		while(curveAmountY < 500.0f)
		{
			currentTime += Time.deltaTime * dedoSpeed;
			curveAmountY = dedoShootY.Evaluate(currentTime);
			curveAmountX = dedoShootX.Evaluate(currentTime);
			dedo2.GetComponent<RectTransform>().localPosition = new Vector3(curveAmountX * -1.0f,curveAmountY,0.0f);
			yield return null;
		}
		StartCoroutine(AnimacionShoot());
	}
}
