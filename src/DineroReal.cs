/*
 * Runs the real-money shop: it labels twelve offers, starts store purchases and grants their
 * rewards when the store reports back. Start subscribes to the Android billing events and fills
 * each descripcion and precio slot; OnDestroy removes the handlers. On Android, most SKUs are
 * consumed right after purchase and their reward is granted in OnProductConsumed, while "oferta1"
 * pays out at purchase time and stays owned. OnTransactionComplete grants the same rewards from an
 * iOS StoreKit result. Rewards go into GameManager's persisted data.
 */
using UnityEngine;
using UnityEngine.UI;

public class DineroReal : MonoBehaviour {
    /// <summary>
    /// Both arrays need at least twelve slots. Indices 0-2 are energy packs, 3-5 unlimited-time
    /// packs, 6-9 coin packs, 10 ad removal and 11 the limited offer, and each slot pairs with the
    /// SKU read for precio at the same index.
    /// </summary>
    public UnityEngine.UI.Text[] descripcion;
    public Text[] precio;
    /// <summary>
    /// Marks ad removal as owned. Start hides it while AddFree is false, and the consume and iOS
    /// handlers show it when "no_ads" is granted.
    /// </summary>
    public GameObject freeAdsBuy;
    /// <summary>
    /// Marks the limited offer as bought. Start hides it unless the inventory reports "oferta1" as
    /// purchased, and a successful "oferta1" purchase shows it.
    /// </summary>
    public GameObject ofertaLimitadaBuy;


