using System;
using UnityEngine;
using UnityEngine.SceneManagement;


[Prefab("Game manager", true)]
public sealed class GameManager : Singleton<GameManager>
{
    /// <summary>
    /// The empty default handler lets the event be raised with no subscribers without a null check.
    /// </summary>
    public event Action<string> OnGameLanguageChanged = _ => { };

    public int localTemp;
    public int visitanteTemp;
    public int gollocal;
    public int golvisit;
    public bool aftermatch;
    public int tempEquipo;
    public bool entrPotencia;
    public bool entrPrecision;
    public bool entrResistencia;
    public int limiteEntreno;

    public float tempValoracion;
    public int tempGoles;
    public int tempAsis;
    public int tempParticipaciones;
    public int cuentaOferta;
    public int cuentaPubli;
    public int sueldoACobrar;

   private System.TimeSpan recargaTime = new System.TimeSpan(0, 30, 0);
   /// <summary>
   /// These keys are read by ActualizarLigas. The bajaA* keys name teams leaving a division
   /// downwards and the subeA* keys name teams coming up into it.
   /// </summary>
   public int campeon1a;
    public int subcampeon1a;
    public int bajaA2a1;
    public int bajaA2a2;
    public int subeA1a1;
    public int subeA1a2;
    public int bajaA3a1;
    public int bajaA3a2;
    public int subeA2a1;
    public int subeA2a2;
    /// <summary>
    /// One interested club key per country, set by EquiposInteresados.
    /// </summary>
    public int equipoAleman;
    public int equipoFrances;
    public int equipoItaliano;
    public int equipoIngles;
    public int equipoEspanol;

    public int HasMusic
    {
        get
        {
            if (Singleton<AudioManager>.Instance.MusicMuted)
                return 0;
            else
                return 1;
        }
    }

    public int HasSound
    {
        get
        {
            if (Singleton<AudioManager>.Instance.EffectSoundMuted)
                return 0;
            else
                return 1;
        }
    }
    public int MatchSpeed
    {
        get
        {
            return Instance.matchSpeed;
        }
        set
        {
            // Speeds 1–3 are kept; anything else, including a bad stored value, becomes 1.
            if (value >= 1 && value <= 3)
            {
                Instance.matchSpeed = value;
            }
            else
            {
                Instance.matchSpeed = 1;
            }
        }

    }
    public bool Vfx
    {
        get
        {
            return Instance.vfx;
        }
        set
        {
            Instance.vfx = value;
        }
    }
    public int iVfx
    {
        get
        {
            if (Vfx)
                return 1;
            else
                return 0;
        }
    }
    private string nameScene;
    private bool vfx;
    private int matchSpeed;
    private string gameLanguage;
    private GamePersistentData gamePersistentData;
    private DataTemporalPartidos dataTemporal;
    public bool maletin;
    public bool maletinFail;
    public string GameLanguage
    {
        get
        {
            return Instance.gameLanguage;
        }
        set
        {
            // Listeners are told only when the value really changes. Because the field starts
            // null, the first assignment in Awake always raises the event.
            if (Instance.gameLanguage != value)
            {
                Instance.gameLanguage = value;
                Instance.OnGameLanguageChanged(value);
            }
        }
    }

   /// <summary>
   /// Null until LoadData has run in Awake.
   /// </summary>
   public GamePersistentData GamePersistentData
    {
        get
        {
           return Instance.gamePersistentData;
        }
    }

    //*liga española*//
   public TeamsInfo[] ligaEspanola1;

    public TeamsInfo[] ligaEspanola2;

    public TeamsInfo[] ligaEspanola3;

    //*liga alemana*//
    public TeamsInfo[] ligaAlemana1;

    

    public TeamsInfo[] ligaAlemana2;

    
    public TeamsInfo[] ligaAlemana3;

    //*liga francesa*//
    public TeamsInfo[] ligaFrancesa1;

    

    public TeamsInfo[] ligaFrancesa2;

    
    public TeamsInfo[] ligaFrancesa3;

    //*liga Italiana*//
    public TeamsInfo[] ligaItaliana1;

    

    public TeamsInfo[] ligaItaliana2;

    
    public TeamsInfo[] ligaItaliana3;

    //*liga inglesa*//
    public TeamsInfo[] ligaInglesa1;

    

    public TeamsInfo[] ligaInglesa2;

    
    public TeamsInfo[] ligaInglesa3;

    public TeamsInfo[] ligaJugador;

    private Partidos partidos;
    public Equipaciones[] equipaciones;
    public EquipInfo[] botasCompradas;
    public EquipInfo[] pelosComprados;
    public EquipInfo[] accesoriosComprados;
    public EquipInfo[] lujoComprados;
    public System.TimeSpan tiempoQueFalta;

    public Partidos Partidos
    {
        get
        {
            return Instance.partidos;
        }
    }
    public DataTemporalPartidos DataTemporalPartidos
    {
        get
        {
            return Instance.dataTemporal;
        }
    }
   /// <summary>
   /// Energy is only taken when the full cost can be paid. With Stamina below ene nothing changes
   /// and the caller gets no signal. With TiempoIlimitado set, stamina is never reduced.
   /// </summary>
   public void RestarEnergia(int ene)
    {
        if (!Instance.GamePersistentData.TiempoIlimitado)
        {
            // The countdown start is stamped only when stamina is exactly 15 (full, the cap TopBar
            // recharges to) before this deduction. At any other value the existing
            // TiempoCuentaAtras is kept.
            if (Instance.GamePersistentData.Stamina == 15) 
            {
                Instance.GamePersistentData.TiempoCuentaAtras = System.DateTime.Now; 
            }
            if (Instance.GamePersistentData.Stamina >= ene)
            {
                Instance.GamePersistentData.Stamina -= ene;
            }
        }
    }
    public void DeleteData()
    {
        PlayerPrefs.DeleteAll();
    }
    /// <summary>
    /// Restores everything SaveData writes. GamePersistentData is deserialized first because the
    /// time keys below are written into that object and would be lost if it were replaced
    /// afterwards. Partidos and DataTemporalPartidos are always new here, so they do not survive a
    /// restart.
    /// </summary>
    public void LoadData()
    {
        //*Carga los datos persistentes del jugador guardados en string y las convierte en objeto*//
        if (PlayerPrefs.HasKey("GamePersistentData"))
        {
            string data = PlayerPrefs.GetString("GamePersistentData");
            Instance.gamePersistentData = JsonUtility.FromJson<GamePersistentData>(data);
        }
        else
        {
            Instance.gamePersistentData = new GamePersistentData();
        }

        //*Carga el tiempo de cuenta atrás*//
        if (PlayerPrefs.HasKey("TiempoCuentaAtras"))
        {
            // Times are stored as DateTime.ToBinary text so FromBinary restores the same instant
            // together with its DateTimeKind.
            long tempTime = Convert.ToInt64(PlayerPrefs.GetString("TiempoCuentaAtras"));
            Instance.GamePersistentData.TiempoCuentaAtras = DateTime.FromBinary(tempTime);
        }

        // The key "TiempoIlimitado" holds TiempoEmpiezaComprado; SaveData writes the same pairing,
        // so both must change together.
        if (PlayerPrefs.HasKey("TiempoIlimitado"))
        {
            long tempTime = Convert.ToInt64(PlayerPrefs.GetString("TiempoIlimitado"));
            Instance.GamePersistentData.TiempoEmpiezaComprado = DateTime.FromBinary(tempTime);
        }

        if (PlayerPrefs.HasKey("MatchSpeed"))
        {
            int matchSp = PlayerPrefs.GetInt("MatchSpeed");
            Instance.MatchSpeed = matchSp;
        }
        else
        {
            Instance.MatchSpeed = 1;
        }

        if (PlayerPrefs.HasKey("TiempoSalida"))
        {
            long tempTime = Convert.ToInt64(PlayerPrefs.GetString("TiempoSalida"));
            Instance.GamePersistentData.LeaveTime = DateTime.FromBinary(tempTime);
        }
        else
        {
            // With no saved exit time, LeaveTime is now, so a first start counts as zero hours
            // away and Awake does not grant the return reward.
            Instance.GamePersistentData.LeaveTime = DateTime.Now;
        }

        

        //*Carga los equipos de la liga en caso que se exista. Sino lo crea*//
        if (PlayerPrefs.HasKey("TeamInfo0"))
        {

            // The player table always has 16 rows and needs ligaJugador to hold at least 16
            // entries. The cosmetics below instead use the current array length, so stored items
            // map to items by position.
            for (int i = 0; i < 16; i++)
            {
                string str = PlayerPrefs.GetString("TeamInfo" + i.ToString());
                Instance.ligaJugador[i] = JsonUtility.FromJson<TeamsInfo>(str);
            }
        }
        


        if (PlayerPrefs.HasKey("BotasCompradas0"))
        {
            for (int i = 0; i < botasCompradas.Length; i++)
            {
                string str = PlayerPrefs.GetString("BotasCompradas" + i.ToString());
                Instance.botasCompradas[i] = JsonUtility.FromJson<EquipInfo>(str);
            }
        }

        if (PlayerPrefs.HasKey("PelosComprados0"))
        {
            for (int i = 0; i < pelosComprados.Length; i++)
            {
                string str = PlayerPrefs.GetString("PelosComprados" + i.ToString());
                Instance.pelosComprados[i] = JsonUtility.FromJson<EquipInfo>(str);
            }
        }
        if (PlayerPrefs.HasKey("AccesoriosComprados0"))
        {
            for (int i = 0; i < accesoriosComprados.Length; i++)
            {
                string str = PlayerPrefs.GetString("AccesoriosComprados" + i.ToString());
                Instance.accesoriosComprados[i] = JsonUtility.FromJson<EquipInfo>(str);
            }
        }
        if (PlayerPrefs.HasKey("LujoComprados0"))
        {
            for (int i = 0; i < lujoComprados.Length; i++)
            {
                string str = PlayerPrefs.GetString("LujoComprados" + i.ToString());
                Instance.lujoComprados[i] = JsonUtility.FromJson<EquipInfo>(str);
            }
        }

        if (PlayerPrefs.HasKey("HasMusic"))
        {
            // Stored 0 means muted, matching HasMusic and HasSound, which report 0 when muted. A
            // missing key means sound on.
            Singleton<AudioManager>.Instance.MusicMuted = PlayerPrefs.GetInt("HasMusic") == 0 ? true : false;
        }
        else
        {
            Singleton<AudioManager>.Instance.MusicMuted = false;
        }

        if (PlayerPrefs.HasKey("HasSound"))
        {
            Singleton<AudioManager>.Instance.EffectSoundMuted = PlayerPrefs.GetInt("HasSound") == 0 ? true : false;
        }
        else
        {
            Singleton<AudioManager>.Instance.EffectSoundMuted = false;
        }
        if (PlayerPrefs.HasKey("VFX"))
        {
            Instance.Vfx = PlayerPrefs.GetInt("VFX") == 0 ? false : true;
        }
        else
        {
            Instance.Vfx = true;
        }
        Instance.dataTemporal = new DataTemporalPartidos();
        Instance.partidos = new Partidos();
    }

