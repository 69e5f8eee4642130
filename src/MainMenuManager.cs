using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using SA.Common.Models;
using SA.Common.Pattern;
using SA.iOS.StoreKit;
using System;
using System.Text;

public class MainMenuManager : MonoBehaviour 
{
	public PanelClasificacion menuLiga;
	public PanelEntrenar menuEntrenar;
	public PanelEquipo menuEquipo;
	public PanelJugador menuJugador;
	public PanelTienda menuTienda;
	public PanelPartidos menuPartidos;
	public PanelPostPartido menuPostPratido;
	public PanelInicioJuego panelInicio;
	public FinLiga panelfin;
	public EventosJuego panelEventos;
	public TutorialTienda tutoTienda;
	public TopBar topBar;
	public GameObject botonPlay;

	//Menus contextuales de arriba
	public GameObject boton1;
	public GameObject boton2;
	public GameObject boton3;
	public GameObject boton4;
	public GameObject boton5;
	//Figuras para mostrar equipacion
	public Image equipacion1;
	public Image equipacion2;

	public AnimationCurve butonsAlpha;
	public float animationSpeed;

	public GameObject panelBloqueBotones;

	//Imagen jugador
	public Transform posJugadorFoto;

	//Textos panel izquierda
	public Text nombre;
	public Text infoJugador;
	public Text edad;
	public ShineAnim[] shinesMainMenu;

	string idioma;

	public PanelPopUp panelPopUp;

	public PopUpOferta popOferta;

	//Musica
	public AudioClip musicaMain;
	public AudioClip musicaPrePartido;
	public GameObject cuerpoPrefab;

