/*
 * Counts a goal when the ghost ball hits this collider head-on. It freezes defenders and forwards,
 * credits one of two scores and asks the match to run its goal sequence.
 */
using UnityEngine;

public class GolDetection : MonoBehaviour {

    public float tiempo;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnCollisionEnter(Collision col)
    {
        MatchSimulation match = GameObject.Find("MatchManager").GetComponent<MatchSimulation>();

        // Unity's Vector3 == tolerates tiny float differences, so only contacts whose first normal
        // is essentially +Z pass. While match.goal is true, further contacts score nothing.
        if (col.gameObject.tag == "GhostBall" && col.contacts[0].normal == Vector3.forward && !match.goal)
        {
            match.jugadores.StopDefensas();
            match.jugadores.StopDelanteros();
            // jugadorLocal picks the side: true credits team1Gol, false credits team2Gol.
            if (match.jugadorLocal)
            {
                match.team1Gol++;
            }
            else
            {
                match.team2Gol++;
            }
            match.LlamarGoal(2f);
     
            match.goal = true;
        }
    }
}