    /// <summary>
    /// Writes every value LoadData reads, under the same keys. The time keys are stored both inside
    /// the JSON object and as separate strings, and LoadData lets the separate strings win.
    /// </summary>
    public void SaveData()
    {
        //*Guarda los valores de salida*//
        PlayerPrefs.SetString("TiempoCuentaAtras", Instance.GamePersistentData.TiempoCuentaAtras.ToBinary().ToString());
        PlayerPrefs.SetString("TiempoIlimitado", Instance.GamePersistentData.TiempoEmpiezaComprado.ToBinary().ToString());
        PlayerPrefs.SetString("TiempoSalida", Instance.GamePersistentData.LeaveTime.ToBinary().ToString());
        PlayerPrefs.SetInt("MatchSpeed", Instance.MatchSpeed);
        PlayerPrefs.SetInt("HasMusic", Instance.HasMusic);
        PlayerPrefs.SetInt("HasSound", Instance.HasSound);
        PlayerPrefs.SetInt("VFX", Instance.iVfx);

        //*Guarda los datos generales del jugador como un string*//
        string str = JsonUtility.ToJson(Instance.gamePersistentData);
        PlayerPrefs.SetString("GamePersistentData", str);

        //*Guarda el array/Tabla de la liga en Json y lo convierte a string*//
        for (int i = 0; i < 16; i++)
        {
            string str2 = JsonUtility.ToJson(Instance.ligaJugador[i]);
            PlayerPrefs.SetString("TeamInfo" + i.ToString(), str2);
        }

        PlayerPrefs.SetString("Language", Instance.gameLanguage);
        for (int i = 0; i < botasCompradas.Length; i++)
        {
            string str2 = JsonUtility.ToJson(Instance.botasCompradas[i]);
            PlayerPrefs.SetString("BotasCompradas" + i.ToString(), str2);
        }
        for (int i = 0; i < pelosComprados.Length; i++)
        {
            string str2 = JsonUtility.ToJson(Instance.pelosComprados[i]);
            PlayerPrefs.SetString("PelosComprados" + i.ToString(), str2);
        }
        for (int i = 0; i < accesoriosComprados.Length; i++)
        {
            string str2 = JsonUtility.ToJson(Instance.accesoriosComprados[i]);
            PlayerPrefs.SetString("AccesoriosComprados" + i.ToString(), str2);
        }
        for (int i = 0; i < lujoComprados.Length; i++)
        {
            string str2 = JsonUtility.ToJson(Instance.lujoComprados[i]);
            PlayerPrefs.SetString("LujoComprados" + i.ToString(), str2);
        }
    }

    /// <summary>
    /// Writes all fifteen tables, 16 rows each, under a prefix, one division digit and the slot.
    /// Example: Spanish division 1 slot 10 is "Esp110". The single-digit division keeps every key
    /// unique. LoadLigas must use the same prefixes and loop bounds.
    /// </summary>
    public void SaveLigas()
    {
        for (int i = 0; i < 16; i++)
        {
            string str3 = JsonUtility.ToJson(Instance.ligaEspanola1[i]);
            PlayerPrefs.SetString("Esp1" + i.ToString(), str3);
        }
        for (int i = 0; i < 16; i++)
        {
            string str3 = JsonUtility.ToJson(Instance.ligaEspanola2[i]);
            PlayerPrefs.SetString("Esp2" + i.ToString(), str3);
        }
        for (int i = 0; i < 16; i++)
        {
            string str3 = JsonUtility.ToJson(Instance.ligaEspanola3[i]);
            PlayerPrefs.SetString("Esp3" + i.ToString(), str3);
        }

        for (int i = 0; i < 16; i++)
        {
            string str4 = JsonUtility.ToJson(Instance.ligaAlemana1[i]);
            PlayerPrefs.SetString("Ale1" + i.ToString(), str4);
        }
        for (int i = 0; i < 16; i++)
        {
            string str4 = JsonUtility.ToJson(Instance.ligaAlemana2[i]);
            PlayerPrefs.SetString("Ale2" + i.ToString(), str4);
        }
        for (int i = 0; i < 16; i++)
        {
            string str4 = JsonUtility.ToJson(Instance.ligaAlemana3[i]);
            PlayerPrefs.SetString("Ale3" + i.ToString(), str4);
        }

        for (int i = 0; i < 16; i++)
        {
            string str5 = JsonUtility.ToJson(Instance.ligaItaliana1[i]);
            PlayerPrefs.SetString("Ita1" + i.ToString(), str5);
        }
        for (int i = 0; i < 16; i++)
        {
            string str5 = JsonUtility.ToJson(Instance.ligaItaliana2[i]);
            PlayerPrefs.SetString("Ita2" + i.ToString(), str5);
        }
        for (int i = 0; i < 16; i++)
        {
            string str5 = JsonUtility.ToJson(Instance.ligaItaliana3[i]);
            PlayerPrefs.SetString("Ita3" + i.ToString(), str5);
        }

        for (int i = 0; i < 16; i++)
        {
            string str6 = JsonUtility.ToJson(Instance.ligaFrancesa1[i]);
            PlayerPrefs.SetString("Fra1" + i.ToString(), str6);
        }
        for (int i = 0; i < 16; i++)
        {
            string str6 = JsonUtility.ToJson(Instance.ligaFrancesa2[i]);
            PlayerPrefs.SetString("Fra2" + i.ToString(), str6);
        }
        for (int i = 0; i < 16; i++)
        {
            string str6 = JsonUtility.ToJson(Instance.ligaFrancesa3[i]);
            PlayerPrefs.SetString("Fra3" + i.ToString(), str6);
        }

        for (int i = 0; i < 16; i++)
        {
            string str7 = JsonUtility.ToJson(Instance.ligaInglesa1[i]);
            PlayerPrefs.SetString("Ing1" + i.ToString(), str7);
        }
        for (int i = 0; i < 16; i++)
        {
            string str7 = JsonUtility.ToJson(Instance.ligaInglesa2[i]);
            PlayerPrefs.SetString("Ing2" + i.ToString(), str7);
        }
        for (int i = 0; i < 16; i++)
        {
            string str7 = JsonUtility.ToJson(Instance.ligaInglesa3[i]);
            PlayerPrefs.SetString("Ing3" + i.ToString(), str7);
        }
    }

    public void LoadLigas()
    {
        // Only slot 0 of the Spanish first division is checked. Its presence is taken to mean all
        // 240 league keys were written by SaveLigas; otherwise the tables keep their prefab
        // values.
        if (PlayerPrefs.HasKey("Esp10"))//comprobar si existe la liga nueva
        {
            //Se recogen todas las tablas de las 5 ligas
            for (int i = 0; i < 16; i++)
            {
                string str = PlayerPrefs.GetString("Esp1" + i.ToString());
                Instance.ligaEspanola1[i] = JsonUtility.FromJson<TeamsInfo>(str);
            }
            for (int i = 0; i < 16; i++)
            {
                string str = PlayerPrefs.GetString("Esp2" + i.ToString());
                Instance.ligaEspanola2[i] = JsonUtility.FromJson<TeamsInfo>(str);
            }
            for (int i = 0; i < 16; i++)
            {
                string str = PlayerPrefs.GetString("Esp3" + i.ToString());
                Instance.ligaEspanola3[i] = JsonUtility.FromJson<TeamsInfo>(str);
            }
            for (int i = 0; i < 16; i++)
            {
                string str = PlayerPrefs.GetString("Ale1" + i.ToString());
                Instance.ligaAlemana1[i] = JsonUtility.FromJson<TeamsInfo>(str);
            }
            for (int i = 0; i < 16; i++)
            {
                string str = PlayerPrefs.GetString("Ale2" + i.ToString());
                Instance.ligaAlemana2[i] = JsonUtility.FromJson<TeamsInfo>(str);
            }
            for (int i = 0; i < 16; i++)
            {
                string str = PlayerPrefs.GetString("Ale3" + i.ToString());
                Instance.ligaAlemana3[i] = JsonUtility.FromJson<TeamsInfo>(str);
            }
            for (int i = 0; i < 16; i++)
            {
                string str = PlayerPrefs.GetString("Ita1" + i.ToString());
                Instance.ligaItaliana1[i] = JsonUtility.FromJson<TeamsInfo>(str);
            }
            for (int i = 0; i < 16; i++)
            {
                string str = PlayerPrefs.GetString("Ita2" + i.ToString());
                Instance.ligaItaliana2[i] = JsonUtility.FromJson<TeamsInfo>(str);
            }
            for (int i = 0; i < 16; i++)
            {
                string str = PlayerPrefs.GetString("Ita3" + i.ToString());
                Instance.ligaItaliana3[i] = JsonUtility.FromJson<TeamsInfo>(str);
            }
            for (int i = 0; i < 16; i++)
            {
                string str = PlayerPrefs.GetString("Fra1" + i.ToString());
                Instance.ligaFrancesa1[i] = JsonUtility.FromJson<TeamsInfo>(str);
            }
            for (int i = 0; i < 16; i++)
            {
                string str = PlayerPrefs.GetString("Fra2" + i.ToString());
                Instance.ligaFrancesa2[i] = JsonUtility.FromJson<TeamsInfo>(str);
            }
            for (int i = 0; i < 16; i++)
            {
                string str = PlayerPrefs.GetString("Fra3" + i.ToString());
                Instance.ligaFrancesa3[i] = JsonUtility.FromJson<TeamsInfo>(str);
            }
            for (int i = 0; i < 16; i++)
            {
                string str = PlayerPrefs.GetString("Ing1" + i.ToString());
                Instance.ligaInglesa1[i] = JsonUtility.FromJson<TeamsInfo>(str);
            }
            for (int i = 0; i < 16; i++)
            {
                string str = PlayerPrefs.GetString("Ing2" + i.ToString());
                Instance.ligaInglesa2[i] = JsonUtility.FromJson<TeamsInfo>(str);
            }
            for (int i = 0; i < 16; i++)
            {
                string str = PlayerPrefs.GetString("Ing3" + i.ToString());
                Instance.ligaInglesa3[i] = JsonUtility.FromJson<TeamsInfo>(str);
            }
        }
    }

