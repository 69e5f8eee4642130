/*
 * Pop-up that fades and scales in, holds for waitTime seconds, then shrinks and fades out before
 * turning itself off. Show starts ShowCR, and ShowCR starts HideCR when it finishes. Both advance
 * the shared t from 0 towards 1. _active stays true from Show until HideCR ends, and IsShowing
 * reports it.
 */
using UnityEngine;
using System.Collections;

public class PanelAffinity : MonoBehaviour {

    public AnimationCurve _scaleCurve;
    public AnimationCurve _fadeCurve;
    public float showSpeed = 1.5f;
    public float waitTime = .5f;

    private CanvasRenderer cr;
    private float t;
    bool _active;


    // Awake runs inside Show's first activation, before the pop-up is marked as showing.
    void Awake()
    {
        _active = false;

        cr = GetComponent<CanvasRenderer>();
        cr.SetAlpha(0);
    }

    // Use this for initialization
    public void Show () {
        gameObject.SetActive(true);
       
        t = 0;

        _active = true;
        // A show or hide still running would share t and could end this show early.
        StopAllCoroutines();
        StartCoroutine(ShowCR());
    }

    IEnumerator ShowCR()
    {
        yield return new WaitForEndOfFrame();
        while (t < 1)
        {
            // t grows by deltaTime times showSpeed, so with showSpeed 1.5 each phase takes about
            // 0.67 seconds. The last step can carry t a little past 1.
            t += Time.deltaTime * showSpeed;
            cr.SetAlpha(_fadeCurve.Evaluate(t));
            float scaleValue = _scaleCurve.Evaluate(t);
            cr.transform.localScale = new Vector3(scaleValue, scaleValue, scaleValue);

            yield return new WaitForEndOfFrame();
        }

        yield return new WaitForSeconds(waitTime);
        t = 0;
	    StartCoroutine(HideCR());
    }

    IEnumerator HideCR()
    {

        yield return new WaitForEndOfFrame();
        while (t < 1)
        {
            t += Time.deltaTime * showSpeed;
            // Hiding is linear rather than curve-driven: at t = 0.5, alpha is 0.5 and scale is
            // 0.5.
            cr.SetAlpha(Mathf.Lerp(1, 0, t));
            cr.transform.localScale = Vector3.Lerp(Vector3.one, Vector3.zero, t);

            yield return new WaitForEndOfFrame();
        }

        _active = false;

        gameObject.SetActive(false);
    }

    public bool IsShowing()
    {
        return _active;
    }

}
