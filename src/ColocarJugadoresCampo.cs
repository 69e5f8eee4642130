/*
 * Places the AI defenders (`defensas`), attacking teammates (`companeros`) and the wall
 * (`barrera`) for each set piece or attacking move, using random offsets from the ball, the goal
 * (`porteria`) and the area centre. After moving each player, the placement methods usually call
 * `ResetFalta` and `OrientarCentro` on it. Some moves also start runs with `Desmarque`, pairing
 * each defender with the teammate of the same index. The remaining methods stop, reset, speed up
 * or slow down all players' movement and animators together. `CheckAvailability` and
 * `CheckAvailabilityStay` share `_idPlayerMoving` and `currentDist` so that only the teammate
 * closest to the ball is allowed to move towards it.
 */
using UnityEngine;

public class ColocarJugadoresCampo : MonoBehaviour
{
    public Defensa[] defensas;
    public CompaneroAtacante[] companeros;
    public GameObject[] barreraMesh;
    public Transform ball;
    public GameObject barrera;
    public MatchSimulation sim;

    Vector3 jugadorPos;
    [SerializeField]
    Transform centroArea, porteria;
    /// <summary>
    /// Index into `companeros` of the teammate currently allowed to move towards the ball, or -1
    /// when none is.
    /// </summary>
    int _idPlayerMoving;
    /// <summary>
    /// Ball distance of that teammate, refreshed on each availability check; infinity means any
    /// finite distance wins the next check.
    /// </summary>
    float currentDist;

    void Start()
    {
        // Sets the "no mover" sentinels so that the first `CheckAvailability` call succeeds for
        // any teammate.
        _idPlayerMoving = -1;
        currentDist = float.PositiveInfinity;
        jugadorPos = con.sim.jugadorMover.transform.position;
        // Each teammate gets its array index as its ID, which matches how the availability checks
        // index `companeros` by `playerID`.
        SetNPCIds();
    }

    void SetNPCIds()
    {
        for (int i = 0; i < companeros.Length; i++)
        {
            companeros[i].SetID(i);
        }
    }

    /// <summary>
    /// Scatters the defenders for an open-play attack; needs at least three entries in `defensas`.
    /// </summary>
    public void ColocarDefensas()
    {
        // Quitar barrera
        barrera.transform.position = new Vector3(0, 3000, 0);

        for (int i = 0; i < defensas.Length; i++)
        {
            // Keeps each defender's x with ±1 jitter, drops it to the ground, and picks z between
            // -2 and 5 units past the ball's z.
            defensas[i].transform.position = new Vector3(defensas[i].transform.position.x + Random.Range(-1f, 1f), 0, Random.Range(-2f, ball.position.z + 5));
        }

        // Defenders 1 and 2 are then overwritten so they sit either side of x 0 (around -3.4 and
        // 3.4, with ±1 jitter) at a fresh random depth.
        defensas[1].transform.position = new Vector3(-3.4f + Random.Range(-1f, 1.01f), defensas[1].transform.position.y, Random.Range(-5, -13));
        defensas[2].transform.position = new Vector3(3.4f + Random.Range(-1f, 1.01f), defensas[2].transform.position.y, Random.Range(-5, -13));
    }

    public void ColocarAtacantes()
    {
        for (int i = 0; i < companeros.Length; i++)
        {
            // Same jitter pattern as the defenders, but the height is kept and the depth range
            // starts at -8.5; teammate 1's depth is then replaced on the next line.
            companeros[i].transform.position = new Vector3(companeros[i].transform.position.x + Random.Range(-1f, 1f), companeros[i].transform.position.y, Random.Range(-8.5f, ball.position.z + 5));
        }
        companeros[1].transform.position = new Vector3(companeros[1].transform.position.x, companeros[1].transform.position.y, Random.Range(-8, -15));
    }

    public void LockTarget(bool t)
    {
        for (int i = 0; i < companeros.Length; i++)
        {
            companeros[i].SetTargetLocked(t);
        }
    }

