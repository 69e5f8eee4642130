/*
 * Holds goal counts for eight matches and fills in one pair at random on each SimulateMatch call.
 * Whichever side has the higher TeamValue in GameManager's ligaJugador gets the wider goal range.
 */
using UnityEngine;

public class DataTemporalPartidos : MonoBehaviour {

    /// <summary>
    /// Home and away goals are stored per match number, 1 to 8. SimulateMatch writes the pair named
    /// by its match argument, and any other match value leaves every field unchanged.
    /// </summary>
    public int golLocalMatch1, golVisitMatch1;
    public int golLocalMatch2, golVisitMatch2;
    public int golLocalMatch3, golVisitMatch3;
    public int golLocalMatch4, golVisitMatch4;
    public int golLocalMatch5, golVisitMatch5;
    public int golLocalMatch6, golVisitMatch6;
    public int golLocalMatch7, golVisitMatch7;
    public int golLocalMatch8, golVisitMatch8;

    /// <summary>
    /// local and visitante are 1-based positions in ligaJugador, so local = 1 reads index 0.
    /// </summary>
    public void SimulateMatch(int local, int visitante, int match)
    {
        // The comparison is strict, so a tie falls to the else branch and the visiting side gets
        // the wider range.
        if(Singleton<GameManager>.Instance.ligaJugador[local-1].TeamValue > Singleton<GameManager>.Instance.ligaJugador[visitante-1].TeamValue)
        {
            switch (match)
            {
                case 1:
                    // Integer Random.Range excludes its upper bound, so the stronger home side
                    // scores 0 to 5 and the visitor 0 to 2.
                    golLocalMatch1 = Random.Range(0, 6);
                    golVisitMatch1 = Random.Range(0, 3);
                    break;
                case 2:
                    golLocalMatch2 = Random.Range(0, 6);
                    golVisitMatch2 = Random.Range(0, 3);
                    break;
                case 3:
                    golLocalMatch3 = Random.Range(0, 6);
                    golVisitMatch3 = Random.Range(0, 3);
                    break;
                case 4:
                    // Matches 4 to 6 start from 1 in this branch, so the home side scores 1 to 5
                    // and the visitor 1 or 2. Neither side can finish on zero.
                    golLocalMatch4 = Random.Range(1, 6);
                    golVisitMatch4 = Random.Range(1, 3);
                    break;
                case 5:
                    golLocalMatch5 = Random.Range(1, 6);
                    golVisitMatch5 = Random.Range(1, 3);
                    break;
                case 6:
                    golLocalMatch6 = Random.Range(1, 6);
                    golVisitMatch6 = Random.Range(1, 3);
                    break;
                case 7:
                    golLocalMatch7 = Random.Range(0, 6);
                    golVisitMatch7 = Random.Range(0, 3);
                    break;
                case 8:
                    golLocalMatch8 = Random.Range(0, 6);
                    golVisitMatch8 = Random.Range(0, 3);
                    break;
            }
        }
        else
        {
            // When the home side is not stronger, it scores 0 to 2 and the visitor 0 to 5. This
            // holds the same way for all eight matches.
            switch (match)
            {
                case 1:
                    golLocalMatch1 = Random.Range(0, 3);
                    golVisitMatch1 = Random.Range(0, 6);
                    break;
                case 2:
                    golLocalMatch2 = Random.Range(0, 3);
                    golVisitMatch2 = Random.Range(0, 6);
                    break;
                case 3:
                    golLocalMatch3 = Random.Range(0, 3);
                    golVisitMatch3 = Random.Range(0, 6);
                    break;
                case 4:
                    golLocalMatch4 = Random.Range(0, 3);
                    golVisitMatch4 = Random.Range(0, 6);
                    break;
                case 5:
                    golLocalMatch5 = Random.Range(0, 3);
                    golVisitMatch5 = Random.Range(0, 6);
                    break;
                case 6:
                    golLocalMatch6 = Random.Range(0, 3);
                    golVisitMatch6 = Random.Range(0, 6);
                    break;
                case 7:
                    golLocalMatch7 = Random.Range(0, 3);
                    golVisitMatch7 = Random.Range(0, 6);
                    break;
                case 8:
                    golLocalMatch8 = Random.Range(0, 3);
                    golVisitMatch8 = Random.Range(0, 6);
                    break;
            }
        }
    }

}
