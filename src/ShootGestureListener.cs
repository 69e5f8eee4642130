/*
 * Turns a single-finger swipe into a ShootInfo and raises OnShotGesture. A touch counts only if it
 * starts within gestureRadius of gestureOrigin in viewport space. While it moves, points at least
 * minTouchPointDist apart are kept and time is summed. On release, the target plane is chosen from
 * the ball's lateral flags and the start, middle and end points go to SendDetectedShoot. That
 * method rejects short, downward or off-angle swipes; a passing swipe fires the event and sets
 * canShoot false until EnableKickGesture.
 */
using System;
using System.Collections.Generic;
using Extensions.System.Colections;
using UnityEngine;

public class ShootGestureListener : MonoBehaviour
{
    /// <summary>
    /// Starts with an empty handler so raising it with no subscribers does not throw.
    /// </summary>
    public event Action<ShootInfo> OnShotGesture = a => { };

    private bool canShoot = false;

    public Camera projectingCamera;

    public Camera trailCamera;
    public GameObject trailObject;

    public Transform goalPosition;
    public Transform areaPosition;
    private Transform targetPosition;
    public Transform groundPosition;
    private float cameraDeviation;

    private JugadorMover jugadorMover;

    private TrailRenderer trailRenderer;
    private float gestureTime;
    private bool mouseIsTracked;
    private bool touchIsTracked;
    private readonly float rad2DegFactor = Mathf.Rad2Deg;

    public Vector3 goalNormal = Vector3.back;
    public Vector3 groundNormal = Vector3.up;

    /// <summary>
    /// Viewport coordinates, so (0.5, 0.125) is bottom centre. With radius 0.2, a touch at (0.6,
    /// 0.2) is 0.015625 squared away, below 0.04, and is accepted.
    /// </summary>
    public Vector2 gestureOrigin = new Vector2(0.5f, 0.125f);

    public float gestureRadius = 0.2f;
    public float minDistance = 0.2f;
    public float maxShootAngle = 60f;
    /// <summary>
    /// Compared against raw touch positions, so it is in pixels.
    /// </summary>
    [SerializeField] private float minTouchPointDist = 0.1f;
    public float maxTime = 5;

    private List<Vector2> mousePoints = new List<Vector2>();
    private List<Vector2> touchPoints = new List<Vector2>();

    [SerializeField] private Transform pelota;
    [SerializeField] private Transform porteria;

    private void Awake()
    {
        trailRenderer = trailObject.GetComponent<TrailRenderer>();
        if (trailRenderer == null)
        {
            Debug.LogError("¡No se ha encontrado el componente TrailRenderer!");
        }
    }

    void Start()
    {
        // Chooses the debug or regular player's mover according to con.sim.debug.
        if (con.sim.debug)
        {
            jugadorMover = GameObject.Find("PlayerDebug").GetComponent<JugadorMover>();
        } else
        {
            jugadorMover = GameObject.Find("PlayerNoDebug").GetComponent<JugadorMover>();
        }
    }

