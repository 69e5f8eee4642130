/*
 * Simpler test ball: a shot gesture makes Chutar apply force, spin and a constant curve force
 * immediately, then disable kicking. While kicking is disabled, Update counts respawnTime down and
 * calls Respawn when it drops below zero. Respawn places the ball at a fixed spot facing the goal
 * and enables kicking again, which stops the countdown. Because respawnTime starts at 0 with
 * kicking disabled, the first Update already places the ball. LateUpdate eases relativeForce
 * toward zero each frame.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class PruebasPelota : MonoBehaviour {
    public float fuerza;
    public float fuerzaY;
    public float rangoPrecision;
    public float guardarFuerzaDeY;
    public float factor;
    public float impulso;
    public SpectacularCameraController spectacularCamera;
    public event Action OnRespawnTimeEnded = () => { };

    private GameObject cam;
    private Transform posCam;

    private Transform porteria;

    private Rigidbody rigidBodyComp;

    private bool funcionaporfavor = true;

    private ShootGestureListener shootGestureListener;

    private float respawnTime;

    private ConstantForce constantForceComponent;
    private bool kickEnabled;
    public bool KickEnabled
    {
        get { return kickEnabled; }
        internal set { kickEnabled = value; }
    }

    void Start()
    {
        shootGestureListener = GameObject.FindGameObjectWithTag(
            "Shoot gesture listener").GetComponent<ShootGestureListener>();
        shootGestureListener.OnShotGesture += Chutar;

        cam = GameObject.Find("Camera");
        porteria = GameObject.FindGameObjectWithTag("porteria").GetComponent<Transform>();
        rigidBodyComp = GetComponent<Rigidbody>();
        constantForceComponent = GetComponent<ConstantForce>();

        // Keeps the inspector value of fuerzaY so each shot can restore it.
        guardarFuerzaDeY = fuerzaY;

    }

    void LateUpdate()
    {
        // Moves relativeForce 0.75·deltaTime of the way to zero each frame, about 1.25% per frame
        // at 60 fps. Chutar sets force, not relativeForce.
        constantForceComponent.relativeForce = Vector3.Lerp(
            constantForceComponent.relativeForce,
            Vector3.zero,
            0.75f * Time.deltaTime);
    }

    // Update is called once per frame
    void Update()
    {
        // Ticks only while kicking is disabled; ColocarBalon re-enables kicking, which freezes the
        // timer until the next shot.
        if (!kickEnabled)
        {
            respawnTime -= Time.deltaTime;

            if (respawnTime < 0f)
            {
                Respawn();
            }
        }
    }

    public void SetLock(bool lockState)
    {
        if (rigidBodyComp != null)
        {
            rigidBodyComp.isKinematic = lockState;
        }
    }

    private void Chutar(ShootInfo shootInfo)
    {

        // Unlike the training ball, shot strength ignores gesture time: force, random sideways
        // spread and upward push are fixed multiples.
        if (kickEnabled)
        {
            rigidBodyComp.AddForce(shootInfo.Force * fuerza);
            Debug.Log(shootInfo.Force.ToString());
            rigidBodyComp.AddForce(new Vector3(UnityEngine.Random.Range(-rangoPrecision, rangoPrecision), 0, 0));
            rigidBodyComp.AddForce(Vector3.up * fuerzaY);
            rigidBodyComp.AddForce(shootInfo.PerpendicularForce * shootInfo.Curve * impulso, ForceMode.Impulse);
            Debug.Log(shootInfo.PerpendicularForce.ToString());
            rigidBodyComp.AddTorque(Vector3.left * 2, ForceMode.Impulse);
            constantForceComponent.force = shootInfo.PerpendicularForce * shootInfo.Curve * factor;

            kickEnabled = false;

            Time.timeScale = 1;

            fuerzaY = guardarFuerzaDeY;

            shootGestureListener.gestureRadius = 0.2f;

            // The ball returns 3 s after each kick unless AutoRespawn or IniciarRespawn shortens
            // it.
            respawnTime = 3;

            funcionaporfavor = true;
            
        }

    }

    /// <summary>
    /// After the wait it disables kicking and leaves 1 s on the timer, so a respawn follows about a
    /// second later.
    /// </summary>
    public IEnumerator AutoRespawn(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        kickEnabled = false;
        respawnTime = 1f;
    }

    public void RemoveMovimiento()
    {
        rigidBodyComp.velocity = Vector3.zero;
        rigidBodyComp.angularVelocity = Vector3.zero;
        constantForceComponent.force = Vector3.zero;
        constantForceComponent.torque = Vector3.zero;
        constantForceComponent.relativeForce = Vector3.zero;
        constantForceComponent.relativeTorque = Vector3.zero;
    }

    /// <summary>
    /// Only the first call after each shot shortens the timer to 1 s; Chutar sets the flag again.
    /// </summary>
    public void IniciarRespawn()
    {
        if (funcionaporfavor)
        {
            respawnTime = 1;
            funcionaporfavor = false;
        }
    }

    public void Respawn()
    {
        Time.timeScale = 1;
        StopAllCoroutines();
        SetLock(false);
        BorrarChutAnterior();
        ColocarBalon();
        ColocarCamara();
        spectacularCamera.Stop();
        OnRespawnTimeEnded();
    }

    public void BorrarChutAnterior()
    {
    }

    public void ColocarBalon()
    {
        // Kinematic while being moved, then dynamic again with velocities cleared.
        rigidBodyComp.isKinematic = true;

        float x = 20;
        float z = -1;

        transform.position = new Vector3(x, 0.11f, z);
        gameObject.transform.LookAt(porteria.transform.position);
        rigidBodyComp.isKinematic = false;

        RemoveMovimiento();

        kickEnabled = true;

        ColocarCamara();
        spectacularCamera.Stop();
        OnRespawnTimeEnded();
    }

    //Coloca la cámara atrás de la pelota, segun el punto de salida mira a la porteria o al centro de la cancha si la pelota se saca en saque inicial
    public void ColocarCamara()
    {
        cam.transform.position = gameObject.transform.position;
        cam.transform.LookAt(porteria.position);
    }
}
