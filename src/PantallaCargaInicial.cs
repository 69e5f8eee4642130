/*
 * Loads scene 1 in the background but holds its activation, shows a loading label and, after
 * endTime seconds, switches the label to a touch prompt that pulses in scale. The first touch
 * after loading begins lets the loaded scene activate.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PantallaCargaInicial : MonoBehaviour {
    public GameObject imagenFondo;

	public AnimationCurve movX;
	public AnimationCurve movY;
    public AnimationCurve textScale;
    public float textSpeed;
    public float animationSpeed;


    public Text loadingText;
    private AsyncOperation async;


    public float endTime;


    // Use this for initialization
    void Start () {
        
         
        StartCoroutine(Load());
        loadingText.text = Localization.GetString(GameManager.Instance.GameLanguage,"Cargando").ToUpper();
    }

    IEnumerator Load()
    {
		// Waits one frame before starting the load.
		yield return null;
        //Begin to load the Scene you specify
        async = SceneManager.LoadSceneAsync(1);
        //Don't let the Scene activate until you allow it to
        async.allowSceneActivation = false;

        // Loading continues during this delay.
        yield return new WaitForSeconds(endTime);
        StartText();
        loadingText.text = Localization.GetString(GameManager.Instance.GameLanguage, "TouchScreenToStart").ToUpper();
        yield return null;

    }

    void StartText()
    {

        StartCoroutine(AnimacionText());
    }

    IEnumerator AnimacionText()
    {
        float currentTime = 0.0f;
        float curveAmount = textScale.Evaluate(currentTime);
        // The pulse runs while the curve stays at or above 1. Once it drops below 1, StartText
        // begins a fresh pulse from time zero.
        while (curveAmount >= 1)
        {
            currentTime += Time.deltaTime*textSpeed;
             curveAmount = textScale.Evaluate(currentTime);
            loadingText.gameObject.GetComponent<RectTransform>().localScale = new Vector3(curveAmount, curveAmount,curveAmount);
            yield return null;
        }

        StartText();
        
    }
    // Update is called once per frame
    void Update () {
		// async is null until Load has started the load, so touches before that do nothing.
		if (Input.touchCount > 0 && async != null)
		{
			async.allowSceneActivation = true;
		}

    }
}