    /// <summary>
    /// Applies one season's promotion and relegation inside one country's three divisions. Before
    /// the call, the caller must set eight keys. bajaA2a1/bajaA2a2 are keys now in division 1 that
    /// move to 2, and subeA1a1/subeA1a2 are keys now in 2 that move to 1. bajaA3a1/bajaA3a2 are
    /// keys now in 2 that move to 3, and subeA2a1/subeA2a2 are keys now in 3 that move to 2. A
    /// country name not listed in the switch swaps nothing, but the standings are still cleared and
    /// saved.
    /// </summary>
    public void ActualizarLigas(string pais)
    {
        // The stored tables are reloaded first so the swap works on saved state rather than on
        // whatever this run changed in memory. If no saved tables exist yet, the in-memory tables
        // are used as they are.
        Instance.LoadLigas();
        //nuevo código de actualización de las 5 divisiones ligas
        switch (pais)
        {
            case "España":
                for (int i = 0; i < 16; i++)
                {
                    // Each row keeps its slot and only its contents are swapped. A row holding a
                    // team that leaves division 1 is overwritten with a team coming up from
                    // division 2. The second test reads the Key the first test may have just
                    // written, so the four keys of one boundary must be distinct, or one row is
                    // rewritten twice in the same pass.
                    if (ligaEspanola1[i].Key == this.bajaA2a1)
                    {
                        ligaEspanola1[i].Name = TeamsDB.GetTeamName("name", this.subeA1a1.ToString());
                        ligaEspanola1[i].TeamValue = TeamsDB.GetTeamValue("value", this.subeA1a1.ToString());
                        ligaEspanola1[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.subeA1a1.ToString());
                        ligaEspanola1[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.subeA1a1.ToString());
                        ligaEspanola1[i].Division = 1;
                        ligaEspanola1[i].Key = this.subeA1a1;
                    }
                    if (ligaEspanola1[i].Key == this.bajaA2a2)
                    {
                        ligaEspanola1[i].Name = TeamsDB.GetTeamName("name", this.subeA1a2.ToString());
                        ligaEspanola1[i].TeamValue = TeamsDB.GetTeamValue("value", this.subeA1a2.ToString());
                        ligaEspanola1[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.subeA1a2.ToString());
                        ligaEspanola1[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.subeA1a2.ToString());
                        ligaEspanola1[i].Division = 1;
                        ligaEspanola1[i].Key = this.subeA1a2;
                    }
                }
                // Division 2 takes part in both boundaries: two rows receive the teams relegated
                // from division 1 and two receive the teams promoted from division 3. A key used
                // on one boundary must not equal one used on the other, or a row swapped by an
                // earlier test in this loop matches a later one.
                for (int i = 0; i < 16; i++)
                {
                    if (ligaEspanola2[i].Key == subeA1a1)
                    {
                        ligaEspanola2[i].Name = TeamsDB.GetTeamName("name", this.bajaA2a1.ToString());
                        ligaEspanola2[i].TeamValue = TeamsDB.GetTeamValue("value", this.bajaA2a1.ToString());
                        ligaEspanola2[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.bajaA2a1.ToString());
                        ligaEspanola2[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.bajaA2a1.ToString());
                        ligaEspanola2[i].Division = 2;
                        ligaEspanola2[i].Key = this.bajaA2a1;
                    }
                    if (ligaEspanola2[i].Key == subeA1a2)
                    {
                        ligaEspanola2[i].Name = TeamsDB.GetTeamName("name", this.bajaA2a2.ToString());
                        ligaEspanola2[i].TeamValue = TeamsDB.GetTeamValue("value", this.bajaA2a2.ToString());
                        ligaEspanola2[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.bajaA2a2.ToString());
                        ligaEspanola2[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.bajaA2a2.ToString());
                        ligaEspanola2[i].Division = 2;
                        ligaEspanola2[i].Key = this.bajaA2a2;
                    }
                    if (ligaEspanola2[i].Key == bajaA3a1)
                    {
                        ligaEspanola2[i].Name = TeamsDB.GetTeamName("name", this.subeA2a1.ToString());
                        ligaEspanola2[i].TeamValue = TeamsDB.GetTeamValue("value", this.subeA2a1.ToString());
                        ligaEspanola2[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.subeA2a1.ToString());
                        ligaEspanola2[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.subeA2a1.ToString());
                        ligaEspanola2[i].Division = 2;
                        ligaEspanola2[i].Key = this.subeA2a1;
                    }
                    if (ligaEspanola2[i].Key == bajaA3a2)
                    {
                        ligaEspanola2[i].Name = TeamsDB.GetTeamName("name", this.subeA2a2.ToString());
                        ligaEspanola2[i].TeamValue = TeamsDB.GetTeamValue("value", this.subeA2a2.ToString());
                        ligaEspanola2[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.subeA2a2.ToString());
                        ligaEspanola2[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.subeA2a2.ToString());
                        ligaEspanola2[i].Division = 2;
                        ligaEspanola2[i].Key = this.subeA2a2;
                    }
                }

                // Mirror of the division 2 swap. Rows that held the promoted teams now hold the
                // teams relegated from division 2.
                for (int i = 0; i < 16; i++)
                {
                    if (ligaEspanola3[i].Key == subeA2a1)
                    {
                        ligaEspanola3[i].Name = TeamsDB.GetTeamName("name", this.bajaA3a1.ToString());
                        ligaEspanola3[i].TeamValue = TeamsDB.GetTeamValue("value", this.bajaA3a1.ToString());
                        ligaEspanola3[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.bajaA3a1.ToString());
                        ligaEspanola3[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.bajaA3a1.ToString());
                        ligaEspanola3[i].Division = 3;
                        ligaEspanola3[i].Key = this.bajaA3a1;
                    }
                    if (ligaEspanola3[i].Key == subeA2a2)
                    {
                        ligaEspanola3[i].Name = TeamsDB.GetTeamName("name", this.bajaA3a2.ToString());
                        ligaEspanola3[i].TeamValue = TeamsDB.GetTeamValue("value", this.bajaA3a2.ToString());
                        ligaEspanola3[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.bajaA3a2.ToString());
                        ligaEspanola3[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.bajaA3a2.ToString());
                        ligaEspanola3[i].Division = 3;
                        ligaEspanola3[i].Key = this.bajaA3a2;
                    }
                }
                break;
            case "Alemania":
                for (int i = 0; i < 16; i++)
                {
                    if (ligaAlemana1[i].Key == this.bajaA2a1)
                    {
                        ligaAlemana1[i].Name = TeamsDB.GetTeamName("name", this.subeA1a1.ToString());
                        ligaAlemana1[i].TeamValue = TeamsDB.GetTeamValue("value", this.subeA1a1.ToString());
                        ligaAlemana1[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.subeA1a1.ToString());
                        ligaAlemana1[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.subeA1a1.ToString());
                        ligaAlemana1[i].Division = 1;
                        ligaAlemana1[i].Key = this.subeA1a1;
                    }
                    if (ligaAlemana1[i].Key == this.bajaA2a2)
                    {
                        ligaAlemana1[i].Name = TeamsDB.GetTeamName("name", this.subeA1a2.ToString());
                        ligaAlemana1[i].TeamValue = TeamsDB.GetTeamValue("value", this.subeA1a2.ToString());
                        ligaAlemana1[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.subeA1a2.ToString());
                        ligaAlemana1[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.subeA1a2.ToString());
                        ligaAlemana1[i].Division = 1;
                        ligaAlemana1[i].Key = this.subeA1a2;
                    }
                }
                for (int i = 0; i < 16; i++)
                {
                    if (ligaAlemana2[i].Key == subeA1a1)
                    {
                        ligaAlemana2[i].Name = TeamsDB.GetTeamName("name", this.bajaA2a1.ToString());
                        ligaAlemana2[i].TeamValue = TeamsDB.GetTeamValue("value", this.bajaA2a1.ToString());
                        ligaAlemana2[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.bajaA2a1.ToString());
                        ligaAlemana2[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.bajaA2a1.ToString());
                        ligaAlemana2[i].Division = 2;
                        ligaAlemana2[i].Key = this.bajaA2a1;
                    }
                    if (ligaAlemana2[i].Key == subeA1a2)
                    {
                        ligaAlemana2[i].Name = TeamsDB.GetTeamName("name", this.bajaA2a2.ToString());
                        ligaAlemana2[i].TeamValue = TeamsDB.GetTeamValue("value", this.bajaA2a2.ToString());
                        ligaAlemana2[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.bajaA2a2.ToString());
                        ligaAlemana2[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.bajaA2a2.ToString());
                        ligaAlemana2[i].Division = 2;
                        ligaAlemana2[i].Key = this.bajaA2a2;
                    }
                    if (ligaAlemana2[i].Key == bajaA3a1)
                    {
                        ligaAlemana2[i].Name = TeamsDB.GetTeamName("name", this.subeA2a1.ToString());
                        ligaAlemana2[i].TeamValue = TeamsDB.GetTeamValue("value", this.subeA2a1.ToString());
                        ligaAlemana2[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.subeA2a1.ToString());
                        ligaAlemana2[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.subeA2a1.ToString());
                        ligaAlemana2[i].Division = 2;
                        ligaAlemana2[i].Key = this.subeA2a1;
                    }
                    if (ligaAlemana2[i].Key == bajaA3a2)
                    {
                        ligaAlemana2[i].Name = TeamsDB.GetTeamName("name", this.subeA2a2.ToString());
                        ligaAlemana2[i].TeamValue = TeamsDB.GetTeamValue("value", this.subeA2a2.ToString());
                        ligaAlemana2[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.subeA2a2.ToString());
                        ligaAlemana2[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.subeA2a2.ToString());
                        ligaAlemana2[i].Division = 2;
                        ligaAlemana2[i].Key = this.subeA2a2;
                    }
                }

                for (int i = 0; i < 16; i++)
                {
                    if (ligaAlemana3[i].Key == subeA2a1)
                    {
                        ligaAlemana3[i].Name = TeamsDB.GetTeamName("name", this.bajaA3a1.ToString());
                        ligaAlemana3[i].TeamValue = TeamsDB.GetTeamValue("value", this.bajaA3a1.ToString());
                        ligaAlemana3[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.bajaA3a1.ToString());
                        ligaAlemana3[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.bajaA3a1.ToString());
                        ligaAlemana3[i].Division = 3;
                        ligaAlemana3[i].Key = this.bajaA3a1;
                    }
                    if (ligaAlemana3[i].Key == subeA2a2)
                    {
                        ligaAlemana3[i].Name = TeamsDB.GetTeamName("name", this.bajaA3a2.ToString());
                        ligaAlemana3[i].TeamValue = TeamsDB.GetTeamValue("value", this.bajaA3a2.ToString());
                        ligaAlemana3[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.bajaA3a2.ToString());
                        ligaAlemana3[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.bajaA3a2.ToString());
                        ligaAlemana3[i].Division = 3;
                        ligaAlemana3[i].Key = this.bajaA3a2;
                    }
                }
                break;
            case "Italia":
                for (int i = 0; i < 16; i++)
                {
                    if (ligaItaliana1[i].Key == this.bajaA2a1)
                    {
                        ligaItaliana1[i].Name = TeamsDB.GetTeamName("name", this.subeA1a1.ToString());
                        ligaItaliana1[i].TeamValue = TeamsDB.GetTeamValue("value", this.subeA1a1.ToString());
                        ligaItaliana1[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.subeA1a1.ToString());
                        ligaItaliana1[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.subeA1a1.ToString());
                        ligaItaliana1[i].Division = 1;
                        ligaItaliana1[i].Key = this.subeA1a1;
                    }
                    if (ligaItaliana1[i].Key == this.bajaA2a2)
                    {
                        ligaItaliana1[i].Name = TeamsDB.GetTeamName("name", this.subeA1a2.ToString());
                        ligaItaliana1[i].TeamValue = TeamsDB.GetTeamValue("value", this.subeA1a2.ToString());
                        ligaItaliana1[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.subeA1a2.ToString());
                        ligaItaliana1[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.subeA1a2.ToString());
                        ligaItaliana1[i].Division = 1;
                        ligaItaliana1[i].Key = this.subeA1a2;
                    }
                }
                for (int i = 0; i < 16; i++)
                {
                    if (ligaItaliana2[i].Key == subeA1a1)
                    {
                        ligaItaliana2[i].Name = TeamsDB.GetTeamName("name", this.bajaA2a1.ToString());
                        ligaItaliana2[i].TeamValue = TeamsDB.GetTeamValue("value", this.bajaA2a1.ToString());
                        ligaItaliana2[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.bajaA2a1.ToString());
                        ligaItaliana2[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.bajaA2a1.ToString());
                        ligaItaliana2[i].Division = 2;
                        ligaItaliana2[i].Key = this.bajaA2a1;
                    }
                    if (ligaItaliana2[i].Key == subeA1a2)
                    {
                        ligaItaliana2[i].Name = TeamsDB.GetTeamName("name", this.bajaA2a2.ToString());
                        ligaItaliana2[i].TeamValue = TeamsDB.GetTeamValue("value", this.bajaA2a2.ToString());
                        ligaItaliana2[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.bajaA2a2.ToString());
                        ligaItaliana2[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.bajaA2a2.ToString());
                        ligaItaliana2[i].Division = 2;
                        ligaItaliana2[i].Key = this.bajaA2a2;
                    }
                    if (ligaItaliana2[i].Key == bajaA3a1)
                    {
                        ligaItaliana2[i].Name = TeamsDB.GetTeamName("name", this.subeA2a1.ToString());
                        ligaItaliana2[i].TeamValue = TeamsDB.GetTeamValue("value", this.subeA2a1.ToString());
                        ligaItaliana2[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.subeA2a1.ToString());
                        ligaItaliana2[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.subeA2a1.ToString());
                        ligaItaliana2[i].Division = 2;
                        ligaItaliana2[i].Key = this.subeA2a1;
                    }
                    if (ligaItaliana2[i].Key == bajaA3a2)
                    {
                        ligaItaliana2[i].Name = TeamsDB.GetTeamName("name", this.subeA2a2.ToString());
                        ligaItaliana2[i].TeamValue = TeamsDB.GetTeamValue("value", this.subeA2a2.ToString());
                        ligaItaliana2[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.subeA2a2.ToString());
                        ligaItaliana2[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.subeA2a2.ToString());
                        ligaItaliana2[i].Division = 2;
                        ligaItaliana2[i].Key = this.subeA2a2;
                    }
                }

                for (int i = 0; i < 16; i++)
                {
                    if (ligaItaliana3[i].Key == subeA2a1)
                    {
                        ligaItaliana3[i].Name = TeamsDB.GetTeamName("name", this.bajaA3a1.ToString());
                        ligaItaliana3[i].TeamValue = TeamsDB.GetTeamValue("value", this.bajaA3a1.ToString());
                        ligaItaliana3[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.bajaA3a1.ToString());
                        ligaItaliana3[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.bajaA3a1.ToString());
                        ligaItaliana3[i].Division = 3;
                        ligaItaliana3[i].Key = this.bajaA3a1;
                    }
                    if (ligaItaliana3[i].Key == subeA2a2)
                    {
                        ligaItaliana3[i].Name = TeamsDB.GetTeamName("name", this.bajaA3a2.ToString());
                        ligaItaliana3[i].TeamValue = TeamsDB.GetTeamValue("value", this.bajaA3a2.ToString());
                        ligaItaliana3[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.bajaA3a2.ToString());
                        ligaItaliana3[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.bajaA3a2.ToString());
                        ligaItaliana3[i].Division = 3;
                        ligaItaliana3[i].Key = this.bajaA3a2;
                    }
                }
                break;
            case "Inglaterra":
                for (int i = 0; i < 16; i++)
                {
                    if (ligaInglesa1[i].Key == this.bajaA2a1)
                    {
                        ligaInglesa1[i].Name = TeamsDB.GetTeamName("name", this.subeA1a1.ToString());
                        ligaInglesa1[i].TeamValue = TeamsDB.GetTeamValue("value", this.subeA1a1.ToString());
                        ligaInglesa1[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.subeA1a1.ToString());
                        ligaInglesa1[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.subeA1a1.ToString());
                        ligaInglesa1[i].Division = 1;
                        ligaInglesa1[i].Key = this.subeA1a1;
                    }
                    if (ligaInglesa1[i].Key == this.bajaA2a2)
                    {
                        ligaInglesa1[i].Name = TeamsDB.GetTeamName("name", this.subeA1a2.ToString());
                        ligaInglesa1[i].TeamValue = TeamsDB.GetTeamValue("value", this.subeA1a2.ToString());
                        ligaInglesa1[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.subeA1a2.ToString());
                        ligaInglesa1[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.subeA1a2.ToString());
                        ligaInglesa1[i].Division = 1;
                        ligaInglesa1[i].Key = this.subeA1a2;
                    }
                }
                for (int i = 0; i < 16; i++)
                {
                    if (ligaInglesa2[i].Key == subeA1a1)
                    {
                        ligaInglesa2[i].Name = TeamsDB.GetTeamName("name", this.bajaA2a1.ToString());
                        ligaInglesa2[i].TeamValue = TeamsDB.GetTeamValue("value", this.bajaA2a1.ToString());
                        ligaInglesa2[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.bajaA2a1.ToString());
                        ligaInglesa2[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.bajaA2a1.ToString());
                        ligaInglesa2[i].Division = 2;
                        ligaInglesa2[i].Key = this.bajaA2a1;
                    }
                    if (ligaInglesa2[i].Key == subeA1a2)
                    {
                        ligaInglesa2[i].Name = TeamsDB.GetTeamName("name", this.bajaA2a2.ToString());
                        ligaInglesa2[i].TeamValue = TeamsDB.GetTeamValue("value", this.bajaA2a2.ToString());
                        ligaInglesa2[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.bajaA2a2.ToString());
                        ligaInglesa2[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.bajaA2a2.ToString());
                        ligaInglesa2[i].Division = 2;
                        ligaInglesa2[i].Key = this.bajaA2a2;
                    }
                    if (ligaInglesa2[i].Key == bajaA3a1)
                    {
                        ligaInglesa2[i].Name = TeamsDB.GetTeamName("name", this.subeA2a1.ToString());
                        ligaInglesa2[i].TeamValue = TeamsDB.GetTeamValue("value", this.subeA2a1.ToString());
                        ligaInglesa2[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.subeA2a1.ToString());
                        ligaInglesa2[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.subeA2a1.ToString());
                        ligaInglesa2[i].Division = 2;
                        ligaInglesa2[i].Key = this.subeA2a1;
                    }
                    if (ligaInglesa2[i].Key == bajaA3a2)
                    {
                        ligaInglesa2[i].Name = TeamsDB.GetTeamName("name", this.subeA2a2.ToString());
                        ligaInglesa2[i].TeamValue = TeamsDB.GetTeamValue("value", this.subeA2a2.ToString());
                        ligaInglesa2[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.subeA2a2.ToString());
                        ligaInglesa2[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.subeA2a2.ToString());
                        ligaInglesa2[i].Division = 2;
                        ligaInglesa2[i].Key = this.subeA2a2;
                    }
                }

                for (int i = 0; i < 16; i++)
                {
                    if (ligaInglesa3[i].Key == subeA2a1)
                    {
                        ligaInglesa3[i].Name = TeamsDB.GetTeamName("name", this.bajaA3a1.ToString());
                        ligaInglesa3[i].TeamValue = TeamsDB.GetTeamValue("value", this.bajaA3a1.ToString());
                        ligaInglesa3[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.bajaA3a1.ToString());
                        ligaInglesa3[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.bajaA3a1.ToString());
                        ligaInglesa3[i].Division = 3;
                        ligaInglesa3[i].Key = this.bajaA3a1;
                    }
                    if (ligaInglesa3[i].Key == subeA2a2)
                    {
                        ligaInglesa3[i].Name = TeamsDB.GetTeamName("name", this.bajaA3a2.ToString());
                        ligaInglesa3[i].TeamValue = TeamsDB.GetTeamValue("value", this.bajaA3a2.ToString());
                        ligaInglesa3[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.bajaA3a2.ToString());
                        ligaInglesa3[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.bajaA3a2.ToString());
                        ligaInglesa3[i].Division = 3;
                        ligaInglesa3[i].Key = this.bajaA3a2;
                    }
                }
                break;
            case "Francia":
                for (int i = 0; i < 16; i++)
                {
                    if (ligaFrancesa1[i].Key == this.bajaA2a1)
                    {
                        ligaFrancesa1[i].Name = TeamsDB.GetTeamName("name", this.subeA1a1.ToString());
                        ligaFrancesa1[i].TeamValue = TeamsDB.GetTeamValue("value", this.subeA1a1.ToString());
                        ligaFrancesa1[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.subeA1a1.ToString());
                        ligaFrancesa1[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.subeA1a1.ToString());
                        ligaFrancesa1[i].Division = 1;
                        ligaFrancesa1[i].Key = this.subeA1a1;
                    }
                    if (ligaFrancesa1[i].Key == this.bajaA2a2)
                    {
                        ligaFrancesa1[i].Name = TeamsDB.GetTeamName("name", this.subeA1a2.ToString());
                        ligaFrancesa1[i].TeamValue = TeamsDB.GetTeamValue("value", this.subeA1a2.ToString());
                        ligaFrancesa1[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.subeA1a2.ToString());
                        ligaFrancesa1[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.subeA1a2.ToString());
                        ligaFrancesa1[i].Division = 1;
                        ligaFrancesa1[i].Key = this.subeA1a2;
                    }
                }
                for (int i = 0; i < 16; i++)
                {
                    if (ligaFrancesa2[i].Key == subeA1a1)
                    {
                        ligaFrancesa2[i].Name = TeamsDB.GetTeamName("name", this.bajaA2a1.ToString());
                        ligaFrancesa2[i].TeamValue = TeamsDB.GetTeamValue("value", this.bajaA2a1.ToString());
                        ligaFrancesa2[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.bajaA2a1.ToString());
                        ligaFrancesa2[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.bajaA2a1.ToString());
                        ligaFrancesa2[i].Division = 2;
                        ligaFrancesa2[i].Key = this.bajaA2a1;
                    }
                    if (ligaFrancesa2[i].Key == subeA1a2)
                    {
                        ligaFrancesa2[i].Name = TeamsDB.GetTeamName("name", this.bajaA2a2.ToString());
                        ligaFrancesa2[i].TeamValue = TeamsDB.GetTeamValue("value", this.bajaA2a2.ToString());
                        ligaFrancesa2[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.bajaA2a2.ToString());
                        ligaFrancesa2[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.bajaA2a2.ToString());
                        ligaFrancesa2[i].Division = 2;
                        ligaFrancesa2[i].Key = this.bajaA2a2;
                    }
                    if (ligaFrancesa2[i].Key == bajaA3a1)
                    {
                        ligaFrancesa2[i].Name = TeamsDB.GetTeamName("name", this.subeA2a1.ToString());
                        ligaFrancesa2[i].TeamValue = TeamsDB.GetTeamValue("value", this.subeA2a1.ToString());
                        ligaFrancesa2[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.subeA2a1.ToString());
                        ligaFrancesa2[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.subeA2a1.ToString());
                        ligaFrancesa2[i].Division = 2;
                        ligaFrancesa2[i].Key = this.subeA2a1;
                    }
                    if (ligaFrancesa2[i].Key == bajaA3a2)
                    {
                        ligaFrancesa2[i].Name = TeamsDB.GetTeamName("name", this.subeA2a2.ToString());
                        ligaFrancesa2[i].TeamValue = TeamsDB.GetTeamValue("value", this.subeA2a2.ToString());
                        ligaFrancesa2[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.subeA2a2.ToString());
                        ligaFrancesa2[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.subeA2a2.ToString());
                        ligaFrancesa2[i].Division = 2;
                        ligaFrancesa2[i].Key = this.subeA2a2;
                    }
                }

                for (int i = 0; i < 16; i++)
                {
                    if (ligaFrancesa3[i].Key == subeA2a1)
                    {
                        ligaFrancesa3[i].Name = TeamsDB.GetTeamName("name", this.bajaA3a1.ToString());
                        ligaFrancesa3[i].TeamValue = TeamsDB.GetTeamValue("value", this.bajaA3a1.ToString());
                        ligaFrancesa3[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.bajaA3a1.ToString());
                        ligaFrancesa3[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.bajaA3a1.ToString());
                        ligaFrancesa3[i].Division = 3;
                        ligaFrancesa3[i].Key = this.bajaA3a1;
                    }
                    if (ligaFrancesa3[i].Key == subeA2a2)
                    {
                        ligaFrancesa3[i].Name = TeamsDB.GetTeamName("name", this.bajaA3a2.ToString());
                        ligaFrancesa3[i].TeamValue = TeamsDB.GetTeamValue("value", this.bajaA3a2.ToString());
                        ligaFrancesa3[i].EquipLocal = TeamsDB.GetTeamLocalEquip("equipLocal", this.bajaA3a2.ToString());
                        ligaFrancesa3[i].EquipVisitante = TeamsDB.GetTeamVisitorEquip("equipVisitante", this.bajaA3a2.ToString());
                        ligaFrancesa3[i].Division = 3;
                        ligaFrancesa3[i].Key = this.bajaA3a2;
                    }
                }
                break;

        }
        // Standings are cleared after the swap so the incoming teams start the new season at zero
        // like everyone else. The tables are then written back with SaveLigas so the next
        // LoadLigas sees the new line-up.
        ResetearDatosLigas();
        Instance.SaveLigas();
    }

