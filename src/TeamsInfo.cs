/*
 * Serializable record of one team's league standing and fixture names. Numeric setters pass values
 * through ClampToPositive, and string setters store value.ToString(). The data lives in public
 * fields that the properties wrap, so Unity serialization and direct field writes bypass the
 * setters. PartidosPerdidos has no field; it is derived from the stored match counts.
 */
using UnityEngine;
using Extensions.System.Numeric;

[System.Serializable]
public class TeamsInfo
{
    #region Constructor
    
    public TeamsInfo ()
	{

	}

	#endregion

	#region Instance Variables

	public int key;

	public int Key {
		get {
			return key;
		}

		set {
			key = value.ClampToPositive ();
		}
	}

	public string name;

	public string Name {
		get {
			return name;
		}

		set {
			name = value.ToString ();
		}
	}

	public int teamValue;

	public int TeamValue {
		get {
			return teamValue;
		}

		set {
			teamValue = value.ClampToPositive ();
		}
	}

	public int division;

	public int Division {
		get {
			return division;
		}

		set {
			division = value.ClampToPositive ();
		}
	}

	public int league;

	public int League {
		get {
			return league;
		}

		set {
			league = value.ClampToPositive ();
		}
	}

    public string leagueName;

    public string LeagueName
    {
        get
        {
            return leagueName;
        }

        set
        {
            leagueName = value.ToString();
        }
    }

   

	public string equipLocal;

	public string EquipLocal {
		get {
			return equipLocal;
		}

		set {
			equipLocal = value.ToString ();
		}
	}

	public string equipVisitante;

	public string EquipVisitante {
		get {
			return equipVisitante;
		}

		set {
			equipVisitante = value.ToString ();
		}
	}

	public int puntos;
	public int Puntos {
		get {
			return puntos;
		}

		set {
			puntos = value.ClampToPositive ();
		}
	}

	public int clasificacion;

	public int Clasificacion {
		get {
			return clasificacion;
		}

		set {
			clasificacion = value.ClampToPositive ();
		}
	}

	public int totalPartidos;

	public int PartidosTotales {
		get {
			return totalPartidos;
		}

		set {
			totalPartidos = value.ClampToPositive ();
		}
	}

	public int partidosGanados;

	public int PartidosGanados {
		get {
			return partidosGanados;
		}

		set {
			partidosGanados = value.ClampToPositive ();
		}
	}

	public int partidosEmpatados;

	public int PartidosEmpatados {
		get {
			return partidosEmpatados;
		}

		set {
			partidosEmpatados = value.ClampToPositive ();
		}
	}

	/// <summary>
	/// Lost = total minus won minus drawn; for example, 10 played, 6 won and 1 drawn gives 3 lost.
	/// The property is read-only, so change the other three counts instead.
	/// </summary>
	public int PartidosPerdidos {
		get {
			return totalPartidos - partidosGanados - partidosEmpatados;
		}
	}

	#endregion
}
