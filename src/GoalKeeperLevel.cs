using UnityEngine;

/// <summary>
/// How good the keeper ("Porteraso") is. MatchSimulation and the power training set the level
/// from the club's division: 2 for the first division, 1 for the second and 0 for the third.
/// A better keeper starts his dive sooner after the kick, reaches further from his post and flies
/// faster. GoalKeeper and GoalKeeperHorizontalFly read the values of the current level.
/// </summary>
public class GoalKeeperLevel : MonoBehaviour
{
	/// <summary>
	/// Seconds between the kick and the start of the dive, for levels 0, 1 and 2.
	/// </summary>
	public float[] tiemposReaccion = new float[] { 0.35f, 0.25f, 0.15f };
	/// <summary>
	/// How far (in metres, sideways) the keeper can get from where he stood, for levels 0, 1 and 2.
	/// </summary>
	public float[] alcances = new float[] { 1.5f, 2.5f, 3.5f };
	/// <summary>
	/// Sideways speed of the dive in metres per second, for levels 0, 1 and 2.
	/// </summary>
	public float[] velocidades = new float[] { 3f, 4.5f, 6f };

	int nivel;

	/// <summary>
	/// Levels below 0 count as 0 and above 2 as 2.
	/// </summary>
	public void setLevel(int level)
	{
		if (level < 0)
			level = 0;
		if (level > 2)
			level = 2;
		nivel = level;
	}

	public float TiempoReaccion
	{
		get { return Leer(tiemposReaccion, 0.35f); }
	}

	public float Alcance
	{
		get { return Leer(alcances, 1.5f); }
	}

	public float Velocidad
	{
		get { return Leer(velocidades, 3f); }
	}

	/// <summary>
	/// The value of the current level, or porDefecto (the level 0 value) if the table is too
	/// short.
	/// </summary>
	float Leer(float[] tabla, float porDefecto)
	{
		if (tabla == null || nivel >= tabla.Length)
			return porDefecto;
		return tabla[nivel];
	}
}
