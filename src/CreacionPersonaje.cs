/*
 * Runs a character creation screen where a body, one of several hair pieces and a hair colour are
 * picked, shown on a 3D model and saved. Show spawns the body under posCuerpo, gives it the
 * current texture, spawns every hair prefab on the head bone and shows only the selected one, then
 * fills in the welcome text and the back number. BotonMenos and BotonMas step one of the three
 * indices ipelo, itexture or icolor with wraparound and restyle the live model through the shared
 * fields cuerpoObj, pelazos and pelo. Continuar writes the choice into GameManager's persistent
 * data and shop lists, then hides this screen. Update turns the model while one finger drags
 * across the screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class CreacionPersonaje : MonoBehaviour
{
    public GameObject cuerpo;
    public Texture[] texturas;
    public GameObject[] pelos;
    public Color[] colores;
    public Transform posCuerpo;
    private Transform posPelo;
    public Image gotaDerecha;
    public Image gotaIzquierda;
    public Text bienvenido;
    /// <summary>
    /// Index into texturas for the body texture. It starts at 0, and the buttons keep it in the
    /// range 0 to texturas.Length - 1.
    /// </summary>
    int itexture;
    /// <summary>
    /// Index into both pelos and pelazos for the selected hair. pelazos must have at least as many
    /// slots as pelos, because Show writes pelazos[i] for each i.
    /// </summary>
    int ipelo = 0;
    /// <summary>
    /// Index into colores for the hair colour. It is shared by every hair instance, but only the
    /// visible one is retinted when it changes.
    /// </summary>
    int icolor;
    /// <summary>
    /// The hair instance currently shown. The colour case of the buttons tints only this object.
    /// </summary>
    GameObject pelo;
    GameObject cuerpoObj;
    public PanelTienda peloadquirido;
    /// <summary>
    /// Spawned hair instances, parallel by index to the prefabs in pelos.
    /// </summary>
    public GameObject[] pelazos;
    public GameObject panelTexto;
    public GameObject panelBotones;
    GameObject huesoCabeza;

    public GameObject personaje;
    /// <summary>
    /// Degrees about Y added each frame while the finger moves. The amount does not depend on drag
    /// distance or frame time.
    /// </summary>
    public float factorRotacion;

    Vector3 posiniUnity;
    /// <summary>
    /// Screen position where the current touch began. Update compares later touch positions against
    /// it.
    /// </summary>
    Vector2 posini;

    /// <summary>
    /// Must run before any button or Continuar, since it creates cuerpoObj and fills pelazos. Each
    /// call spawns a new body and a new set of hair, in place of those of the previous call.
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);
        // The hair hangs from the body's head bone, so it goes with the body.
        if (cuerpoObj != null) Destroy(cuerpoObj);
        // The new body becomes a child of posCuerpo, starting at its position and rotation.
        cuerpoObj = Instantiate(cuerpo, posCuerpo.position, posCuerpo.rotation, posCuerpo) as GameObject;
        // The body texture goes in material slot 2 of the named child mesh. The texture buttons
        // write to the same slot, so they must stay in step with this index.
        cuerpoObj.transform.FindChild("polySurface1308").GetComponent<Renderer>().materials[2].mainTexture = texturas[itexture];
        huesoCabeza = cuerpoObj.transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("mixamorig:Neck").FindChild("mixamorig:Head").gameObject;
        // Hair is attached under the head-top bone, found by walking the named bone chain. A
        // missing name along the chain makes FindChild return null and the call fails.
        posPelo = cuerpoObj.transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("mixamorig:Neck").FindChild("mixamorig:Head").FindChild("mixamorig:HeadTop_End").transform;
        for (int i = 0; i < pelos.Length; i++)
        {
            // Each prefab is created at the body's pose. Setting transform.parent keeps its world
            // pose, and from then on it follows the head bone.
            pelo = Instantiate(pelos[i], posCuerpo.position, posCuerpo.rotation, posCuerpo) as GameObject;
            pelo.transform.parent = posPelo;
			pelazos[i] = pelo;
			if(i == ipelo)
			{
				
			} else 
			{
				// Only the selected hair starts visible. The buttons then keep exactly one hair
				// active.
				pelazos[i].SetActive(false);
			}
            // The index-based name drives the tint branches here and in both buttons. For example,
            // pelos[6] becomes "pelo6" and pelos[9] becomes "pelo9".
            pelo.name = "pelo" + i.ToString();
			
			// "pelo6" is tinted only in its second material slot, "pelo9" in its first two slots,
			// and every other hair in its main material.
			if(pelo.name == "pelo6")
			{
                pelo.GetComponentInChildren<Renderer>().materials[1].color = colores[icolor]; //mostaches
			}else if(pelo.name == "pelo9")
			{
				pelo.GetComponentInChildren<Renderer>().materials[0].color = colores[icolor]; // parche
                pelo.GetComponentInChildren<Renderer>().materials[1].color = colores[icolor]; // parche
            }
			else
			{
				// Renderer.material gives this renderer its own material instance, so the tint
				// changes this hair only and not the shared prefab asset.
				pelo.GetComponentInChildren<Renderer>().material.color = colores[icolor];  //parche
			}
			
        }
        // The localized template receives a line break as argument {0} and the player's stored
        // name as argument {1}. The whole greeting is then upper-cased.
        bienvenido.text = (string.Format(Localization.GetString(Singleton<GameManager>.Instance.GameLanguage,"Menu.Inicio.Bienvenida"), "\n", Singleton<GameManager>.Instance.GamePersistentData.Nombre)).ToUpper();

        // The loop leaves pelo on the last hair spawned, so it is pointed back at the selected one
        // for later colour changes.
        pelo = pelazos[ipelo];
        SaberDorsal();
    }

    /// <summary>
    /// Sets the back-number textures by moving the texture offsets of two materials on the named
    /// number mesh. The offsets come from GameManager helpers, and which helper pair is used
    /// depends on whether the stored left digit is 9 or less.
    /// </summary>
    void SaberDorsal()
    {
        GameObject dorsalObj;
        dorsalObj = cuerpoObj.transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("2NumDorsal").FindChild("Dorsal2").gameObject;
        if (Singleton<GameManager>.Instance.GamePersistentData.DorsalIzquierda <= 9)
        {
            dorsalObj.GetComponent<Renderer>().materials[0].mainTextureOffset = Singleton<GameManager>.Instance.DorsalDerecho(Singleton<GameManager>.Instance.GamePersistentData.DorsalDerecha);
            dorsalObj.GetComponent<Renderer>().materials[1].mainTextureOffset = Singleton<GameManager>.Instance.DorsalIzquierdo(Singleton<GameManager>.Instance.GamePersistentData.DorsalIzquierda);
        }
        else
        {
            dorsalObj.GetComponent<Renderer>().materials[0].mainTextureOffset = Singleton<GameManager>.Instance.DorsalSoloDer(Singleton<GameManager>.Instance.GamePersistentData.DorsalDerecha);
            dorsalObj.GetComponent<Renderer>().materials[1].mainTextureOffset = Singleton<GameManager>.Instance.DorsalSoloIzq(Singleton<GameManager>.Instance.GamePersistentData.DorsalDerecha);
        }
    }
    /// <summary>
    /// Steps one choice backward: parte 1 is hair, 2 is body texture and 3 is colour. Any other
    /// value does nothing. Each index wraps from 0 to its last entry; with 10 hair prefabs, ipelo 0
    /// becomes 9.
    /// </summary>
    public void BotonMenos(int parte)
    {
        switch (parte)
        {
            case 1:

                if (ipelo == 0)
                {
                    // The old hair is hidden before the new one is shown, so exactly one stays
                    // visible. pelo is then moved so that colour changes reach the new hair.
                    pelazos[ipelo].SetActive(false);
                    ipelo = pelos.Length - 1;
                    pelazos[ipelo].SetActive(true);
                    pelo = pelazos[ipelo];
                    // The newly shown hair is retinted with the current icolor. Colour changes
                    // made while other hair was visible never reached it.
                    if (pelo.name == "pelo6")
                    {
                        pelo.GetComponentInChildren<Renderer>().materials[1].color = colores[icolor];
                    }
                    else if (pelo.name == "pelo9")
                    {
                        pelo.GetComponentInChildren<Renderer>().materials[0].color = colores[icolor]; // parche
                        pelo.GetComponentInChildren<Renderer>().materials[1].color = colores[icolor]; // parche
                    }
                    else
                    {
                        pelo.GetComponentInChildren<Renderer>().material.color = colores[icolor];
                    }
                }
                else
                {
                    pelazos[ipelo].SetActive(false);
                    ipelo--;
                    pelazos[ipelo].SetActive(true);
                    pelo = pelazos[ipelo];
                    if (pelo.name == "pelo6")
                    {
                        pelo.GetComponentInChildren<Renderer>().materials[1].color = colores[icolor];
                    }
                    else if (pelo.name == "pelo9")
                    {
                        pelo.GetComponentInChildren<Renderer>().materials[0].color = colores[icolor]; // parche
                        pelo.GetComponentInChildren<Renderer>().materials[1].color = colores[icolor]; // parche
                    }
                    else
                    {
                        pelo.GetComponentInChildren<Renderer>().material.color = colores[icolor];
                    }
                }
                break;
            case 2:
                // Texture wraparound works the same way. With 3 textures, itexture 0 becomes 2;
                // otherwise it goes down by 1 and the same material slot 2 is reassigned.
                if (itexture == 0)
                {
                    itexture = texturas.Length - 1;
                    cuerpoObj.transform.FindChild("polySurface1308").GetComponent<Renderer>().materials[2].mainTexture = texturas[itexture];
                }
                else
                {
                    itexture--;
                    cuerpoObj.transform.FindChild("polySurface1308").GetComponent<Renderer>().materials[2].mainTexture = texturas[itexture];
                }
                break;
            case 3:
                // The colour step wraps from 0 to colores.Length - 1 and tints only the visible
                // hair. The other hair instances keep their old colour until they are shown.
                if (icolor == 0)
                {
                    icolor = colores.Length - 1;
                    if (pelo.name == "pelo6")
                    {
                        pelo.GetComponentInChildren<Renderer>().materials[1].color = colores[icolor];
                    }
                    else if (pelo.name == "pelo9")
                    {
                        pelo.GetComponentInChildren<Renderer>().materials[0].color = colores[icolor]; // parche
                        pelo.GetComponentInChildren<Renderer>().materials[1].color = colores[icolor]; // parche
                    }
                    else
                    {
                        pelo.GetComponentInChildren<Renderer>().material.color = colores[icolor];
                    }
                }
                else
                {
                    icolor--;
                    if (pelo.name == "pelo6")
                    {
                        pelo.GetComponentInChildren<Renderer>().materials[1].color = colores[icolor];
                    }
                    else if (pelo.name == "pelo9")
                    {
                        pelo.GetComponentInChildren<Renderer>().materials[0].color = colores[icolor]; // parche
                        pelo.GetComponentInChildren<Renderer>().materials[1].color = colores[icolor]; // parche
                    }
                    else
                    {
                        pelo.GetComponentInChildren<Renderer>().material.color = colores[icolor];
                    }
                }
                // The two UI drop images mirror the chosen colour so the panel matches the model.
                gotaDerecha.color = colores[icolor];
                gotaIzquierda.color = colores[icolor];
                break;
        }
    }

    /// <summary>
    /// Forward counterpart of BotonMenos with the same parte codes. Each index wraps from its last
    /// entry back to 0; with 10 hair prefabs, ipelo 9 becomes 0.
    /// </summary>
    public void BotonMas(int parte)
    {

        switch (parte)
        {
            case 1:
                if (ipelo == pelos.Length - 1)
                {
                    pelazos[ipelo].SetActive(false);
                    ipelo = 0;
                    pelazos[ipelo].SetActive(true); ;
                    pelo = pelazos[ipelo];
                    if (pelo.name == "pelo6")
                    {
                        pelo.GetComponentInChildren<Renderer>().materials[1].color = colores[icolor];
                    }
                    else if (pelo.name == "pelo9")
                    {
                        pelo.GetComponentInChildren<Renderer>().materials[0].color = colores[icolor]; // parche
                        pelo.GetComponentInChildren<Renderer>().materials[1].color = colores[icolor]; // parche
                    }
                    else
                    {
                        pelo.GetComponentInChildren<Renderer>().material.color = colores[icolor];  //parche
                    }
                }
                else
                {
                    pelazos[ipelo].SetActive(false);
                    ipelo++;
                    pelazos[ipelo].SetActive(true);
                    pelo = pelazos[ipelo];
                    if (pelo.name == "pelo6")
                    {
                        pelo.GetComponentInChildren<Renderer>().materials[1].color = colores[icolor];
                    }
                    else if (pelo.name == "pelo9")
                    {
                        pelo.GetComponentInChildren<Renderer>().materials[0].color = colores[icolor]; // parche
                        pelo.GetComponentInChildren<Renderer>().materials[1].color = colores[icolor]; // parche
                    }
                    else
                    {
                        pelo.GetComponentInChildren<Renderer>().material.color = colores[icolor];
                    }
                }
                break;

            case 2:
                // With 3 textures, itexture 2 wraps to 0; otherwise it goes up by 1.
                if (itexture == texturas.Length - 1)
                {
                    itexture = 0;
                    cuerpoObj.transform.FindChild("polySurface1308").GetComponent<Renderer>().materials[2].mainTexture = texturas[itexture];
                }
                else
                {
                    itexture++;
                    cuerpoObj.transform.FindChild("polySurface1308").GetComponent<Renderer>().materials[2].mainTexture = texturas[itexture];
                }


                break;
            case 3:
                // Forward colour step; the last colour wraps to 0. As in BotonMenos, only pelo is
                // tinted and the drop images follow.
                if (icolor == colores.Length - 1)
                {
                    icolor = 0;
                    if (pelo.name == "pelo6")
                    {
                        pelo.GetComponentInChildren<Renderer>().materials[1].color = colores[icolor];
                    }
                    else if (pelo.name == "pelo9")
                    {
                        pelo.GetComponentInChildren<Renderer>().materials[0].color = colores[icolor]; // parche
                        pelo.GetComponentInChildren<Renderer>().materials[1].color = colores[icolor]; // parche
                    }
                    else
                    {
                        pelo.GetComponentInChildren<Renderer>().material.color = colores[icolor];

                    }

                }
                else
                {
                    icolor++;
                    if (pelo.name == "pelo6")
                    {
                        pelo.GetComponentInChildren<Renderer>().materials[1].color = colores[icolor];
                    }
                    else if (pelo.name == "pelo9")
                    {
                        pelo.GetComponentInChildren<Renderer>().materials[0].color = colores[icolor]; // parche
                        pelo.GetComponentInChildren<Renderer>().materials[1].color = colores[icolor]; // parche
                    }
                    else
                    {
                        pelo.GetComponentInChildren<Renderer>().material.color = colores[icolor];
                    }
                }
                gotaDerecha.color = colores[icolor];
                gotaIzquierda.color = colores[icolor];
                break;
        }
    }


    /// <summary>
    /// Saves the prefabs rather than the spawned instances, along with the texture name, the fixed
    /// boot value "negras" and the colour. This relies on the indices set by Show and the buttons.
    /// </summary>
    public void Continuar()
    {
        Singleton<GameManager>.Instance.GamePersistentData.Pelo = pelos[ipelo].gameObject;
        Singleton<GameManager>.Instance.GamePersistentData.Cuerpo = cuerpo.gameObject;
        Singleton<GameManager>.Instance.GamePersistentData.Textura = texturas[itexture].name;
        Singleton<GameManager>.Instance.GamePersistentData.Botas = "negras";
        Singleton<GameManager>.Instance.GamePersistentData.Color = colores[icolor];
        // Searches the shop's hair list for the entry holding the same prefab as the chosen hair.
        // It marks that entry bought and equipped and copies it into GameManager.pelosComprados at
        // the same index, so that list needs at least as many entries.
        for (int i = 0; i < peloadquirido.equipo.pelos.Length; i++)
        {
            if (pelos[ipelo].gameObject == peloadquirido.equipo.pelos[i].objeto)
            {
                peloadquirido.equipo.pelos[i].comprado = true;
                peloadquirido.equipo.pelos[i].equipado = true;
                Singleton<GameManager>.Instance.pelosComprados[i].name = peloadquirido.equipo.pelos[i].name;
                Singleton<GameManager>.Instance.pelosComprados[i].comprado = peloadquirido.equipo.pelos[i].comprado;
                Singleton<GameManager>.Instance.pelosComprados[i].equipado = peloadquirido.equipo.pelos[i].equipado;
                Singleton<GameManager>.Instance.pelosComprados[i].objeto = peloadquirido.equipo.pelos[i].objeto;
                // Stored indices are 1-based: a match at i = 0 saves PeloIndex 1. If no entry
                // matches, PeloIndex keeps its previous value.
                Singleton<GameManager>.Instance.pelosComprados[i].indice = i + 1;
                Singleton<GameManager>.Instance.GamePersistentData.PeloIndex = i + 1;
            }
        }
        // Brings up the text and button panels, then deactivates this screen, which stops Update
        // from turning the model.
        panelTexto.SetActive(true);
        panelBotones.SetActive(true);
        gameObject.SetActive(false);
    }

    void Start()
    {

    }

    /// <summary>
    /// Reads only the first touch. The start position is recorded when the touch begins and is not
    /// moved while dragging, so the turn direction depends on which side of that start point the
    /// finger is.
    /// </summary>
    void Update()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                posini = Input.GetTouch(0).position;
            }
        }

        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                Vector2 posfinal;
                posfinal = posini - Input.GetTouch(0).position;
                // A finger to the right of the start point (negative x difference) turns by
                // -factorRotacion each frame, and a finger to the left turns by +factorRotacion.
                // Equal x gives no turn.
                if (posfinal.x < 0)
                {
                    personaje.transform.Rotate(new Vector3(0, factorRotacion * -1, 0));
                }
                if (posfinal.x > 0)
                {
                    personaje.transform.Rotate(new Vector3(0, factorRotacion, 0));
                }
            }
        }
    }

}
