/*
 * Relays animation events: ChutarPelota starts the feet component's kick coroutine, and TryRemate
 * does nothing.
 */
using UnityEngine;

public class AtacanteAnimationEvents : MonoBehaviour {
    [SerializeField]
    private CompaneroAtacante at;

    [SerializeField]
    private CompaneroPies pies;

    public void TryRemate () {
	}
	public void ChutarPelota () {
        StartCoroutine(pies.Chutar());
	}
}
