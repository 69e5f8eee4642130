/*
 * Runs the shop for boots, hair and accessories. For each category, a button array, an EquipInfo
 * array and a GameManager "comprados" array share the same index, so item i always pairs with
 * button i and saved slot i. Awake localizes the hair and accessory names. SaberQueEstaComprado
 * loads the owned flags from GameManager and redraws the buttons. Each Comprar method checks
 * ownership and coins, charges the price, copies the item into its GameManager slot, saves, and
 * then redraws through ActualizarBoton.
 */
using UnityEngine;
using UnityEngine.UI;

public class Equipamiento : MonoBehaviour
{
    /// <summary>
    /// Button i shows item i of the matching EquipInfo array, so each button array needs at least
    /// as many entries as its item array. Each button must have the "Image", "Panel (1)" and "Image
    /// (1)" children that ActualizarBoton looks up by name.
    /// </summary>
    public GameObject[] botonBota;
    public GameObject[] botonPelo;
    public GameObject[] botonAccesorio;

    /// <summary>
    /// The comprado flags here are a local copy. SaberQueEstaComprado overwrites them from
    /// GameManager, and the Comprar methods set them when a purchase succeeds.
    /// </summary>
    public EquipInfo[] botas;
    public EquipInfo[] pelos;
    public EquipInfo[] accesorios;

    

    /// <summary>
    /// Played only on a successful purchase; a null clip means the purchase is silent.
    /// </summary>
    public AudioClip effectBuy;

    private void Awake()
    {
        // The localization key comes from the item's indice, not its array position. For example,
        // indice 3 gives "Tienda.Pelos.3". Boots are not renamed here and keep the names set on
        // them.
        for (int i = 0; i < pelos.Length; i++)
        {
            pelos[i].name = Localization.GetString(GameManager.Instance.GameLanguage, "Tienda.Pelos." + pelos[i].indice.ToString());
        }
        for (int i = 0; i < accesorios.Length; i++)
        {
            accesorios[i].name = Localization.GetString(GameManager.Instance.GameLanguage, "Tienda.Accesorios." + accesorios[i].indice.ToString());
        }
    }

    /// <summary>
    /// Indexes the GameManager arrays with the local indices, so each saved array must be at least
    /// as long as its local counterpart and in the same order.
    /// </summary>
    public void SaberQueEstaComprado()
    {
        for (int i = 0; i < botas.Length; i++)
        {
            botas[i].comprado = GameManager.Instance.botasCompradas[i].comprado;
        }
        for (int i = 0; i < pelos.Length; i++)
        {
            pelos[i].comprado = GameManager.Instance.pelosComprados[i].comprado;
        }

        for (int i = 0; i < accesorios.Length; i++)
        {
            accesorios[i].comprado = GameManager.Instance.accesoriosComprados[i].comprado;
        }

        ActualizarBoton();
    }

