/*
 * Holds a player's saved career state for the game: progress and tutorial flags, countdown and
 * purchase times, shop and potion flags, profile and appearance, currencies, attributes and match
 * totals. Each value sits in a field marked for Unity serialization, so the serialized data is
 * keyed by these field names. Callers read and write it through the public properties. Most
 * numeric setters pass the value through ClampToPositive from the numeric extensions before
 * storing it. Entrenador and Aficion are also capped at 100 when written. Potencia, Precision and
 * Resistencia are capped at 100 only when read, and Liderazgo is computed rather than stored.
 */
using UnityEngine;
using Extensions.System.Numeric;
using System;

/// <summary>
/// Serialized data is keyed by the private field names, not the property names. Renaming a field
/// changes the stored key even when the property keeps its name.
/// </summary>
[System.Serializable]
public class GamePersistentData
{
    //--------------------------------------
    // Campos
    //--------------------------------------

    [SerializeField]
    private bool empezado;
    [SerializeField]
    private bool primerPartido;
    [SerializeField]
    private bool tutorialTienda;

    /// <summary>
    /// A new instance starts on jornada 1. Most other numeric fields start at zero, booleans at
    /// false, strings and GameObject references at null, and the DateTime fields at DateTime's
    /// default value.
    /// </summary>
    [SerializeField]
    private int jornada = 1;
    [SerializeField]
    private int jornadasSinEventos;
    /// <summary>
    /// TiempoCuentaAtras and TiempoEmpiezaComprado store these values exactly as assigned, with no
    /// conversion or validation.
    /// </summary>
    [SerializeField]
    private DateTime tiempoCuentaAtras;
    [SerializeField]
    private DateTime tiempoEmpiezaComprado;
    [SerializeField]
    private int tiempoComprado;
    [SerializeField]
    private bool ilimitado;
    [SerializeField]
    private bool extraExtra;
    [SerializeField]
    private bool traspasado;
    [SerializeField]
    private bool addFree;
    /// <summary>
    /// Has no initializer, so XSueldo reads 0 until something assigns it.
    /// </summary>
    [SerializeField]
    private float multiplicadorSueldo;

    [SerializeField]
    private bool plusEntrenador;
    [SerializeField]
    private bool plusAficion;
    [SerializeField]
    private bool plusEntrenos;
    [SerializeField]
    private bool plusEventos;

    [SerializeField]
    private string name;
    [SerializeField]
    private int dorsalDerecha;
    [SerializeField]
    private int dorsalIzquierda;
    [SerializeField]
    private string liga;
    [SerializeField]
    private int edad;
    [SerializeField]
    private int team;
    [SerializeField]
    private int stamina;
    [SerializeField]
    private int coins;
    [SerializeField]
    private int gainedCoins;
    [SerializeField]
    private int diamonds;
    [SerializeField]
    private float liderazgo;
    /// <summary>
    /// The Entrenador and Aficion setters keep these two fields at no more than 100. Liderazgo
    /// averages them when it is read.
    /// </summary>
    [SerializeField]
    private float entrenador;
    [SerializeField]
    private float aficion;
    [SerializeField]
    private bool suplente;
    [SerializeField]
    private bool capitan;
    /// <summary>
    /// These three fields are public, so a write to them directly skips ClampToPositive. Their
    /// properties cap only the value returned, so the stored number can stay above 100.
    /// </summary>
    [SerializeField]
    public int potencia;
    [SerializeField]
    public int precision;
    [SerializeField]
    public int resistencia;
    [SerializeField]
    private string textura;
    /// <summary>
    /// Starts at 1 rather than 0, and PeloIndex stores any assigned value unchanged.
    /// </summary>
    [SerializeField]
    private int peloIndex = 1;
    [SerializeField]
    private string botas;
    /// <summary>
    /// Holds object references, not copies of appearance data.
    /// </summary>
    [SerializeField]
    private GameObject cuerpo;
    [SerializeField]
    private GameObject pelo;
    [SerializeField]
    private Color color;

    [SerializeField]
    private int totalPases;
    [SerializeField]
    private int totalGoals;
    [SerializeField]
    private int totalAsist;
    [SerializeField]
    private int totalMatch;
    [SerializeField]
    private int totalWin;

