using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The pre-match event: a man with a briefcase offers coins for the coming match. Accepting
/// pays at once and sets GameManager.maletin, which MatchSimulation settles at the final whistle
/// (a match rated 2.5 or more sets maletinFail). Either answer goes on to the pre-match screen.
/// After such a match the main menu opens PostEventMaletin instead of the round's results.
/// The panel has two pages: the offer and the "the deal went wrong" page.
/// </summary>
public class EventosJuego : MonoBehaviour
{
	/// <summary>
	/// Coins paid when the offer is accepted.
	/// </summary>
	public int monedas = 500;

	public GameObject paginaOferta;
	public GameObject paginaMaletinFail;
	/// <summary>
	/// Shows the offered amount on the offer page. Optional.
	/// </summary>
	public Text textoMonedas;

	/// <summary>
	/// Left empty, they are taken from the main menu (the "PanelPrincipal" object).
	/// </summary>
	public MainMenuManager mainMenu;
	public TopBar topBar;
	public PanelPrePartido previo;

	/// <summary>
	/// Opens the offer page. PanelPartidos calls it once the match's energy is paid.
	/// </summary>
	public void Show()
	{
		gameObject.SetActive(true);
		ActivarPagina(paginaOferta, true);
		ActivarPagina(paginaMaletinFail, false);
		if (textoMonedas != null)
		{
			textoMonedas.text = monedas.ToString();
		}
	}

	/// <summary>
	/// Takes the briefcase: Coins go up by monedas, the top bar counts them up, maletin is set
	/// for the coming match and saved, and the pre-match screen opens.
	/// </summary>
	public void Aceptar()
	{
		SonidoBoton();
		BuscarReferencias();

		GameManager.Instance.GamePersistentData.Coins += monedas;
		if (topBar != null)
		{
			// The top bar expects the coins already added; it shows the old total and counts up.
			topBar.HacerAnimacionCobrarEvento(monedas);
		}
		GameManager.Instance.maletin = true;
		GameManager.Instance.SaveData();

		IrAlPrePartido();
	}

	/// <summary>
	/// Turns the briefcase down and opens the pre-match screen.
	/// </summary>
	public void Rechazar()
	{
		SonidoBoton();
		BuscarReferencias();
		IrAlPrePartido();
	}

	/// <summary>
	/// Opens the page that tells the player the deal went wrong. MainMenuManager calls it on the
	/// way back from a match that set maletinFail.
	/// </summary>
	public void PostEventMaletin()
	{
		gameObject.SetActive(true);
		ActivarPagina(paginaOferta, false);
		ActivarPagina(paginaMaletinFail, true);
	}

	/// <summary>
	/// The button of the "deal went wrong" page: clears maletinFail and goes on to the round's
	/// results with the briefcase newspaper (MainMenuManager.DespuesDeMaletinFail).
	/// </summary>
	public void ContinuarMaletinFail()
	{
		SonidoBoton();
		BuscarReferencias();

		GameManager.Instance.maletinFail = false;
		ActivarPagina(paginaMaletinFail, false);
		gameObject.SetActive(false);
		if (mainMenu != null)
		{
			mainMenu.DespuesDeMaletinFail();
		}
	}

	void IrAlPrePartido()
	{
		ActivarPagina(paginaOferta, false);
		gameObject.SetActive(false);
		if (previo != null)
		{
			previo.Show();
		}
		// Like PanelPartidos on its way to the pre-match screen, the match list's blocking
		// overlay is hidden here.
		if (mainMenu != null && mainMenu.menuPartidos != null && mainMenu.menuPartidos.panelBloqueo != null && mainMenu.menuPartidos.panelBloqueo.activeInHierarchy)
		{
			mainMenu.menuPartidos.panelBloqueo.SetActive(false);
		}
	}

	void BuscarReferencias()
	{
		if (mainMenu == null)
		{
			GameObject principal = GameObject.Find("PanelPrincipal");
			if (principal != null)
			{
				mainMenu = principal.GetComponent<MainMenuManager>();
			}
		}
		if (mainMenu != null)
		{
			if (topBar == null)
			{
				topBar = mainMenu.topBar;
			}
			if (previo == null && mainMenu.menuPartidos != null)
			{
				previo = mainMenu.menuPartidos.previo;
			}
		}
	}

	void SonidoBoton()
	{
		if (AudioManager.Instance.effectBoton != null)
		{
			AudioManager.Instance.PlaySoundEffect(AudioManager.Instance.effectBoton);
		}
	}

	void ActivarPagina(GameObject pagina, bool activa)
	{
		if (pagina != null)
		{
			pagina.SetActive(activa);
		}
	}
}
