/*
 * Shot indicator in which, after a 0.2 s delay, an image slides from its start to a marker's local
 * position over maxTime seconds. The panel is shown or hidden through its CanvasGroup alpha. Stop
 * freezes the image where it is, while Reset and Hide return it to the start.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class UIShotIndicator : MonoBehaviour {

    [SerializeField]
    private Image           indicator;
    [SerializeField]
    private RectTransform   indicatorFinal;

    private Vector3         finalPos,
                            initPos;

    private float           time,
                            maxTime = 3;

    private void Start()
    {
        // Both positions are captured once here, so moving the marker later has no effect.
        initPos = indicator.rectTransform.localPosition;
        finalPos = indicatorFinal.localPosition;
        
        HidePanel();

    }

    IEnumerator AnimateBar()
    {
    	yield return new WaitForSeconds(0.2f);
        time = 0;
        do
        {
            // With maxTime 3 each frame adds deltaTime/3, so the slide takes about three seconds.
            // Lerp clamps any overshoot on the last step.
            time += Time.deltaTime / maxTime;
            indicator.rectTransform.localPosition = Vector3.Lerp(initPos, finalPos, time);
            yield return new WaitForEndOfFrame();
        } while (time < 1);
    }

    public void StartKickAnimation()
    {
        StartCoroutine(AnimateBar());
    }

    public void StopKickAnimation()
    {
        StopAllCoroutines();
    }

    public void ResetIndicatorPosition()
    {
        StopAllCoroutines();
        indicator.rectTransform.localPosition = initPos;
    }

    public void ShowPanel()
    {
        GetComponent<CanvasGroup>().alpha = 1;
    }

    public void HidePanel()
    {
        GetComponent<CanvasGroup>().alpha = 0;
        indicator.rectTransform.localPosition = initPos;
    }

    /// <summary>
    /// Returns the slide duration in seconds, not counting the 0.2 s delay.
    /// </summary>
    public float GetMaxTime()
    {
        return maxTime;
    }

}
