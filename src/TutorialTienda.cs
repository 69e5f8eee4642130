/*
 * Runs a step-by-step store tutorial as a chain of panels. The steps advance in this order: Show,
 * Boton1, Boton0, Boton2, Boton3, Boton4, Boton5, Boton6, BotonFinal. Each step method calls
 * StopAllCoroutines, hides its own panel and calls into the main menu, store or equipment objects.
 * It then activates the next panel and re-points the shared flechaImg1/flechaImg2 (and, on most
 * steps, the text) fields at that panel's children. Finally it starts two looping arrow
 * animations, which read those shared fields every frame. BotonFinal sets the persistent
 * TutorialTienda flag and calls SaveData.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TutorialTienda : MonoBehaviour
{
    /// <summary>
    /// Each panel field is one tutorial step; its child objects are looked up by name when the step
    /// starts, so they need the children the step method looks for.
    /// </summary>
    public GameObject panel1;
    /// <summary>
    /// Movement curve for the step's arrows, sampled over the range 0 to 1. Depending on the step,
    /// its value becomes the arrow's x or its y local position.
    /// </summary>
    public AnimationCurve flecha1;

    public GameObject panel0;
    public AnimationCurve flecha0;

    public GameObject panel2;
    public AnimationCurve flecha2;

    public GameObject panel3;
    public AnimationCurve flecha3;

    public GameObject panel4;
    public AnimationCurve flecha4;

    public GameObject panel5;
    public AnimationCurve flecha5;

    public GameObject panel6;
    public AnimationCurve flecha6;

    public GameObject panel7;

    public Image flechaImg1;
    public Image flechaImg2;
    public Text textEntrenador;
    public Text textFlecha;

    /// <summary>
    /// Multiplies Time.deltaTime, so one arrow cycle lasts about 1/flechaSpeed seconds. For
    /// example, 2 gives about 0.5 s. At 0 the time never advances, so the first cycle never ends.
    /// </summary>
    public float flechaSpeed;
    /// <summary>
    /// Seconds between starting the first and second arrow loops of a step, which keeps the two
    /// arrows out of phase.
    /// </summary>
    public float tiempoEntreFlechas;
    /// <summary>
    /// Sampled for the arrow's alpha only; the image's RGB stays as it was.
    /// </summary>
    public AnimationCurve flechaColor;
    /// <summary>
    /// Sampled for a uniform x/y/z scale of the arrow.
    /// </summary>
    public AnimationCurve flechaScale;


    public MainMenuManager mainmenu;

    public PanelEquipamiento equipar;

    void Update()
    {

    }

    /// <summary>
    /// Opens the tutorial at its first step. Of the step panels, panel1 is activated and panel2 to
    /// panel7 are deactivated, so leftover state from an earlier run is cleared.
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);
        panel1.SetActive(true);
        panel2.SetActive(false);
        panel3.SetActive(false);
        panel4.SetActive(false);
        panel5.SetActive(false);
        panel6.SetActive(false);
        panel7.SetActive(false);

        // FindChild searches only direct children by name. If a child is missing it yields null,
        // and the GetComponent call that follows then throws. The localized strings are
        // upper-cased before display.
        textEntrenador = panel1.transform.FindChild("Text").GetComponent<Text>();
        textEntrenador.text = Localization.GetString(GameManager.Instance.GameLanguage, "Tutorial.Tienda.Paso1").ToUpper();
        textFlecha = panel1.transform.FindChild("Text (1)").GetComponent<Text>();
        textFlecha.text = Localization.GetString(GameManager.Instance.GameLanguage, "Tutorial.Tienda.Paso1Flecha").ToUpper();

        // The arrow fields are reassigned here rather than only set in the Inspector. The
        // animation coroutines read flechaImg1/flechaImg2 every frame, so they animate whichever
        // images these fields hold.
        flechaImg1 = panel1.transform.FindChild("Image (2)").GetComponent<Image>();
        flechaImg2 = panel1.transform.FindChild("Image (3)").GetComponent<Image>();

        StartCoroutine(AnimacionFlechas1());
    }

    /// <summary>
    /// Starts the first arrow's endless loop at once and the second after tiempoEntreFlechas
    /// seconds. Both use the same curves, so the second arrow trails the first by that delay. The
    /// wait is in scaled time.
    /// </summary>
    IEnumerator AnimacionFlechas1()
    {
        StartCoroutine(Animacion1());
        yield return new WaitForSeconds(tiempoEntreFlechas);
        StartCoroutine(Animacion11());
    }

    IEnumerator Animacion1()
    {
        // The values sampled at time 0 only seed the local Color. The first applied frame already
        // uses currentTime = deltaTime * flechaSpeed. For example, at speed 1 and 60 fps that is
        // about 0.0167.
        float currentTime = 0;
        float curveAmountMov = flecha1.Evaluate(currentTime);
        float curveAmountColor = flechaColor.Evaluate(currentTime);
        float curveAmountScale = flechaScale.Evaluate(currentTime);
        // Color is a struct, so this is a copy. Changing its alpha has no effect until it is
        // assigned back to the image's color.
        Color color = flechaImg1.color;
        color.a = curveAmountColor;

        // The loop stops once currentTime reaches 1. With speed 1 at 60 fps that takes about 60
        // frames, and the last frame samples the curves at a time slightly past 1.
        while (currentTime < 1.0f)
        {
            currentTime += Time.deltaTime * flechaSpeed;
            curveAmountMov = flecha1.Evaluate(currentTime);
            curveAmountColor = flechaColor.Evaluate(currentTime);
            curveAmountScale = flechaScale.Evaluate(currentTime);

            // The curve drives x while y is held at -480, so this step's arrows move horizontally.
            flechaImg1.rectTransform.localPosition = new Vector2(curveAmountMov, -480);

            color.a = curveAmountColor;
            flechaImg1.color = color;

            flechaImg1.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);

            yield return null;
        }
        // Restarts itself as a fresh coroutine after each cycle, so the arrow loops until
        // StopAllCoroutines is called.
        StartCoroutine(Animacion1());
    }

    /// <summary>
    /// Same cycle as Animacion1, applied to flechaImg2 but still driven by the flecha1 curve.
    /// </summary>
    IEnumerator Animacion11()
    {
        float currentTime = 0;
        float curveAmountMov = flecha1.Evaluate(currentTime);
        float curveAmountColor = flechaColor.Evaluate(currentTime);
        float curveAmountScale = flechaScale.Evaluate(currentTime);
        Color color = flechaImg2.color;
        color.a = curveAmountColor;

        while (currentTime < 1.0f)
        {
            currentTime += Time.deltaTime * flechaSpeed;
            curveAmountMov = flecha1.Evaluate(currentTime);
            curveAmountColor = flechaColor.Evaluate(currentTime);
            curveAmountScale = flechaScale.Evaluate(currentTime);

            flechaImg2.rectTransform.localPosition = new Vector2(curveAmountMov, -480);

            color.a = curveAmountColor;
            flechaImg2.color = color;

            flechaImg2.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);

            yield return null;
        }
        StartCoroutine(Animacion11());
    }

    /// <summary>
    /// Advances from the first step into the store. It opens the store from the main menu, hides
    /// the menu buttons, and then shows panel0.
    /// </summary>
    public void Boton1()
    {
        // Ends both self-restarting arrow loops. Without this, the old loops would keep running,
        // and after the image fields are reassigned below they would move the new panel's arrows
        // with the old step's curve.
        StopAllCoroutines();

        panel1.SetActive(false);
        mainmenu.menuTienda.ShowDesdeMainMenu();
        mainmenu.OcultarBotones(1.0f);
        panel0.SetActive(true);
        textEntrenador = panel0.transform.FindChild("Text").GetComponent<Text>();
        textEntrenador.text = Localization.GetString(GameManager.Instance.GameLanguage, "Tutorial.Tienda.Paso0").ToUpper();
        textFlecha = panel0.transform.FindChild("Text (1)").GetComponent<Text>();
        // This step shows no arrow label, only a single space.
        textFlecha.text = " ";
        flechaImg1 = panel0.transform.FindChild("Image (2)").GetComponent<Image>();
        flechaImg2 = panel0.transform.FindChild("Image (3)").GetComponent<Image>();

        StartCoroutine(AnimacionFlechas0());
    }

    IEnumerator AnimacionFlechas0()
    {
        StartCoroutine(Animacion0());
        yield return new WaitForSeconds(tiempoEntreFlechas);
        StartCoroutine(Animacion00());
    }

    /// <summary>
    /// Same pattern as Animacion1 but vertical: x is fixed at 0 and flecha0 drives y.
    /// </summary>
    IEnumerator Animacion0()
    {
        float currentTime = 0;
        float curveAmountMov = flecha0.Evaluate(currentTime);
        float curveAmountColor = flechaColor.Evaluate(currentTime);
        float curveAmountScale = flechaScale.Evaluate(currentTime);
        Color color = flechaImg1.color;
        color.a = curveAmountColor;

        while (currentTime < 1.0f)
        {
            currentTime += Time.deltaTime * flechaSpeed;
            curveAmountMov = flecha0.Evaluate(currentTime);
            curveAmountColor = flechaColor.Evaluate(currentTime);
            curveAmountScale = flechaScale.Evaluate(currentTime);

            flechaImg1.rectTransform.localPosition = new Vector2(0, curveAmountMov);

            color.a = curveAmountColor;
            flechaImg1.color = color;

            flechaImg1.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);

            yield return null;
        }
        StartCoroutine(Animacion0());
    }

    /// <summary>
    /// Second arrow of the panel0 step. It uses the flecha0 curve on flechaImg2 with x fixed at 0.
    /// </summary>
    IEnumerator Animacion00()
    {
        float currentTime = 0;
        float curveAmountMov = flecha0.Evaluate(currentTime);
        float curveAmountColor = flechaColor.Evaluate(currentTime);
        float curveAmountScale = flechaScale.Evaluate(currentTime);
        Color color = flechaImg2.color;
        color.a = curveAmountColor;

        while (currentTime < 1.0f)
        {
            currentTime += Time.deltaTime * flechaSpeed;
            curveAmountMov = flecha0.Evaluate(currentTime);
            curveAmountColor = flechaColor.Evaluate(currentTime);
            curveAmountScale = flechaScale.Evaluate(currentTime);

            flechaImg2.rectTransform.localPosition = new Vector2(0, curveAmountMov);

            color.a = curveAmountColor;
            flechaImg2.color = color;

            flechaImg2.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);

            yield return null;
        }
        StartCoroutine(Animacion00());
    }

    /// <summary>
    /// Moves from panel0 to panel2 after calling the store's BotonEquipamiento. The arrow images on
    /// panel2 are named "Image (3)" and "Image (4)", not "(2)" and "(3)" as on the earlier panels.
    /// </summary>
    public void Boton0()
    {
        StopAllCoroutines();

        panel0.SetActive(false);
        mainmenu.menuTienda.BotonEquipamiento();
        panel2.SetActive(true);
        textEntrenador = panel2.transform.FindChild("Text").GetComponent<Text>();
        textEntrenador.text = Localization.GetString(GameManager.Instance.GameLanguage, "Tutorial.Tienda.Paso2").ToUpper();
        textFlecha = panel2.transform.FindChild("Text (1)").GetComponent<Text>();
        textFlecha.text = " ";
        flechaImg1 = panel2.transform.FindChild("Image (3)").GetComponent<Image>();
        flechaImg2 = panel2.transform.FindChild("Image (4)").GetComponent<Image>();

        StartCoroutine(AnimacionFlechas2());
    }

    IEnumerator AnimacionFlechas2()
    {
        StartCoroutine(Animacion2());
        yield return new WaitForSeconds(tiempoEntreFlechas);
        StartCoroutine(Animacion22());
    }

    /// <summary>
    /// The panel2 arrows move vertically at x = 0, driven by the flecha2 curve.
    /// </summary>
    IEnumerator Animacion2()
    {
        float currentTime = 0;
        float curveAmountMov = flecha2.Evaluate(currentTime);
        float curveAmountColor = flechaColor.Evaluate(currentTime);
        float curveAmountScale = flechaScale.Evaluate(currentTime);
        Color color = flechaImg1.color;
        color.a = curveAmountColor;

        while (currentTime < 1.0f)
        {
            currentTime += Time.deltaTime * flechaSpeed;
            curveAmountMov = flecha2.Evaluate(currentTime);
            curveAmountColor = flechaColor.Evaluate(currentTime);
            curveAmountScale = flechaScale.Evaluate(currentTime);

            flechaImg1.rectTransform.localPosition = new Vector2(0, curveAmountMov);

            color.a = curveAmountColor;
            flechaImg1.color = color;

            flechaImg1.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);

            yield return null;
        }
        StartCoroutine(Animacion2());
    }

    IEnumerator Animacion22()
    {
        float currentTime = 0;
        float curveAmountMov = flecha2.Evaluate(currentTime);
        float curveAmountColor = flechaColor.Evaluate(currentTime);
        float curveAmountScale = flechaScale.Evaluate(currentTime);
        Color color = flechaImg2.color;
        color.a = curveAmountColor;

        while (currentTime < 1.0f)
        {
            currentTime += Time.deltaTime * flechaSpeed;
            curveAmountMov = flecha2.Evaluate(currentTime);
            curveAmountColor = flechaColor.Evaluate(currentTime);
            curveAmountScale = flechaScale.Evaluate(currentTime);

            flechaImg2.rectTransform.localPosition = new Vector2(0, curveAmountMov);

            color.a = curveAmountColor;
            flechaImg2.color = color;

            flechaImg2.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);

            yield return null;
        }
        StartCoroutine(Animacion22());
    }

    /// <summary>
    /// Credits 500 coins to GamePersistentData and then calls ComprarBota(0), in that order.
    /// Nothing here calls SaveData; in this class only BotonFinal does.
    /// </summary>
    public void Boton2()
    {
        StopAllCoroutines();
        panel2.SetActive(false);
        GameManager.Instance.GamePersistentData.Coins += 500;
        mainmenu.menuTienda.equipo.ComprarBota(0);
        panel3.SetActive(true);
        textEntrenador = panel3.transform.FindChild("Text").GetComponent<Text>();
        textEntrenador.text = Localization.GetString(GameManager.Instance.GameLanguage, "Tutorial.Tienda.Paso3").ToUpper();
        textFlecha = panel3.transform.FindChild("Text (1)").GetComponent<Text>();
        textFlecha.text = " ";
        flechaImg1 = panel3.transform.FindChild("Image (3)").GetComponent<Image>();
        flechaImg2 = panel3.transform.FindChild("Image (4)").GetComponent<Image>();

        StartCoroutine(AnimacionFlechas3());
    }

    IEnumerator AnimacionFlechas3()
    {
        StartCoroutine(Animacion3());
        yield return new WaitForSeconds(tiempoEntreFlechas);
        StartCoroutine(Animacion33());
    }

    /// <summary>
    /// The panel3 arrows move vertically at a fixed x of -390, driven by flecha3.
    /// </summary>
    IEnumerator Animacion3()
    {
        float currentTime = 0;
        float curveAmountMov = flecha3.Evaluate(currentTime);
        float curveAmountColor = flechaColor.Evaluate(currentTime);
        float curveAmountScale = flechaScale.Evaluate(currentTime);
        Color color = flechaImg1.color;
        color.a = curveAmountColor;

        while (currentTime < 1.0f)
        {
            currentTime += Time.deltaTime * flechaSpeed;
            curveAmountMov = flecha3.Evaluate(currentTime);
            curveAmountColor = flechaColor.Evaluate(currentTime);
            curveAmountScale = flechaScale.Evaluate(currentTime);

            flechaImg1.rectTransform.localPosition = new Vector2(-390, curveAmountMov);

            color.a = curveAmountColor;
            flechaImg1.color = color;

            flechaImg1.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);

            yield return null;
        }
        StartCoroutine(Animacion3());
    }

    /// <summary>
    /// Twin of Animacion3 for flechaImg2, with the same -390 column and the same flecha3 curve.
    /// </summary>
    IEnumerator Animacion33()
    {
        float currentTime = 0;
        float curveAmountMov = flecha3.Evaluate(currentTime);
        float curveAmountColor = flechaColor.Evaluate(currentTime);
        float curveAmountScale = flechaScale.Evaluate(currentTime);
        Color color = flechaImg2.color;
        color.a = curveAmountColor;

        while (currentTime < 1.0f)
        {
            currentTime += Time.deltaTime * flechaSpeed;
            curveAmountMov = flecha3.Evaluate(currentTime);
            curveAmountColor = flechaColor.Evaluate(currentTime);
            curveAmountScale = flechaScale.Evaluate(currentTime);

            flechaImg2.rectTransform.localPosition = new Vector2(-390, curveAmountMov);

            color.a = curveAmountColor;
            flechaImg2.color = color;

            flechaImg2.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);

            yield return null;
        }
        StartCoroutine(Animacion33());
    }

    /// <summary>
    /// Leaves the store. It calls AtrasCuandoPlay, deactivates the store object and shows the menu
    /// buttons again before activating panel4.
    /// </summary>
    public void Boton3()
    {
        StopAllCoroutines();
        panel3.SetActive(false);
        mainmenu.AtrasCuandoPlay();
        mainmenu.menuTienda.gameObject.SetActive(false);
        mainmenu.MostrarBotones();
        panel4.SetActive(true);
        
        // No text is set for panel4. textEntrenador and textFlecha therefore still refer to
        // panel3's children; only the arrow fields move to the new panel.
        flechaImg1 = panel4.transform.FindChild("Image (3)").GetComponent<Image>();
        flechaImg2 = panel4.transform.FindChild("Image (4)").GetComponent<Image>();

        StartCoroutine(AnimacionFlechas4());
    }

    IEnumerator AnimacionFlechas4()
    {
        StartCoroutine(Animacion4());
        yield return new WaitForSeconds(tiempoEntreFlechas);
        StartCoroutine(Animacion44());
    }

    /// <summary>
    /// The panel4 arrows move vertically at x = 0, driven by flecha4.
    /// </summary>
    IEnumerator Animacion4()
    {
        float currentTime = 0;
        float curveAmountMov = flecha4.Evaluate(currentTime);
        float curveAmountColor = flechaColor.Evaluate(currentTime);
        float curveAmountScale = flechaScale.Evaluate(currentTime);
        Color color = flechaImg1.color;
        color.a = curveAmountColor;

        while (currentTime < 1.0f)
        {
            currentTime += Time.deltaTime * flechaSpeed;
            curveAmountMov = flecha4.Evaluate(currentTime);
            curveAmountColor = flechaColor.Evaluate(currentTime);
            curveAmountScale = flechaScale.Evaluate(currentTime);

            flechaImg1.rectTransform.localPosition = new Vector2(0, curveAmountMov);

            color.a = curveAmountColor;
            flechaImg1.color = color;

            flechaImg1.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);

            yield return null;
        }
        StartCoroutine(Animacion4());
    }

    /// <summary>
    /// Second panel4 arrow, on flechaImg2 with the same flecha4 curve and x = 0.
    /// </summary>
    IEnumerator Animacion44()
    {
        float currentTime = 0;
        float curveAmountMov = flecha4.Evaluate(currentTime);
        float curveAmountColor = flechaColor.Evaluate(currentTime);
        float curveAmountScale = flechaScale.Evaluate(currentTime);
        Color color = flechaImg2.color;
        color.a = curveAmountColor;

        while (currentTime < 1.0f)
        {
            currentTime += Time.deltaTime * flechaSpeed;
            curveAmountMov = flecha4.Evaluate(currentTime);
            curveAmountColor = flechaColor.Evaluate(currentTime);
            curveAmountScale = flechaScale.Evaluate(currentTime);

            flechaImg2.rectTransform.localPosition = new Vector2(0, curveAmountMov);

            color.a = curveAmountColor;
            flechaImg2.color = color;

            flechaImg2.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);

            yield return null;
        }
        StartCoroutine(Animacion44());
    }

    /// <summary>
    /// Calls mainmenu.Show(1), then moves to panel5. As with panel4, this step changes only the
    /// arrow images and leaves the text fields unchanged.
    /// </summary>
    public void Boton4()
    {
        StopAllCoroutines();
        panel4.SetActive(false);
        mainmenu.Show(1);
        panel5.SetActive(true);


        flechaImg1 = panel5.transform.FindChild("Image (3)").GetComponent<Image>();
        flechaImg2 = panel5.transform.FindChild("Image (4)").GetComponent<Image>();

        StartCoroutine(AnimacionFlechas5());
    }

    IEnumerator AnimacionFlechas5()
    {
        StartCoroutine(Animacion5());
        yield return new WaitForSeconds(tiempoEntreFlechas);
        StartCoroutine(Animacion55());
    }

    /// <summary>
    /// The panel5 arrows move vertically at a fixed x of 360, driven by flecha5.
    /// </summary>
    IEnumerator Animacion5()
    {
        float currentTime = 0;
        float curveAmountMov = flecha5.Evaluate(currentTime);
        float curveAmountColor = flechaColor.Evaluate(currentTime);
        float curveAmountScale = flechaScale.Evaluate(currentTime);
        Color color = flechaImg1.color;
        color.a = curveAmountColor;

        while (currentTime < 1.0f)
        {
            currentTime += Time.deltaTime * flechaSpeed;
            curveAmountMov = flecha5.Evaluate(currentTime);
            curveAmountColor = flechaColor.Evaluate(currentTime);
            curveAmountScale = flechaScale.Evaluate(currentTime);

            flechaImg1.rectTransform.localPosition = new Vector2(360, curveAmountMov);

            color.a = curveAmountColor;
            flechaImg1.color = color;

            flechaImg1.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);

            yield return null;
        }
        StartCoroutine(Animacion5());
    }

    /// <summary>
    /// Twin of Animacion5 for flechaImg2, with the same x of 360 and the same flecha5 curve.
    /// </summary>
    IEnumerator Animacion55()
    {
        float currentTime = 0;
        float curveAmountMov = flecha5.Evaluate(currentTime);
        float curveAmountColor = flechaColor.Evaluate(currentTime);
        float curveAmountScale = flechaScale.Evaluate(currentTime);
        Color color = flechaImg2.color;
        color.a = curveAmountColor;

        while (currentTime < 1.0f)
        {
            currentTime += Time.deltaTime * flechaSpeed;
            curveAmountMov = flecha5.Evaluate(currentTime);
            curveAmountColor = flechaColor.Evaluate(currentTime);
            curveAmountScale = flechaScale.Evaluate(currentTime);

            flechaImg2.rectTransform.localPosition = new Vector2(360, curveAmountMov);

            color.a = curveAmountColor;
            flechaImg2.color = color;

            flechaImg2.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);

            yield return null;
        }
        StartCoroutine(Animacion55());
    }

    /// <summary>
    /// Calls BotonBotas on the equipment panel referenced by equipar, then shows panel6 with its
    /// own pair of arrows.
    /// </summary>
    public void Boton5()
    {
        StopAllCoroutines();
        panel5.SetActive(false);
        equipar.BotonBotas();
        panel6.SetActive(true);

        flechaImg1 = panel6.transform.FindChild("Image (3)").GetComponent<Image>();
        flechaImg2 = panel6.transform.FindChild("Image (4)").GetComponent<Image>();

        StartCoroutine(AnimacionFlechas6());
    }

    IEnumerator AnimacionFlechas6()
    {
        StartCoroutine(Animacion6());
        yield return new WaitForSeconds(tiempoEntreFlechas);
        StartCoroutine(Animacion66());
    }

    /// <summary>
    /// The panel6 arrows move vertically at x = 0, driven by flecha6.
    /// </summary>
    IEnumerator Animacion6()
    {
        float currentTime = 0;
        float curveAmountMov = flecha6.Evaluate(currentTime);
        float curveAmountColor = flechaColor.Evaluate(currentTime);
        float curveAmountScale = flechaScale.Evaluate(currentTime);
        Color color = flechaImg1.color;
        color.a = curveAmountColor;

        while (currentTime < 1.0f)
        {
            currentTime += Time.deltaTime * flechaSpeed;
            curveAmountMov = flecha6.Evaluate(currentTime);
            curveAmountColor = flechaColor.Evaluate(currentTime);
            curveAmountScale = flechaScale.Evaluate(currentTime);

            flechaImg1.rectTransform.localPosition = new Vector2(0, curveAmountMov);

            color.a = curveAmountColor;
            flechaImg1.color = color;

            flechaImg1.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);

            yield return null;
        }
        StartCoroutine(Animacion6());
    }

    /// <summary>
    /// Second panel6 arrow, on flechaImg2 with the same flecha6 curve and x = 0.
    /// </summary>
    IEnumerator Animacion66()
    {
        float currentTime = 0;
        float curveAmountMov = flecha6.Evaluate(currentTime);
        float curveAmountColor = flechaColor.Evaluate(currentTime);
        float curveAmountScale = flechaScale.Evaluate(currentTime);
        Color color = flechaImg2.color;
        color.a = curveAmountColor;

        while (currentTime < 1.0f)
        {
            currentTime += Time.deltaTime * flechaSpeed;
            curveAmountMov = flecha6.Evaluate(currentTime);
            curveAmountColor = flechaColor.Evaluate(currentTime);
            curveAmountScale = flechaScale.Evaluate(currentTime);

            flechaImg2.rectTransform.localPosition = new Vector2(0, curveAmountMov);

            color.a = curveAmountColor;
            flechaImg2.color = color;

            flechaImg2.rectTransform.localScale = new Vector3(curveAmountScale, curveAmountScale, curveAmountScale);

            yield return null;
        }
        StartCoroutine(Animacion66());
    }

    /// <summary>
    /// Last interactive step. It calls EquiparBotas(0) and then Close on the equipment panel, and
    /// shows panel7. No arrow coroutine is started for panel7, so after StopAllCoroutines nothing
    /// is animating.
    /// </summary>
    public void Boton6()
    {
        StopAllCoroutines();
        panel6.SetActive(false);
        equipar.EquiparBotas(0);
        equipar.Close();
        panel7.SetActive(true);

        textEntrenador = panel7.transform.FindChild("Text").GetComponent<Text>();
        textEntrenador.text = Localization.GetString(GameManager.Instance.GameLanguage, "Tutorial.Tienda.Final").ToUpper();
        textFlecha = panel7.transform.FindChild("Text (1)").GetComponent<Text>();
        // The second text on this panel uses the shared "TouchScreenToContinue" key rather than a
        // Tutorial.Tienda key.
        textFlecha.text = Localization.GetString(GameManager.Instance.GameLanguage, "TouchScreenToContinue").ToUpper();
    }

    /// <summary>
    /// Sets the persistent TutorialTienda flag before calling SaveData, so the flag is part of that
    /// save. It then deactivates this object, which hides every panel under it.
    /// </summary>
    public void BotonFinal()
    {
        GameManager.Instance.GamePersistentData.TutorialTienda = true;
        GameManager.Instance.SaveData();

        gameObject.SetActive(false);
    }

}