    [SerializeField]
    private bool pocionEnergia;
    [SerializeField]
    private bool pocionPotencia;
    [SerializeField]
    private bool pocionPrecision;
    [SerializeField]
    private bool pocionResistencia;

    [SerializeField]
    private bool affinityCoach;
    [SerializeField]
    private bool affinityFans;
    [SerializeField]
    private bool notificationReward;
    [SerializeField]
    private DateTime leaveTime;
    //--------------------------------------
    // Propiedades
    //--------------------------------------
    public int PeloIndex
    {
        get { return peloIndex; }
        set { peloIndex = value; }
    }

    /// <summary>
    /// Reads and writes the empezado field.
    /// </summary>
    [SerializeField]
    public bool Iniciado
    {
        get { return empezado; }
        set { empezado = value; }
    }

    /// <summary>
    /// Maps to the primerPartido field, so the serialized key for this flag is primerPartido.
    /// </summary>
    public bool Tutorial
    {
        get { return primerPartido; }
        set { primerPartido = value; }
    }

    public bool TutorialTienda
    {
        get { return tutorialTienda; }
        set { tutorialTienda = value; }
    }

    /// <summary>
    /// The stored value comes from ClampToPositive, so callers should read Jornada back rather than
    /// assume their input was kept as given.
    /// </summary>
    public int Jornada
    {
        get { return jornada; }
        set { jornada = value.ClampToPositive(); }
    }

    public int JornadasSinEventos
    {
        get { return jornadasSinEventos; }
        set { jornadasSinEventos = value.ClampToPositive(); }
    }

    public DateTime TiempoCuentaAtras
    {
        get { return tiempoCuentaAtras; }
        set { tiempoCuentaAtras = value; }
    }

    public DateTime TiempoEmpiezaComprado
    {
        get { return tiempoEmpiezaComprado; }
        set { tiempoEmpiezaComprado = value; }
    }

    public int TiempoComprado
    {
        get { return tiempoComprado; }
        set { tiempoComprado = value; }
    }

    /// <summary>
    /// Backed by the ilimitado field.
    /// </summary>
    public bool TiempoIlimitado
    {
        get { return ilimitado; }
        set { ilimitado = value; }
    }

    public bool ExtraExtra
    {
        get { return extraExtra; }
        set { extraExtra = value; }
    }

    public bool Traspasado
    {
        get { return traspasado; }
        set { traspasado = value; }
    }

    public bool AddFree
    {
        get { return addFree; }
        set { addFree = value; }
    }

    /// <summary>
    /// Backs onto multiplicadorSueldo, and the float passes through ClampToPositive before being
    /// stored.
    /// </summary>
    public float XSueldo
    {
        get { return multiplicadorSueldo; }
        set { multiplicadorSueldo = value.ClampToPositive(); }
    }

    public bool PlusEntrenador
    {
        get { return plusEntrenador; }
        set { plusEntrenador = value; }
    }

    public bool PlusAficion
    {
        get { return plusAficion; }
        set { plusAficion = value; }
    }

    public bool PlusEntrenos
    {
        get { return plusEntrenos; }
        set { plusEntrenos = value; }
    }

    public bool PlusEventos
    {
        get { return plusEventos; }
        set { plusEventos = value; }
    }

    public string Nombre
    {
        get { return name; }
        // Calls ToString on the incoming value, so assigning null throws a NullReferenceException
        // instead of clearing the name. Liga behaves the same way.
        set { name = value.ToString(); }
    }

    public int DorsalDerecha
    {
        get { return dorsalDerecha; }
        set { dorsalDerecha = value.ClampToPositive(); }
    }

    public int DorsalIzquierda
    {
        get { return dorsalIzquierda; }
        set { dorsalIzquierda = value.ClampToPositive(); }
    }

    public string Liga
    {
        get { return liga; }
        set { liga = value.ToString(); }
    }

    public int Edad
    {
        get { return edad; }
        set { edad = value.ClampToPositive(); }
    }

    public int Team
    {
        get { return team; }
        set { team = value.ClampToPositive(); }
    }

    public int Stamina
    {
        get { return stamina; }
        set { stamina = value.ClampToPositive(); }
    }

    public int Coins
    {
        get { return coins; }
        set { coins = value.ClampToPositive(); }
    }