    /// <summary>
    /// Clears only the four standings fields in all fifteen tables. Keys, names, values, kits and
    /// Division are kept, so the line-up set by ActualizarLigas survives.
    /// </summary>
    public void ResetearDatosLigas()
    {
        for (int i = 0; i < 16; i++)
        {
            ligaEspanola1[i].PartidosEmpatados = 0;
            ligaEspanola1[i].PartidosGanados = 0;
            ligaEspanola1[i].PartidosTotales = 0;
            ligaEspanola1[i].Puntos = 0;

            ligaEspanola2[i].PartidosEmpatados = 0;
            ligaEspanola2[i].PartidosGanados = 0;
            ligaEspanola2[i].PartidosTotales = 0;
            ligaEspanola2[i].Puntos = 0;

            ligaEspanola3[i].PartidosEmpatados = 0;
            ligaEspanola3[i].PartidosGanados = 0;
            ligaEspanola3[i].PartidosTotales = 0;
            ligaEspanola3[i].Puntos = 0;

            ligaAlemana1[i].PartidosEmpatados = 0;
            ligaAlemana1[i].PartidosGanados = 0;
            ligaAlemana1[i].PartidosTotales = 0;
            ligaAlemana1[i].Puntos = 0;

            ligaAlemana2[i].PartidosEmpatados = 0;
            ligaAlemana2[i].PartidosGanados = 0;
            ligaAlemana2[i].PartidosTotales = 0;
            ligaAlemana2[i].Puntos = 0;

            ligaAlemana3[i].PartidosEmpatados = 0;
            ligaAlemana3[i].PartidosGanados = 0;
            ligaAlemana3[i].PartidosTotales = 0;
            ligaAlemana3[i].Puntos = 0;

            ligaFrancesa1[i].PartidosEmpatados = 0;
            ligaFrancesa1[i].PartidosGanados = 0;
            ligaFrancesa1[i].PartidosTotales = 0;
            ligaFrancesa1[i].Puntos = 0;

            ligaFrancesa2[i].PartidosEmpatados = 0;
            ligaFrancesa2[i].PartidosGanados = 0;
            ligaFrancesa2[i].PartidosTotales = 0;
            ligaFrancesa2[i].Puntos = 0;

            ligaFrancesa3[i].PartidosEmpatados = 0;
            ligaFrancesa3[i].PartidosGanados = 0;
            ligaFrancesa3[i].PartidosTotales = 0;
            ligaFrancesa3[i].Puntos = 0;

            ligaItaliana1[i].PartidosEmpatados = 0;
            ligaItaliana1[i].PartidosGanados = 0;
            ligaItaliana1[i].PartidosTotales = 0;
            ligaItaliana1[i].Puntos = 0;

            ligaItaliana2[i].PartidosEmpatados = 0;
            ligaItaliana2[i].PartidosGanados = 0;
            ligaItaliana2[i].PartidosTotales = 0;
            ligaItaliana2[i].Puntos = 0;

            ligaItaliana3[i].PartidosEmpatados = 0;
            ligaItaliana3[i].PartidosGanados = 0;
            ligaItaliana3[i].PartidosTotales = 0;
            ligaItaliana3[i].Puntos = 0;

            ligaInglesa1[i].PartidosEmpatados = 0;
            ligaInglesa1[i].PartidosGanados = 0;
            ligaInglesa1[i].PartidosTotales = 0;
            ligaInglesa1[i].Puntos = 0;

            ligaInglesa2[i].PartidosEmpatados = 0;
            ligaInglesa2[i].PartidosGanados = 0;
            ligaInglesa2[i].PartidosTotales = 0;
            ligaInglesa2[i].Puntos = 0;

            ligaInglesa3[i].PartidosEmpatados = 0;
            ligaInglesa3[i].PartidosGanados = 0;
            ligaInglesa3[i].PartidosTotales = 0;
            ligaInglesa3[i].Puntos = 0;

        }
    }

