/*
 * Relays calls to the ball (Pelota), camera (SpectacularCameraController) and player mover
 * (JugadorMover) scripts. Start resolves those references once. Every relay except StopCelebration
 * first checks the scene name read in Start against three play scenes and does nothing elsewhere.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AnimationEvents : MonoBehaviour {

	[SerializeField] private Pelota pelotaScript;
	[SerializeField] private SpectacularCameraController cameraScript;
	[SerializeField] private JugadorMover jugadorMover;

	private Scene activeScene;

	private Animator ballAnimator;
	// Use this for initialization
	void Start () {
        activeScene = SceneManager.GetActiveScene();

        // In these scenes, references left unassigned in the inspector are found by object name.
        // Outside them nothing is resolved, which is why the same scene test guards each relay
        // that uses them.
        if (activeScene.name == "PlayScenePruebas" || activeScene.name == "PlaySceneTocandoIA" || activeScene.name == "playScene_Portero")
        {
            if (!pelotaScript)
            {
                pelotaScript = GameObject.Find("BallGuapa").GetComponent<Pelota>();
            }

            if (!cameraScript)
            {
                cameraScript = GameObject.Find("Camera").GetComponent<SpectacularCameraController>();
            }
            // Assigned unconditionally, unlike the two fields above, so any inspector value for
            // jugadorMover is replaced in these scenes.
            jugadorMover = con.sim.jugadorMover;
        }

	}

    public void ChutarPelota()
    {

        if (activeScene.name == "PlayScenePruebas" || activeScene.name == "PlaySceneTocandoIA" || activeScene.name == "playScene_Portero")
        {
            pelotaScript.TriggerChute();
            cameraScript.TriggerCameraAnimation();
        }
	}
	/// <summary>
	/// Makes three ball calls in sequence: clear its movement, make it kinematic, then enable
	/// gesture input.
	/// </summary>
	public void EnableGesture()
	{
        if (activeScene.name == "PlayScenePruebas" || activeScene.name == "PlaySceneTocandoIA" || activeScene.name == "playScene_Portero")
        {
            pelotaScript.RemoveMovimiento();
            pelotaScript.PelotaKinematic();
            pelotaScript.EnableGesture();
        }
	}
    public void EnableGestureDribbling()
    {

        if (activeScene.name == "PlayScenePruebas" || activeScene.name == "PlaySceneTocandoIA" || activeScene.name == "playScene_Portero")
        {
            pelotaScript.EnableGestureDribbling();
        }
        
    }

    /// <summary>
    /// Starts the player's dribble movement, re-enables dribble gestures on the ball and switches
    /// the camera into dribbling mode.
    /// </summary>
    public void TriggerDribble()
    {
        if (activeScene.name == "PlayScenePruebas" || activeScene.name == "PlaySceneTocandoIA" || activeScene.name == "playScene_Portero")
        {
            jugadorMover.TriggerDribble();
            pelotaScript.EnableGestureDribbling();
            cameraScript.SetDribbling(true);
        }
    }

	public void ResetTipoTiro()
	{
        if (activeScene.name == "PlayScenePruebas" || activeScene.name == "PlaySceneTocandoIA" || activeScene.name == "playScene_Portero")
        {
            // Sets the shot type back to FALTA. SetTipoTiro also clears the player's StrongKick
            // trigger and re-enables its animator.
            jugadorMover.SetTipoTiro(JugadorMover.TipoMovimiento.FALTA);
        }
    }

    public void ConducirPelota(){

        if (activeScene.name == "PlayScenePruebas" || activeScene.name == "PlaySceneTocandoIA" || activeScene.name == "playScene_Portero")
        {
            pelotaScript.ConducirPelota();
        }
    }

    /// <summary>
    /// Has no scene check, so it relies on jugadorMover having been set by the inspector or by
    /// Start.
    /// </summary>
    public void StopCelebration()
    {
        jugadorMover.StopCelebration();
    }
}
