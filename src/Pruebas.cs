/*
 * Test script where pressing C plays a glow animation on an image, driving its alpha and local x
 * from two curves as time advances at velanim per second.
 */
using System.Collections;
using UnityEngine.UI;
using UnityEngine;

public class Pruebas : MonoBehaviour {

	public Image brilloImg;
	public AnimationCurve animBrillo;
	public AnimationCurve animmovX;
	public AnimationCurve animMovY;
	public float velanim;
	
	void Start () {
	}
	
	void Update () {
		// Each press starts another coroutine, and overlapping runs all write to the same image.
		if(Input.GetKeyDown(KeyCode.C)){
			StartCoroutine(AnimacionBoton());
		}
	}

	private IEnumerator AnimacionBoton (){
		float currentTime = 0.0f;
		float curveAmountBrillo = animBrillo.Evaluate(currentTime);
		float curveamountX = animmovX.Evaluate(currentTime);
		Color imgColor = brilloImg.color;
		while(currentTime < 1.0f){
			// With velanim 2 the loop ends after about half a second, and the last frame may read
			// the curves slightly past 1.
			currentTime += Time.deltaTime * velanim;
			curveAmountBrillo = animBrillo.Evaluate(currentTime);
			imgColor.a = curveAmountBrillo;
			curveamountX = animmovX.Evaluate(currentTime);
			brilloImg.color = imgColor;
			brilloImg.transform.localPosition = new Vector3(curveamountX, 0.0f, 0.0f);
			yield return null;
		}
		yield return null;
	}
}
