/*
 * Runs the luxury shop. The lujos, botonesLujo and GameManager.lujoComprados arrays share one
 * index. Slots 4, 5, 9, 10, 12 and 14 are special: they set flags or raise the salary multiplier,
 * and their labels say so. Every other slot cuts the energy recharge time; buying one copies its
 * minute and second reduction into the saved slot and reruns TopBar.Start, which sums these
 * reductions to get the new interval.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lujo : MonoBehaviour
{
    public GameObject[] botonesLujo;

    public EquipInfo[] lujos;

    /// <summary>
    /// Its Start is called again after a time-reducing purchase so the shorter recharge takes
    /// effect at once.
    /// </summary>
    public TopBar contador;

    public AudioClip effectBuy;

    /// <summary>
    /// Like Equipamiento, this needs lujoComprados to be at least as long as lujos, in the same
    /// order.
    /// </summary>
    public void SaberQueEstaComprado()
    {
        for (int i = 0; i < lujos.Length; i++)
        {
            lujos[i].comprado = GameManager.Instance.lujoComprados[i].comprado;
        }

        ActualizarBoton();
    }

    public void ActualizarBoton()
    {
        for (int i = 0; i < lujos.Length; i++)
        {
            if (lujos[i].comprado)
            {
                botonesLujo[i].transform.FindChild("Image").gameObject.SetActive(true);
            }
            else
            {
                botonesLujo[i].transform.FindChild("Image").gameObject.SetActive(false);
            }

            // The first six slots show their stored name; from slot 6 onward the name comes from
            // the localization key "Tienda.Lujo." + key.
            if(i < 6)
            {
                botonesLujo[i].transform.FindChild("Panel").FindChild("Text").gameObject.GetComponent<Text>().text = lujos[i].name.ToUpper();
            }
            else
            {
               botonesLujo[i].transform.FindChild("Panel").FindChild("Text").gameObject.GetComponent<Text>().text = Localization.GetString(GameManager.Instance.GameLanguage, "Tienda.Lujo." + lujos[i].key.ToString());
            }

            // These index checks mirror the switch in ComprarLujo, so the label of every special
            // slot matches its effect; the two must be changed together.
            if(i == 4)
            {
                botonesLujo[i].transform.FindChild("Panel (1)").FindChild("Text (1)").gameObject.GetComponent<Text>().text = "+" + Localization.GetString(GameManager.Instance.GameLanguage, "Tienda.Lujo.Aficion").ToUpper();
            }
            else if(i == 5)
            {
                botonesLujo[i].transform.FindChild("Panel (1)").FindChild("Text (1)").gameObject.GetComponent<Text>().text = "+" + Localization.GetString(GameManager.Instance.GameLanguage, "Tienda.Lujo.Entrenador").ToUpper();
            }
            else if(i == 9)
            {
                botonesLujo[i].transform.FindChild("Panel (1)").FindChild("Text (1)").gameObject.GetComponent<Text>().text = "+" + Localization.GetString(GameManager.Instance.GameLanguage, "Tienda.Lujo.Dinero25").ToUpper();
            }
            else if (i == 10)
            {
                botonesLujo[i].transform.FindChild("Panel (1)").FindChild("Text (1)").gameObject.GetComponent<Text>().text = "+" + Localization.GetString(GameManager.Instance.GameLanguage, "Tienda.Lujo.Dinero50").ToUpper();
            }
            else if (i == 12)
            {
                botonesLujo[i].transform.FindChild("Panel (1)").FindChild("Text (1)").gameObject.GetComponent<Text>().text = Localization.GetString(GameManager.Instance.GameLanguage, "Tienda.Lujo.Entreno").ToUpper();
            }
            else if (i == 14)
            {
                botonesLujo[i].transform.FindChild("Panel (1)").FindChild("Text (1)").gameObject.GetComponent<Text>().text = Localization.GetString(GameManager.Instance.GameLanguage, "Tienda.Lujo.Eventos").ToUpper();
            }
            else
            {
                // "#0" prints at least one minute digit and "00" pads the seconds. For example, 2
                // minutes and 5 seconds give "-2:05 " + the label, and 0 minutes and 30 seconds
                // give "-0:30 ".
                botonesLujo[i].transform.FindChild("Panel (1)").FindChild("Text (1)").gameObject.GetComponent<Text>().text = "-" + lujos[i].modTiempoMin.ToString("#0") + ":" + lujos[i].modTiempoSec.ToString("00") + " " + Localization.GetString(GameManager.Instance.GameLanguage, "Tienda.Lujos").ToUpper();
            }

            botonesLujo[i].transform.FindChild("Image (1)").FindChild("Text (2)").gameObject.GetComponent<Text>().text = lujos[i].price.ToString();
        }
    }

    /// <summary>
    /// Uses the same ownership and coin checks as the equipment purchases: a slot already owned, or
    /// too few coins, leaves everything unchanged.
    /// </summary>
    public void ComprarLujo(int lujo)
    {

        if (lujos[lujo].comprado)
        {
            return;
        }
        else if (GameManager.Instance.GamePersistentData.Coins >= lujos[lujo].price)
        {
            if (effectBuy != null)
            {
                AudioManager.Instance.PlaySoundEffect(effectBuy);
            }


            GameManager.Instance.GamePersistentData.Coins -= lujos[lujo].price;
            lujos[lujo].comprado = true;

            GameManager.Instance.lujoComprados[lujo].name = lujos[lujo].name;
            GameManager.Instance.lujoComprados[lujo].comprado = lujos[lujo].comprado;

            // The effect depends on the slot index, not on data in the item.
            switch (lujo)
            {
                case 4:
                    GameManager.Instance.GamePersistentData.PlusAficion = true;
                    break;
                case 5:
                    GameManager.Instance.GamePersistentData.PlusEntrenador = true;
                    break;

                case 9:
                    // The salary bonuses add up: buying slot 9 and then slot 10 raises XSueldo by
                    // 0.75 in total. Each slot can be bought only once.
                    GameManager.Instance.GamePersistentData.XSueldo += 0.25f;
                    break;
                case 10:
                    GameManager.Instance.GamePersistentData.XSueldo += 0.5f;
                    break;
                case 12:
                    GameManager.Instance.GamePersistentData.PlusEntrenos = true;
                    break;
                case 14:
                    GameManager.Instance.GamePersistentData.PlusEventos = true;
                    break;
                default:
                    // Only the time-reducing slots store their reduction in the saved slot, so
                    // TopBar.Start's sum over lujoComprados picks them up. contador.Start then
                    // recomputes recargaTime right away.
                    GameManager.Instance.lujoComprados[lujo].modTiempoMin = lujos[lujo].modTiempoMin;
                    GameManager.Instance.lujoComprados[lujo].modTiempoSec = lujos[lujo].modTiempoSec;
                    contador.Start();
                    break;
            }


            // Saves after the effect is applied, so the flags and the multiplier are persisted
            // together with the purchase.
            GameManager.Instance.SaveData();

            ActualizarBoton();
        }

    }

    
    void Start()
    {
        
    }

  
    void Update()
    {
        
    }
}
