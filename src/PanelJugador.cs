/*
 * Fills a player profile panel with the saved player's name, age, team and career totals, and
 * animates bars for three stats and the win ratio. It also builds a 3D body with skin, boots,
 * shirt number, hair and home kit. While the equipment panel is hidden, a one-finger horizontal
 * drag spins the character. Show activates the panel, runs Start again to refresh texts and bars,
 * creates the models under posCuerpo and starts the slide-in; Hide destroys those models and
 * deactivates the panel. All data comes from GameManager.Instance.GamePersistentData and from the
 * league list, which is indexed by Team minus one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PanelJugador : MonoBehaviour {

	public GameObject personaje; 

	public Transform posCuerpo;
	public Transform posPelo;

	/// <summary>
	/// Degrees about Y applied to personaje on each frame the finger moves; Update chooses the
	/// sign.
	/// </summary>
	public float factorRotacion;

	private Vector3 posiniUnity;

	/// <summary>
	/// Screen position where the current touch began; every Moved frame is compared against it, not
	/// against the previous frame.
	/// </summary>
	private Vector2 posini;

	public GameObject pelo;
	public GameObject cuerpo;
	/// <summary>
	/// Sampled by AnimacionPanel as the panel's local Y; the slide stops on the first frame the
	/// curve is zero or below.
	/// </summary>
	public AnimationCurve show;
	public float showSpeed;

	public Image potBar;
	public Image preBar;
	public Image resBar;

	/// <summary>
	/// Shared by all four bar coroutines; its values are read as percentages and divided by 100 to
	/// get the fill.
	/// </summary>
	public AnimationCurve statsAnim;
	public float animSpeed;
	public Image winBar;

	public Text nombre;
	public Text edad;
	public Text equipo;

	public Text numPot;
	public Text numPre;
	public Text numRes;

	public Text jugados;
	public Text ganados;
	public Text pases;
	public Text goles;
	public Text asis;


	public PanelEquipamiento panelEquip;
	public GameObject cuerpoPrefab;


	public void Show()
	{
		gameObject.SetActive(true);
		Start();

		cuerpo = Instantiate(cuerpoPrefab,posCuerpo.position,posCuerpo.rotation,posCuerpo) as GameObject;
		// On mesh polySurface1308, material slot 2 takes the skin, slot 0 the boots and slot 1 the
		// kit; textures are loaded by name from Resources.
		cuerpo.transform.FindChild("polySurface1308").GetComponent<Renderer>().materials[2].mainTexture = Resources.Load<Texture>("Pieles/" + GameManager.Instance.GamePersistentData.Textura );
		cuerpo.transform.FindChild("polySurface1308").GetComponent<Renderer>().materials[0].mainTexture = Resources.Load<Texture>("Botas/" + GameManager.Instance.GamePersistentData.Botas);

		SaberDorsal(cuerpo);

		// The hair is attached to the head-top bone so it follows the head.
		posPelo= cuerpo.transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2")
			.FindChild("mixamorig:Neck").FindChild("mixamorig:Head").FindChild("mixamorig:HeadTop_End").transform;

		// The hair spawns at posCuerpo and is then reparented; setting Transform.parent keeps its
		// world position.
		pelo = Instantiate(GameManager.Instance.LoadPelo(GameManager.Instance.GamePersistentData.PeloIndex),posCuerpo.position,posCuerpo.rotation,posCuerpo) as GameObject;
		pelo.transform.parent = posPelo;

		// Unity appends "(Clone)" to instantiated names, so these checks pick out the Pelo7 and
		// Pelo10 prefabs, which take the colour on specific material slots; any other hair tints
		// its single material.
		if(pelo.name == "Pelo7(Clone)")
		{
			pelo.GetComponentInChildren<Renderer>().materials[1].color = GameManager.Instance.GamePersistentData.Color;
		}

		else if(pelo.name == "Pelo10(Clone)")
		{
			pelo.GetComponentInChildren<Renderer>().materials[0].color = GameManager.Instance.GamePersistentData.Color;
			pelo.GetComponentInChildren<Renderer>().materials[1].color = GameManager.Instance.GamePersistentData.Color;
		}

		else
		{
			pelo.GetComponentInChildren<Renderer>().material.color = GameManager.Instance.GamePersistentData.Color;
		}

		// The rename happens only after tinting, so the clone-name checks above still see the
		// original names.
		pelo.name = "pelazo";

		// Each kit whose name equals the team's EquipLocal sets slot 1; if nothing matches, the
		// prefab's own texture stays.
		for (int i = 0; i < GameManager.Instance.equipaciones.Length; i++)
		{
			if (GameManager.Instance.equipaciones[i].name == GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team -1].EquipLocal)
			{
				cuerpo.transform.FindChild("polySurface1308").GetComponent<Renderer>().materials[1].SetTexture("_MainTex",GameManager.Instance.equipaciones[i].equipacion);
			}
		}

		AnimationShow();
	}


	/// <summary>
	/// Shows the shirt number by shifting the texture offsets of Dorsal2's two materials, using
	/// offsets from GameManager helpers.
	/// </summary>
	void SaberDorsal(GameObject cuerpoObj)
	{
		GameObject dorsal = cuerpoObj.transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("2NumDorsal").FindChild("Dorsal2").gameObject;

		// Up to 9 takes one pair of helpers; above 9, both slots use the Solo helpers and each is
		// given DorsalDerecha.
		if (GameManager.Instance.GamePersistentData.DorsalIzquierda <= 9)
		{
			dorsal.GetComponent<Renderer>().materials[0].mainTextureOffset = GameManager.Instance.DorsalDerecho(GameManager.Instance.GamePersistentData.DorsalDerecha);
			dorsal.GetComponent<Renderer>().materials[1].mainTextureOffset = GameManager.Instance.DorsalIzquierdo(GameManager.Instance.GamePersistentData.DorsalIzquierda);
		}
		else
		{
			dorsal.GetComponent<Renderer>().materials[0].mainTextureOffset = GameManager.Instance.DorsalSoloDer(GameManager.Instance.GamePersistentData.DorsalDerecha);
			dorsal.GetComponent<Renderer>().materials[1].mainTextureOffset = GameManager.Instance.DorsalSoloIzq(GameManager.Instance.GamePersistentData.DorsalDerecha);
		}
	}


	/// <summary>
	/// Destroys only what the last Show created; the next Show builds fresh copies.
	/// </summary>
	public void Hide()
	{
		Destroy(pelo);
		Destroy(cuerpo);
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Unity calls this on first enable, and Show calls it again each time, which refreshes the
	/// texts and restarts the bar coroutines.
	/// </summary>
	public void Start()
	{
		// With a null name, the text keeps whatever it showed before.
		if ( GameManager.Instance.GamePersistentData.Nombre!= null)
		{
			nombre.text = GameManager.Instance.GamePersistentData.Nombre.ToUpper();
		}

		edad.text = Localization.GetString(GameManager.Instance.GameLanguage,"Menu.Player.Edad").ToUpper() + GameManager.Instance.GamePersistentData.Edad;

		equipo.text = Localization.GetString(GameManager.Instance.GameLanguage,"Menu.Player.Equipo").ToUpper() + GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team-1].Name.ToUpper();

		// The newline puts each count under its localized label.
		jugados.text = Localization.GetString(GameManager.Instance.GameLanguage,"Menu.Player.PJ").ToUpper() + "\n" + GameManager.Instance.GamePersistentData.TotalPartidos;
		ganados.text = Localization.GetString(GameManager.Instance.GameLanguage,"Menu.Player.PG").ToUpper() + "\n" +GameManager.Instance.GamePersistentData.TotalGanados;
		pases.text = Localization.GetString(GameManager.Instance.GameLanguage,"Menu.Player.Pases").ToUpper() + "\n" +GameManager.Instance.GamePersistentData.TotalPases;
		goles.text = Localization.GetString(GameManager.Instance.GameLanguage,"Menu.Player.Gols").ToUpper() + "\n" +GameManager.Instance.GamePersistentData.TotalGoals;
		asis.text = Localization.GetString(GameManager.Instance.GameLanguage,"Menu.Player.Asistencias").ToUpper() +"\n" +GameManager.Instance.GamePersistentData.TotalAsistencias;

		numPot.text = GameManager.Instance.GamePersistentData.Potencia.ToString();
		numPre.text = GameManager.Instance.GamePersistentData.Precision.ToString();
		numRes.text = GameManager.Instance.GamePersistentData.Resistencia.ToString();

		// The four coroutines run side by side; Unity stops them when Hide deactivates the object.
		StartCoroutine(AnimacionPotencia());
		StartCoroutine(AnimacionPreci());
		StartCoroutine(AnimacionResis());
		StartCoroutine(AnimacionMatches());
	}
	

	void Update () 
	{
		// Rotation is ignored while the equipment panel is active in the hierarchy.
		if ( ! panelEquip.gameObject.activeInHierarchy)
		{
			if (Input.touchCount > 0)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Began)
				{
					posini = Input.GetTouch(0).position;
				}
			}
			if ( Input.touchCount > 0)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Moved)
				{
					// Example: the touch starts at x=100 and is now at x=150, so finalpos.x is -50
					// and the model turns by -factorRotacion each frame; equal x gives no turn.
					Vector2 finalpos = (posini -Input.GetTouch(0).position);
					if(finalpos.x < 0)
					{
						personaje.transform.Rotate(new Vector3(0,factorRotacion *-1, 0));
					}
					if(finalpos.x  > 0)
					{
						personaje.transform.Rotate(new Vector3(0,factorRotacion, 0));
					}
				}
			}
		}


	}

	void AnimationShow()
	{
		StartCoroutine(AnimacionPanel());
	}



	/// <summary>
	/// Time advances by deltaTime*showSpeed; if the curve starts at zero or below, the panel is
	/// never moved.
	/// </summary>
	IEnumerator AnimacionPanel()
	{
		float currentTime = 0.0f;
		float curveAmount = show.Evaluate(currentTime);
		while( curveAmount > 0.0f) 
		{
			currentTime += Time.deltaTime * showSpeed;
			curveAmount = show.Evaluate(currentTime);
			gameObject.GetComponent<RectTransform>().localPosition = new Vector3(0,curveAmount,0);
			yield return null;
		}
	}


	IEnumerator AnimacionPotencia()
	{
		float currentTime = 0.0f;
		float curveAmount = statsAnim.Evaluate(currentTime);
		// The loop exits once the curve reaches the stat, so the last fill can slightly exceed it.
		// A stat of 75 ends near 0.75.
		while( curveAmount < GameManager.Instance.GamePersistentData.Potencia) 
		{
			currentTime += Time.deltaTime * animSpeed;
			curveAmount = statsAnim.Evaluate(currentTime);
			potBar.GetComponent<Image>().fillAmount = curveAmount/100f;
			yield return null;
		}
	}


	IEnumerator AnimacionPreci()
	{
		float currentTime = 0.0f;
		float curveAmount = statsAnim.Evaluate(currentTime);
		while( curveAmount < GameManager.Instance.GamePersistentData.Precision) 
		{
			currentTime += Time.deltaTime * animSpeed;
			curveAmount = statsAnim.Evaluate(currentTime);
			preBar.GetComponent<Image>().fillAmount = curveAmount/100f;;
			yield return null;
		}
	}



	IEnumerator AnimacionResis()
	{
		float currentTime = 0.0f;
		float curveAmount = statsAnim.Evaluate(currentTime);
		while( curveAmount < GameManager.Instance.GamePersistentData.Resistencia) 
		{
			currentTime += Time.deltaTime * animSpeed;
			curveAmount = statsAnim.Evaluate(currentTime);
			resBar.GetComponent<Image>().fillAmount = curveAmount/100f;
			yield return null;
		}
	}

	IEnumerator AnimacionMatches()
	{
		// With zero wins, the win bar is left untouched and the coroutine ends after one frame.
		if (GameManager.Instance.GamePersistentData.TotalGanados == 0)
		{
			yield return null;
			yield break;
		}

		else
		{
		float currentTime = 0.0f;
		float curveAmount = statsAnim.Evaluate(currentTime);
		// Integer division truncates, for example 7 wins of 9 gives 700/9 = 77.
		int percent = (GameManager.Instance.GamePersistentData.TotalGanados* 100)/GameManager.Instance.GamePersistentData.TotalPartidos;
		while( curveAmount < percent) 
		{
			currentTime += Time.deltaTime * animSpeed;
			curveAmount = statsAnim.Evaluate(currentTime);
			winBar.GetComponent<Image>().fillAmount = curveAmount/100f;
			yield return null;
		}
		}
	}
}
