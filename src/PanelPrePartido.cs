/*
 * Sets up the pre-match screen by writing both team names from the GameManager league list. It
 * builds a customized player body on the side of the team the player controls and places a
 * randomly picked rival prefab on the other side. The player body gets skin and boot textures
 * loaded from Resources by names kept in GamePersistentData, plus a hair prefab tinted with the
 * saved color and attached to the head bone. Both bodies then get a kit texture looked up by name
 * in GameManager.equipaciones. Continue hides the VS marker and labels and hands off to
 * GameManager.CargarPartido.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PanelPrePartido : MonoBehaviour {

	public Text localTeam;
	public Text visitorTeam;
	public Text continuar;
	public GameObject VS;

	public Transform localPos;
	public Transform visitorPos;
    /// <summary>
    /// Set by Show to the head bone of the player body, which becomes the parent of the hair
    /// instance.
    /// </summary>
    private Transform pospelo;
    /// <summary>
    /// Rival body prefabs; Show picks one at random, so at least one entry is needed or the index
    /// into it fails.
    /// </summary>
    public GameObject[] rival;
	
	/// <summary>
	/// Player body prefab whose "polySurface1308" renderer carries boots in material 0, kit in
	/// material 1 and skin in material 2.
	/// </summary>
	public GameObject cuerpoPrefab;

	/// <summary>
	/// Both branches do the same work, mirrored: the player body goes to the side given by
	/// GamePersistentData.Team and the rival goes to the other side.
	/// </summary>
	public void Show () {
		// localTemp and visitanteTemp are 1-based, so team 1 reads ligaJugador[0].
		localTeam.text = GameManager.Instance.ligaJugador[GameManager.Instance.localTemp - 1].Name.ToUpper ();
		visitorTeam.text = GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp - 1].Name.ToUpper ();
		
		// The player is the home side only when the saved team number equals localTemp; in every
		// other case the player is built at visitorPos.
		if (GameManager.Instance.GamePersistentData.Team == GameManager.Instance.localTemp) {
			
			this.gameObject.SetActive (true);
			GameObject Local = Instantiate (cuerpoPrefab, localPos.position, localPos.rotation, localPos) as GameObject;
			// Texture paths are folder plus saved name, for example "Pieles/" followed by the
			// value of Textura.
			Local.transform.FindChild ("polySurface1308").GetComponent<Renderer> ().materials[2].mainTexture = Resources.Load<Texture> ("Pieles/" + GameManager.Instance.GamePersistentData.Textura);
			Local.transform.FindChild ("polySurface1308").GetComponent<Renderer> ().materials[0].mainTexture = Resources.Load<Texture> ("Botas/" + GameManager.Instance.GamePersistentData.Botas);

            // The hair is created at the side's anchor first and only afterwards reparented to the
            // head bone.
            GameObject Pelo = Instantiate(GameManager.Instance.LoadPelo(GameManager.Instance.GamePersistentData.PeloIndex), localPos.position, localPos.rotation, localPos) as GameObject;

            // Walks the rig hierarchy one level at a time; if any named bone is absent, FindChild
            // yields null and the next call throws.
            pospelo = (Local.transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("mixamorig:Neck").FindChild("mixamorig:Head").FindChild("mixamorig:HeadTop_End")).transform;
            // Unity appends "(Clone)" to instantiated objects, so these checks match the Pelo7 and
            // Pelo10 prefabs. Pelo7 tints only its second material, Pelo10 tints its first two,
            // and every other hair tints its main material.
            if (Pelo.name == "Pelo7(Clone)")
            {
                Pelo.GetComponentInChildren<Renderer>().materials[1].color = GameManager.Instance.GamePersistentData.Color;
            }else if(Pelo.name == "Pelo10(Clone)"){
                Pelo.GetComponentInChildren<Renderer>().materials[0].color = GameManager.Instance.GamePersistentData.Color;
                Pelo.GetComponentInChildren<Renderer>().materials[1].color = GameManager.Instance.GamePersistentData.Color;
            }else{
                Pelo.GetComponentInChildren<Renderer>().material.color = GameManager.Instance.GamePersistentData.Color;
            }
            // Assigning parent keeps the hair's world position, so from here on it moves with the
            // head bone.
            Pelo.transform.parent = pospelo;

            // The int overload excludes the upper bound, so with 3 rivals the pick is 0, 1 or 2.
            int rivalEquip = Random.Range(0, rival.Length);

            GameObject Visitor = Instantiate(rival[rivalEquip].gameObject, visitorPos.position, visitorPos.rotation, visitorPos) as GameObject;

            // When both clubs list the same home kit name, the visitor wears its away kit
            // (EquipVisitante) so the two sides differ; otherwise each wears its home kit.
            if (GameManager.Instance.ligaJugador[GameManager.Instance.localTemp - 1].EquipLocal == GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp - 1].EquipLocal)
            {
                // Each kit name is tested against both sides in the same pass without breaking, so
                // a side with no matching entry keeps its prefab texture, and with duplicate names
                // the last match wins.
                for (int k = 0; k < GameManager.Instance.equipaciones.Length; k++)
                {
                    if (GameManager.Instance.equipaciones[k].name == GameManager.Instance.ligaJugador[GameManager.Instance.localTemp - 1].EquipLocal)
                    {
                        Local.transform.FindChild("polySurface1308").GetComponent<Renderer>().materials[1].SetTexture("_MainTex", GameManager.Instance.equipaciones[k].equipacion);
                    }
                    if (GameManager.Instance.equipaciones[k].name == GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp - 1].EquipVisitante)
                    {
                        // Rival prefabs nest their body under "CuerpoDefensa", unlike
                        // cuerpoPrefab, which has "polySurface1308" directly below its root.
                        Visitor.transform.FindChild("CuerpoDefensa").FindChild("polySurface1308").GetComponent<Renderer>().materials[1].SetTexture("_MainTex", GameManager.Instance.equipaciones[k].equipacion);
                    }
                }
            } else
            {
                for (int k = 0; k < GameManager.Instance.equipaciones.Length; k++)
                {
                    if (GameManager.Instance.equipaciones[k].name == GameManager.Instance.ligaJugador[GameManager.Instance.localTemp - 1].EquipLocal)
                    {
                        Local.transform.FindChild("polySurface1308").GetComponent<Renderer>().materials[1].SetTexture("_MainTex", GameManager.Instance.equipaciones[k].equipacion);
                    }
                    if (GameManager.Instance.equipaciones[k].name == GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp - 1].EquipLocal)
                    {
                        Visitor.transform.FindChild("CuerpoDefensa").FindChild("polySurface1308").GetComponent<Renderer>().materials[1].SetTexture("_MainTex", GameManager.Instance.equipaciones[k].equipacion);
                    }
                }
            }
        }else
		{
			// Mirror of the branch above, with the player body at visitorPos and the rival at
			// localPos.
			this.gameObject.SetActive (true);
			GameObject Visitor = Instantiate (cuerpoPrefab, visitorPos.position, visitorPos.rotation, visitorPos) as GameObject;

            Visitor.transform.FindChild ("polySurface1308").GetComponent<Renderer> ().materials[2].mainTexture = Resources.Load<Texture> ("Pieles/" + GameManager.Instance.GamePersistentData.Textura);
			Visitor.transform.FindChild ("polySurface1308").GetComponent<Renderer> ().materials[0].mainTexture = Resources.Load<Texture> ("Botas/" + GameManager.Instance.GamePersistentData.Botas);

			GameObject Pelo = Instantiate (GameManager.Instance.LoadPelo(GameManager.Instance.GamePersistentData.PeloIndex), visitorPos.position, visitorPos.rotation, visitorPos) as GameObject;

            pospelo = (Visitor.transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("mixamorig:Neck").FindChild("mixamorig:Head").FindChild("mixamorig:HeadTop_End")).transform;
            if (Pelo.name == "Pelo7(Clone)")
            {
                Pelo.GetComponentInChildren<Renderer>().materials[1].color = GameManager.Instance.GamePersistentData.Color;
            }
            else if (Pelo.name == "Pelo10(Clone)")
            {
                Pelo.GetComponentInChildren<Renderer>().materials[0].color = GameManager.Instance.GamePersistentData.Color;
                Pelo.GetComponentInChildren<Renderer>().materials[1].color = GameManager.Instance.GamePersistentData.Color;
            }
            else
            {
                Pelo.GetComponentInChildren<Renderer>().material.color = GameManager.Instance.GamePersistentData.Color;
            }
            Pelo.transform.parent = pospelo;
            
            int rivalEquip = Random.Range(0, rival.Length);

            // In this branch, Local holds the rival, so its lookups go through "CuerpoDefensa".
            GameObject Local = Instantiate(rival[rivalEquip].gameObject, localPos.position, localPos.rotation, localPos) as GameObject;

            // Same kit rule as the home branch: a shared home kit name sends the visitor, here the
            // player body, into EquipVisitante.
            if (GameManager.Instance.ligaJugador[GameManager.Instance.localTemp - 1].EquipLocal == GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp - 1].EquipLocal)
            {
                for (int k = 0; k < GameManager.Instance.equipaciones.Length; k++)
                {
                    if (GameManager.Instance.equipaciones[k].name == GameManager.Instance.ligaJugador[GameManager.Instance.localTemp - 1].EquipLocal)
                    {
                        Local.transform.FindChild("CuerpoDefensa").FindChild("polySurface1308").GetComponent<Renderer>().materials[1].SetTexture("_MainTex", GameManager.Instance.equipaciones[k].equipacion);
                    }
                    if (GameManager.Instance.equipaciones[k].name == GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp - 1].EquipVisitante)
                    {
                        Visitor.transform.FindChild("polySurface1308").GetComponent<Renderer>().materials[1].SetTexture("_MainTex", GameManager.Instance.equipaciones[k].equipacion);
                    }
                }
            }
            else
		    {
                for (int k = 0; k < GameManager.Instance.equipaciones.Length; k++)
                {
                    if (GameManager.Instance.equipaciones[k].name == GameManager.Instance.ligaJugador[GameManager.Instance.localTemp - 1].EquipLocal)
                    {
                        Local.transform.FindChild("CuerpoDefensa").FindChild("polySurface1308").GetComponent<Renderer>().materials[1].SetTexture("_MainTex", GameManager.Instance.equipaciones[k].equipacion);
                    }
                    if (GameManager.Instance.equipaciones[k].name == GameManager.Instance.ligaJugador[GameManager.Instance.visitanteTemp - 1].EquipLocal)
                    {
                        Visitor.transform.FindChild("polySurface1308").GetComponent<Renderer>().materials[1].SetTexture("_MainTex", GameManager.Instance.equipaciones[k].equipacion);
                    }
                }
            }
        }
	}

	/// <summary>
	/// Leaves this panel's GameObject active and only hides the VS marker, both team labels and the
	/// continue label before asking GameManager to load the match.
	/// </summary>
	public void Continue () {
		VS.SetActive (false);
		localTeam.gameObject.SetActive (false);
		visitorTeam.gameObject.SetActive (false);
		continuar.gameObject.SetActive (false);

		GameManager.Instance.CargarPartido ();
	}

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
