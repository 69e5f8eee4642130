using UnityEngine;

/// <summary>
/// Controller instance shortcut.
/// Allows to access to all basic gameplay components from one place.
/// </summary>
public class Controller : MonoBehaviour
{
    /// <summary>
    /// The simulation controller.
    /// </summary>
    public MatchSimulation sim;

    /// <summary>
    /// The sounds of effects in the game.
    /// </summary>
    public SFXManager sfx;

    /// <summary>
    /// The awake message.
    /// </summary>
    private void Awake()
    {
        //Once you declare all values them works almost as a singleton
        con.sim = sim;
        // Awake runs before any Start, so code reading these in Start or later sees both values.
        con.sfx = sfx;
    }

    
}
