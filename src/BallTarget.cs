using UnityEngine;

/// <summary>
/// The point where the shot will cross the goal line ("Ball_intersection"). While a shot is
/// tracked, every frame this object is moved to where the ball, at its current velocity and under
/// gravity, reaches the goal plane (the plane across the goal, at the goal's z). The keeper dives
/// towards it. The prediction is redone each frame, so the bend of a curled shot is followed.
/// </summary>
public class BallTarget : MonoBehaviour
{
	const float Gravedad = 9.81f;

	Vector3 posicionReposo;
	float zPorteria;
	bool siguiendo;
	bool hayCruce;
	Rigidbody pelota;

	void Awake()
	{
		// Until SetPosition is called (the training ball never calls it), the goal plane passes
		// through where this object stands in the scene.
		posicionReposo = transform.position;
		zPorteria = posicionReposo.z;
	}

	/// <summary>
	/// The goal's position: the goal plane passes through it, and the marker rests there when no
	/// shot is tracked.
	/// </summary>
	public void SetPosition(Vector3 position)
	{
		posicionReposo = position;
		zPorteria = position.z;
		if (!siguiendo)
		{
			transform.position = position;
		}
	}

	/// <summary>
	/// The ball has been kicked: from now on the crossing point is worked out every frame.
	/// </summary>
	public void event_shoot()
	{
		siguiendo = true;
		hayCruce = false;
		BuscarPelota();
	}

	/// <summary>
	/// The shot is over (a goal when goal is true): tracking stops and the marker goes back to
	/// the goal.
	/// </summary>
	public void shootFinish(bool goal)
	{
		siguiendo = false;
		hayCruce = false;
		transform.position = posicionReposo;
	}

	/// <summary>
	/// True while a tracked shot is heading for the goal plane.
	/// </summary>
	public bool HayCruce
	{
		get { return hayCruce; }
	}

	/// <summary>
	/// The predicted crossing point; meaningful while HayCruce is true.
	/// </summary>
	public Vector3 PuntoCruce
	{
		get { return transform.position; }
	}

	void Update()
	{
		if (!siguiendo)
			return;

		BuscarPelota();
		if (pelota == null)
		{
			hayCruce = false;
			return;
		}

		Vector3 posicion = pelota.transform.position;
		Vector3 velocidad = pelota.velocity;
		float distancia = zPorteria - posicion.z;
		// A ball standing still, or moving away from the goal plane, will not reach it.
		if (Mathf.Abs(velocidad.z) < 0.01f || distancia / velocidad.z < 0f)
		{
			hayCruce = false;
			return;
		}

		float t = distancia / velocidad.z;
		float altura = posicion.y + velocidad.y * t - 0.5f * Gravedad * t * t;
		// A ball that comes down before the line arrives along the ground.
		if (altura < 0f)
			altura = 0f;

		transform.position = new Vector3(posicion.x + velocidad.x * t, altura, zPorteria);
		hayCruce = true;
	}

	void BuscarPelota()
	{
		if (pelota != null)
			return;

		GameObject bola = GameObject.FindGameObjectWithTag("Ball");
		if (bola != null)
		{
			pelota = bola.GetComponent<Rigidbody>();
		}
	}
}