    void Update()
    {
        if (!canShoot)
        {
            return;
        }

        /*--------- TOUCH INPUT ------------*/
        if (Input.touchCount > 0)
        {
            // Only the first touch is read; further fingers are ignored.
            Touch touch = Input.GetTouch(0);

            switch (touch.phase)
            {

                // kick gesture begin
                case TouchPhase.Began:
                    if (!touchIsTracked)
                    {
                        if ((ScreenToViewport(touch.position) - gestureOrigin).sqrMagnitude
                        < gestureRadius * gestureRadius)
                        {
                            con.sim.uiShot.StartKickAnimation();
                            gestureTime = 0f;
                            touchIsTracked = true;
                            touchPoints.Clear();
                            touchPoints.Add(touch.position);
                            trailObject.transform.position = GetTrailCameraPosition(touch.position);
                            trailRenderer.Clear();
                        }

                    }
                    break;


                // kick gesture move
                case TouchPhase.Moved:
                    if (touchIsTracked)
                    {
                        AddTouchPoint(touch.position);
                        // Time accumulates only on frames where the finger moved. Going past
                        // maxTime drops tracking, so the release is then ignored.
                        gestureTime += Time.deltaTime;

                        if (gestureTime > maxTime)
                        {
                            touchIsTracked = false;
                        }
                        trailObject.transform.position = GetTrailCameraPosition(touch.position);
                    }
                    break;

                // kick gesture end
                case TouchPhase.Ended:
                    if (touchIsTracked)
                    {
                        // A lateral setup aims at the area plane with a sideways normal; if both
                        // sides are set, izquierda's normal wins. Otherwise the goal plane facing
                        // back is used.
                        Pelota balon = GameObject.FindGameObjectWithTag("Ball").GetComponent<Pelota>();
                        if (balon.camLateral)
                        {
                            if (balon.derecha)
                            {
                                targetPosition = areaPosition;
                                goalNormal = Vector3.left;
                            }
                            if (balon.izquierda)
                            {
                                targetPosition = areaPosition;
                                goalNormal = Vector3.right;
                            }
                        }
                        else
                        {
                            targetPosition = goalPosition;
                            goalNormal = Vector3.back;
                        }
                        // More than two points are needed so the middle item differs from both
                        // ends.
                        if (touchPoints.Count > 2)
                        {
                        SendDetectedShoot(touchPoints[0], touchPoints.MiddleItem(), touch.position, gestureTime);
                        } else {
                        Debug.Log("NO POINTS TRACKED");
                        }
                        touchIsTracked = false;
                        con.sim.uiShot.StopKickAnimation();
                        trailObject.GetComponent<TrailRenderer>().Clear();
                    }
                    break;

                // kick gesture cancel
                case TouchPhase.Canceled:
                    // Cancel drops tracking but leaves the kick animation and trail as they were.
                    touchIsTracked = false;
                    break;
            }

        }
    }

    private void AddTouchPoint(Vector2 position)
    {
        // The list is never empty here because Began adds the first point before any Moved.
        Vector2 lastPosition = touchPoints[touchPoints.Count - 1];
        if ((position - lastPosition).sqrMagnitude > minTouchPointDist * minTouchPointDist)
        {
            touchPoints.Add(position);
        }
    }

    private void AddMousePoint(Vector2 position)
    {
        Vector2 lastPosition = mousePoints[mousePoints.Count - 1];
        if ((position - lastPosition).sqrMagnitude > minTouchPointDist * minTouchPointDist)
        {
            mousePoints.Add(position);
        }
    }

    private Vector3 GetProjectedPosition(Vector3 screenPosition)
    {
        return projectingCamera.ScreenToWorldPoint(
            new Vector3(screenPosition.x, screenPosition.y, 1));
    }

    private Vector3 GetTrailCameraPosition(Vector3 screenPosition)
    {
        return trailCamera.ScreenToWorldPoint(
            new Vector3(screenPosition.x, screenPosition.y, 1));
    }

    private Vector2 ScreenToViewport(Vector2 screenPosition)
    {
        return new Vector2(
            screenPosition.x / Screen.width,
            screenPosition.y / Screen.height);
    }

