/*
 * Animation events that swap visibility between the real ball and a second ball renderer that the
 * animation moves. ShowBall hands the real ball that renderer's pose and clears its animating
 * flag.
 */
using UnityEngine;

public class BallAnimationEvents : MonoBehaviour {

    [SerializeField]
    private MeshRenderer trueBallRenderer;

    [SerializeField]
    private MeshRenderer fakeBallRenderer;

    private void Start()
    {
        // Renderers left unassigned in the inspector are found by object name at start, and the
        // scene opens with the real ball visible.
        if (!trueBallRenderer)
            trueBallRenderer = GameObject.Find ("BallGuapa").GetComponent<MeshRenderer>();
        if (!fakeBallRenderer)
            fakeBallRenderer = GameObject.Find ("Pelotilla").GetComponent<MeshRenderer>();

        fakeBallRenderer.enabled = false;
        trueBallRenderer.enabled = true;
    }

    public void HideBall()
    {
        trueBallRenderer.enabled = false;
        fakeBallRenderer.enabled = true;
    }

    public void ShowBall()
    {
        // The pose is copied before re-enabling so the real ball reappears where the animated ball
        // ended, not where it was hidden.
        trueBallRenderer.transform.position = fakeBallRenderer.transform.position;
        trueBallRenderer.transform.rotation = fakeBallRenderer.transform.rotation;
        trueBallRenderer.GetComponent<Pelota>().animating = false;
        trueBallRenderer.enabled = true;
        fakeBallRenderer.enabled = false;
    }

}
