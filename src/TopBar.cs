/*
 * Drives the top HUD: the coin total and the energy (stamina, capped at 15) with its recharge
 * countdown, or a countdown of bought unlimited time. Start works out the recharge interval (30
 * minutes minus all bought luxury reductions) and adds the stamina earned while the game was
 * closed; Update then ticks every frame. The coin-gain animations move a "+N" label along curves
 * and then count the shown total up to the real one. During that count, contandoMonedas keeps
 * Update from overwriting the coin text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class TopBar : MonoBehaviour
{
    public UnityEngine.UI.Text energia;
    public UnityEngine.UI.Text tiempoHastaEnergia;
    public UnityEngine.UI.Text monedas;
    public UnityEngine.UI.Text coinsGained;

    public PanelTienda tienda;

    public AnimationCurve movX;
    public AnimationCurve movY;
    public AnimationCurve animDes;
    public float speedAnim;

    /// <summary>
    /// While true, Update leaves the coin text alone. It is set by FuncionAfterMatch and
    /// HacerAnimacionCobrarEvento and cleared at the end of each counting coroutine.
    /// </summary>
    private bool contandoMonedas = false;
    public float velCuentaDinero;

    /// <summary>
    /// These defaults are replaced in Start: recargaTime is shortened by the luxury reductions, and
    /// tiempoComprado is read from the saved hours.
    /// </summary>
    TimeSpan recargaTime = new TimeSpan(0,30,0);
    TimeSpan zero = new TimeSpan(0, 0, 0);
    TimeSpan tiempoComprado= new TimeSpan(24,0,0); 

    /// <summary>
    /// Assumes Coins already includes the salary and shows the total from before it. For example,
    /// 500 coins with a salary of 120 shows 380. HacerAnimacionCobrar does not set the flag, so
    /// calling this first is what stops Update from overwriting the count.
    /// </summary>
    public void FuncionAfterMatch()
    {
        contandoMonedas = true;
        monedas.text = (GameManager.Instance.GamePersistentData.Coins - GameManager.Instance.sueldoACobrar).ToString();
    }

    /// <summary>
    /// Public so that Lujo can rerun it after a purchase; it resets recargaTime before subtracting,
    /// so repeated calls do not stack reductions.
    /// </summary>
    public void Start()
    {
        tiempoComprado = new TimeSpan(GameManager.Instance.GamePersistentData.TiempoComprado,0,0);
        int desSeg = 0;
        int desMin = 0;
        recargaTime = new TimeSpan(0, 30, 0);
        // The reductions are summed over all saved luxury slots. For example, 5:00 and 2:30 give
        // desMin 7 and desSeg 30, so the interval becomes 30:00 - 7:30 = 22:30.
        for (int i = 0; i < GameManager.Instance.lujoComprados.Length;i++)
        {
            desMin = desMin + GameManager.Instance.lujoComprados[i].modTiempoMin;
            desSeg += GameManager.Instance.lujoComprados[i].modTiempoSec;
        }

        recargaTime = recargaTime - new TimeSpan(0, desMin, desSeg);

        // Ends unlimited time once the bought hours have passed since TiempoEmpiezaComprado.
        if(GameManager.Instance.GamePersistentData.TiempoIlimitado)
        {
            TimeSpan tBonus = DateTime.Now - GameManager.Instance.GamePersistentData.TiempoEmpiezaComprado;
            GameManager.Instance.tiempoQueFalta = tiempoComprado - tBonus;
            if (GameManager.Instance.tiempoQueFalta <= zero)
            {
                GameManager.Instance.GamePersistentData.TiempoIlimitado = false;
            }
        }

            // Adds the stamina for each full interval that passed. Each point moves the anchor
            // forward by exactly one interval, so partial progress is kept. For example, with a
            // 30-minute interval, 75 minutes passed and 13 stamina, the loop gives 14 and then 15,
            // leaving 15 minutes toward the next point. At 15 the anchor is reset to now, which
            // ends the loop.
            TimeSpan diferenciaHoras = DateTime.Now - GameManager.Instance.GamePersistentData.TiempoCuentaAtras;
        while (diferenciaHoras >= recargaTime)
        {

            if (GameManager.Instance.GamePersistentData.Stamina >= 15)
            {
                GameManager.Instance.GamePersistentData.TiempoCuentaAtras = DateTime.Now;
                diferenciaHoras = DateTime.Now - GameManager.Instance.GamePersistentData.TiempoCuentaAtras;
            }
            else
            {
                GameManager.Instance.GamePersistentData.Stamina = GameManager.Instance.GamePersistentData.Stamina + 1;
                GameManager.Instance.GamePersistentData.TiempoCuentaAtras = GameManager.Instance.GamePersistentData.TiempoCuentaAtras + recargaTime;
                diferenciaHoras = DateTime.Now - GameManager.Instance.GamePersistentData.TiempoCuentaAtras;
            }

        }

    }

    /// <summary>
    /// Update reads the tiempoComprado field, so call this after the saved hours change.
    /// </summary>
    public void ActulizarTiempoComprado()
    {
        tiempoComprado = new TimeSpan(GameManager.Instance.GamePersistentData.TiempoComprado,0,0);
    }
    void Update()
    {
        if (!contandoMonedas)
        {
            monedas.text = GameManager.Instance.GamePersistentData.Coins.ToString();
        }

        if (GameManager.Instance.GamePersistentData.TiempoIlimitado)
        {
            TimeSpan tBonus = DateTime.Now - GameManager.Instance.GamePersistentData.TiempoEmpiezaComprado;
            GameManager.Instance.tiempoQueFalta = tiempoComprado - tBonus;
            // Shows total hours, rounded down, then minutes and seconds. For example, 25 h 3 min 7
            // s shows "25:03:07".
            tiempoHastaEnergia.text = Mathf.FloorToInt((float)GameManager.Instance.tiempoQueFalta.TotalHours).ToString("#0") + ":" + GameManager.Instance.tiempoQueFalta.Minutes.ToString("00") + ":" + GameManager.Instance.tiempoQueFalta.Seconds.ToString("00");
            energia.text = "FREE";

            if (GameManager.Instance.tiempoQueFalta <= zero)
            {
                GameManager.Instance.GamePersistentData.TiempoIlimitado = false;
            }
        }
        else
        {
            if (GameManager.Instance.GamePersistentData.Stamina < 15)
            {
                TimeSpan diferenciaHoras = DateTime.Now - GameManager.Instance.GamePersistentData.TiempoCuentaAtras;
                GameManager.Instance.tiempoQueFalta = recargaTime - diferenciaHoras;
                tiempoHastaEnergia.text = GameManager.Instance.tiempoQueFalta.Minutes.ToString() + ":" + GameManager.Instance.tiempoQueFalta.Seconds.ToString("00");

                // When a point is earned here, the anchor resets to now rather than moving forward
                // by one interval as in Start.
                if (GameManager.Instance.tiempoQueFalta <= zero)
                {
                    GameManager.Instance.GamePersistentData.Stamina = GameManager.Instance.GamePersistentData.Stamina + 1;
                    GameManager.Instance.GamePersistentData.TiempoCuentaAtras = DateTime.Now;
                }
            }
            else 
            { 
                tiempoHastaEnergia.text = "FULL";
            }
        
            energia.text = GameManager.Instance.GamePersistentData.Stamina.ToString() + "/15";
        
        }
    }

    /// <summary>
    /// Plays the button click if one is set, then opens the shop.
    /// </summary>
    public void BotesTienda()
    {
        if (AudioManager.Instance.effectBoton != null)
        {
            AudioManager.Instance.PlaySoundEffect(AudioManager.Instance.effectBoton);
        }
        tienda.ShowDedeTopBar();
    }

    /// <summary>
    /// Shows the salary as "+N" and starts its float-and-fade animation, which ends by counting up
    /// the coin total.
    /// </summary>
    public void HacerAnimacionCobrar()
    {
        coinsGained.gameObject.SetActive(true);
        coinsGained.text = "+" + GameManager.Instance.sueldoACobrar;
        StartCoroutine(AnimacionCobrar());
        
    }

    /// <summary>
    /// Time runs from 0 to 1 at speedAnim units per second, so a speedAnim of 2 lasts about half a
    /// second. The movX and movY curves give the label's local position, and animDes gives its
    /// alpha.
    /// </summary>
    IEnumerator AnimacionCobrar()
    {
        float currentTime = 0;
        
        float curveAmountX = movX.Evaluate(currentTime);
        float curveAmountY = movY.Evaluate(currentTime);
        float curveAmount = animDes.Evaluate(currentTime);
        Color temp = coinsGained.color;
        temp.a = curveAmount;

        while(currentTime < 1)
        {
            currentTime += Time.deltaTime * speedAnim;
            
            curveAmountX = movX.Evaluate(currentTime);
            curveAmountY = movY.Evaluate(currentTime);
            curveAmount = animDes.Evaluate(currentTime);
            temp.a = curveAmount;

            coinsGained.gameObject.transform.localPosition = new Vector3(curveAmountX,curveAmountY,0);
            coinsGained.color = temp;

            yield return null;
        }

        coinsGained.gameObject.SetActive(false);
        StartCoroutine(EmpiezaCuenta());
    }


    /// <summary>
    /// Counts up one coin per step from the total before the salary to the current total, waiting
    /// velCuentaDinero seconds between steps. The "#######" format prints nothing for 0, so a total
    /// of zero shows as a blank label.
    /// </summary>
    IEnumerator EmpiezaCuenta()
    {

        int intSueldo = GameManager.Instance.GamePersistentData.Coins - GameManager.Instance.sueldoACobrar;
        monedas.text = intSueldo.ToString("#######");
        while (intSueldo < GameManager.Instance.GamePersistentData.Coins)
        {
            intSueldo++;
            monedas.text = intSueldo.ToString("#######");
            yield return new WaitForSeconds(velCuentaDinero);
        }

        contandoMonedas = false;
    }

    //SI TIENE QUE APARECER ALGO DE MONEDAS SENSEI
    public void HacerAnimacionCobrarEvento(int dinero)
    {
        contandoMonedas = true;
        monedas.text = (GameManager.Instance.GamePersistentData.Coins - dinero).ToString();
        coinsGained.gameObject.SetActive(true);
        coinsGained.text = "+" + dinero.ToString();
        StartCoroutine(AnimacionCobrarEvento(dinero));

    }

    /// <summary>
    /// Uses the same curve animation as AnimacionCobrar, then counts up dinero instead of the
    /// salary.
    /// </summary>
    IEnumerator AnimacionCobrarEvento(int dinero)
    {
        float currentTime = 0;
        float curveAmountX = movX.Evaluate(currentTime);
        float curveAmountY = movY.Evaluate(currentTime);
        float curveAmount = animDes.Evaluate(currentTime);
        Color temp = coinsGained.color;
        temp.a = curveAmount;

        while (currentTime < 1)
        {
            currentTime += Time.deltaTime * speedAnim;

            curveAmountX = movX.Evaluate(currentTime);
            curveAmountY = movY.Evaluate(currentTime);
            curveAmount = animDes.Evaluate(currentTime);
            temp.a = curveAmount;

            coinsGained.gameObject.transform.localPosition = new Vector3(curveAmountX, curveAmountY, 0);
            coinsGained.color = temp;

            yield return null;
        }

        coinsGained.gameObject.SetActive(false);
        StartCoroutine(EmpiezaCuentaEvento(dinero));
    }


    /// <summary>
    /// Counts up from Coins minus dinero, one coin per velCuentaDinero seconds, then gives the coin
    /// text back to Update.
    /// </summary>
    IEnumerator EmpiezaCuentaEvento(int dinero)
    {

        int intSueldo = GameManager.Instance.GamePersistentData.Coins - dinero;
        monedas.text = intSueldo.ToString("#######");
        while (intSueldo < GameManager.Instance.GamePersistentData.Coins)
        {
            intSueldo++;
            monedas.text = intSueldo.ToString("#######");
            yield return new WaitForSeconds(velCuentaDinero);
        }

        contandoMonedas = false;
    }
}
