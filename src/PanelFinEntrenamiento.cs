/*
 * Shows the end-of-training result panel. Show reads the result of each training mode that the
 * GameManager flags as active from the EntrenosManager. It turns that result into 0 to 3 points
 * and a matching star pattern, and adds one point when PlusEntrenos is set. It then writes the
 * localized texts and adds the points to the matching persistent stat. Finally it scales the stars
 * in one after another through an animation curve, and each call to Show adds the points again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PanelFinEntrenamiento : MonoBehaviour
{
    public Text mensaje;
    public Text conseguido;
    /// <summary>
    /// Show and the animations index 0, 1 and 2 directly, so this array needs at least three
    /// entries. Stars light in the order 0, 2, 1, matching the animation order.
    /// </summary>
    public Image[] stars;
    public Sprite bien;
    public Sprite mal;
    public EntrenosManager entreno;
    /// <summary>
    /// Each tier block overwrites this value before the PlusEntrenos bonus is added on top, so the
    /// earlier total never carries into a new count.
    /// </summary>
    int puntosConseguidos = 0;
    public AnimationCurve animEstrellas;
    public float speedAnim;
    public float velocidadEstrellas;

   
    public void Show()
    {
        gameObject.SetActive(true);
        if (Singleton<GameManager>.Instance.entrPotencia)
        {
            // Goals map to points in tiers: under 1 gives 0, 1 to 2 gives 1, 3 to 4 gives 2, and 5
            // or more gives 3. For example, 4 goals gives 2 points, or 3 with PlusEntrenos.
            if (entreno.goles < 1)
            {
                for (int i = 0; i < stars.Length; i++)
                {
                    stars[i].sprite = mal;
                }
                puntosConseguidos = 0;
            }
            if (entreno.goles >= 1 && entreno.goles < 3)
            {
                stars[0].sprite = bien;
                stars[1].sprite = mal;
                stars[2].sprite = mal;
                puntosConseguidos = 1;
            }
            // Two points light stars 0 and 2, not 0 and 1, because index 2 is the second star to
            // animate in.
            if (entreno.goles >= 3 && entreno.goles < 5)
            {
                stars[0].sprite = bien;
                stars[1].sprite = mal;
                stars[2].sprite = bien;
                puntosConseguidos = 2;
            }
            if (entreno.goles >= 5)
            {
                for (int i = 0; i < stars.Length; i++)
                {
                    stars[i].sprite = bien;
                }
                puntosConseguidos = 3;
            }

            mensaje.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Entrenos.Fin").ToUpper();

            // The bonus is added after the tier is chosen, so the total can reach 4 while the
            // stars still show at most three.
            if (Singleton<GameManager>.Instance.GamePersistentData.PlusEntrenos == true)
            {
                puntosConseguidos += 1;
            }
            conseguido.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Player.Stats.Potencia").ToUpper() + " +" + puntosConseguidos.ToString();
            // The points are added to the stored stat, so showing the panel twice for one result
            // grants them twice.
            Singleton<GameManager>.Instance.GamePersistentData.potencia += puntosConseguidos;



        }
        if (Singleton<GameManager>.Instance.entrPrecision)
        {
            // Passes use the same thresholds as goals: 1, 3 and 5.
            if (entreno.pases < 1)
            {
                for (int i = 0; i < stars.Length; i++)
                {
                    stars[i].sprite = mal;
                }
                puntosConseguidos = 0;
            }
            if (entreno.pases >= 1 && entreno.pases < 3)
            {
                stars[0].sprite = bien;
                stars[1].sprite = mal;
                stars[2].sprite = mal;
                puntosConseguidos = 1;
            }
            if (entreno.pases >= 3 && entreno.pases < 5)
            {
                stars[0].sprite = bien;
                stars[1].sprite = mal;
                stars[2].sprite = bien;
                puntosConseguidos = 2;
            }
            if (entreno.pases >= 5)
            {
                for (int i = 0; i < stars.Length; i++)
                {
                    stars[i].sprite = bien;
                }
                puntosConseguidos = 3;
            }
            mensaje.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Entrenos.Fin").ToUpper();

            if (Singleton<GameManager>.Instance.GamePersistentData.PlusEntrenos == true)
            {
                puntosConseguidos += 1;
            }
            conseguido.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Player.Stats.Precision").ToUpper() + " +" + puntosConseguidos.ToString();
            Singleton<GameManager>.Instance.GamePersistentData.precision += puntosConseguidos;

        }
        if (Singleton<GameManager>.Instance.entrResistencia)
        {
            // Time is scored the other way round, where lower is better: over 10 gives 0, over 8.5
            // up to 10 gives 1, over 7 up to 8.5 gives 2, and 7 or less gives 3. For example, 8.0
            // seconds gives 2 points.
            if (entreno.tiempo > 10)
            {
                for (int i = 0; i < stars.Length; i++)
                {
                    stars[i].sprite = mal;
                }
                puntosConseguidos = 0;
            }
            if (entreno.tiempo <= 10 && entreno.tiempo > 8.5)
            {
                stars[0].sprite = bien;
                stars[1].sprite = mal;
                stars[2].sprite = mal;
                puntosConseguidos = 1;
            }
            if (entreno.tiempo <= 8.5 && entreno.tiempo > 7)
            {
                stars[0].sprite = bien;
                stars[1].sprite = mal;
                stars[2].sprite = bien;
                puntosConseguidos = 2;
            }
            if (entreno.tiempo <= 7)
            {
                for (int i = 0; i < stars.Length; i++)
                {
                    stars[i].sprite = bien;
                }
                puntosConseguidos = 3;
            }
            mensaje.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Entrenos.Fin").ToUpper();

            if (Singleton<GameManager>.Instance.GamePersistentData.PlusEntrenos == true)
            {
                puntosConseguidos += 1;
            }
            // The "##.##" format keeps up to two decimals and drops trailing zeros, so 7.5 shows
            // as "7.5s" on its own line above the stat gain.
            conseguido.text = entreno.tiempo.ToString("##.##") + "s"+  "\n"+ Localization.GetString(Singleton<GameManager>.Instance.GameLanguage, "Player.Stats.Resistencia").ToUpper() + " +" + puntosConseguidos.ToString();
            Singleton<GameManager>.Instance.GamePersistentData.resistencia+= puntosConseguidos;

        }
       
        // The animation starts after all sprites and texts are set, so each star grows in already
        // showing its final sprite.
        StartCoroutine(AnimacionEstrellas(velocidadEstrellas));
    }
    /// <summary>
    /// Each star coroutine is started without waiting for it to finish. The waits only space out
    /// the start times by tiempo seconds, so the star animations can overlap.
    /// </summary>
    IEnumerator AnimacionEstrellas(float tiempo)
    {
        StartCoroutine(AnimacionEstrella1());
        yield return new WaitForSeconds(tiempo);
        StartCoroutine(AnimacionEstrella2());
        yield return new WaitForSeconds(tiempo);
        StartCoroutine(AnimacionEstrella3());
    }

    IEnumerator AnimacionEstrella1()
    {
        float currentTime = 0;
        float curveAmount = animEstrellas.Evaluate(currentTime);

        // The loop ends only once the curve value reaches 1, so the curve must reach 1 at some
        // time for the coroutine to stop. If it already starts at 1 or more, the star's scale is
        // left untouched.
        while (curveAmount < 1)
        {
            // speedAnim sets how fast time moves along the curve. For example, at 2 a curve that
            // reaches 1 at time 1 finishes in half a second.
            currentTime += Time.deltaTime * speedAnim;
            curveAmount = animEstrellas.Evaluate(currentTime);

            stars[0].gameObject.transform.localScale = new Vector3(curveAmount, curveAmount, curveAmount);
            yield return null;
        }
    }
    IEnumerator AnimacionEstrella2()
    {
        float currentTime = 0;
        float curveAmount = animEstrellas.Evaluate(currentTime);

        while (curveAmount < 1)
        {
            currentTime += Time.deltaTime * speedAnim;
            curveAmount = animEstrellas.Evaluate(currentTime);

            // The second animation scales stars[2], matching the order in which the points light
            // the stars.
            stars[2].gameObject.transform.localScale = new Vector3(curveAmount, curveAmount, curveAmount);
            yield return null;
        }
    }
    IEnumerator AnimacionEstrella3()
    {
        float currentTime = 0;
        float curveAmount = animEstrellas.Evaluate(currentTime);

        while (curveAmount < 1)
        {
            currentTime += Time.deltaTime * speedAnim;
            curveAmount = animEstrellas.Evaluate(currentTime);

            // The last animation scales stars[1], the star that lights only at the top tier.
            stars[1].gameObject.transform.localScale = new Vector3(curveAmount, curveAmount, curveAmount);
            yield return null;
        }
    }
}
