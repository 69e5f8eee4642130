/*
 * Drives a team status panel that shows three 0–100 ratings (Liderazgo, Entrenador, Aficion) from
 * GameManager's persistent data as bars, arrows and numbers. Show picks a coach message from
 * Liderazgo and starts two coroutines together: one slides the panel in along x, the other grows
 * the bars. EventosLiderazgo spends one stamina to raise coach or fan affinity once, saves, then
 * calls UpdateBarras. UpdateBarras stops every running coroutine on this component and writes the
 * final bar values straight away. PedirTraspasoSi handles the transfer dialog: it lowers two
 * ratings, saves, and moves to the signings panel.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PanelEquipo : MonoBehaviour
{
	/// <summary>
	/// Each barra* is scaled only on x, so a rating of 60 gives a width factor of 0.6; each flecha*
	/// is moved onto its matching posFlecha* anchor.
	/// </summary>
	public RectTransform barraLiderazgo;
	public RectTransform flechaLiderazgo;
	public RectTransform posFlechaLiderazgo;
	public Text lider;
	public RectTransform barraEntrenador;
	public RectTransform flechaEntrenador;
	public RectTransform posFlechaEntrenador;
	public Text entrena;
	public RectTransform barraAficion;
	public RectTransform flechaAficion;
	public RectTransform posFlechaAficion;
	public Text aficio;
	public PanelFichajes panelfichajes;
	public PanelNoEnergia panelNoEnergia;
	public GameObject panelTraspaso;
	public PanelAffinity panelAffinity;
	public PanelPopUp panelPopUp;
	public Text mensajeEntrenador;
	public Image botonTraspaso;
	public Color botonTrasTrans;
	/// <summary>
	/// The curve value is used directly as the panel's local x position; AnimacionPanel runs until
	/// it returns zero or less.
	/// </summary>
	public AnimationCurve show;
	public float showSpeed;
	/// <summary>
	/// Maps progress t to an interpolation factor, used both for bar width and for the counting-up
	/// number.
	/// </summary>
	public AnimationCurve barrasAnimation;
	/// <summary>
	/// This is a field rather than a local, so restarting BarsAnimation resets the shared progress
	/// to zero.
	/// </summary>
	private float t;
	public float animationSpeed = 1f;

	public void Show()
	{
		this.gameObject.SetActive(true);
		GamePersistentData gamePersistentData = Singleton<GameManager>.Instance.GamePersistentData;
		// The five ranges do not overlap, so exactly one message is chosen; for example, Liderazgo
		// 72 fails the first test and passes the 70–85 test, giving MensajeEntrenador2.
		if (gamePersistentData.Liderazgo >= 85.0)
		{
			this.mensajeEntrenador.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Menu.Equipo.MensajeEntrenador1").ToUpper();
		}
		if (gamePersistentData.Liderazgo < 85.0 && gamePersistentData.Liderazgo >= 70.0)
		{
			this.mensajeEntrenador.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Menu.Equipo.MensajeEntrenador2").ToUpper();
		}
		if (gamePersistentData.Liderazgo < 70.0 && gamePersistentData.Liderazgo >= 50.0)
		{
			this.mensajeEntrenador.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Menu.Equipo.MensajeEntrenador3").ToUpper();
		}
		if (gamePersistentData.Liderazgo < 50.0 && gamePersistentData.Liderazgo >= 25.0)
		{
			this.mensajeEntrenador.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Menu.Equipo.MensajeEntrenador4").ToUpper();
		}
		if (gamePersistentData.Liderazgo < 25.0)
		{
			this.mensajeEntrenador.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Menu.Equipo.MensajeEntrenador5").ToUpper();
		}
		// The button is only recoloured here and never reset, so the change lasts as long as this
		// Image does.
		if (gamePersistentData.Traspasado)
		{
			this.botonTraspaso.color = this.botonTrasTrans;
		}
		this.AnimationShow();
	}
	private void Start()
	{
	}
	private void Update()
	{
	}
	private IEnumerator BarsAnimation()
	{
		// Waits one frame end before reading the data and setting bars.
		yield return new WaitForEndOfFrame();
		Vector3 initScale = new Vector3(0f, 1f, 1f);
		Vector3 _scaleLiderazgo = new Vector3(Singleton<GameManager>.Instance.GamePersistentData.Liderazgo / 100f, 1f, 1f);
		Vector3 _scaleEntrenador = new Vector3(Singleton<GameManager>.Instance.GamePersistentData.Entrenador / 100f, 1f, 1f);
		Vector3 _scaleAficion = new Vector3(Singleton<GameManager>.Instance.GamePersistentData.Aficion / 100f, 1f, 1f);
		this.t = 0f;
		float _lider = Singleton<GameManager>.Instance.GamePersistentData.Liderazgo;
		float _entre = Singleton<GameManager>.Instance.GamePersistentData.Entrenador;
		float _afici = Singleton<GameManager>.Instance.GamePersistentData.Aficion;
		while (this.t < 1f)
		{
			// At animationSpeed 1 the loop lasts about one second; 2 halves that.
			this.t += Time.deltaTime * this.animationSpeed;
			float lerp = this.barrasAnimation.Evaluate(this.t);
			// Ratings under 5 skip the animation and are written at their final size and value on
			// every frame.
			if (_lider >= 5f)
			{
				this.barraLiderazgo.localScale = Vector3.Lerp(initScale, _scaleLiderazgo, lerp);
				this.flechaLiderazgo.position = this.posFlechaLiderazgo.position;
				float amount = Mathf.Lerp(0f, _lider, lerp);
				// The "##" format has no decimal places, so 72.6 is shown as 73.
				this.lider.text = amount.ToString("##");
			}
			else
			{
				this.barraLiderazgo.localScale = _scaleLiderazgo;
				this.flechaLiderazgo.position = this.posFlechaLiderazgo.position;
				this.lider.text = _lider.ToString("##");
			}
			if (_entre >= 5.0)
			{
				this.barraEntrenador.localScale = Vector3.Lerp(initScale, _scaleEntrenador, lerp);
				this.flechaEntrenador.position = this.posFlechaEntrenador.position;
				float amount = Mathf.Lerp(0f, _entre, lerp);
				this.entrena.text = amount.ToString("##");
			}
			else
			{
				this.barraEntrenador.localScale = _scaleEntrenador;
				this.flechaEntrenador.position = this.posFlechaEntrenador.position;
				this.entrena.text = _entre.ToString("##");
			}
			if (_afici >= 5f)
			{
				this.barraAficion.localScale = Vector3.Lerp(initScale, _scaleAficion, lerp);
				this.flechaAficion.position = this.posFlechaAficion.position;
				float amount = Mathf.Lerp(0f, _afici, lerp);
				this.aficio.text = amount.ToString("##");
			}
			else
			{
				this.barraAficion.localScale = _scaleAficion;
				this.flechaAficion.position = this.posFlechaAficion.position;
				this.aficio.text = _afici.ToString("##");
			}
			yield return new WaitForEndOfFrame();
		}
	}
	private void UpdateBarras()
	{
		// Stopping all coroutines stops BarsAnimation from overwriting these final values on a
		// later frame; it also stops the slide-in animation partway if it is still running.
		this.StopAllCoroutines();
		this.barraLiderazgo.localScale = new Vector3(Singleton<GameManager>.Instance.GamePersistentData.Liderazgo / 100f, 1f, 1f);
		this.flechaLiderazgo.position = this.posFlechaLiderazgo.position;
		this.lider.text = Singleton<GameManager>.Instance.GamePersistentData.Liderazgo.ToString("##");
		this.barraEntrenador.localScale = new Vector3(Singleton<GameManager>.Instance.GamePersistentData.Entrenador / 100f, 1f, 1f);
		this.flechaEntrenador.position = this.posFlechaEntrenador.position;
		this.entrena.text = Singleton<GameManager>.Instance.GamePersistentData.Entrenador.ToString("##");
		this.barraAficion.localScale = new Vector3(Singleton<GameManager>.Instance.GamePersistentData.Aficion / 100f, 1f, 1f);
		this.flechaAficion.position = this.posFlechaAficion.position;
		this.aficio.text = Singleton<GameManager>.Instance.GamePersistentData.Aficion.ToString("##");
	}
	/// <summary>
	/// A tipo of 1 targets the coach and 2 targets the fans; any other value only plays the click
	/// sound. Nothing happens while the affinity or popup panel is open.
	/// </summary>
	public void EventosLiderazgo(int tipo)
	{
		if (this.panelAffinity.IsShowing())
		{
			return;
		}
		if (this.panelPopUp.IsShowing())
		{
			return;
		}
		if (Singleton<AudioManager>.Instance.effectBoton != null)
		{
			Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);
		}
		if (tipo != 1)
		{
			if (tipo == 2)
			{
				// Each affinity can be bought only once, tracked by its flag; a second try opens
				// panelAffinity, and too little stamina opens panelNoEnergia.
				if (Singleton<GameManager>.Instance.GamePersistentData.Stamina >= 1)
				{
					if (!Singleton<GameManager>.Instance.GamePersistentData.AffinityFans)
					{
						Singleton<GameManager>.Instance.RestarEnergia(1);
						// The Plus flag doubles the gain, from 5 to 10 points.
						if (Singleton<GameManager>.Instance.GamePersistentData.PlusAficion)
						{
							Singleton<GameManager>.Instance.GamePersistentData.Aficion += 10f;
						}
						else
						{
							Singleton<GameManager>.Instance.GamePersistentData.Aficion += 5f;
						}
						Singleton<GameManager>.Instance.GamePersistentData.AffinityFans = true;
						// The data is saved before the popup and bar refresh, so the gain and the
						// used flag are stored even if the UI does nothing more.
						Singleton<GameManager>.Instance.SaveData();
						this.panelPopUp.Show(2);
						this.UpdateBarras();
					}
					else
					{
						this.panelAffinity.Show();
					}
				}
				else
				{
					this.panelNoEnergia.Show();
				}
			}
		}
		else if (Singleton<GameManager>.Instance.GamePersistentData.Stamina >= 1)
		{
			if (!Singleton<GameManager>.Instance.GamePersistentData.AffinityCoach)
			{
				Singleton<GameManager>.Instance.RestarEnergia(1);
				if (Singleton<GameManager>.Instance.GamePersistentData.PlusEntrenador)
				{
					Singleton<GameManager>.Instance.GamePersistentData.Entrenador += 10f;
				}
				else
				{
					Singleton<GameManager>.Instance.GamePersistentData.Entrenador += 5f;
				}
				Singleton<GameManager>.Instance.GamePersistentData.AffinityCoach = true;
				Singleton<GameManager>.Instance.SaveData();
				this.panelPopUp.Show(1);
				this.UpdateBarras();
			}
			else
			{
				this.panelAffinity.Show();
			}
		}
		else
		{
			this.panelNoEnergia.Show();
		}
	}
	public void BotonTraspaso()
	{
		// The confirmation dialog opens only while no transfer has been recorded.
		if (!Singleton<GameManager>.Instance.GamePersistentData.Traspasado)
		{
			this.panelTraspaso.SetActive(true);
		}
	}
	/// <summary>
	/// alfinal is true when the player confirms; false just closes the dialog.
	/// </summary>
	public void PedirTraspasoSi(bool alfinal)
	{
		if (alfinal)
		{
			if (Singleton<AudioManager>.Instance.effectBoton != null)
			{
				Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);
			}
			this.panelTraspaso.SetActive(false);
			this.gameObject.SetActive(false);
			// GameObject.Find only returns active objects, so "PanelPlay" must be active in the
			// scene at this point.
			GameObject.Find("PanelPlay").SetActive(false);
			// A confirmed transfer costs 25 points each of fan and coach rating before the
			// signings panel opens and the data is saved.
			Singleton<GameManager>.Instance.GamePersistentData.Aficion -= 25f;
			Singleton<GameManager>.Instance.GamePersistentData.Entrenador -= 25f;
			this.panelfichajes.Show();
			Singleton<GameManager>.Instance.SaveData();
		}
		else
		{
			this.panelTraspaso.SetActive(false);
		}
	}
	private void AnimationShow()
	{
		// Both coroutines run at the same time, so the bars fill while the panel slides in.
		this.StartCoroutine(this.AnimacionPanel());
		this.StartCoroutine(this.BarsAnimation());
	}
	private IEnumerator AnimacionPanel()
	{
		float currentTime = 0f;
		float curveAmount = this.show.Evaluate(currentTime);
		// If the curve starts at zero or below, the loop never runs and the panel keeps its
		// position.
		while (curveAmount > 0f)
		{
			currentTime += Time.deltaTime * this.showSpeed;
			curveAmount = this.show.Evaluate(currentTime);
			// Only x follows the curve; y is kept and z is set to 0.
			this.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(curveAmount, this.gameObject.transform.localPosition.y, 0f);
			yield return null;
		}
	}
}