    /// <summary>
    /// Builds a free kick by placing the wall, then the defenders beyond it, then each teammate
    /// near the defender with the same index; `defensas` must be at least as long as `companeros`.
    /// </summary>
    public void ColocarJugadoresFalta()
    {
        // Mueve la barrera y comprueba que no esté detrás del jugador
        barrera.transform.position = new Vector3(ball.position.x, 0.01f, ball.position.z);
        // The wall takes only the ball's yaw, so tilt or roll on the ball does not carry over.
        barrera.transform.rotation = Quaternion.Euler(0, ball.rotation.eulerAngles.y, 0);

        // `Translate` works in the wall's own space, so this pushes it 6.5 units from the ball
        // along the ball's facing; the 180° turn then makes it face back at the ball.
        barrera.transform.Translate(new Vector3(0, 0, 6.5f));
        barrera.transform.Rotate(0, 180, 0);

        for (int i = 0; i < defensas.Length; i++)
        {
            Vector3 posKuki = Vector3.zero;
            // x stays within ±15 of the area centre; the integer overload of `Random.Range` gives
            // a z that is 1 to 5 whole units beyond the wall.
            posKuki = new Vector3(centroArea.position.x + Random.Range(-15f, 15f), 0,  barrera.transform.position.z + Random.Range(1,6));

            // Keeps defenders in front of the goal line: for example, if the goal is at z -20 and
            // the pick is -18, z becomes a value between -24 and -21.
            if(posKuki.z > porteria.position.z)
            {
                posKuki.z = porteria.position.z - Random.Range(1.0f,4.0f);
            }
            Vector3 direction = (posKuki - barrera.transform.position).normalized;

            float angle = Vector3.Angle(barrera.transform.forward, direction);

            if (Mathf.Abs(angle) < 60)
            {
                defensas[i].transform.position = posKuki;
            }
            else
            {
                defensas[i].transform.position = posKuki;
            }
            // Clears the defender's free-kick state after its position is final, then turns it to
            // face the centre.
            defensas[i].ResetFalta();
            defensas[i].OrientarCentro();
        }

        for (int i = 0; i < companeros.Length; i++)
        {
            Vector3 posKuki = Vector3.zero;
            // Keeps resampling until the teammate is at least as far from the kicker
            // (`jugadorMover`) as the wall is, so no teammate ends up between the kicker and the
            // wall.
            do
            {
                // Starts from the paired defender's position: x within ±2 and z up to 2 units
                // less, with the teammate's own height kept.
                posKuki = new Vector3(defensas[i].transform.position.x + Random.Range(-2f, 2f), 
                    companeros[i].transform.position.y, 
                    defensas[i].transform.position.z + Random.Range(-2f, 0));
                if (posKuki.z > porteria.position.z)
                {
                    // Unlike the defenders, an over-deep teammate is pinned exactly 1 unit before
                    // the goal's z.
                    posKuki.z = porteria.position.z - 1.0f;
                }
                companeros[i].transform.position = posKuki;
            } while ((posKuki - con.sim.jugadorMover.transform.position).sqrMagnitude < 
                (barrera.transform.position - con.sim.jugadorMover.transform.position).sqrMagnitude);
            companeros[i].ResetFalta();
            companeros[i].OrientarCentro();
        }
    }

    /// <summary>
    /// Removes the wall, then lines up every defender and teammate between z -16 and -13 with ±1 x
    /// jitter; here `ResetFalta` runs before the move and no one is reoriented.
    /// </summary>
    public void ColocarJugadoresPenalty()
    {
        barrera.transform.position = new Vector3(0, 3000, 0);
        for (int i = 0; i < defensas.Length; i++)
        {
            defensas[i].ResetFalta();
            defensas[i].transform.position = new Vector3(defensas[i].transform.position.x + Random.Range(-1f, 1f), 0,Random.Range(-16f,-13f));
        }
        for (int i = 0; i < companeros.Length; i++)
        {
            companeros[i].ResetFalta();
            companeros[i].transform.position = new Vector3(companeros[i].transform.position.x + Random.Range(-1f, 1f), 0, Random.Range(-16f, -13f));
        }
    }

