/*
 * Slows a "Ball"-tagged body while it passes through a net trigger. Entering halves its velocity
 * and enables the ghost colliders, which start disabled. Each physics step inside, one velocity
 * axis, chosen by netPosition, is replaced with the parent Rigidbody's. Leaving disables the
 * ghosts and divides the velocity by 3.
 */
using UnityEngine;

public class RedFrenador : MonoBehaviour {

    public enum NET_POS
    {
        TOP,
        BACK,
        LEFT,
        RIGHT,
    }

    public NET_POS netPosition;


    public GameObject[] ghostColliders;
	// Use this for initialization
	void Start () {
    
    for (int i = 0; i < ghostColliders.Length; i++)
    {
        ghostColliders[i].SetActive(false);
    }
     }

    void OnTriggerEnter(Collider col)
    {
        if(col.CompareTag("Ball"))
        {
            for (int i = 0; i < ghostColliders.Length; i++)
            {
                ghostColliders[i].SetActive(true);
            }

            // For example, (10, 0, 20) becomes (5, 0, 10).
            col.GetComponent<Rigidbody>().velocity /= 2f;
        }
    }

    void OnTriggerStay(Collider col)
    {
        if (col.CompareTag("Ball"))
        {
            Vector3 finalspeed  = col.GetComponent<Rigidbody>().velocity;
            switch (netPosition)
            {
                case NET_POS.BACK:

                    Vector3 backSpeed = col.GetComponent<Rigidbody>().velocity;

                    // The back net only copies z from the parent body and keeps x and y.
                    backSpeed.Set(finalspeed.x, finalspeed.y, GetComponentInParent<Rigidbody>().velocity.z);

                    col.GetComponent<Rigidbody>().velocity = backSpeed;

                    break;
                case NET_POS.LEFT:
                case NET_POS.RIGHT:

                    Vector3 sidesSpeed = col.GetComponent<Rigidbody>().velocity;

                    // The side nets copy x from the parent and also halve z on every step the ball
                    // stays, so z shrinks geometrically while inside.
                    sidesSpeed.Set(GetComponentInParent<Rigidbody>().velocity.x,finalspeed.y, finalspeed.z /2);

                    col.GetComponent<Rigidbody>().velocity = sidesSpeed;

                    break;
                case NET_POS.TOP:
                    Vector3 topSpeed = col.GetComponent<Rigidbody>().velocity;

                    topSpeed.Set(finalspeed.x, GetComponentInParent<Rigidbody>().velocity.y, finalspeed.z);

                    col.GetComponent<Rigidbody>().velocity = topSpeed;

                    break;
            }
        }
    }

    void OnTriggerExit(Collider col)
    {

        if (col.CompareTag("Ball"))
        {
            for (int i = 0; i < ghostColliders.Length; i++)
            {
                ghostColliders[i].SetActive(false);
            }

            // This applies on top of the halving at entry, so a ball that enters at 12 m/s and
            // keeps its speed inside leaves at 2 m/s.
            col.GetComponent<Rigidbody>().velocity /= 3f;
        }
    }
}