    /// <summary>
    /// Starts a season for the player's club in one country and division. It ages the player by
    /// one, clears per-season flags and lifts stamina to at least 15. It then points ligaJugador at
    /// the table holding tempEquipo and zeroes its standings. division outside 1–3 or an unknown
    /// country only changes the flags.
    /// </summary>
    public void EmpezarNuevaLiga(string pais, int division)
    {
        Instance.GamePersistentData.Traspasado = false;
        Instance.GamePersistentData.Jornada = 1;
        // Each new season adds one year to the player's age.
        Instance.GamePersistentData.Edad = Instance.GamePersistentData.Edad + 1;
        // Stamina is raised to 15 at the start of a season but never lowered if already higher.
        if (Instance.GamePersistentData.Stamina < 15) 
            Instance.GamePersistentData.Stamina = 15;

        Instance.GamePersistentData.ExtraExtra = false;
        switch (pais)
        {
            case "España":
                if (division == 1)
                {
                    for (int i = 0; i < 16; i++)
                    {
                        if (ligaEspanola1[i].Key == this.tempEquipo)
                        {
                            // Team is stored 1-based (slot + 1); EquiposInteresados reads it back
                            // as Team - 1. If tempEquipo is not found in the chosen table, Team
                            // and ligaJugador keep their previous values. The loop does not stop
                            // at a match, so a key that appears twice resolves to the later slot.
                            Instance.GamePersistentData.Team = i + 1;
                            // This assigns the league array itself, not a copy. For the rest of
                            // the run, changes to ligaJugador rows are changes to the same array's
                            // rows. After a restart, LoadData fills ligaJugador from the TeamInfo
                            // keys and LoadLigas fills the league tables from their own keys.
                            ligaJugador = ligaEspanola1;
                        }
                    }
                }
                if (division == 2)
                {
                    for (int i = 0; i < 16; i++)
                    {
                        if (ligaEspanola2[i].Key == this.tempEquipo)
                        {
                            Instance.GamePersistentData.Team = i + 1;
                            ligaJugador = ligaEspanola2;
                        }
                    }
                }
                if (division == 3)
                {
                    for (int i = 0; i < 16; i++)
                    {
                        if (ligaEspanola3[i].Key == this.tempEquipo)
                        {
                            Instance.GamePersistentData.Team = i + 1;
                            ligaJugador = ligaEspanola3;
                        }
                    }
                }
                break;
            case "Alemania":
                if (division == 1)
                {
                    for (int i = 0; i < 16; i++)
                    {
                        if (ligaAlemana1[i].Key == this.tempEquipo)
                        {
                            Instance.GamePersistentData.Team = i + 1;
                            ligaJugador = ligaAlemana1;
                        }
                    }
                }
                if (division == 2)
                {
                    for (int i = 0; i < 16; i++)
                    {
                        if (ligaAlemana2[i].Key == this.tempEquipo)
                        {
                            Instance.GamePersistentData.Team = i + 1;
                            ligaJugador = ligaAlemana2;
                        }
                    }
                }
                if (division == 3)
                {
                    for (int i = 0; i < 16; i++)
                    {
                        if (ligaAlemana3[i].Key == this.tempEquipo)
                        {
                            Instance.GamePersistentData.Team = i + 1;
                            ligaJugador = ligaAlemana3;
                        }
                    }
                }
                break;
            case "Italia":
                if (division == 1)
                {
                    for (int i = 0; i < 16; i++)
                    {
                        if (ligaItaliana1[i].Key == this.tempEquipo)
                        {
                            Instance.GamePersistentData.Team = i + 1;
                            ligaJugador = ligaItaliana1;
                        }
                    }
                }
                if (division == 2)
                {
                    for (int i = 0; i < 16; i++)
                    {
                        if (ligaItaliana2[i].Key == this.tempEquipo)
                        {
                            Instance.GamePersistentData.Team = i + 1;
                            ligaJugador = ligaItaliana2;
                        }
                    }
                }
                if (division == 3)
                {
                    for (int i = 0; i < 16; i++)
                    {
                        if (ligaItaliana3[i].Key == this.tempEquipo)
                        {
                            Instance.GamePersistentData.Team = i + 1;
                            ligaJugador = ligaItaliana3;
                        }
                    }
                }
                break;
            case "Inglaterra":
                if (division == 1)
                {
                    for (int i = 0; i < 16; i++)
                    {
                        if (ligaInglesa1[i].Key == this.tempEquipo)
                        {
                            Instance.GamePersistentData.Team = i + 1;
                            ligaJugador = ligaInglesa1;
                        }
                    }
                }
                if (division == 2)
                {
                    for (int i = 0; i < 16; i++)
                    {
                        if (ligaInglesa2[i].Key == this.tempEquipo)
                        {
                            Instance.GamePersistentData.Team = i + 1;
                            ligaJugador = ligaInglesa2;
                        }
                    }
                }
                if (division == 3)
                {
                    for (int i = 0; i < 16; i++)
                    {
                        if (ligaInglesa3[i].Key == this.tempEquipo)
                        {
                            Instance.GamePersistentData.Team = i + 1;
                            ligaJugador = ligaInglesa3;
                        }
                    }
                }
                break;
            case "Francia":
                if (division == 1)
                {
                    for (int i = 0; i < 16; i++)
                    {
                        if (ligaFrancesa1[i].Key == this.tempEquipo)
                        {
                            Instance.GamePersistentData.Team = i + 1;
                            ligaJugador = ligaFrancesa1;
                        }
                    }
                }
                if (division == 2)
                {
                    for (int i = 0; i < 16; i++)
                    {
                        if (ligaFrancesa2[i].Key == this.tempEquipo)
                        {
                            Instance.GamePersistentData.Team = i + 1;
                            ligaJugador = ligaFrancesa2;
                        }
                    }
                }
                if (division == 3)
                {
                    for (int i = 0; i < 16; i++)
                    {
                        if (ligaFrancesa3[i].Key == this.tempEquipo)
                        {
                            Instance.GamePersistentData.Team = i + 1;
                            ligaJugador = ligaFrancesa3;
                        }
                    }
                }
                break;
        }
        // Runs even when no table was chosen above, in which case it zeroes whatever ligaJugador
        // already referred to.
        for (int i = 0; i < 16; i++)
        {
            ligaJugador[i].PartidosEmpatados = 0;
            ligaJugador[i].PartidosGanados = 0;
            ligaJugador[i].PartidosTotales = 0;
            ligaJugador[i].Puntos = 0;
        }
    }
    /// <summary>
    /// Picks one interested club per country from the saved keys, based on the player's current
    /// division and the mean of the three attributes. Example: Potencia 80, Precision 70,
    /// Resistencia 60 average to 70. In division 1 that falls in the 70–90 band, so each pick comes
    /// from slots 6–15 of the top divisions. Team must be 1–16 for the lookup to stay in range.
    /// </summary>
    public void EquiposInteresados()
    {
        // Division is read from the player's own row, so the bands follow the table the player is
        // in now rather than the one the interested clubs come from.
        int division = Instance.ligaJugador[Instance.GamePersistentData.Team-1].Division;
        float ovr = (Instance.GamePersistentData.Potencia+ Instance.GamePersistentData.Precision+ Instance.GamePersistentData.Resistencia) / 3;
        switch (division)
        {
            case 1:
                if (ovr >= 90)
                {
                    // Random.Range with int bounds excludes the upper bound, so (0, 6) gives slots
                    // 0–5 and (6, 16) gives slots 6–15. These are array slots, not league
                    // positions; nothing here sorts by Puntos.
                    int rand1 = UnityEngine.Random.Range(0, 6);
                    // here you can get the key of that random element
                    equipoAleman = ligaAlemana1[rand1].Key;

                    int rand2 = UnityEngine.Random.Range(0, 6);
                    // here you can get the key of that random element
                    equipoEspanol = ligaEspanola1[rand2].Key;

                    int rand3 = UnityEngine.Random.Range(0, 6);
                    // here you can get the key of that random element
                    equipoFrances = ligaFrancesa1[rand3].Key;

                    int rand4 = UnityEngine.Random.Range(0, 6);
                    // here you can get the key of that random element
                    equipoIngles = ligaInglesa1[rand4].Key;

                    int rand5 = UnityEngine.Random.Range(0, 6);
                    // here you can get the key of that random element
                    equipoItaliano = ligaItaliana1[rand5].Key;
                }
                if (ovr < 90 && ovr >= 70)
                {
                    int rand1 = UnityEngine.Random.Range(6, 16);
                    // here you can get the key of that random element
                    equipoAleman = ligaAlemana1[rand1].Key;

                    int rand2 = UnityEngine.Random.Range(6, 16);
                    // here you can get the key of that random element
                    equipoEspanol = ligaEspanola1[rand2].Key;

                    int rand3 = UnityEngine.Random.Range(6, 16);
                    // here you can get the key of that random element
                    equipoFrances = ligaFrancesa1[rand3].Key;

                    int rand4 = UnityEngine.Random.Range(6, 16);
                    // here you can get the key of that random element
                    equipoIngles = ligaInglesa1[rand4].Key;

                    int rand5 = UnityEngine.Random.Range(6, 16);
                    // here you can get the key of that random element
                    equipoItaliano = ligaItaliana1[rand5].Key;
                }
                // A division 1 player below 70 gets offers only from second divisions.
                if (ovr < 70)
                {
                    int rand1 = UnityEngine.Random.Range(6, 16);
                    // here you can get the key of that random element
                    equipoAleman = ligaAlemana2[rand1].Key;

                    int rand2 = UnityEngine.Random.Range(6, 16);
                    // here you can get the key of that random element
                    equipoEspanol = ligaEspanola2[rand2].Key;

                    int rand3 = UnityEngine.Random.Range(6, 16);
                    // here you can get the key of that random element
                    equipoFrances = ligaFrancesa2[rand3].Key;

                    int rand4 = UnityEngine.Random.Range(6, 16);
                    // here you can get the key of that random element
                    equipoIngles = ligaInglesa2[rand4].Key;

                    int rand5 = UnityEngine.Random.Range(6, 16);
                    // here you can get the key of that random element
                    equipoItaliano = ligaItaliana2[rand5].Key;
                }
                break;
            case 2:
                // Division 2 bands: 75 and above draws from the top divisions, 51–74 from second
                // divisions, and 50 or less from third divisions. The middle test is strict at 50,
                // so exactly 50 falls to the third-division band.
                if (ovr >= 75)
                {
                    int rand1 = UnityEngine.Random.Range(6, 16);
                    // here you can get the key of that random element
                    equipoAleman = ligaAlemana1[rand1].Key;

                    int rand2 = UnityEngine.Random.Range(6, 16);
                    // here you can get the key of that random element
                    equipoEspanol = ligaEspanola1[rand2].Key;

                    int rand3 = UnityEngine.Random.Range(6, 16);
                    // here you can get the key of that random element
                    equipoFrances = ligaFrancesa1[rand3].Key;

                    int rand4 = UnityEngine.Random.Range(6, 16);
                    // here you can get the key of that random element
                    equipoIngles = ligaInglesa1[rand4].Key;

                    int rand5 = UnityEngine.Random.Range(6, 16);
                    // here you can get the key of that random element
                    equipoItaliano = ligaItaliana1[rand5].Key;
                }
                if (ovr < 75 && ovr > 50)
                {
                    int rand1 = UnityEngine.Random.Range(0, 16);
                    // here you can get the key of that random element
                    equipoAleman = ligaAlemana2[rand1].Key;

                    int rand2 = UnityEngine.Random.Range(0, 16);
                    // here you can get the key of that random element
                    equipoEspanol = ligaEspanola2[rand2].Key;

                    int rand3 = UnityEngine.Random.Range(0, 16);
                    // here you can get the key of that random element
                    equipoFrances = ligaFrancesa2[rand3].Key;

                    int rand4 = UnityEngine.Random.Range(0, 16);
                    // here you can get the key of that random element
                    equipoIngles = ligaInglesa2[rand4].Key;

                    int rand5 = UnityEngine.Random.Range(0, 16);
                    // here you can get the key of that random element
                    equipoItaliano = ligaItaliana2[rand5].Key;
                }
                if (ovr <= 50)
                {
                    int rand1 = UnityEngine.Random.Range(0, 16);
                    // here you can get the key of that random element
                    equipoAleman = ligaAlemana3[rand1].Key;

                    int rand2 = UnityEngine.Random.Range(0, 16);
                    // here you can get the key of that random element
                    equipoEspanol = ligaEspanola3[rand2].Key;

                    int rand3 = UnityEngine.Random.Range(0, 16);
                    // here you can get the key of that random element
                    equipoFrances = ligaFrancesa3[rand3].Key;

                    int rand4 = UnityEngine.Random.Range(0, 16);
                    // here you can get the key of that random element
                    equipoIngles = ligaInglesa3[rand4].Key;

                    int rand5 = UnityEngine.Random.Range(0, 16);
                    // here you can get the key of that random element
                    equipoItaliano = ligaItaliana3[rand5].Key;
                }

                    break;
            case 3:
                // Division 3 has two bands. From 70 up, offers come from any slot of the second
                // divisions; below 70, from any slot of the third divisions.
                if (ovr >= 70)
                {
                    int rand1 = UnityEngine.Random.Range(0, 16);
                    // here you can get the key of that random element
                    equipoAleman = ligaAlemana2[rand1].Key;

                    int rand2 = UnityEngine.Random.Range(0, 16);
                    // here you can get the key of that random element
                    equipoEspanol = ligaEspanola2[rand2].Key;

                    int rand3 = UnityEngine.Random.Range(0, 16);
                    // here you can get the key of that random element
                    equipoFrances = ligaFrancesa2[rand3].Key;

                    int rand4 = UnityEngine.Random.Range(0, 16);
                    // here you can get the key of that random element
                    equipoIngles = ligaInglesa2[rand4].Key;

                    int rand5 = UnityEngine.Random.Range(0, 16);
                    // here you can get the key of that random element
                    equipoItaliano = ligaItaliana2[rand5].Key;
                }
                else
                {
                    int rand1 = UnityEngine.Random.Range(0, 16);
                    // here you can get the key of that random element
                    equipoAleman = ligaAlemana3[rand1].Key;

                    int rand2 = UnityEngine.Random.Range(0, 16);
                    // here you can get the key of that random element
                    equipoEspanol = ligaEspanola3[rand2].Key;

                    int rand3 = UnityEngine.Random.Range(0, 16);
                    // here you can get the key of that random element
                    equipoFrances = ligaFrancesa3[rand3].Key;

                    int rand4 = UnityEngine.Random.Range(0, 16);
                    // here you can get the key of that random element
                    equipoIngles = ligaInglesa3[rand4].Key;

                    int rand5 = UnityEngine.Random.Range(0, 16);
                    // here you can get the key of that random element
                    equipoItaliano = ligaItaliana3[rand5].Key;
                }
                break;
        }
    }

