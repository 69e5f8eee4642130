using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shakes a UI element (the "GOAL" message of the match) around the place it had when Play was
/// called: every frame the anchored position is moved by a random offset of up to intensidad
/// units on each axis. Stop puts it back where it was.
/// </summary>
public class ShakeUI : MonoBehaviour
{
	public float intensidad = 10f;

	RectTransform rectTransform;
	Vector2 posicionInicial;
	bool temblando;

	void Awake()
	{
		BuscarRectTransform();
	}

	/// <summary>
	/// Starts shaking. A second Play while shaking keeps the first start position.
	/// </summary>
	public void Play()
	{
		BuscarRectTransform();
		if (rectTransform == null || temblando)
			return;

		posicionInicial = rectTransform.anchoredPosition;
		temblando = true;
	}

	/// <summary>
	/// Stops shaking and restores the start position. Does nothing when not shaking.
	/// </summary>
	public void Stop()
	{
		if (!temblando)
			return;

		temblando = false;
		rectTransform.anchoredPosition = posicionInicial;
	}

	void Update()
	{
		if (!temblando)
			return;

		rectTransform.anchoredPosition = posicionInicial + new Vector2(Random.Range(-intensidad, intensidad), Random.Range(-intensidad, intensidad));
	}

	void OnDisable()
	{
		// The message can be hidden in the middle of a shake; it must not keep an offset that the
		// next Play would take as its start position.
		Stop();
	}

	void BuscarRectTransform()
	{
		if (rectTransform != null)
			return;

		rectTransform = GetComponent<RectTransform>();
		if (rectTransform == null)
		{
			Graphic grafico = GetComponent<Graphic>();
			if (grafico != null)
				rectTransform = grafico.rectTransform;
		}
	}
}
