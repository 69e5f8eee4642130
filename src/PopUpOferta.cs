/*
 * Animates an offer popup. Show localizes the text, zeroes the alpha and panel scale, activates
 * the object and runs ShowCR, which drives both from the curves as t rises to 1. BotonClose runs
 * HideCR, which fades out linearly, shrinks the panel along with the fade and then deactivates the
 * object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PopUpOferta : MonoBehaviour {

	public AnimationCurve _scaleCurve;
	public AnimationCurve _fadeCurve;
	private CanvasRenderer cr;

	private float t;

	private bool _active;
	public float showSpeed = 1.5f;
	public GameObject panel;
	public Text descripcion;

	public float waitTime = 1f;
	private ParticleSystem _particles;

	public void Show()
	{
		t = 0;
		cr = GetComponent<CanvasRenderer> ();
		cr.SetAlpha (0);
		panel.transform.localScale = Vector3.zero;
		_particles = GameObject.Find ("VFXPopUp").GetComponent<ParticleSystem>(); 
		descripcion.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage,"Oferta.Limitada.Descripcion").ToUpper()+"\n+50 "+Localization.GetString(Singleton<GameManager>.Instance.GameLanguage,"Player.Stats.Energia").ToUpper() + "\n+10.000       ";


		gameObject.SetActive (true);
		_active = true;
		_particles.Play ();
		StartCoroutine(ShowCR());
	}

	private IEnumerator ShowCR()
	{
		yield return new WaitForEndOfFrame ();
		while (t < 1) {
			// At a showSpeed of 1.5 this loop lasts about 0.67 seconds.
			t += Time.deltaTime * showSpeed;

			cr.SetAlpha (_fadeCurve.Evaluate(t));

			float _scale = _scaleCurve.Evaluate (t);

			panel.transform.localScale = new Vector3 (_scale, _scale, _scale);
			yield return new WaitForEndOfFrame ();
		}
		// HideCR counts t up from here, so this reset is what lets it start from full alpha.
		t = 0;

		yield return new WaitForSeconds (waitTime);
		_particles.Stop ();
	}

	private IEnumerator HideCR()
	{
		yield return new WaitForEndOfFrame ();
		while (t < 1) {
			t += Time.deltaTime * showSpeed;
			cr.SetAlpha (Mathf.Lerp (1, 0, t));
			// Scale copies the alpha just set, so at t 0.5 the panel is half size.
			panel.transform.localScale = new Vector3 (cr.GetAlpha (),cr.GetAlpha (),cr.GetAlpha ());
			yield return new WaitForEndOfFrame ();
		}

		gameObject.SetActive (false);
		_active = false;
	}

	public bool IsShowing()
	{
		return _active;
	}

	public void BotonClose()
	{
		StartCoroutine (HideCR ());
	}

}