	void  Awake ()
	{
		if (musicaMain != null)
		{
			Singleton<AudioManager>.Instance.PlayMusic (musicaMain);
			Singleton<AudioManager>.Instance.MusicVolume = 1;
		}
		if (Singleton<GameManager>.Instance.GamePersistentData.Iniciado) 
		{
			panelInicio.gameObject.SetActive(false);
			if(Singleton<GameManager>.Instance.GamePersistentData.Cuerpo != null)
			{
				GameObject newPlayer;

				//Creamos jugador
				newPlayer = Instantiate (cuerpoPrefab, posJugadorFoto.position,posJugadorFoto.rotation, posJugadorFoto) as GameObject;

				if (newPlayer.GetComponent<JugadorMover>())
				{
					newPlayer.GetComponent<JugadorMover>().enabled = false;
				}

				//Modificamos la textura de piel
				newPlayer.transform.FindChild("polySurface1308").GetComponent<Renderer>().materials[2].mainTexture = Resources.Load<Texture>("Pieles/" + Singleton<GameManager>.Instance.GamePersistentData.Textura);

				//Modificamos la textura de botas
				newPlayer.transform.FindChild("polySurface1308").GetComponent<Renderer>().materials[0].mainTexture = Resources.Load<Texture>("Botas/" + Singleton<GameManager>.Instance.GamePersistentData.Botas);

				//Modificamos la textura del pelo
				Transform head = newPlayer.transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("mixamorig:Neck").FindChild("mixamorig:Head").FindChild("mixamorig:HeadTop_End").transform;
				if (!Singleton<GameManager>.Instance.LoadPelo(Singleton<GameManager>.Instance.GamePersistentData.PeloIndex))
				{
					Singleton<GameManager>.Instance.GamePersistentData.PeloIndex = 1;
				}
				GameObject newPelo;
				//Creamos pelo
				newPelo = Instantiate (Singleton<GameManager>.Instance.LoadPelo (Singleton<GameManager>.Instance.GamePersistentData.PeloIndex), posJugadorFoto.position,posJugadorFoto.rotation, posJugadorFoto) as GameObject;
				newPelo.transform.parent = head;

				if(newPelo.name == "Pelo7(Clone)")
				{
					newPelo.GetComponentInChildren<Renderer>().materials[1].color = Singleton<GameManager>.Instance.GamePersistentData.Color;
				} 
				else if(newPelo.name == "Pelo10(Clone)")
				{
					newPelo.GetComponentInChildren<Renderer>().materials[0].color = Singleton<GameManager>.Instance.GamePersistentData.Color;
					newPelo.GetComponentInChildren<Renderer>().materials[1].color = Singleton<GameManager>.Instance.GamePersistentData.Color;
				}
				else
				{
					newPelo.GetComponentInChildren<Renderer>().material.color = Singleton<GameManager>.Instance.GamePersistentData.Color;
				}

				//Buscar equipacion de ese equipo
				for(int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
				{
					if(Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].EquipLocal)
					{
						newPlayer.transform.FindChild("polySurface1308").GetComponent<Renderer>().materials[1].SetTexture("_MainTex",Singleton<GameManager>.Instance.equipaciones[i].equipacion);
					}
				}
			}

			#region codigo aftermatch


			if(Singleton<GameManager>.Instance.aftermatch)
			{
				topBar.FuncionAfterMatch();

				if(Singleton<GameManager>.Instance.maletinFail)
				{
					botonPlay.SetActive(false);
					panelEventos.PostEventMaletin();
					EsconderBotones();
				}
				else
				{
					EsconderBotones();
					menuPostPratido.Show(false);
					botonPlay.SetActive(false);
					Singleton<GameManager>.Instance.aftermatch = false;
				}
			}
			else
			{
				StartCoroutine(UnHideBotons());
			}

			if(Singleton<GameManager>.Instance.entrPotencia || Singleton<GameManager>.Instance.entrPrecision || Singleton<GameManager>.Instance.entrResistencia)
			{
				Singleton<GameManager>.Instance.entrPotencia = false;
				Singleton<GameManager>.Instance.entrPrecision = false;
				Singleton<GameManager>.Instance.entrResistencia = false;
			}
			#endregion

			if( Singleton<GameManager>.Instance.GamePersistentData.Jornada > 30)
			{
			}
			else
			{
				menuPartidos.SetTeams(Singleton<GameManager>.Instance.GamePersistentData.Jornada);
				menuLiga.nextMatch.text = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.localTemp-1].Name.ToUpper() + " - " + Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.visitanteTemp-1].Name.ToUpper();
			}
		}
		else
		{
			botonPlay.SetActive(false);
			topBar.gameObject.SetActive(false);

			transform.FindChild("PanelArriba").gameObject.SetActive(false);
			transform.FindChild("PanelMedio").gameObject.SetActive(false);
			transform.FindChild("PanelAbajo").gameObject.SetActive(false);

			OcultarBotones(100);
		}

		//Configura la aplicación 
		AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected; 


		//Añade productos
		AndroidInAppPurchaseManager.Client.AddProduct("packenergia1");
		AndroidInAppPurchaseManager.Client.AddProduct("packenergia2"); 
		AndroidInAppPurchaseManager.Client.AddProduct("packenergia3");
		AndroidInAppPurchaseManager.Client.AddProduct("tiempoilimitado1"); 
		AndroidInAppPurchaseManager.Client.AddProduct("tiempoilimitado2"); 
		AndroidInAppPurchaseManager.Client.AddProduct("tiempoilimitado3");
		AndroidInAppPurchaseManager.Client.AddProduct("monedas1"); 
		AndroidInAppPurchaseManager.Client.AddProduct("monedas2"); 
		AndroidInAppPurchaseManager.Client.AddProduct("monedas3");
		AndroidInAppPurchaseManager.Client.AddProduct("monedas4"); 
		AndroidInAppPurchaseManager.Client.AddProduct("no_ads"); 
		AndroidInAppPurchaseManager.Client.AddProduct("oferta1");

		//Conecta con el sistema de compra de google
		AndroidInAppPurchaseManager.Client.Connect(); 


	}

	private static void OnStoreKitInitComplete(Result result) {
		if(result.IsSucceeded) {
			int availableProductsCount = 0;
			foreach (IOSProductTemplate tpl in Singleton<IOSInAppPurchaseManager>.Instance.Products) {
				if(tpl.IsAvaliable) {
					availableProductsCount++;
				}
			}
			
			ISN_Logger.Log("StoreKit Init Succeeded Available products count: " + availableProductsCount, LogType.Log);
		} else {
			IOSNativePopUpManager.showMessage("StoreKit Init Failed", "Error code: " + result.Error.Code + "\n" + "Error description:" + result.Error.Message);
		}
	}


	private static void OnBillingConnected(BillingResult result) 
	{ 
		AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected; 
		if (result.IsSuccess) 
		{ 
			AndroidInAppPurchaseManager.Client.RetrieveProducDetails();
		} 
		else 
		{ 
			Debug.Log("Connection failed");
		} 
	}

	public void DespuesDeMaletinFail ()
	{
		menuPostPratido.Show (true);
		Singleton<GameManager>.Instance.aftermatch = false;
	}

	// Use this for initialization
	void  Start ()
	{
		//Iniciamos el juego por primera vez
		if (Singleton<GameManager>.Instance.GamePersistentData.Iniciado == false) 
		{
			Singleton<GameManager>.Instance.GamePersistentData.Edad = 18;
			Singleton<GameManager>.Instance.GamePersistentData.Stamina = 15;
			Singleton<GameManager>.Instance.GamePersistentData.Diamantes = 0;
			Singleton<GameManager>.Instance.GamePersistentData.Coins = 0;
			Singleton<GameManager>.Instance.GamePersistentData.Potencia = 30;
			Singleton<GameManager>.Instance.GamePersistentData.Precision = 30;
			Singleton<GameManager>.Instance.GamePersistentData.Resistencia = 30;
			Singleton<GameManager>.Instance.GamePersistentData.Entrenador = 30;
			Singleton<GameManager>.Instance.GamePersistentData.Aficion = 30;
			Singleton<GameManager>.Instance.GamePersistentData.Jornada = 1;
			Singleton<GameManager>.Instance.GamePersistentData.ExtraExtra = false;

			Singleton<GameManager>.Instance.GamePersistentData.NotificationReward = false;
		} 
		else 
		{
			idioma = Singleton<GameManager>.Instance.GameLanguage;
			if (Singleton<GameManager>.Instance.GamePersistentData.Nombre != null)
			{
				nombre.text = Singleton<GameManager>.Instance.GamePersistentData.Nombre.ToUpper();
			} 
			else 
			{
				nombre.text = "Default";
			}

			infoJugador.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage,"Menu.Player.Equipo").ToUpper() + "\n" + Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].Name.ToUpper();	

			//Set edad al lado de la imagen del jugador
			edad.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage,"Menu.Player.Edad").ToUpper() + Singleton<GameManager>.Instance.GamePersistentData.Edad.ToString();

			for (int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
			{
				if (Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].EquipLocal)
				{
					equipacion1.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
				}
				if (Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].EquipVisitante)
				{
					equipacion2.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
				}
			}

			#region Push Handling
			if(Singleton<GameManager>.Instance.GamePersistentData.NotificationReward == true)
			{
				panelPopUp.Show(4);
			}

			#endregion


		}

		Singleton<GameManager>.Instance.SaveData();
	}


	public void UpdateValues ()
	{	
		if(posJugadorFoto.FindChild ("jugador(Clone)") != null )
		{
			Destroy(posJugadorFoto.FindChild ("jugador(Clone)").gameObject);
		}
		GameObject newPlayer;

		//Creamos jugador
		newPlayer = Instantiate (cuerpoPrefab, posJugadorFoto.position,posJugadorFoto.rotation, posJugadorFoto) as GameObject;

		//Modificamos la textura de piel
		newPlayer.transform.FindChild("polySurface1308").GetComponent<Renderer>().materials[2].mainTexture = Resources.Load<Texture>("Pieles/" + Singleton<GameManager>.Instance.GamePersistentData.Textura);

		//Modificamos la textura de botas
		newPlayer.transform.FindChild("polySurface1308").GetComponent<Renderer>().materials[0].mainTexture = Resources.Load<Texture>("Botas/" + Singleton<GameManager>.Instance.GamePersistentData.Botas);

		//Modificamos la textura del pelo
		Transform head = newPlayer.transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("mixamorig:Neck").FindChild("mixamorig:Head").FindChild("mixamorig:HeadTop_End").transform;
		GameObject newPelo;
		//Creamos pelo
		newPelo = Instantiate (Singleton<GameManager>.Instance.LoadPelo (Singleton<GameManager>.Instance.GamePersistentData.PeloIndex), posJugadorFoto.position,posJugadorFoto.rotation, posJugadorFoto) as GameObject;
		newPelo.transform.parent = head;

		if(newPelo.name == "Pelo7(Clone)")
		{
			newPelo.GetComponentInChildren<Renderer>().materials[1].color = Singleton<GameManager>.Instance.GamePersistentData.Color;
		} 
		else if(newPelo.name == "Pelo10(Clone)")
		{
			newPelo.GetComponentInChildren<Renderer>().materials[0].color = Singleton<GameManager>.Instance.GamePersistentData.Color;
			newPelo.GetComponentInChildren<Renderer>().materials[1].color = Singleton<GameManager>.Instance.GamePersistentData.Color;
		}
		else
		{
			newPelo.GetComponentInChildren<Renderer>().material.color = Singleton<GameManager>.Instance.GamePersistentData.Color;
		}

		//Buscar equipacion de ese equipo
		for(int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
		{
			if(Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].EquipLocal)
			{
				newPlayer.transform.FindChild("polySurface1308").GetComponent<Renderer>().materials[1].mainTexture = Singleton<GameManager>.Instance.equipaciones[i].equipacion;
			}
		}

		idioma = Singleton<GameManager>.Instance.GameLanguage;
		if (Singleton<GameManager>.Instance.GamePersistentData.Nombre != null)
		{
			nombre.text = Singleton<GameManager>.Instance.GamePersistentData.Nombre.ToUpper();
		} 
		else 
		{
			nombre.text = "Default";
		}
		
		infoJugador.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage,"Menu.Player.Equipo").ToUpper() + "\n" + Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].Name.ToUpper();	
		edad.text = Localization.GetString(Singleton<GameManager>.Instance.GameLanguage,"Menu.Player.Edad").ToUpper() + Singleton<GameManager>.Instance.GamePersistentData.Edad.ToString();
		
		for (int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
		{
			if (Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].EquipLocal)
			{
				equipacion1.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
			}
			if (Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].EquipVisitante)
			{
				equipacion2.sprite = Singleton<GameManager>.Instance.equipaciones[i].iconoEquipacion;
			}
		}

		MostrarBotones();
		topBar.gameObject.SetActive(true);
		botonPlay.SetActive(true);

		Singleton<GameManager>.Instance.SaveData();

		menuPartidos.SetTeams (Singleton<GameManager>.Instance.GamePersistentData.Jornada);
		menuLiga.nextMatch.text = Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.localTemp-1].Name.ToUpper() + " - " + Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.visitanteTemp-1].Name.ToUpper();

	}

	public void  UpdateOnlyFoto ()
	{
		if(posJugadorFoto.FindChild ("jugador(Clone)") != null )
		{
			Destroy(posJugadorFoto.FindChild ("jugador(Clone)").gameObject);
		}
		GameObject newPlayer;
		
		//Creamos jugador
		newPlayer = Instantiate (cuerpoPrefab, posJugadorFoto.position,posJugadorFoto.rotation, posJugadorFoto) as GameObject;
		
		//Modificamos la textura de piel
		newPlayer.transform.FindChild("polySurface1308").GetComponent<Renderer>().materials[2].mainTexture = Resources.Load<Texture>("Pieles/" + Singleton<GameManager>.Instance.GamePersistentData.Textura);
		
		//Modificamos la textura de botas
		newPlayer.transform.FindChild("polySurface1308").GetComponent<Renderer>().materials[0].mainTexture = Resources.Load<Texture>("Botas/" + Singleton<GameManager>.Instance.GamePersistentData.Botas);
		
		//Modificamos la textura del pelo
		Transform head = newPlayer.transform.FindChild("mixamorig:Hips").FindChild("mixamorig:Spine").FindChild("mixamorig:Spine1").FindChild("mixamorig:Spine2").FindChild("mixamorig:Neck").FindChild("mixamorig:Head").FindChild("mixamorig:HeadTop_End").transform;
		GameObject newPelo;
		//Creamos pelo
		newPelo = Instantiate (Singleton<GameManager>.Instance.LoadPelo (Singleton<GameManager>.Instance.GamePersistentData.PeloIndex), posJugadorFoto.position,posJugadorFoto.rotation, posJugadorFoto) as GameObject;
		newPelo.transform.parent = head;
		
		if(newPelo.name == "Pelo7(Clone)")
		{
			newPelo.GetComponentInChildren<Renderer>().materials[1].color = Singleton<GameManager>.Instance.GamePersistentData.Color;
		} 
		else if(newPelo.name == "Pelo10(Clone)")
		{
			newPelo.GetComponentInChildren<Renderer>().materials[0].color = Singleton<GameManager>.Instance.GamePersistentData.Color;
			newPelo.GetComponentInChildren<Renderer>().materials[1].color = Singleton<GameManager>.Instance.GamePersistentData.Color;
		}
		else
		{
			newPelo.GetComponentInChildren<Renderer>().material.color = Singleton<GameManager>.Instance.GamePersistentData.Color;
		}
		
		//Buscar equipacion de ese equipo
		for(int i = 0; i < Singleton<GameManager>.Instance.equipaciones.Length; i++)
		{
			if(Singleton<GameManager>.Instance.equipaciones[i].name == Singleton<GameManager>.Instance.ligaJugador[Singleton<GameManager>.Instance.GamePersistentData.Team-1].EquipLocal)
			{
				newPlayer.transform.FindChild("polySurface1308").GetComponent<Renderer>().materials[1].mainTexture = Singleton<GameManager>.Instance.equipaciones[i].equipacion;
			}
		}
		
	}

	void Update()
	{
		// Editor-only shortcuts: they change the saved career.
#if UNITY_EDITOR
		if(Input.GetKeyDown(KeyCode.Alpha3))
		{
			Singleton<GameManager>.Instance.GamePersistentData.Jornada = 30;
		}
		if(Input.GetKeyDown(KeyCode.Alpha9))
		{
			Singleton<GameManager>.Instance.GamePersistentData.Coins += 100000;
		}
		if(Input.GetKeyDown(KeyCode.O))
		{
			popOferta.Show();
		}
#endif

	}


	//Funciones generales para todos los botones de atras de la aplicacion
	public void Atras ()
	{
		if (Singleton<AudioManager>.Instance.effectBoton != null)
		{
			Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);
		}

		if(menuJugador.gameObject.activeInHierarchy ||
		   menuEntrenar.gameObject.activeInHierarchy ||
		   menuEquipo.gameObject.activeInHierarchy ||
		   menuTienda.gameObject.activeInHierarchy ||
		   menuLiga.gameObject.activeInHierarchy ||
		   menuPartidos.gameObject.activeInHierarchy ||
		   
		   menuPostPratido.gameObject.activeInHierarchy 
		   )
		{
			if(menuTienda.panelEquipamiento.activeInHierarchy || menuTienda.panelBebidas.activeInHierarchy || 
			   menuTienda.panelLujo.activeInHierarchy || menuTienda.panelDineroReal.activeInHierarchy)
			{
				menuTienda.AnimarAtrasTienda();
			}
			else
			{
				if(menuPartidos.isActiveAndEnabled||
				   menuTienda.isActiveAndEnabled)
				{
					if(musicaMain != null)
					{
						Singleton<AudioManager>.Instance.PlayMusic (musicaMain, 1.5f);
					}
				}
				
				panelBloqueBotones.SetActive(false);
				StartCoroutine (UnHideBotons());

				menuLiga.gameObject.SetActive(false);
				menuEntrenar.gameObject.SetActive(false);
				menuEquipo.gameObject.SetActive(false);
				menuJugador.Hide();
				menuTienda.gameObject.SetActive(false);
				menuPartidos.gameObject.SetActive(false);
				menuPartidos.panelShowed = false;
				menuPostPratido.gameObject.SetActive(false);

				botonPlay.SetActive(true);
			}

			//Quitar si es antes o no del partido
			if(Singleton<GameManager>.Instance.GamePersistentData.Jornada >30)
			{
				menuLiga.Show ();
				panelfin.Show();
			}
		}
		else
		{
			#if UNITY_ANDROID
			Application.Quit();		
			#endif
		}
	}

	//Esta funcion se ejecuta siempre que vayamos de un menu a otro (principal, tienda y proximo partido)
	public void AtrasCuandoPlay()
	{
		menuLiga.gameObject.SetActive(false);
		menuEntrenar.gameObject.SetActive(false);
		menuEquipo.gameObject.SetActive(false);
		menuJugador.Hide();
		menuTienda.DeshacerMovimientoTienda ();
		menuTienda.gameObject.SetActive(false);
		menuPartidos.gameObject.SetActive(false);
		menuPartidos.panelShowed = false;
		menuPostPratido.gameObject.SetActive(false);
	}

	public void OcultarBotones(float animSpeed)
	{
		StartCoroutine(HideBotons(animSpeed));
	}

	public void EsconderBotones()
	{
		Color btnAzAl = boton1.GetComponent<Image>().color;
		btnAzAl.a = 0;
		boton1.GetComponent<Image>().color= btnAzAl;
		
		
		boton1.transform.FindChild("PanelArriba").FindChild("PanelNombre").GetComponent<CanvasRenderer>().SetAlpha( 0);
		
		Color btnBlAl = boton1.transform.FindChild("ImagenBalon").GetComponent<Image>().color;
		btnBlAl.a = 0;
		boton1.transform.FindChild("ImagenBalon").GetComponent<Image>().color = btnBlAl;
		boton1.transform.FindChild("SegundaEquipacion").GetComponent<Image>().color = btnBlAl;
		boton1.transform.FindChild("PrimeraEquipacion").GetComponent<Image>().color = btnBlAl;
		
		gameObject.transform.FindChild("PanelArriba").FindChild("Foto").GetComponent<RawImage>().color = btnBlAl;
		infoJugador.color = btnBlAl;
		boton1.transform.FindChild("PanelArriba").FindChild("IconoPersona").GetComponent<Image>().color = btnBlAl;
		nombre.color = btnBlAl;
		edad.color = btnBlAl;
		
		Color btnGrAl = boton1.transform.FindChild("PanelArriba").GetComponent<Image>().color;
		btnGrAl.a = 0;
		boton1.transform.FindChild("PanelArriba").GetComponent<Image>().color = btnGrAl;
		
		
		Color btnVdAl = boton1.transform.FindChild("ImagenBarraVerde").GetComponent<Image>().color;
		btnVdAl.a = 0;
		boton1.transform.FindChild("ImagenBarraVerde").GetComponent<Image>().color = btnVdAl;
		
		boton2.GetComponent<Image>().color= btnBlAl;
		boton2.transform.FindChild("Image").GetComponent<Image>().color = btnBlAl;
		boton2.transform.FindChild("Image (1)").GetComponent<Image>().color = btnVdAl;
		boton2.transform.FindChild("Text").GetComponent<Text>().color = btnBlAl;
		
		boton3.GetComponent<Image>().color= btnBlAl;
		boton3.transform.FindChild("Image").GetComponent<Image>().color = btnBlAl;
		boton3.transform.FindChild("Image (1)").GetComponent<Image>().color = btnVdAl;
		boton3.transform.FindChild("Text").GetComponent<Text>().color = btnBlAl;
		
		boton4.GetComponent<Image>().color= btnBlAl;
		boton4.transform.FindChild("Image").GetComponent<Image>().color = btnBlAl;
		boton4.transform.FindChild("Image (1)").GetComponent<Image>().color = btnVdAl;
		boton4.transform.FindChild("Text").GetComponent<Text>().color = btnBlAl;
		
		boton5.GetComponent<Image>().color= btnBlAl;
		boton5.transform.FindChild("Image").GetComponent<Image>().color = btnBlAl;
		boton5.transform.FindChild("Image (1)").GetComponent<Image>().color = btnVdAl;
		boton5.transform.FindChild("Text").GetComponent<Text>().color = btnBlAl;
	}

	IEnumerator HideBotons (float animSpeed)
	{
		float currentTime = 0f;
		float curveAmount = butonsAlpha.Evaluate(currentTime);
		while (curveAmount > 0) 
		{
			currentTime += Time.deltaTime * animSpeed;
			curveAmount = butonsAlpha.Evaluate(currentTime);
			
			Color btnAzAl = boton1.GetComponent<Image>().color;
			btnAzAl.a = curveAmount;
			boton1.GetComponent<Image>().color= btnAzAl;


			boton1.transform.FindChild("PanelArriba").FindChild("PanelNombre").GetComponent<CanvasRenderer>().SetAlpha( 0);
			
			Color btnBlAl = boton1.transform.FindChild("ImagenBalon").GetComponent<Image>().color;
			btnBlAl.a = curveAmount;
			boton1.transform.FindChild("ImagenBalon").GetComponent<Image>().color = btnBlAl;
			boton1.transform.FindChild("SegundaEquipacion").GetComponent<Image>().color = btnBlAl;
			boton1.transform.FindChild("PrimeraEquipacion").GetComponent<Image>().color = btnBlAl;

			gameObject.transform.FindChild("PanelArriba").FindChild("Foto").GetComponent<RawImage>().color = btnBlAl;
			infoJugador.color = btnBlAl;
			boton1.transform.FindChild("PanelArriba").FindChild("IconoPersona").GetComponent<Image>().color = btnBlAl;
			nombre.color = btnBlAl;
			edad.color = btnBlAl;



			Color btnGrAl = boton1.transform.FindChild("PanelArriba").GetComponent<Image>().color;
			btnGrAl.a = curveAmount;
			boton1.transform.FindChild("PanelArriba").GetComponent<Image>().color = btnGrAl;
			
			
			Color btnVdAl = boton1.transform.FindChild("ImagenBarraVerde").GetComponent<Image>().color;
			btnVdAl.a = curveAmount;
			boton1.transform.FindChild("ImagenBarraVerde").GetComponent<Image>().color = btnVdAl;
			
			boton2.GetComponent<Image>().color= btnBlAl;
			boton2.transform.FindChild("Image").GetComponent<Image>().color = btnBlAl;
			boton2.transform.FindChild("Image (1)").GetComponent<Image>().color = btnVdAl;
			boton2.transform.FindChild("Text").GetComponent<Text>().color = btnBlAl;
			
			boton3.GetComponent<Image>().color= btnBlAl;
			boton3.transform.FindChild("Image").GetComponent<Image>().color = btnBlAl;
			boton3.transform.FindChild("Image (1)").GetComponent<Image>().color = btnVdAl;
			boton3.transform.FindChild("Text").GetComponent<Text>().color = btnBlAl;
			
			boton4.GetComponent<Image>().color= btnBlAl;
			boton4.transform.FindChild("Image").GetComponent<Image>().color = btnBlAl;
			boton4.transform.FindChild("Image (1)").GetComponent<Image>().color = btnVdAl;
			boton4.transform.FindChild("Text").GetComponent<Text>().color = btnBlAl;
			
			boton5.GetComponent<Image>().color= btnBlAl;
			boton5.transform.FindChild("Image").GetComponent<Image>().color = btnBlAl;
			boton5.transform.FindChild("Image (1)").GetComponent<Image>().color = btnVdAl;
			boton5.transform.FindChild("Text").GetComponent<Text>().color = btnBlAl;
			yield return null;
		}
		for(int i=0; i<shinesMainMenu.Length; i++)
		{
			shinesMainMenu[i].HideShine();
		}
	}

	public void MostrarBotones()
	{
		transform.FindChild("PanelArriba").gameObject.SetActive(true);
		transform.FindChild("PanelMedio").gameObject.SetActive(true);
		transform.FindChild("PanelAbajo").gameObject.SetActive(true);
		StartCoroutine(UnHideBotons());
	}

	IEnumerator UnHideBotons ()
	{
		for(int i=0; i<shinesMainMenu.Length; i++)
		{
			shinesMainMenu[i].ShowShine();
		}
		
		//Init animacion
		float currentTime = 1;
		float curveAmount = butonsAlpha.Evaluate(currentTime);
		while (curveAmount < 1) 
		{
			currentTime -= Time.deltaTime * animationSpeed;
			curveAmount = butonsAlpha.Evaluate(currentTime);
			
			Color btnAzAl = boton1.GetComponent<Image>().color;
			btnAzAl.a = curveAmount;
			boton1.GetComponent<Image>().color= btnAzAl;
			
			Color btnBlAl = boton1.transform.FindChild("ImagenBalon").GetComponent<Image>().color;
			btnBlAl.a = curveAmount;
			boton1.transform.FindChild("ImagenBalon").GetComponent<Image>().color = btnBlAl;
			boton1.transform.FindChild("PanelArriba").FindChild("PanelNombre").GetComponent<CanvasRenderer>().SetAlpha( curveAmount);
			boton1.transform.FindChild("SegundaEquipacion").GetComponent<Image>().color = btnBlAl;
			boton1.transform.FindChild("PrimeraEquipacion").GetComponent<Image>().color = btnBlAl;
			
			gameObject.transform.FindChild("PanelArriba").FindChild("Foto").GetComponent<RawImage>().color = btnBlAl;
			infoJugador.color = btnBlAl;
			boton1.transform.FindChild("PanelArriba").FindChild("IconoPersona").GetComponent<Image>().color = btnBlAl;
			nombre.color = btnBlAl;
			edad.color = btnBlAl;
			
			Color btnGrAl = boton1.transform.FindChild("PanelArriba").GetComponent<Image>().color;
			btnGrAl.a = curveAmount;
			boton1.transform.FindChild("PanelArriba").GetComponent<Image>().color = btnGrAl;
			
			
			Color btnVdAl = boton1.transform.FindChild("ImagenBarraVerde").GetComponent<Image>().color;
			btnVdAl.a = curveAmount;
			boton1.transform.FindChild("ImagenBarraVerde").GetComponent<Image>().color = btnVdAl;
			
			boton2.GetComponent<Image>().color= btnBlAl;
			boton2.transform.FindChild("Image").GetComponent<Image>().color = btnBlAl;
			boton2.transform.FindChild("Image (1)").GetComponent<Image>().color = btnVdAl;
			boton2.transform.FindChild("Text").GetComponent<Text>().color = btnBlAl;
			
			boton3.GetComponent<Image>().color= btnBlAl;
			boton3.transform.FindChild("Image").GetComponent<Image>().color = btnBlAl;
			boton3.transform.FindChild("Image (1)").GetComponent<Image>().color = btnVdAl;
			boton3.transform.FindChild("Text").GetComponent<Text>().color = btnBlAl;
			
			boton4.GetComponent<Image>().color= btnBlAl;
			boton4.transform.FindChild("Image").GetComponent<Image>().color = btnBlAl;
			boton4.transform.FindChild("Image (1)").GetComponent<Image>().color = btnVdAl;
			boton4.transform.FindChild("Text").GetComponent<Text>().color = btnBlAl;
			
			boton5.GetComponent<Image>().color= btnBlAl;
			boton5.transform.FindChild("Image").GetComponent<Image>().color = btnBlAl;
			boton5.transform.FindChild("Image (1)").GetComponent<Image>().color = btnVdAl;
			boton5.transform.FindChild("Text").GetComponent<Text>().color = btnBlAl;
			yield return null;
		}
		
	}

	//Unico Show para mostrar los submenus desde el boton menu de arriba
	public void Show (int menu)
	{
		if (Singleton<AudioManager>.Instance.effectBoton != null)
		{
			Singleton<AudioManager>.Instance.PlaySoundEffect(Singleton<AudioManager>.Instance.effectBoton);
		}

		StartCoroutine(HideBotons(1));
		panelBloqueBotones.SetActive(true);
		
		//1: Jugador
		//2: Entrenar (premenor, prepei)
		//3: Club (Equipo)
		//4: Tienda
		//5: Liga

		switch (menu)
		{
		case 1:
			menuJugador.Show ();
			break;
		case 2:
			
			menuEntrenar.Show ();
			break;
		case 3:
			
			menuEquipo.Show ();
			break;
		case 4:
			menuTienda.ResetPos();
			menuTienda.ShowDesdeMainMenu();
			break;
		case 5:
			menuLiga.Show ();
			break;
		default:
			break;
		}

	}

}
