/*
 * Runs a training teammate that chases the ball while it is inside its trigger and passes it on
 * contact. On contact it calls entreno.Pase, stops the ball's movement and ends the chase. Each
 * frame the body turns toward the ball at ground height, and moves toward it only while
 * ball.funcionaporfavor is true.
 */
using UnityEngine;

public class CompanerosEntreno : MonoBehaviour
{
    public EntrenosManager entreno;
    public PelotaEntreno ball;
    private bool perseguir;
    private Vector3 direccion;
    private Vector3 direction;
    public float speed;
    public Animator anim;
    GameObject cuerpoDelantero;

    private bool activeShadows;
    public Transform shadow1;
    public Transform shadow2;


    private void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Ball")
        {
            anim.SetBool("defensaCorrer", false);
            entreno.Pase();
            ball.RemoveMovimiento();
            perseguir = false;
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Ball")
        {
            anim.SetBool("defensaCorrer", true);
            anim.SetFloat("Forward", 5);
            perseguir = true;
        }
    }

    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Ball")
        {
            anim.SetBool("defensaCorrer", false);
            perseguir = false;
        }
    }

    void Start()
    {
        anim = gameObject.transform.FindChild("CuerpoDelantero").GetComponent<Animator>();
        cuerpoDelantero = gameObject.transform.FindChild("CuerpoDelantero").gameObject;
        activeShadows = GameManager.Instance.Vfx;
        if (!activeShadows)
        {
            Destroy(shadow1.gameObject);
            Destroy(shadow2.gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Uses y 0 so the ball's height does not tilt the body.
        cuerpoDelantero.transform.LookAt(new Vector3(ball.transform.position.x, 0, ball.transform.position.z));

        if (perseguir && ball.funcionaporfavor)
        {
            direction = ball.gameObject.transform.position - gameObject.transform.position;

            float dist = direction.sqrMagnitude;
            // Dividing by the squared distance gives a step of speed divided by distance. With
            // speed 8 at 4 units away, the player moves at 2 units/s and slows as the gap grows.
            direccion = direction / dist;
            gameObject.transform.Translate(new Vector3(direccion.x * speed, 0, direccion.z * speed) * Time.deltaTime, Space.World);
        }
    }

}