    private void SendDetectedShoot(Vector2 startPosition, Vector2 middlePosition, 
        Vector2 endPosition, float gestureTime)
    {
        // Distances are converted to inches through dpi. At 320 dpi a 50 px swipe is about 0.156
        // in, below the 0.2 minimum, and is rejected.
        Vector2 deltaPosition = (endPosition - startPosition) / Screen.dpi;

        if (deltaPosition.sqrMagnitude < minDistance * minDistance)
        {
            con.sim.uiShot.ResetIndicatorPosition();
            return;
        }

        // Downward swipes, or ones whose middle dips below the start, are rejected.
        if (endPosition.y < startPosition.y)
        {
           con.sim.uiShot.ResetIndicatorPosition();
            return;
        }

        if (middlePosition.y < startPosition.y)
        {
            con.sim.uiShot.ResetIndicatorPosition();
            return;
        }

        ShootInfo shoot = new ShootInfo();
        Ray ray = projectingCamera.ScreenPointToRay(
            new Vector3(endPosition.x, endPosition.y));

        Plane goalPlane = new Plane(goalNormal, targetPosition.position);
        Plane groundPlane = new Plane(groundNormal, groundPosition.position);
        float distance = 0f;

        // The goal-plane hit sets the target, but a ground hit nearer along the ray replaces it,
        // so swipes landing on the grass aim at the grass.
        if (goalPlane.Raycast(ray, out distance))
        {
            Vector3 point = ray.GetPoint(distance);
            shoot.TargetPosition = point;
            shoot.Force = (point - projectingCamera.transform.position).normalized;
        }

        float otroDistance = 0f;
        if (groundPlane.Raycast(ray, out otroDistance) && otroDistance < distance)
        {
            Vector3 point = ray.GetPoint(otroDistance);
            shoot.TargetPosition = point;
            shoot.Force = (point - projectingCamera.transform.position).normalized;
        }

        Vector3 directorResultanteDeArcoOArea;
        // Crosses are measured against the area, everything else against the goal.
        if (jugadorMover.GetTipoTiro() == JugadorMover.TipoMovimiento.CENTRO ||
           jugadorMover.GetTipoTiro() == JugadorMover.TipoMovimiento.CENTRO_JUGADA)
        {
            directorResultanteDeArcoOArea = areaPosition.position - pelota.position;
        }
        else
        {
            directorResultanteDeArcoOArea = porteria.position - pelota.position;
        }

        float pointAngle = Vector3.Angle(directorResultanteDeArcoOArea, shoot.Force);

        Vector2 directorVector = endPosition - startPosition;
        Vector2 curveVector = middlePosition - startPosition;

        // Curve is the signed angle from the straight start-to-end line to the start-to-middle
        // line. Start (0,0), middle (20,50), end (0,100) gives 90° and about 68.2°, so a curve of
        // about -21.8°.
        float directorAngle = Mathf.Atan2(directorVector.y, directorVector.x) * rad2DegFactor;
        float curveAngle = Mathf.Atan2(curveVector.y, curveVector.x) * rad2DegFactor;
        float deltaCurveAngle = Mathf.DeltaAngle(directorAngle, curveAngle);

        gestureTime = Mathf.Clamp(gestureTime, 0f, con.sim.uiShot.GetMaxTime());
        shoot.gestureTime = gestureTime;
        shoot.Curve = deltaCurveAngle;
        // Vertical swipe length in inches, later scaled by factorAltura in the training ball.
        shoot.gestureHeight = (endPosition.y - startPosition.y) / Screen.dpi;

        // For camera yaw θ, (cos θ, 0, -sin θ) is the camera's right direction on the ground.
        float yawRadians = projectingCamera.transform.rotation.eulerAngles.y / rad2DegFactor;
        Vector3 perpendicularVector = new Vector3(Mathf.Cos(yawRadians), 0f, -Mathf.Sin(yawRadians));

        shoot.PerpendicularForce = perpendicularVector;

        // The shot must lie within half the allowed cone: with maxShootAngle 60 and no deviation,
        // within 30° of the reference direction.
        if (((pointAngle >=0) ? pointAngle : -pointAngle) < ((maxShootAngle + cameraDeviation) / 2))
        {
            OnShotGesture(shoot);
            // Further swipes are ignored until EnableKickGesture is called.
            canShoot = false;
        }
        else
        {
            con.sim.uiShot.ResetIndicatorPosition();
        }
    }

    public void EnableKickGesture()
    {
        canShoot = true;

        // The shot panel is shown only while a play is active, but shots are enabled either way.
        if (con.sim.jugadaActiva)
        {
            con.sim.uiShot.ShowPanel();
        }
    }

    public void DisableKickGesture()
    {
        canShoot = false;
    }

    /// <summary>
    /// Widens the accepted cone by half a degree per unit.
    /// </summary>
    public void SetCameraDeviation(float value)
    {
        cameraDeviation = value;
    }
}