    public int GainedCoins
    {
        get { return gainedCoins; }
        set { gainedCoins = value.ClampToPositive(); }
    }

    /// <summary>
    /// Stored in the diamonds field.
    /// </summary>
    public int Diamantes
    {
        get { return diamonds; }
        set { diamonds = value.ClampToPositive(); }
    }

    public float Entrenador
    {
        get { return entrenador; }

        set
        {
            entrenador = value.ClampToPositive();
            // The 100 cap is applied after ClampToPositive. For example, assigning 130 stores 100,
            // and 99.5 is kept as it is.
            if (entrenador >= 100) { entrenador = 100; }

        }
    }

    public float Aficion
    {
        get { return aficion; }

        set
        {
            aficion = value.ClampToPositive();
            if (aficion >= 100) { aficion = 100; }
        }
    }

    public bool AffinityCoach
    {
        get { return affinityCoach; }
        set { affinityCoach = value; }
    }

    public bool AffinityFans
    {
        get { return affinityFans; }
        set { affinityFans = value; }
    }

    public float Liderazgo
    {
        get
        {
            // Computed on each read from the two stored values. With entrenador 80 and aficion 60,
            // Liderazgo returns (80 + 60) / 2 = 70. The separate liderazgo field plays no part in
            // this result.
            return (entrenador + aficion) / 2;
        }
    }

    public bool Suplente
    {
        get { return suplente; }
        set { suplente = value; }
    }

    public bool Capitan
    {
        get { return capitan; }
        set { capitan = value; }
    }

    public int Potencia
    {
        // Caps only the returned value. If potencia holds 130, Potencia returns 100. Running
        // Potencia += 10 then stores 100 + 10 = 110, not 140.
        get { if (potencia >= 100) { return 100; } else { return potencia; } }
        set { potencia = value.ClampToPositive(); }
    }

    public int Precision
    {
        get { if (precision >= 100) { return 100; } else { return precision; } }
        set { precision = value.ClampToPositive(); }
    }

    public int Resistencia
    {
        get { if (resistencia >= 100) { return 100; } else { return resistencia; } }
        set { resistencia = value.ClampToPositive(); }
    }

    /// <summary>
    /// Unlike Nombre and Liga, this setter stores the value as it is, including null. Botas follows
    /// the same pattern.
    /// </summary>
    public string Textura
    {
        get { return textura; }
        set { textura = value; }
    }

    public string Botas
    {
        get { return botas; }
        set { botas = value; }
    }

    public GameObject Cuerpo
    {
        get { return cuerpo; }
        set { cuerpo = value; }
    }

    public GameObject Pelo
    {
        get { return pelo; }
        set { pelo = value; }
    }

    public Color Color
    {
        get { return color; }
        set { color = value; }
    }

    public int TotalPases
    {
        get { return totalPases; }
        set { totalPases = value.ClampToPositive(); }
    }

    public int TotalGoals
    {
        get { return totalGoals; }
        set { totalGoals = value.ClampToPositive(); }
    }

    /// <summary>
    /// Backed by the totalAsist field.
    /// </summary>
    public int TotalAsistencias
    {
        get { return totalAsist; }
        set { totalAsist = value.ClampToPositive(); }
    }

    public int TotalPartidos
    {
        get { return totalMatch; }
        set { totalMatch = value.ClampToPositive(); }
    }

    public int TotalGanados
    {
        get { return totalWin; }
        set { totalWin = value.ClampToPositive(); }
    }

    public bool PocionEnergia
    {
        get { return pocionEnergia; }
        set { pocionEnergia = value; }
    }

    public bool PocionPotencia
    {
        get { return pocionPotencia; }
        set { pocionPotencia = value; }
    }

    public bool PocionPrecision
    {
        get { return pocionPrecision; }
        set { pocionPrecision = value; }
    }

    public bool PocionResistencia
    {
        get { return pocionResistencia; }
        set { pocionResistencia = value; }
    }
    
    public bool NotificationReward
    {
        get { return notificationReward; }
        set { notificationReward = value; }
    }

    /// <summary>
    /// Stores the assigned time unchanged. No other member here reads it or compares it with
    /// TiempoCuentaAtras.
    /// </summary>
    public DateTime LeaveTime
    {
        get { return leaveTime; }
        set { leaveTime = value; }
    }
}