    /// <summary>
    /// Rebuilds every button from the local item data: the owned marker, the name, the stat bonuses
    /// and the price.
    /// </summary>
    public void ActualizarBoton()
    {
        //Para las botas
        for (int i = 0; i < botas.Length; i++)
        {
            // The "Image" child works as the owned marker and is shown only when the item is
            // bought.
            if (botas[i].comprado)
            {
                botonBota[i].transform.FindChild("Image").gameObject.SetActive(true);
            }
            else
            {
                botonBota[i].transform.FindChild("Image").gameObject.SetActive(false);
            }
            botonBota[i].transform.FindChild("Panel").FindChild("Text").GetComponent<Text>().text = botas[i].name.ToUpper();
            // The stat line is built in steps: potency sets the text, then precision and
            // resistance append to it. Clearing the text when potency is zero stops text from an
            // earlier call from building up. For example, potency 2, precision 0 and resistance 1
            // give "  +2 " + the POTENCIA label + "   +1 " + the RESISTENCIA label.
            if (botas[i].modPotencia > 0)
            {
                botonBota[i].transform.FindChild("Panel (1)").FindChild("Text (1)").GetComponent<Text>().text = "  +" + botas[i].modPotencia.ToString() + " " + Localization.GetString(GameManager.Instance.GameLanguage, "Player.Stats.Potencia").ToUpper() + "   ";
            }
            else
            {
                botonBota[i].transform.FindChild("Panel (1)").FindChild("Text (1)").GetComponent<Text>().text = string.Empty;
            }
            
            // Reads back the text set just above and appends to it, so these checks must stay
            // after the potency branch.
            if (botas[i].modPrecision > 0)
            {
                botonBota[i].transform.FindChild("Panel (1)").FindChild("Text (1)").GetComponent<Text>().text = botonBota[i].transform.FindChild("Panel (1)").FindChild("Text (1)").GetComponent<Text>().text + "+" + botas[i].modPrecision.ToString() + " " +  Localization.GetString(GameManager.Instance.GameLanguage, "Player.Stats.Precision").ToUpper() + "   ";
            }
            if (botas[i].modResistencia > 0)
            {
                botonBota[i].transform.FindChild("Panel (1)").FindChild("Text (1)").GetComponent<Text>().text = botonBota[i].transform.FindChild("Panel (1)").FindChild("Text (1)").GetComponent<Text>().text + "+" + botas[i].modResistencia.ToString() + " " + Localization.GetString(GameManager.Instance.GameLanguage, "Player.Stats.Resistencia").ToUpper();
            }
            // Shows the price as a plain integer string.
            botonBota[i].transform.FindChild("Image (1)").FindChild("Text (2)").GetComponent<Text>().text = botas[i].price.ToString();
        }

        //Para los pelos
        for (int i = 0; i < pelos.Length; i++)
        {
            if (pelos[i].comprado)
            {
                botonPelo[i].transform.FindChild("Image").gameObject.SetActive(true);
            }
            else
            {
                botonPelo[i].transform.FindChild("Image").gameObject.SetActive(false);
            }

            // The swatch uses the saved player color, except that black is shown as white.
            if (GameManager.Instance.GamePersistentData.Color == Color.black)
            {
                botonPelo[i].transform.FindChild("Image (2)").GetComponent<Image>().color = Color.white;
            }
            else
            {
                botonPelo[i].transform.FindChild("Image (2)").GetComponent<Image>().color = GameManager.Instance.GamePersistentData.Color;
            }
            // Hair buttons show only the owned marker, the swatch and the price; their name and
            // stat text are not set here.
            botonPelo[i].transform.FindChild("Image (1)").FindChild("Text (2)").GetComponent<Text>().text = pelos[i].price.ToString();
        }

        //PARA LOS ACCESORIOS
        for (int i = 0; i < accesorios.Length; i++)
        {
            if (accesorios[i].comprado)
            {
                botonAccesorio[i].transform.FindChild("Image").gameObject.SetActive(true);
            }
            else
            {
                botonAccesorio[i].transform.FindChild("Image").gameObject.SetActive(false);
            }

            // Uses the same stat-line format and append order as the boots.
            if (accesorios[i].modPotencia > 0)
            {
                botonAccesorio[i].transform.FindChild("Panel (1)").FindChild("Text (1)").GetComponent<Text>().text = "  +" + accesorios[i].modPotencia.ToString() + " " + Localization.GetString(GameManager.Instance.GameLanguage, "Player.Stats.Potencia").ToUpper() + "   ";
            }
            else
            {
                botonAccesorio[i].transform.FindChild("Panel (1)").FindChild("Text (1)").GetComponent<Text>().text = string.Empty;
            }

            if (accesorios[i].modPrecision > 0)
            {
                botonAccesorio[i].transform.FindChild("Panel (1)").FindChild("Text (1)").GetComponent<Text>().text = botonAccesorio[i].transform.FindChild("Panel (1)").FindChild("Text (1)").GetComponent<Text>().text + "+" + accesorios[i].modPrecision.ToString() + " " + Localization.GetString(GameManager.Instance.GameLanguage, "Player.Stats.Precision").ToUpper() + "   ";
            }
            if (accesorios[i].modResistencia > 0)
            {
                botonAccesorio[i].transform.FindChild("Panel (1)").FindChild("Text (1)").GetComponent<Text>().text = botonAccesorio[i].transform.FindChild("Panel (1)").FindChild("Text (1)").GetComponent<Text>().text + "+" + accesorios[i].modResistencia.ToString() + " " + Localization.GetString(GameManager.Instance.GameLanguage, "Player.Stats.Resistencia").ToUpper();
            }
            botonAccesorio[i].transform.FindChild("Image (1)").FindChild("Text (2)").GetComponent<Text>().text = accesorios[i].price.ToString();
        }
    }