    /// <summary>
    /// Sets up a corner; this needs at least three teammates and four defenders.
    /// </summary>
    public void ColocarJugadoresCorner()
    {
        // Quitar barrera
        barrera.transform.position = new Vector3(0, 3000, 0);

        Vector3 dir;
        float home;

        // Posición witi vuelcus
        companeros[0].transform.position = new Vector3(Random.Range(-13f, -8f), 0, Random.Range(-9f, -4f));
        companeros[0].OrientarCentro();
        companeros[0].ResetFalta();
        companeros[1].transform.position = new Vector3(Random.Range(-6.5f, 5), 0, Random.Range(-9f, -4f));
        companeros[1].OrientarCentro();
        companeros[1].ResetFalta();
        companeros[2].transform.position = new Vector3(Random.Range(7f, 13f), 0, Random.Range(-9f, -4f));
        companeros[2].OrientarCentro();
        companeros[2].ResetFalta();

        for (int i = 0; i < 3; i++)
        {
            // Picks a random ground direction and a distance of 2.5 to 6, so each of the first
            // three defenders marks the teammate with the same index from a random side.
            dir = new Vector3(Random.Range(-1, 1f),0,Random.Range(-1,1f)).normalized;
            home = Random.Range(2.5f, 6.0f);
            defensas[i].transform.position = companeros[i].transform.position + dir * home;
            defensas[i].OrientarCentro();
            defensas[i].ResetFalta();
            // Any defender that ends up past z 0.5 is set to z 1, keeping its x.
            if (defensas[i].transform.position.z > 0.5f)
            {
                defensas[i].transform.position = new Vector3(defensas[i].transform.position.x ,0,1);
            }
        }

        // Posición colibri
        dir = new Vector3(0, 0f, Random.Range(0, -1f)).normalized;
        home = Random.Range(1f, 3f);
        Vector3 porteriaSuelo = porteria.position;
        porteriaSuelo.y = 0;
        defensas[3].transform.position = porteriaSuelo + dir * home;
        defensas[3].OrientarCentro();
        defensas[3].ResetFalta();
        if (defensas[3].transform.position.z > 0.5f)
        {
            defensas[3].transform.position = new Vector3(defensas[3].transform.position.x, 0, 1);
        }
    }

    /// <summary>
    /// Lines the four defenders up in a chain from the ball across the pitch, then places teammates
    /// around them; it refreshes `jugadorPos` first because the chain's direction depends on it.
    /// </summary>
    public void ColocarJugadoresCentro()
    {
        barrera.transform.position = new Vector3(0, 3000, 0);

        jugadorPos = con.sim.jugadorMover.transform.position;
        Vector3 dir = porteria.position - jugadorPos;

        // Defensa 1
        float interpX = dir.normalized.x;
        defensas[0].transform.position = new Vector3(ball.position.x + interpX * Random.Range(7f, 10f), 0, ball.position.z);
        defensas[0].OrientarCentro();
        defensas[0].ResetFalta();
        // Defensa 2
        defensas[1].transform.position = new Vector3(defensas[0].transform.position.x + interpX * Random.Range(3f, 6f),0, defensas[0].transform.position.z + Random.Range(-2f,2f));
        defensas[1].OrientarCentro();
        defensas[1].ResetFalta();
        // Defensa 3
        defensas[2].transform.position = new Vector3(defensas[1].transform.position.x + interpX * Random.Range(5f, 8f),0, defensas[1].transform.position.z + Random.Range(-2f, 2f));
        defensas[2].OrientarCentro();
        defensas[2].ResetFalta();
        // Defensa 4
        defensas[3].transform.position = new Vector3(defensas[2].transform.position.x + interpX * Random.Range(5f, 8f),0, defensas[2].transform.position.z + Random.Range(-2f, 2f));
        defensas[3].OrientarCentro();
        defensas[3].ResetFalta();

        Vector3 home = new Vector3(-1f, 0, -1f);
        float marking = 1.0f;
        // Teammate 0 stands 1 unit diagonally behind and left of defender 1.
        companeros[0].transform.position = defensas[1].transform.position + home * marking;
        companeros[0].OrientarCentro();
        companeros[0].ResetFalta();

        home = new Vector3(1f, 0, -1f);
        marking = 1.5f;
        // Teammate 1 is placed 10 units back from the area centre along -z, without reorientation.
        companeros[1].transform.position = centroArea.position - Vector3.forward * 10;
        companeros[1].ResetFalta();

        home = new Vector3(1f, 0, -1f);
        marking = 1.5f;
        // Teammate 2 stands 1.5 units per axis behind and right of defender 3.
        companeros[2].transform.position = defensas[3].transform.position + home * marking;
        companeros[2].ResetFalta();
        companeros[2].OrientarCentro();
    }

