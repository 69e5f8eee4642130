/*
 * Shows this panel on request, then hides it after either starting a rewarded video or opening the
 * shop.
 */
using UnityEngine;

public class PanelNoEnergia : MonoBehaviour {
	public MainMenuManager main;
	public VideoAdColony rewardedVideo;

	void Awake () {
		
	}
	
	public void Show() {
		gameObject.SetActive(true);
	}

	public void ShowVideo() {
        rewardedVideo.LLamarRewardedVideo();
		gameObject.SetActive(false);
	}

	public void IrALaTienda() {
		// Goes back one menu level before opening the shop.
		main.Atras();
		main.menuTienda.ShowDedeTopBar();
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