    public void CargarPartido()
    {
        Instance.GamePersistentData.AffinityCoach = false; //quitamos la atrinidad del entrenador al cargar el partido
        Instance.GamePersistentData.AffinityFans = false;
        // Suplente is only ever set here, never cleared. Capitan is recomputed on every call from
        // the same Entrenador value: 95 or more makes the player captain.
        if (Instance.GamePersistentData.Entrenador < 25f) 
            Instance.GamePersistentData.Suplente = true;
        if (Instance.GamePersistentData.Entrenador >= 95f)
            Instance.GamePersistentData.Capitan = true;
        else
            Instance.GamePersistentData.Capitan = false;
        // Needs an active object named "PantallaDeCargar" with a PantallaDeCarga component in the
        // current scene; GameObject.Find does not see inactive objects.
        PantallaDeCarga PS = GameObject.Find("PantallaDeCargar").GetComponent<PantallaDeCarga>(); //seleccionamos la pantalla de carga
        PS.Show(3);
    }

    public void CargarEscena(int escena)
    {
        // escena is a build index, not a scene name.
        UnityEngine.SceneManagement.SceneManager.LoadScene(escena);
    }

    public void CargarEntreno()
    {
        PantallaDeCarga PS = GameObject.Find("PantallaDeCargar").GetComponent<PantallaDeCarga>();
        PS.Show(4);
    }