    /// <summary>
    /// Chooses a preset by number. Cases 0 and `default` only park the wall; 2 delegates to
    /// `ColocarJugadoresCentro`.
    /// </summary>
    public void ColocarJugadores(int azar)
    {
        switch (azar)
        {
            case 0:
                barrera.transform.position = new Vector3(0, 3000, 0);
                break;

            // Desmarques

            case 1: // Desmarques dchos/izqdos
                barrera.transform.position = new Vector3(0, 3000, 0);
                // The kick type decides the side: a left play places the teammates towards +x of
                // the ball, a right play towards -x; any other type leaves them where they are but
                // still starts the runs.
                if (con.sim.jugadorMover.GetTipoTiro() == JugadorMover.TipoMovimiento.JUGADA_IZQ)
                {
                    // Each do-while loop resamples until that teammate's z is at most -12, so the
                    // runs start from at least that deep.
                    do
                    {
                        companeros[0].transform.position = new Vector3(ball.position.x + Random.Range(4f,7),0, ball.position.z + Random.Range(3f, 6));

                    } while (companeros[0].transform.position.z > -12);
                    do
                    {
                        companeros[1].transform.position = new Vector3(companeros[0].transform.position.x + Random.Range(2f, 5f), 0, ball.position.z + Random.Range(-5f, 5f));

                    } while (companeros[1].transform.position.z > -12);
                    do
                    {
                        companeros[2].transform.position = new Vector3(companeros[1].transform.position.x + Random.Range(2f, 5f), 0, companeros[0].transform.position.z + Random.Range(-2f, 7f));

                    } while (companeros[2].transform.position.z > -12);
                }
                else if (con.sim.jugadorMover.GetTipoTiro() == JugadorMover.TipoMovimiento.JUGADA_DER)
                {
                    do
                    {
                        companeros[0].transform.position = new Vector3(ball.position.x + Random.Range(-7f, -4f), 0, ball.position.z + Random.Range(3f, 6));
                    } while (companeros[0].transform.position.z > -12);

                    do
                    {
                        companeros[1].transform.position = new Vector3(companeros[0].transform.position.x + Random.Range(-2f, -5f), 0, ball.position.z + Random.Range(-5f, 5f));
                    } while (companeros[1].transform.position.z > -12);

                    do
                    {
                        companeros[2].transform.position = new Vector3(companeros[1].transform.position.x + Random.Range(-2f, -5f), 0, companeros[0].transform.position.z + Random.Range(-2f, 7f));

                    } while (companeros[2].transform.position.z > -12);
                }
                
                // Starts the teammates' runs, then sends each of the first three defenders to the
                // position of the teammate with the same index.
                companeros[0].Desmarque();
                companeros[1].Desmarque();
                companeros[2].Desmarque();
                defensas[0].Desmarque(companeros[0].transform.position);
                defensas[1].Desmarque(companeros[1].transform.position);
                defensas[2].Desmarque(companeros[2].transform.position);
                break;
            case 2:
                barrera.transform.position = new Vector3(0, 3000, 0);
                ColocarJugadoresCentro();
                break;
            case 3:
                barrera.transform.position = new Vector3(0, 3000, 0);

                // Case 3 builds a chain towards +x with depth capped at -8; case 4 mirrors it
                // towards -x.
                do
                {
                    companeros[0].transform.position = new Vector3(ball.position.x + Random.Range(5f, 10f),0, ball.position.z + Random.Range(2f, 5));

                } while (companeros[0].transform.position.z > -8);
                
                do {
                    companeros[1].transform.position = new Vector3(companeros[0].transform.position.x + Random.Range(4f, 7f),0, companeros[0].transform.position.z + Random.Range(-3f, 3f));

                } while (companeros[1].transform.position.z > -8);
                
                do
                {
                    companeros[2].transform.position = new Vector3(companeros[1].transform.position.x + Random.Range(3f, 5f),0, ball.position.z + Random.Range(1f, 5));

                } while (companeros[2].transform.position.z > -8);
                
                companeros[0].Desmarque();
                companeros[1].Desmarque();
                companeros[2].Desmarque();
                defensas[0].Desmarque(companeros[0].transform.position);
                defensas[1].Desmarque(companeros[1].transform.position);
                defensas[2].Desmarque(companeros[2].transform.position);
                break;
            case 4:
                barrera.transform.position = new Vector3(0, 3000, 0);

                do
                {
                    companeros[0].transform.position = new Vector3(ball.position.x - Random.Range(5f, 10f), 0, ball.position.z + Random.Range(2f, 5));

                } while (companeros[0].transform.position.z > -8);
                do
                {
                    companeros[1].transform.position = new Vector3(companeros[0].transform.position.x - Random.Range(4f, 7f), 0, companeros[0].transform.position.z + Random.Range(-3f, 3f));

                } while (companeros[1].transform.position.z > -8);

                do
                {
                    companeros[2].transform.position = new Vector3(companeros[1].transform.position.x - Random.Range(3f, 5f),0, ball.position.z + Random.Range(1f, 5));

                } while (companeros[2].transform.position.z > -8);
                companeros[0].Desmarque();
                companeros[1].Desmarque();
                companeros[2].Desmarque();
                defensas[0].Desmarque(companeros[0].transform.position);
                defensas[1].Desmarque(companeros[1].transform.position);
                defensas[2].Desmarque(companeros[2].transform.position);
                break;

            case 5:
                barrera.transform.position = new Vector3(0, 3000, 0);
                // Desmarque al corner
                for(int i = 0; i < companeros.Length; i++)
                {
                    companeros[i].ResetFalta();
                    Vector3 auxpos = companeros[i].transform.position;
                    auxpos.z = -15;
                    companeros[i].transform.position = auxpos;

                }
                for (int i = 0; i < defensas.Length; i++)
                {
                    defensas[i].ResetFalta();
                    Vector3 auxpos = defensas[i].transform.position;
                    auxpos.z = -13;
                    defensas[i].transform.position = auxpos;
                }
                break;
            default:
                barrera.transform.position = new Vector3(0, 3000, 0);
                break;
        }
    }