    // Use this for initialization
    void Start () {
        // The handlers are subscribed here and unsubscribed in OnDestroy, so the static events
        // stop calling into this object once it is destroyed.
        AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
        AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;
        

        // The amounts in these labels are written separately from the grants in OnProductConsumed
        // and OnTransactionComplete, so changing a pack means changing both places.
        descripcion[0].text =  "+ 10 " + Localization.GetString(GameManager.Instance.GameLanguage, "Player.Stats.Energia").ToUpper();
        descripcion[1].text = "+ 30 " + Localization.GetString(GameManager.Instance.GameLanguage, "Player.Stats.Energia").ToUpper();
        descripcion[2].text = "+ 50 " + Localization.GetString(GameManager.Instance.GameLanguage, "Player.Stats.Energia").ToUpper();


        descripcion[3].text = "24h " + Localization.GetString(GameManager.Instance.GameLanguage, "Tienda.DineroReal.EnergiaFree").ToUpper();
        descripcion[4].text = "48h " + Localization.GetString(GameManager.Instance.GameLanguage, "Tienda.DineroReal.EnergiaFree").ToUpper();
        // The week label combines "1", the localized week word, "(168h)" and the upper-cased
        // free-energy text; 168 matches the hours granted for tiempoilimitado3.
        descripcion[5].text = "1 " + Localization.GetString(GameManager.Instance.GameLanguage, "Tienda.DineroReal.Semana") + " (168h) " + Localization.GetString(GameManager.Instance.GameLanguage, "Tienda.DineroReal.EnergiaFree").ToUpper();

        descripcion[6].text = "+ 500";
        descripcion[7].text = "+ 1.000";
        descripcion[8].text = "+ 5.000";
        descripcion[9].text = "+ 10.000";
        descripcion[10].text = Localization.GetString(GameManager.Instance.GameLanguage, "Tienda.AdsFree").ToUpper();

        // The limited-offer label lists 50 energy and 10,000 coins, the amounts OnProductPurchased
        // adds for "oferta1".
        descripcion[11].text = "+ 50 " + Localization.GetString(GameManager.Instance.GameLanguage, "Player.Stats.Energia").ToUpper() + " & +10.000        ";


        // Prices are the store's localized strings, read from the client's inventory once in Start
        // and not refreshed afterwards.
        precio[0].text = AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails("packenergia1").LocalizedPrice;
        precio[1].text = AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails("packenergia2").LocalizedPrice;
        precio[2].text = AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails("packenergia3").LocalizedPrice;

        precio[3].text = AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails("tiempoilimitado1").LocalizedPrice;
        precio[4].text = AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails("tiempoilimitado2").LocalizedPrice;
        precio[5].text = AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails("tiempoilimitado3").LocalizedPrice;
      

        precio[6].text = AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails("monedas1").LocalizedPrice;
        precio[7].text = AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails("monedas2").LocalizedPrice;
        precio[8].text = AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails("monedas3").LocalizedPrice;
        precio[9].text = AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails("monedas4").LocalizedPrice;
        precio[10].text = AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails("no_ads").LocalizedPrice;

        precio[11].text = AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails("oferta1").LocalizedPrice;

        if (!GameManager.Instance.GamePersistentData.AddFree)
        {
            freeAdsBuy.SetActive(false);
        }
        if (!AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased("oferta1"))
        {
            ofertaLimitadaBuy.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update () {
	
	}

    void OnDestroy()
    {
        AndroidInAppPurchaseManager.ActionProductPurchased -= OnProductPurchased;
        AndroidInAppPurchaseManager.ActionProductConsumed -= OnProductConsumed;
    }

    /// <summary>
    /// Takes a store SKU string. "no_ads" is requested only while AddFree is false, and "oferta1"
    /// only while the inventory does not list it as purchased. Any other SKU, known here or not,
    /// goes straight to the store. Nothing is granted in this method; rewards arrive through the
    /// billing events.
    /// </summary>
    public void Purchase(string SKU)
    {
        if (SKU == "no_ads")
        {
            if (!GameManager.Instance.GamePersistentData.AddFree)
            {
                AndroidInAppPurchaseManager.Client.Purchase(SKU);
            }
            return;
        }
        if (SKU == "oferta1")
        {
            if (!AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased("oferta1"))
            {
                AndroidInAppPurchaseManager.Client.Purchase(SKU);
            }
            return;
        }
        AndroidInAppPurchaseManager.Client.Purchase(SKU);
            
        
    }

    /// <summary>
    /// The outcome arrives through ActionProductConsumed in OnProductConsumed, which grants the
    /// reward.
    /// </summary>
    public static void consume(string SKU)
    {
        AndroidInAppPurchaseManager.Client.Consume(SKU);

    }



    /// <summary>
    /// Handles store purchase results. "oferta1" is never consumed, so it stays in the inventory,
    /// which is what Start and Purchase check to sell it once; its 50 stamina and 10,000 coins are
    /// added right here. Every other successful SKU is consumed, and its reward waits for
    /// OnProductConsumed. Failures show a native message with the response code and text, and every
    /// result is logged.
    /// </summary>
    void OnProductPurchased(BillingResult result)
    {
        if (result.Purchase.SKU == "oferta1")
        {
            if (result.IsSuccess)
            {
                GameManager.Instance.GamePersistentData.Stamina += 50;
                GameManager.Instance.GamePersistentData.Coins += 10000;
                ofertaLimitadaBuy.SetActive(true);
            }
            else
            {
                AndroidMessage.Create("Product Purchase Failed", result.Response.ToString() + " " + result.Message);
            }
        }
        else
        {
            if (result.IsSuccess)
            {
                consume(result.Purchase.SKU);
            }
            else
            {
                AndroidMessage.Create("Product Purchase Failed", result.Response.ToString() + " " + result.Message);
            }
        }
        Debug.Log("Purchased Responce: " + result.Response.ToString() + " " + result.Message);
    }

    /// <summary>
    /// Grants the reward for a consumed SKU, then saves, even for SKUs with no case. Energy packs
    /// add 10, 30 or 50 stamina; coin packs add 500, 1,000, 5,000 or 10,000 coins. A failed consume
    /// grants nothing and shows the response in a native message.
    /// </summary>
    void OnProductConsumed(BillingResult result)
    {
        if (result.IsSuccess)
        {
            AndroidMessage.Create("Product Consumed", result.Purchase.SKU);
            switch (result.Purchase.SKU)
            {
                case "packenergia1":
                    GameManager.Instance.GamePersistentData.Stamina += 10;
                    break;
                case "packenergia2":
                    GameManager.Instance.GamePersistentData.Stamina += 30;
                    break;
                case "packenergia3":
                    GameManager.Instance.GamePersistentData.Stamina += 50;
                    break;
                // Unlimited-time packs record the current time as the start and the length in
                // hours (24, 48 or 168). They then refresh the TopBar, set the unlimited flag and
                // set Stamina to 10 rather than adding to it. The TopBar refresh runs before
                // TiempoIlimitado is set, and GameObject.Find needs an active object named
                // "TopBar" in the scene.
                case "tiempoilimitado1":
                    GameManager.Instance.GamePersistentData.TiempoEmpiezaComprado = System.DateTime.Now;
                    GameManager.Instance.GamePersistentData.TiempoComprado = 24;
                    GameObject.Find("TopBar").GetComponent<TopBar>().ActulizarTiempoComprado();
                    GameManager.Instance.GamePersistentData.TiempoIlimitado = true;
                    GameManager.Instance.GamePersistentData.Stamina = 10;
                    break;
                case "tiempoilimitado2":
                    GameManager.Instance.GamePersistentData.TiempoEmpiezaComprado = System.DateTime.Now;
                    GameManager.Instance.GamePersistentData.TiempoComprado = 48;
                    GameObject.Find("TopBar").GetComponent<TopBar>().ActulizarTiempoComprado();
                    GameManager.Instance.GamePersistentData.TiempoIlimitado = true;
                    GameManager.Instance.GamePersistentData.Stamina = 10;
                    break;
                case "tiempoilimitado3":
                    GameManager.Instance.GamePersistentData.TiempoEmpiezaComprado = System.DateTime.Now;
                    GameManager.Instance.GamePersistentData.TiempoComprado = 168;
                    GameObject.Find("TopBar").GetComponent<TopBar>().ActulizarTiempoComprado();
                    GameManager.Instance.GamePersistentData.TiempoIlimitado = true;
                    GameManager.Instance.GamePersistentData.Stamina = 10;
                    break;
                case "monedas1":
                    GameManager.Instance.GamePersistentData.Coins+= 500;
                    break;
                case "monedas2":
                    GameManager.Instance.GamePersistentData.Coins += 1000;
                    break;
                case "monedas3":
                    GameManager.Instance.GamePersistentData.Coins += 5000;
                    break;
                case "monedas4":
                    GameManager.Instance.GamePersistentData.Coins += 10000;
                    break;
                case "no_ads":
                    // Ad removal is recorded in saved data through AddFree, which Purchase checks,
                    // rather than through store ownership.
                    GameManager.Instance.GamePersistentData.AddFree = true;
                    freeAdsBuy.SetActive(true);
                    break;
                case "oferta1":
                    Debug.Log("consumida oferta");
                    break;
            }
            GameManager.Instance.SaveData();
        }
        else
        {
            AndroidMessage.Create("Product Cousume Failed", result.Response.ToString() + " " + result.Message);
        }
        Debug.Log("Cousume Responce: " + result.Response.ToString() + " " + result.Message);
    }


    /// <summary>
    /// Handles an iOS StoreKit transaction. Purchased and Restored both grant the same per-product
    /// rewards as OnProductConsumed and then save; there is no "oferta1" case, so that identifier
    /// grants nothing here. Deferred changes nothing, and Failed logs the error code and message.
    /// </summary>
    void OnTransactionComplete(IOSStoreKitResult result)
    {
        ISN_Logger.Log("OnTransactionComplete: " + result.ProductIdentifier);
        ISN_Logger.Log("OnTransactionComplete: state: " + result.State);


        switch (result.State)
        {
            case InAppPurchaseState.Purchased:
            case InAppPurchaseState.Restored:
                switch (result.ProductIdentifier)
                {
                case "packenergia1":
                    GameManager.Instance.GamePersistentData.Stamina += 10;
                    break;
                case "packenergia2":
                    GameManager.Instance.GamePersistentData.Stamina += 30;
                    break;
                case "packenergia3":
                    GameManager.Instance.GamePersistentData.Stamina += 50;
                    break;
                case "tiempoilimitado1":
                    GameManager.Instance.GamePersistentData.TiempoEmpiezaComprado = System.DateTime.Now;
                    GameManager.Instance.GamePersistentData.TiempoComprado = 24;
                    GameObject.Find("TopBar").GetComponent<TopBar>().ActulizarTiempoComprado();
                    GameManager.Instance.GamePersistentData.TiempoIlimitado = true;
                    GameManager.Instance.GamePersistentData.Stamina = 10;
                    break;
                case "tiempoilimitado2":
                    GameManager.Instance.GamePersistentData.TiempoEmpiezaComprado = System.DateTime.Now;
                    GameManager.Instance.GamePersistentData.TiempoComprado = 48;
                    GameObject.Find("TopBar").GetComponent<TopBar>().ActulizarTiempoComprado();
                    GameManager.Instance.GamePersistentData.TiempoIlimitado = true;
                    GameManager.Instance.GamePersistentData.Stamina = 10;
                    break;
                case "tiempoilimitado3":
                    GameManager.Instance.GamePersistentData.TiempoEmpiezaComprado = System.DateTime.Now;
                    GameManager.Instance.GamePersistentData.TiempoComprado = 168;
                    GameObject.Find("TopBar").GetComponent<TopBar>().ActulizarTiempoComprado();
                    GameManager.Instance.GamePersistentData.TiempoIlimitado = true;
                    GameManager.Instance.GamePersistentData.Stamina = 10;
                    break;
                case "monedas1":
                    GameManager.Instance.GamePersistentData.Coins += 500;
                    break;
                case "monedas2":
                    GameManager.Instance.GamePersistentData.Coins += 1000;
                    break;
                case "monedas3":
                    GameManager.Instance.GamePersistentData.Coins += 5000;
                    break;
                case "monedas4":
                    GameManager.Instance.GamePersistentData.Coins += 10000;
                    break;
                case "no_ads":
                    GameManager.Instance.GamePersistentData.AddFree = true;
                    freeAdsBuy.SetActive(true);
                    break;
                }
                GameManager.Instance.SaveData();
                break;
            case InAppPurchaseState.Deferred:
                break;
            case InAppPurchaseState.Failed:
                ISN_Logger.Log("Transaction failed with error, code: " + result.Error.Code);
                ISN_Logger.Log("Transaction failed with error, description: " + result.Error.Message);
                break;
        }

        // A popup appears for every state, Deferred included: failures show the error code and
        // description, and other states show the product identifier and the state name.
        if (result.State == InAppPurchaseState.Failed)
        {
            IOSNativePopUpManager.showMessage("Transaction Failed", "Error code: " + result.Error.Code + "\nError description:" + result.Error.Message);
        }
        else
        {
            IOSNativePopUpManager.showMessage("Store Kit Response", "product " + result.ProductIdentifier + " state: " + result.State.ToString());
        }

    }
}