    public void CargarMainMenu()
    {
        // The main menu is build index 2; changing the build order breaks this.
        UnityEngine.SceneManagement.SceneManager.LoadScene(2);
    }
    

    /// <summary>
    /// The in-memory state is cleared as well as the stored keys, because OnApplicationPause calls
    /// SaveData and would otherwise write the old progress back. Scene 0 is loaded afterwards so
    /// startup runs again from a clean state.
    /// </summary>
    public void ResetAplication()
    {
        DeleteData();
        Instance.GamePersistentData.Iniciado = false;
        this.ResetearDatosLigas();
        this.ResetearEstadisticas();
        this.ResetearObjetos();
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene(0);

    }
    private void ResetearEstadisticas()
    {
        this.GamePersistentData.TotalAsistencias = 0;
        this.GamePersistentData.TotalGanados = 0;
        this.GamePersistentData.TotalGoals = 0;
        this.GamePersistentData.TotalPartidos = 0;
        this.GamePersistentData.TotalPases = 0;
        this.GamePersistentData.Traspasado = false;
        this.GamePersistentData.Tutorial = false;
        this.GamePersistentData.TutorialTienda = false;
        this.GamePersistentData.AffinityCoach = false;
        this.GamePersistentData.AffinityFans = false;
    }
    private void ResetearObjetos()
    {
        this.GamePersistentData.PocionEnergia = false;
        this.GamePersistentData.PocionPotencia = false;
        this.GamePersistentData.PocionPrecision = false;
        this.GamePersistentData.PocionResistencia = false;
        this.GamePersistentData.GainedCoins = 0;
        //Desiquipamiento y resetear pelos
        ResetPelos();
        //Desiquipar y resetear accesorios
        ResetAccesorios();
        //Desiquipar y resetear lujo
        ResetLujo();
        //Desiquipar y resetear botas
        ResetBotas();
    }
    /// <summary>
    /// Clears both flags so nothing stays equipped that is no longer owned. The same rule holds for
    /// the three methods below.
    /// </summary>
    private void ResetPelos()
    {
        for (int i = 0; i < Instance.pelosComprados.Length; i++)
        {
            Instance.pelosComprados[i].comprado = false;
            Instance.pelosComprados[i].equipado = false;
        }
    }
    private void ResetAccesorios()
    {
        for (int i = 0; i < Instance.accesoriosComprados.Length; i++)
        {
            Instance.accesoriosComprados[i].comprado = false;
            Instance.accesoriosComprados[i].equipado = false;
        }
    }
    private void ResetLujo()
    {
        for (int i = 0; i < Instance.lujoComprados.Length; i++)
        {
            Instance.lujoComprados[i].comprado = false;
            Instance.lujoComprados[i].equipado = false;
            Instance.lujoComprados[i].modTiempoMin = 0;
            Instance.lujoComprados[i].modTiempoSec = 0;
        }
        this.GamePersistentData.XSueldo = 0;
        this.GamePersistentData.PlusEntrenador = false;
        this.GamePersistentData.PlusAficion = false;
        this.GamePersistentData.PlusEntrenos = false;
        this.GamePersistentData.PlusEventos = false;
    }
    private void ResetBotas()
    {
        for (int i = 0; i < Instance.botasCompradas.Length; i++)
        {
            Instance.botasCompradas[i].comprado = false;
            Instance.botasCompradas[i].equipado = false;
        }
    }

    /// <summary>
    /// Maps one digit 0–9 to a fixed Vector2; any other value falls through to (0, 0). The y value
    /// is 0.09 for every digit. This table and DorsalSoloIzq differ only at digits 0 and 3.
    /// </summary>
    public Vector2 DorsalSoloDer(int dorsal)
    {
       Vector2 dorsalDefinitivo= new Vector2(0f, 0f);
        switch (dorsal)
        {
            case 0:
                dorsalDefinitivo = new Vector2(0.093f, 0.09f);
                break;
            case 1:
                dorsalDefinitivo = new Vector2(0.195f, 0.09f);
                break;
            case 2:
                dorsalDefinitivo = new Vector2(0.28f, 0.09f);
                break;
            case 3:
                dorsalDefinitivo = new Vector2(0.371f, 0.09f);
                break;
            case 4:
                dorsalDefinitivo = new Vector2(0.465f, 0.09f);
                break;
            case 5:
                dorsalDefinitivo = new Vector2(0.56f, 0.09f);
                break;
            case 6:
                dorsalDefinitivo = new Vector2(0.65f, 0.09f);
                break;
            case 7:
                dorsalDefinitivo = new Vector2(0.745f, 0.09f);
                break;
            case 8:
                dorsalDefinitivo = new Vector2(0.835f, 0.09f);
                break;
            case 9:
                dorsalDefinitivo = new Vector2(0.927f, 0.09f);
                break;
        }
        return dorsalDefinitivo;
    }