    // Metodos para parar a los jugadores de la IA
    // con esto evitamos que se corrijan de manera indebida 
    // por no poder alcanzar el destino especificado durante la animacion de remate
    public void StopDefensas()
    {
        for (int i = 0; i < defensas.Length; i++)
        {
            defensas[i].mover = false;
            // The parameter names `defensaCorrer`, `correrDelantero` and `CorrerDesmarque` must
            // match the animator controllers.
            defensas[i].animDefens.SetBool("defensaCorrer", false);
        }
    }
    public void StopDelanteros()
    {
        for (int i = 0; i < companeros.Length; i++)
        {
            // Teammates also have `avanzar` cleared, besides the `mover` flag that is shared with
            // the defenders.
            companeros[i].avanzar = false;
            companeros[i].mover = false;
            companeros[i].animAtac.SetBool("correrDelantero", false);
            companeros[i].animAtac.SetBool("CorrerDesmarque", false);
        }
    }

    public void ResetDefensas()
    {
        for (int i = 0; i < defensas.Length; i++)
        {
            defensas[i].ResetAnim();
        }
    }

    public void ResetDelanteros()
    {
        for (int i = 0; i < companeros.Length; i++)
        {
            companeros[i].ResetAnim();
        }
        // Also clears the ball arbitration, so the next `CheckAvailability` call starts with no
        // teammate moving.
        ResetBallDistance();
    }

