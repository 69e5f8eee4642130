/*
 * Shows a localized percentage progress label while scene index 1 loads asynchronously.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class PantallaLoad : MonoBehaviour {

	public Text loadingText;
	private AsyncOperation async;

	void Start()
	{
		StartCoroutine (Load ());
	}

	IEnumerator Load()
	{
		yield return null;
		async = SceneManager.LoadSceneAsync (1);
		while (!async.isDone) {
			// Unity's async progress stops at 0.9 until activation, so dividing by 0.9 maps
			// loading onto 0–1; for example, 0.45 shows 50.
			float progress = Mathf.Clamp01(async.progress / 0.9f);
			loadingText.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage,"Cargando").ToUpper()+": "+(progress * 100).ToString("#00") +"%";

			yield return null;
		}
	}

	void Update()
	{
	}
}