    public Vector2 DorsalSoloIzq(int dorsal)
    {
        Vector2 dorsalDefinitivo = new Vector2(0f, 0f);
        switch (dorsal)
        {
            case 0:
                dorsalDefinitivo = new Vector2(0.095f, 0.09f);
                break;
            case 1:
                dorsalDefinitivo = new Vector2(0.195f, 0.09f);
                break;
            case 2:
                dorsalDefinitivo = new Vector2(0.28f, 0.09f);
                break;
            case 3:
                dorsalDefinitivo = new Vector2(0.373f, 0.09f);
                break;
            case 4:
                dorsalDefinitivo = new Vector2(0.465f, 0.09f);
                break;
            case 5:
                dorsalDefinitivo = new Vector2(0.56f, 0.09f);
                break;
            case 6:
                dorsalDefinitivo = new Vector2(0.65f, 0.09f);
                break;
            case 7:
                dorsalDefinitivo = new Vector2(0.745f, 0.09f);
                break;
            case 8:
                dorsalDefinitivo = new Vector2(0.835f, 0.09f);
                break;
            case 9:
                dorsalDefinitivo = new Vector2(0.927f, 0.09f);
                break;
        }
        return dorsalDefinitivo;
    }

    /// <summary>
    /// Same layout as the single-digit tables with each x shifted slightly left; values outside 0–9
    /// give (0, 0).
    /// </summary>
    public Vector2 DorsalDerecho(int dorsalderecho)
    {
        Vector2 dorsalDefinitivo = new Vector2(0f, 0f);
        switch (dorsalderecho)
        {
            case 0:
                dorsalDefinitivo = new Vector2(0.075f, 0.09f);
                break;
            case 1:
                dorsalDefinitivo = new Vector2(0.175f, 0.09f);
                break;
            case 2:
                dorsalDefinitivo = new Vector2(0.26f, 0.09f);
                break;
            case 3:
                dorsalDefinitivo = new Vector2(0.355f, 0.09f);
                break;
            case 4:
                dorsalDefinitivo = new Vector2(0.445f, 0.09f);
                break;
            case 5:
                dorsalDefinitivo = new Vector2(0.54f, 0.09f);
                break;
            case 6:
                dorsalDefinitivo = new Vector2(0.63f, 0.09f);
                break;
            case 7:
                dorsalDefinitivo = new Vector2(0.725f, 0.09f);
                break;
            case 8:
                dorsalDefinitivo = new Vector2(0.815f, 0.09f);
                break;
            case 9:
                dorsalDefinitivo = new Vector2(0.91f, 0.09f);
                break;
        }
        return dorsalDefinitivo;
    }

    /// <summary>
    /// Counterpart of DorsalDerecho with each x shifted slightly right; values outside 0–9 give (0,
    /// 0).
    /// </summary>
    public Vector2 DorsalIzquierdo(int dorsalizquierdo)
    {
        Vector2 dorsalDefinitivo = new Vector2(0f, 0f);
        switch (dorsalizquierdo)
        {
            case 0:
                dorsalDefinitivo = new Vector2(0.11f, 0.09f);
                break;
            case 1:
                dorsalDefinitivo = new Vector2(0.205f, 0.09f);
                break;
            case 2:
                dorsalDefinitivo = new Vector2(0.295f, 0.09f);
                break;
            case 3:
                dorsalDefinitivo = new Vector2(0.387f, 0.09f);
                break;
            case 4:
                dorsalDefinitivo = new Vector2(0.48f, 0.09f);
                break;
            case 5:
                dorsalDefinitivo = new Vector2(0.573f, 0.09f);
                break;
            case 6:
                dorsalDefinitivo = new Vector2(0.665f, 0.09f);
                break;
            case 7:
                dorsalDefinitivo = new Vector2(0.759f, 0.09f);
                break;
            case 8:
                dorsalDefinitivo = new Vector2(0.851f, 0.09f);
                break;
            case 9:
                dorsalDefinitivo = new Vector2(0.944f, 0.09f);
                break;
        }
        return dorsalDefinitivo;
    }

    private void Awake()
    {
        // LoadData runs before anything reads GamePersistentData, which stays null until then.
        // TeamsDB and Localization are initialised here, before the language is set, and so before
        // any language-change listener can call them.
        Instance.LoadData();
        Instance.LoadLigas();
        TeamsDB.Initialize();
        Localization.Initialize();
        // The system language name is kept only when it is Spanish, English or German; any other
        // value falls back to English.
        Instance.GameLanguage = Application.systemLanguage.ToString();
        if (Instance.GameLanguage == "Spanish" || Instance.GameLanguage == "English" || Instance.GameLanguage =="German")
        {
        
        }
        else
        {
            Instance.GameLanguage = "English";
        }
        // Only a started career gets the return check. The reward is granted when at least 12
        // hours passed since the stored exit time, and the flag is saved at once either way.
        if(Instance.GamePersistentData.Iniciado)
        {
            TimeSpan timeSinceLeave = DateTime.Now.Subtract(Instance.GamePersistentData.LeaveTime);
            if (timeSinceLeave.TotalHours >= 12)
            {
                Instance.GamePersistentData.NotificationReward = true;
                Instance.SaveData();
            }
            else
            {
                Instance.GamePersistentData.NotificationReward = false;
                Instance.SaveData();
            }
        }
    }

    private void Update()
    {
        // Editor-only shortcuts: they delete or change the saved career.
#if UNITY_EDITOR
        if(Input.GetKey(KeyCode.D))
        {
            Instance.DeleteData();
        }
        if (Input.GetKey(KeyCode.T))
        {
            Instance.GamePersistentData.Tutorial = false;
        }
        if(Input.GetKey(KeyCode.A))
        {
            Instance.GamePersistentData.AffinityCoach =false;
            Instance.GamePersistentData.AffinityFans =false;
        }
#endif
    }

    protected override void OnDestroy()
    {
        
        base.OnDestroy();
    }
    private void Start()
    {

        // recargaTime is rebuilt here from the 30-minute base on every Start, so the modifiers
        // below never stack across runs. OnApplicationPause and OnApplicationQuit read the result.
        recargaTime = new System.TimeSpan(0, 30, 0);
        int modMinTotal = 0;
        int modSecTotal = 0;
        for (int i = 0; i < Instance.lujoComprados.Length; i++)
        {
            modMinTotal = modMinTotal + Instance.lujoComprados[i].modTiempoMin;
            modSecTotal = modSecTotal + Instance.lujoComprados[i].modTiempoSec;
        }
        // The 30-minute base is shortened by the summed modifiers. Example: modifiers totalling 4
        // min and 90 s give 30:00 - 5:30 = 24:30, since TimeSpan carries extra seconds into
        // minutes. Every entry of lujoComprados is summed here, whatever its comprado or equipado
        // flag holds.
        recargaTime = recargaTime - new System.TimeSpan(0, modMinTotal, modSecTotal);

        // Reminders from the last exit are dropped once the game is open again.
        SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance.CancelAllLocalNotifications();
    }

    private void OnApplicationResume()
    {
    }
    /// <summary>
    /// LeaveTime is stamped before SaveData so the stored exit time is this pause. Pending
    /// reminders are cleared before new ones are scheduled, so each pause leaves at most one of
    /// each kind.
    /// </summary>
    private void OnApplicationPause()
    {
        Instance.GamePersistentData.LeaveTime = DateTime.Now;
        Instance.SaveData();
        if (SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance.LoadPendingNotifications(false).Count > 0)
        {
            SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance.CancelAllLocalNotifications();
        }
        // The 43200-second reminder matches the 12-hour check in Awake. A player who comes back
        // from this reminder finds NotificationReward set on the next start.
        SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance.ScheduleLocalNotification(Localization.GetString(Instance.GameLanguage, "Noti.Title"), Localization.GetString(Instance.GameLanguage, "Noti.Descript"), 43200); // Mostramos una notificación a las 12 horas de esta salida
        // At 15 or more, no energy reminder is scheduled.
        if (Instance.GamePersistentData.Stamina < 15)//Si tiene menos de 15 energías se mostrará una notificación según el tiempo que le queda a la siguiente energía+ el tiempo que le falta para recuperar todas las energias que le falta
        {
            // This is the time until stamina is back to 15. tiempoQueFalta covers the point now
            // charging, and each point after it takes a full recargaTime. Example: Stamina 12,
            // recargaTime 30 min (1800 s) and tiempoQueFalta 10 min (600 s) give (15 - 13) * 1800
            // + 600 = 4200 s.
            int segs = (System.Convert.ToInt32((15 - (Instance.GamePersistentData.Stamina + 1)) * this.recargaTime.TotalSeconds + this.tiempoQueFalta.TotalSeconds));
            SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance.ScheduleLocalNotification(Localization.GetString(Instance.GameLanguage, "Noti.TitleTiempo"), Localization.GetString(Instance.GameLanguage, "Noti.DescriptTiempo"), segs);
        }
        
    }
    private void OnApplicationQuit()
    {
        Instance.GamePersistentData.LeaveTime = DateTime.Now;
        Instance.SaveData();
        // On quit, the reminders are cancelled without checking for pending ones, then the same
        // two are scheduled as on pause.
        SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance.CancelAllLocalNotifications();
        SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance.ScheduleLocalNotification(Localization.GetString(Instance.GameLanguage, "Noti.Title"), Localization.GetString(Instance.GameLanguage, "Noti.Descript"), 43200);
        if (Instance.GamePersistentData.Stamina < 15)//Si tiene menos de 15 energías se mostrará una notificación según el tiempo que le queda a la siguiente energía+ el tiempo que le falta para recuperar todas las energias que le falta
        {
            // Same formula as in OnApplicationPause. Both places must change together or the two
            // exit paths schedule different times.
            int segs = (System.Convert.ToInt32((15 - (Instance.GamePersistentData.Stamina + 1)) * this.recargaTime.TotalSeconds + this.tiempoQueFalta.TotalSeconds));
            SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance.ScheduleLocalNotification(Localization.GetString(Instance.GameLanguage, "Noti.TitleTiempo"), Localization.GetString(Instance.GameLanguage, "Noti.DescriptTiempo"), segs);
        }

    }
    public GameObject LoadPelo(int index)
    {
        // Resources.Load returns null when no prefab exists at "Pelos/Pelo" plus the index, so
        // callers must handle a missing index.
        return Resources.Load<GameObject>("Pelos/Pelo" + index.ToString());
    }
}
