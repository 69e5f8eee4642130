/*
 * Sells four one-time drinks for in-game coins and shows which ones are already bought.
 * SaberSiEstanCompradas sets every drink's price from the player's division and shows or hides
 * each button's "Image" child from the persisted purchase flags. Start calls it first, so the
 * labels it fills next show the division price. Each Comprar method checks its flag and the coin
 * balance, takes the price, adds the drink's stat bonus, sets the flag, refreshes the buttons and
 * saves through GameManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bebidas : MonoBehaviour {
    /// <summary>
    /// FindChild looks up each button's children by name, so each button must have children named
    /// "Image", "Panel/Text", "Panel (1)/Text (1)" and "Image (1)/Text (2)".
    /// </summary>
    public GameObject botonEnergia;
    public GameObject botonPotencia;
    public GameObject botonPrecision;
    public GameObject botonResistencia;

    /// <summary> Buy sound effect.
    /// </summary>
    public AudioClip effectBuy;

    /// <summary>
    /// Needs at least four entries, because the methods index 0 to 3 directly. Index 0 is energy, 1
    /// potencia, 2 precision and 3 resistencia, matching the four buttons. For divisions 1 to 3,
    /// SaberSiEstanCompradas overwrites the price set in the inspector.
    /// </summary>
    public EquipInfo[] bebidas;


    /// <summary>
    /// Every drink gets the same price, chosen by the division of the player's team. Team is
    /// one-based, so Team 1 reads ligaJugador[0]. Division 3 gives 90, 2 gives 300 and 1 gives 500;
    /// any other division keeps the inspector price. Afterwards, the "Image" child of each button
    /// is shown when that drink's persisted flag is true and hidden when it is false.
    /// </summary>
    public void SaberSiEstanCompradas() {
        for (int i = 0; i < bebidas.Length; i++) {

            if (GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].Division == 3) {
                bebidas[i].price = 90;
            }
            if (GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].Division == 2) {

                bebidas[i].price = 300;

            }
            if (GameManager.Instance.ligaJugador[GameManager.Instance.GamePersistentData.Team - 1].Division == 1) {

                bebidas[i].price = 500;

            }

        }


        if (GameManager.Instance.GamePersistentData.PocionEnergia) {
            botonEnergia.transform.FindChild("Image").gameObject.SetActive(true);
        } else {
           botonEnergia.transform.FindChild("Image").gameObject.SetActive(false);
        }
        if (GameManager.Instance.GamePersistentData.PocionPotencia) {
            botonPotencia.transform.FindChild("Image").gameObject.SetActive(true);
        }
        else
        {
            botonPotencia.transform.FindChild("Image").gameObject.SetActive(false);
        }
        if (GameManager.Instance.GamePersistentData.PocionPrecision) {
            botonPrecision.transform.FindChild("Image").gameObject.SetActive(true);
        }
        else
        {
            botonPrecision.transform.FindChild("Image").gameObject.SetActive(false);
        }
        if (GameManager.Instance.GamePersistentData.PocionResistencia) {
            botonResistencia.transform.FindChild("Image").gameObject.SetActive(true);
        }
        else
        {
            botonResistencia.transform.FindChild("Image").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Does nothing, and plays no sound, if the energy drink was already bought or the coins fall
    /// short. Example: in division 2 with 350 coins, the price is 300, so 50 coins remain and
    /// Stamina rises by modEnergia.
    /// </summary>
    public void ComprarEnergia() {
        if (GameManager.Instance.GamePersistentData.PocionEnergia) {
            return;
        }
        if (GameManager.Instance.GamePersistentData.Coins >= bebidas[0].price) {
            //efecto de sonido
            if (effectBuy != null) {
                AudioManager.Instance.PlaySoundEffect(effectBuy);
            }
            
            GameManager.Instance.GamePersistentData.Coins -= bebidas[0].price;
            GameManager.Instance.GamePersistentData.Stamina += bebidas[0].modEnergia;
            // Setting this flag is what makes later calls return at the top, so the drink sells
            // once for as long as the flag stays true.
            GameManager.Instance.GamePersistentData.PocionEnergia = true;
            SaberSiEstanCompradas();
            GameManager.Instance.SaveData();
        }
    }

    /// <summary>
    /// Follows the same steps as ComprarEnergia for bebidas[1], adding modPotencia to potencia.
    /// Here the data is saved before the buttons refresh.
    /// </summary>
    public void ComprarPotencia() {
        if (GameManager.Instance.GamePersistentData.PocionPotencia) {
            return;
        }
        if (GameManager.Instance.GamePersistentData.Coins >= bebidas[1].price) {
            //efecto de sonido
            if (effectBuy != null) {
                AudioManager.Instance.PlaySoundEffect(effectBuy);
            }

            GameManager.Instance.GamePersistentData.Coins -= bebidas[1].price;
            GameManager.Instance.GamePersistentData.potencia += bebidas[1].modPotencia;
            GameManager.Instance.GamePersistentData.PocionPotencia = true;
            GameManager.Instance.SaveData();
            SaberSiEstanCompradas();
        }
    }

    /// <summary>
    /// Follows the same steps for bebidas[2], adding modPrecision to precision.
    /// </summary>
    public void ComprarPrecision() {
        if (GameManager.Instance.GamePersistentData.PocionPrecision) {
            return;
        }
        if (GameManager.Instance.GamePersistentData.Coins >= bebidas[2].price) {
            //efecto de sonido
            if (effectBuy != null) {
                AudioManager.Instance.PlaySoundEffect(effectBuy);
            }

            GameManager.Instance.GamePersistentData.Coins -= bebidas[2].price;
            GameManager.Instance.GamePersistentData.precision += bebidas[2].modPrecision;
            GameManager.Instance.GamePersistentData.PocionPrecision = true;
            GameManager.Instance.SaveData();
            SaberSiEstanCompradas();
        }
    }
    /// <summary>
    /// Follows the same steps for bebidas[3], adding modResistencia to resistencia.
    /// </summary>
    public void ComprarResistencia()
    {
        if (GameManager.Instance.GamePersistentData.PocionResistencia) {
            return;
        }
        if (GameManager.Instance.GamePersistentData.Coins >= bebidas[3].price) {
            //efecto de sonido
            if (effectBuy != null) {
                AudioManager.Instance.PlaySoundEffect(effectBuy);
            }

            GameManager.Instance.GamePersistentData.Coins -= bebidas[3].price;
            GameManager.Instance.GamePersistentData.resistencia += bebidas[3].modResistencia;
            GameManager.Instance.GamePersistentData.PocionResistencia = true;
            GameManager.Instance.SaveData();
            SaberSiEstanCompradas();
        }
    }
    // Use this for initialization
    void Start () {
        // Must run before the labels below, so the price texts show the division price rather than
        // the inspector value.
        SaberSiEstanCompradas();
        

        //energia
        botonEnergia.transform.FindChild("Panel").FindChild("Text").GetComponent<Text>().text = bebidas[0].name.ToUpper();
        // The bonus label is "+", the modifier and the upper-cased localized stat name; a
        // modEnergia of 5 gives a label starting with "+5 ".
        botonEnergia.transform.FindChild("Panel (1)").FindChild("Text (1)").GetComponent<Text>().text = "+" + bebidas[0].modEnergia.ToString() + " " + Localization.GetString(GameManager.Instance.GameLanguage, "Player.Stats.Energia").ToUpper();
        // Prices are written to the labels only in Start, so later price changes do not reach
        // these texts.
        botonEnergia.transform.FindChild("Image (1)").FindChild("Text (2)").GetComponent<Text>().text = bebidas[0].price.ToString();
        // Potencia
        botonPotencia.transform.FindChild("Panel").FindChild("Text").GetComponent<Text>().text = bebidas[1].name.ToUpper();
        botonPotencia.transform.FindChild("Panel (1)").FindChild("Text (1)").GetComponent<Text>().text = "+" + bebidas[1].modPotencia.ToString() + " " + Localization.GetString(GameManager.Instance.GameLanguage, "Player.Stats.Potencia").ToUpper();
        botonPotencia.transform.FindChild("Image (1)").FindChild("Text (2)").GetComponent<Text>().text = bebidas[1].price.ToString();
        // Precision
        botonPrecision.transform.FindChild("Panel").FindChild("Text").GetComponent<Text>().text = bebidas[2].name.ToUpper();
        botonPrecision.transform.FindChild("Panel (1)").FindChild("Text (1)").GetComponent<Text>().text = "+" + bebidas[2].modPrecision.ToString() + " " + Localization.GetString(GameManager.Instance.GameLanguage, "Player.Stats.Precision").ToUpper();
        botonPrecision.transform.FindChild("Image (1)").FindChild("Text (2)").GetComponent<Text>().text = bebidas[2].price.ToString();
        // Resistencia
        botonResistencia.transform.FindChild("Panel").FindChild("Text").GetComponent<Text>().text = bebidas[3].name.ToUpper();
        botonResistencia.transform.FindChild("Panel (1)").FindChild("Text (1)").GetComponent<Text>().text = "+" + bebidas[3].modResistencia.ToString() + " " + Localization.GetString(GameManager.Instance.GameLanguage, "Player.Stats.Resistencia").ToUpper();
        botonResistencia.transform.FindChild("Image (1)").FindChild("Text (2)").GetComponent<Text>().text = bebidas[3].price.ToString();
        
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
