/*
 * Relays an animation event so the linked wall runs its jump.
 */
using UnityEngine;

public class BarreraAnimationEvents : MonoBehaviour {

    [SerializeField]
    private BarreraAnimations barrera;

    public void AnimateJump () {
        barrera.AnimateJump();
	}
}