    /// <summary>
    /// Does nothing if the boot is already owned or the player has too few coins; no message is
    /// shown in either case. Coins equal to the price are enough, so 100 coins buys a 100-coin boot
    /// and leaves 0.
    /// </summary>
    public void ComprarBota(int bota)
    {
        if (botas[bota].comprado)
        {
            return;
        }
        else if(GameManager.Instance.GamePersistentData.Coins >= botas[bota].price)
        {
            if (effectBuy != null)
            {
                AudioManager.Instance.PlaySoundEffect(effectBuy);
            }


            // The coins are charged and the boot marked before SaveData runs, so both changes are
            // written in the same save.
            GameManager.Instance.GamePersistentData.Coins -= botas[bota].price;
            botas[bota].comprado = true;

            // Copies field by field into an existing GameManager slot, so botasCompradas[bota]
            // must already exist.
            GameManager.Instance.botasCompradas[bota].name = botas[bota].name;
            GameManager.Instance.botasCompradas[bota].comprado = botas[bota].comprado;
            GameManager.Instance.botasCompradas[bota].textura = botas[bota].textura;
            GameManager.Instance.botasCompradas[bota].durabilidad = botas[bota].durabilidad;
            GameManager.Instance.botasCompradas[bota].modPotencia = botas[bota].modPotencia;
            GameManager.Instance.botasCompradas[bota].modPrecision = botas[bota].modPrecision;
            GameManager.Instance.botasCompradas[bota].modResistencia = botas[bota].modResistencia;

            // Persists the new coin total and the purchase before the buttons are redrawn.
            GameManager.Instance.SaveData();

            ActualizarBoton();
        }
    }
    public void ComprarPelo(int pelo)
    {
        if (pelos[pelo].comprado)
        {
            return;
        }
        else if (GameManager.Instance.GamePersistentData.Coins >= pelos[pelo].price)
        {
            if (effectBuy != null)
            {
                AudioManager.Instance.PlaySoundEffect(effectBuy);
            }


            GameManager.Instance.GamePersistentData.Coins -= pelos[pelo].price;
            pelos[pelo].comprado = true;

            GameManager.Instance.pelosComprados[pelo].name = pelos[pelo].name;
            GameManager.Instance.pelosComprados[pelo].comprado = pelos[pelo].comprado;
            GameManager.Instance.pelosComprados[pelo].objeto = pelos[pelo].objeto;
            // Stores the slot position plus one, so buying pelo 0 saves indice 1.
            GameManager.Instance.pelosComprados[pelo].indice = pelo + 1;


            GameManager.Instance.SaveData();

            ActualizarBoton();
        }
    }
    public void ComprarAccesorio(int accesorio)
    {
        if (accesorios[accesorio].comprado)
        {
            return;
        }
        else if (GameManager.Instance.GamePersistentData.Coins >= accesorios[accesorio].price)
        {
            if (effectBuy != null)
            {
                AudioManager.Instance.PlaySoundEffect(effectBuy);
            }

            GameManager.Instance.GamePersistentData.Coins -= accesorios[accesorio].price;
            accesorios[accesorio].comprado = true;

            GameManager.Instance.accesoriosComprados[accesorio].name = accesorios[accesorio].name;
            GameManager.Instance.accesoriosComprados[accesorio].comprado = accesorios[accesorio].comprado;
            GameManager.Instance.accesoriosComprados[accesorio].modPotencia = accesorios[accesorio].modPotencia;
            GameManager.Instance.accesoriosComprados[accesorio].modPrecision = accesorios[accesorio].modPrecision;
            GameManager.Instance.accesoriosComprados[accesorio].modResistencia = accesorios[accesorio].modResistencia;
            // An accessory keeps its own indice, unlike the hair, which saves a value based on its
            // slot position.
            GameManager.Instance.accesoriosComprados[accesorio].indice = accesorios[accesorio].indice;


            GameManager.Instance.SaveData();

            ActualizarBoton();
        }
    }
}
