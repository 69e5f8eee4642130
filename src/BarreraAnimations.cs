using System.Collections;
using UnityEngine;

public class BarreraAnimations : MonoBehaviour 
{
    public float maxHeight = 0.5f;
    private float time;
    private Vector3 initPos, finalPos;
    private bool saltando;

    /// <summary>
    /// Each half of the jump lasts this many seconds, so the full jump is about 0.69 s.
    /// </summary>
    private float animationDuration = 0.34733334f;

    public void AnimateJump()
    {
        // Start and peak are captured per jump; a call while the wall is still in the air is
        // ignored, so the wall always lands where it took off.
        if (saltando) return;
        saltando = true;
        initPos = transform.position;
        finalPos = new Vector3(initPos.x, initPos.y + maxHeight, initPos.z);
        StartCoroutine(TriggerJump());
    }

    IEnumerator TriggerJump()
    {
        time = 0f;

        yield return new WaitForEndOfFrame();

        do
        {
            // time can overshoot 1 on the last frame; Lerp clamps, so the wall stops exactly at
            // the peak.
            time += Time.deltaTime / (animationDuration);
            transform.position = Vector3.Lerp(initPos, finalPos, time);
            yield return new WaitForEndOfFrame();
        } while (time < 1);
        // The descent starts only after the rise reaches the peak.
        StartCoroutine(TriggerJump2());
    }

    IEnumerator TriggerJump2()
    {
        yield return new WaitForEndOfFrame();
        time = 0f;

        do
        {
            time += Time.deltaTime / (animationDuration);
            transform.position = Vector3.Lerp(finalPos, initPos, time);
            yield return new WaitForEndOfFrame();
        } while (time < 1);
        saltando = false;
    }

    // Deactivation stops the jump's coroutines, so the next activation may jump again.
    void OnDisable()
    {
        saltando = false;
    }
}