    /// <summary>
    /// Passes the same `animationState` to every defender and teammate.
    /// </summary>
    public void StopDesmarque(bool animationState = false)
    {
        for (int i = 0; i < defensas.Length; i++)
        {
            defensas[i].StopDesmarque(animationState);
        }
        for (int i = 0; i < companeros.Length; i++)
        {
            companeros[i].StopDesmarque(animationState);
        }
    }

    public void ContinuarDesmarque()
    {
        for (int i = 0; i < companeros.Length; i++)
        {
            // The coroutines run on this component, so they stop if this object is disabled or
            // destroyed.
            StartCoroutine(companeros[i].ContinuarDesmarque());
        }
    }

    /// <summary>
    /// Applies one speed to every animator and also stores it in each player's
    /// `modificadorVelocidad`.
    /// </summary>
    public void ChangeAnimationSpeed(float speed)
    {
        for (int i = 0; i < defensas.Length; i++)
        {
            defensas[i].animDefens.speed = speed;
            defensas[i].modificadorVelocidad = speed;
        }

        for (int i = 0; i < companeros.Length; i++)
        {
            companeros[i].animAtac.speed = speed;
            companeros[i].modificadorVelocidad = speed;
        }
    }

    public void ResetAnimSpeed()
    {
        for (int i = 0; i < defensas.Length; i++)
        {
            // Restores each animator's speed from the value stored in that player's
            // `modificadorVelocidad`.
            defensas[i].animDefens.speed = defensas[i].modificadorVelocidad;
        }

        for (int i = 0; i < companeros.Length; i++)
        {
            companeros[i].animAtac.speed = companeros[i].modificadorVelocidad;
        }
    }
    public void Celebrar()
    {
        for (int i = 0; i < companeros.Length; i++)
        {
            companeros[i].Celebrar();
        }
    }

    public void ColocarMarcaje()
    {
        // Sends defender 3 towards the world origin.
        defensas[3].Desmarque(Vector3.zero);
    }

    /// <summary>
    /// Lets a teammate claim the ball if it is strictly closer than the current mover, whose
    /// distance is re-measured first. For example, if mover 0 is at 8 and player 2 is at 5, player
    /// 0 gets `StopMoving`, player 2 becomes the mover, and the method returns true. A tie, or a
    /// call by the current mover itself, returns false.
    /// </summary>
    public bool CheckAvailability(int playerID)
    {
        bool playerCanMove = false;
        if (_idPlayerMoving != -1)
        {
            currentDist = companeros[_idPlayerMoving].DistanceToBall();
        }
        
        if (companeros[playerID].DistanceToBall() < currentDist)
        {
            if (_idPlayerMoving != -1)
            {
                companeros[_idPlayerMoving].StopMoving();
            }
            _idPlayerMoving = playerID;
            playerCanMove = true;
        }
        return playerCanMove;
    }

    /// <summary>
    /// Like `CheckAvailability`, except the current mover keeps getting true, and false is returned
    /// whenever no teammate is moving yet; only `CheckAvailability` can claim the ball from the -1
    /// state.
    /// </summary>
    public bool CheckAvailabilityStay(int playerID)
    {
        bool playerCanMove = false;
        if (_idPlayerMoving != -1)
        {
            if (_idPlayerMoving != playerID)
            {
                currentDist = companeros[_idPlayerMoving].DistanceToBall();

                if (companeros[playerID].DistanceToBall() < currentDist)
                {
                    companeros[_idPlayerMoving].StopMoving();
                    _idPlayerMoving = playerID;
                    playerCanMove = true;
                }
            }
            else // It is the player checking if he still is the closest
            {
                playerCanMove = true;
            }
        }
        return playerCanMove;
    }

    /// <summary>
    /// Sets the sentinels back so that no teammate owns the ball and any distance will beat
    /// infinity.
    /// </summary>
    void ResetBallDistance()
    {
        currentDist = float.PositiveInfinity;
        _idPlayerMoving = -1;
    }
}
