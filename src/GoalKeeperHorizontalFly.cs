using UnityEngine;

/// <summary>
/// Carries the keeper sideways along the goal line during his dive. After the reaction time of
/// his GoalKeeperLevel, the keeper moves along x towards the BallTarget's crossing point, at most
/// the level's reach away from where he stood at the kick, at the level's speed. He stays where
/// the flight ended until GoalKeeper.reset puts him back.
/// </summary>
[RequireComponent(typeof(GoalKeeperLevel))]
public class GoalKeeperHorizontalFly : MonoBehaviour
{
	/// <summary>
	/// Left empty, the scene's BallTarget is used.
	/// </summary>
	public BallTarget ballTarget;

	GoalKeeperLevel nivel;
	bool volando;
	float tiempo;
	float xInicial;

	void Awake()
	{
		nivel = GetComponent<GoalKeeperLevel>();
	}

	/// <summary>
	/// The ball has been kicked. Called on the keeper even when the training hides him; an
	/// inactive keeper simply does not move.
	/// </summary>
	public void eventShoot()
	{
		volando = true;
		tiempo = 0f;
		xInicial = transform.position.x;
	}

	/// <summary>
	/// The shot is over (a goal when goal is true); the keeper stops where he is.
	/// </summary>
	public void finishShoot(bool goal)
	{
		volando = false;
	}

	void Update()
	{
		if (!volando)
			return;

		tiempo += Time.deltaTime;
		if (tiempo < nivel.TiempoReaccion)
			return;

		if (ballTarget == null)
			ballTarget = FindObjectOfType<BallTarget>();
		if (ballTarget == null || !ballTarget.HayCruce)
			return;

		float alcance = nivel.Alcance;
		float xObjetivo = Mathf.Clamp(ballTarget.PuntoCruce.x, xInicial - alcance, xInicial + alcance);
		Vector3 posicion = transform.position;
		float paso = nivel.Velocidad * Time.deltaTime;
		float diferencia = xObjetivo - posicion.x;
		if (Mathf.Abs(diferencia) <= paso)
			posicion.x = xObjetivo;
		else if (diferencia > 0f)
			posicion.x += paso;
		else
			posicion.x -= paso;
		transform.position = posicion;
	}
}
