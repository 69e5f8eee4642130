/*
 * Slides three UI RectTransforms back and forth along x forever, each with its own curve and
 * speed. Start launches one outbound coroutine per line. Each coroutine advances a time value by
 * deltaTime times its speed, samples the curve and uses the result as the x position. Once the
 * sampled value passes a fixed bound, it starts the matching return coroutine, which walks time
 * back down from 1 and then restarts the outbound one. Each curve must actually reach its bounds,
 * or that phase never ends. The three loops share no state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimacionFondo : MonoBehaviour {

    public RectTransform linea1;
    public RectTransform lineareves;
    public RectTransform lineagorda;

    public AnimationCurve curvalinea1;
    public AnimationCurve curvalineareves;
    public AnimationCurve curvalineagorda;

    /// <summary>
    /// Multipliers on Time.deltaTime. With speed 0.5 at 50 fps, each frame adds 0.01 to the curve
    /// time, so a sweep from 0 to 1 takes about 100 frames.
    /// </summary>
    public float speedlinea1;
    public float speedlineareves;
    public float speedlineagorda;
    // Use this for initialization
    void Start () {
        StartCoroutine(AnimacionLinea1Ida());
        StartCoroutine(AnimacionLineaRevesIda());
        StartCoroutine(AnimacionLineaGordaIda());
	}

    IEnumerator AnimacionLinea1Ida(){
        float currentTime = 0.0f;

        float curveAmount = curvalinea1.Evaluate(currentTime);

        // The curve output is the x coordinate itself, so 700 is a local-space position, not a
        // curve time. The outbound phase lasts until the curve yields 700 or more.
        while (curveAmount < 700)
        {
            currentTime += Time.deltaTime*speedlinea1;
            curveAmount = curvalinea1.Evaluate(currentTime);

            linea1.localPosition = new Vector3(curveAmount, 0, 0);
            yield return null;
        }
        // Chains to the return phase instead of looping in place. This coroutine then ends, so
        // only one coroutine per line is running at any time.
        StartCoroutine(AnimacionLinea1Vuelta());
    }
    IEnumerator AnimacionLinea1Vuelta()
    {
        // The return phase starts at curve time 1 and runs time downward, replaying the same curve
        // backwards until x drops to -50 or lower.
        float currentTime = 1f;
        float curveAmount = curvalinea1.Evaluate(currentTime);

        while (curveAmount > -50)
        {
            currentTime -= Time.deltaTime * speedlinea1;
            curveAmount = curvalinea1.Evaluate(currentTime);

            linea1.localPosition = new Vector3(curveAmount, 0, 0);
            yield return null;
        }
        StartCoroutine(AnimacionLinea1Ida());
    }
    IEnumerator AnimacionLineaRevesIda()
    {
        float currentTime = 0.0f;

        float curveAmount = curvalineareves.Evaluate(currentTime);

        // This curve runs the other way: the outbound phase ends once x falls to -25 or lower, and
        // the return phase ends once x climbs to 620.
        while (curveAmount > -25)
        {
            currentTime += Time.deltaTime * speedlineareves;
            curveAmount = curvalineareves.Evaluate(currentTime);

            lineareves.localPosition = new Vector3(curveAmount, 0, 0);
            yield return null;
        }
        StartCoroutine(AnimacionLineaRevesVuelta());
    }
    IEnumerator AnimacionLineaRevesVuelta()
    {
        float currentTime = 1f;
        float curveAmount = curvalineareves.Evaluate(currentTime);

        while (curveAmount < 620f)
        {
            currentTime -= Time.deltaTime * speedlineareves;
            curveAmount = curvalineareves.Evaluate(currentTime);

            lineareves.localPosition = new Vector3(curveAmount, 0, 0);
            yield return null;
        }
        StartCoroutine(AnimacionLineaRevesIda());
    }
    IEnumerator AnimacionLineaGordaIda()
    {
        float currentTime = 0.0f;

        float curveAmount = curvalineagorda.Evaluate(currentTime);

        while (curveAmount > -135)
        {
            currentTime += Time.deltaTime * speedlineagorda;
            curveAmount = curvalineagorda.Evaluate(currentTime);

            // y is pinned at -822, so this line only slides along x.
            lineagorda.localPosition = new Vector3(curveAmount, -822, 0);
            yield return null;
        }
        StartCoroutine(AnimacionLineaGordaVuelta());
    }
    IEnumerator AnimacionLineaGordaVuelta()
    {
        float currentTime = 1f;
        float curveAmount = curvalineagorda.Evaluate(currentTime);

        while (curveAmount < 900f)
        {
            currentTime -= Time.deltaTime * speedlineagorda;
            curveAmount = curvalineagorda.Evaluate(currentTime);

            lineagorda.localPosition = new Vector3(curveAmount, -822, 0);
            yield return null;
        }
        StartCoroutine(AnimacionLineaGordaIda());
    }

    // Update is called once per frame
    void Update () {
		
	}
}
