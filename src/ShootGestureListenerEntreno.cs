/*
 * Turns a single-finger upward swipe into a kick for a training scene and raises OnShotGesture
 * with the result. While canShoot is set, Update follows touch 0. A touch that starts near
 * gestureOrigin begins tracking, Moved adds spaced samples and keeps the trail object under the
 * finger, and Ended picks the target plane from the ball's PelotaEntreno flags. Ended then passes
 * the first, middle and live end points to SendDetectedShoot. That method rejects short or
 * downward drags and casts a ray from the end point onto the target or ground plane. It derives
 * direction, curve, height and a sideways vector, and fires the event only when the shot points
 * close enough to the goal.
 */
using Extensions.System;
using Extensions.System.Colections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShootGestureListenerEntreno : MonoBehaviour {

    /// <summary>
    /// Starts with an empty handler, so OnShotGesture can be invoked with no subscribers and needs
    /// no null check.
    /// </summary>
    public event System.Action<ShootInfo> OnShotGesture = (ShootInfo a) => { };
    /// <summary>
    /// The projecting camera   
    /// </summary>  
    public Camera projectingCamera;
    public Camera trailCamera;
    public GameObject trailObject;
    /// <summary>
    /// Gate for all input handling in Update; EnableKickGesture sets it and DisableKickGesture
    /// clears it.
    /// </summary>
    private bool canShoot;
    public Transform goalPosition;
    public Transform areaPosition;
    /// <summary>
    /// Anchors the aim plane in SendDetectedShoot; each touch end assigns it from areaPosition or
    /// goalPosition.
    /// </summary>
    private Transform targetPosition;
    public Transform groundPosition;
    public Vector3 goalNormal = Vector3.back;
    public Vector3 groundNormal = Vector3.up;
    /// <summary>
    /// Viewport coordinates (0..1 on each axis) of the spot where a kick must start. With
    /// gestureRadius 0.2 the accepted zone is a circle in viewport units, so on a non-square screen
    /// it spans more pixels along the longer axis.
    /// </summary>
    public Vector2 gestureOrigin = new Vector2(0.5f, 0.125f);
    public float gestureRadius = 0.2f;
    /// <summary>
    /// Minimum drag length in inches, because SendDetectedShoot divides pixel distances by
    /// Screen.dpi.
    /// </summary>
    public float minDistance = 0.2f;
    public float maxShootAngle = 60;
    [SerializeField]
    private float minTouchPointDist = 0.1f;
    public float maxTime = 5.0f;
    private readonly float rad2DegFactor = 180.0f / Mathf.PI;
    /// <summary>
    /// Extra degrees added to maxShootAngle before the sum is halved in SendDetectedShoot; set
    /// through SetCameraDeviation.
    /// </summary>
    private float cameraDeviation;
    private List<Vector2> mousePoints = new List<Vector2>();
    private List<Vector2> touchPoints = new List<Vector2>();
    private JugadorMover jugadorMover;
    private TrailRenderer trailRenderer;
    private float gestureTime;
    private bool mouseIsTracked;
    private bool touchIsTracked;
    public UIShotIndicator uiShoot;
    [SerializeField]
    private Transform pelota;
    [SerializeField]
    private Transform porteria;

    void Awake() {
        trailRenderer = trailObject.GetComponent<TrailRenderer>();
        if (trailRenderer == null) {
            Debug.LogError("¡No se ha encontrado el componente TrailRenderer!");
        }
    }

    void Update() {
        if (!canShoot) {
            return;
        }
            if (Input.touchCount > 0) {
                Touch t = Input.GetTouch(0);
                switch (t.phase) {
                    case TouchPhase.Began:
                        //Make sure you get a starting point in the correct place to prevent accidents
                        //Like hitting with the bottom of the screen going to the center
                        if (!touchIsTracked) {
                            // Squared distances avoid a square root. For example, a touch at
                            // viewport (0.5, 0.3) lies 0.175 from the default origin, which is
                            // inside the 0.2 radius.
                            if ((ScreenToViewport(t.position) - gestureOrigin).sqrMagnitude < gestureRadius * gestureRadius) {

                            uiShoot.StartKickAnimation();
                            gestureTime = 0;
                            touchIsTracked = true;
                            // Clearing the list and seeding it with the first position ensures
                            // AddTouchPoint always has a last point to compare against.
                            touchPoints.Clear();
                            touchPoints.Add(t.position);
                            //Get the position given the projection and set the trail to that position

                            trailObject.transform.position = GetTrailCameraPosition(t.position);
                            trailRenderer.Clear();
                        }
                    }
                        break;

                    case TouchPhase.Moved:

                        if (touchIsTracked) {
                            AddTouchPoint(t.position);
                            gestureTime += Time.deltaTime;
                            // Once a drag lasts longer than maxTime seconds tracking stops, so the
                            // later Ended event sends no shot.
                            if (gestureTime > maxTime) {
                                touchIsTracked = false;
                            }

                            //Get the position given the projection and set the trail to that position
                            trailObject.transform.position = GetTrailCameraPosition(t.position);
                        }
                        break;
                    case TouchPhase.Ended:
                        if (touchIsTracked) {
                        PelotaEntreno pE = GameObject.FindGameObjectWithTag("Ball").GetComponent<PelotaEntreno>();
                        // A lateral camera aims at the area plane, with the normal pointing left
                        // or right by the ball's side. Otherwise the goal plane with a backward
                        // normal is used.
                        if (pE.camLateral) {
                            if (pE.derecha) {
                                targetPosition = areaPosition;
                                goalNormal = Vector3.left;
                            }
                            if (pE.izquierda) {
                                targetPosition = areaPosition;
                                goalNormal = Vector3.right;
                            }
                        } else {
                            targetPosition = goalPosition;
                            goalNormal = Vector3.back;
                        }
                        // Fewer than three stored samples counts as no gesture. The end point
                        // passed is the live touch position, not the last stored sample.
                        if (touchPoints.Count > 2) {

                            SendDetectedShoot(touchPoints[0], touchPoints.MiddleItem(), t.position, gestureTime);

                        } else {
                            Debug.Log("NO POINTS TRACKED");
                        }
                        // Tracking, the kick animation and the trail are reset whether or not a
                        // shot was sent.
                        touchIsTracked = false;
                        uiShoot.StopKickAnimation();
                        trailRenderer.Clear();
                    }
                        break;
                    case TouchPhase.Canceled:
                        // A cancelled touch only stops tracking; the kick animation and the trail
                        // are left as they are.
                        touchIsTracked = false;
                        break;
                }
            }
    }

    /// <summary>
    /// Adds a sample only when it lies farther than minTouchPointDist pixels from the last stored
    /// one, which filters jitter. It needs a non-empty list, and the Began branch provides that.
    /// </summary>
    private void AddTouchPoint(Vector2 position) {
        var lastPoint = touchPoints[touchPoints.Count - 1];
        if ((position - lastPoint).sqrMagnitude > minTouchPointDist * minTouchPointDist) {
            touchPoints.Add(position);
        }
    }

    private void AddMousePoint(Vector2 position) {
        var lastPoint = mousePoints[mousePoints.Count - 1];
        if ((position - lastPoint).sqrMagnitude > minTouchPointDist * minTouchPointDist) {
            mousePoints.Add(position);
        }
    }

    private Vector3 GetProjectedPosition(Vector3 screenPosition) {
        return projectingCamera.ScreenToWorldPoint(new Vector3(screenPosition.x, screenPosition.y, 1));
    }

    /// <summary>
    /// Depth 1 keeps the trail one unit in front of the trail camera, so it follows the finger on
    /// screen.
    /// </summary>
    private Vector3 GetTrailCameraPosition(Vector3 screenPosition) {
        return trailCamera.ScreenToWorldPoint(new Vector3(screenPosition.x, screenPosition.y, 1));
    }

    /// <summary>
    /// Transforms the position from Screen space to Viewport space
    /// </summary>
    private Vector2 ScreenToViewport(Vector2 screenPosition) {
        return new Vector2(
            screenPosition.x / Screen.width,
            screenPosition.y / Screen.height
        );
    }


    /// <summary>
    /// Each early return resets the UI indicator instead of firing the event.
    /// </summary>
    private void SendDetectedShoot(Vector2 startPosition, Vector2 middlePosition, Vector2 endPosition, float gestureTime) {

        // Drag vector in inches; for example, 300 pixels on a 300 dpi screen gives 1, well above
        // the 0.2 default.
        Vector2 d = (endPosition - startPosition) / Screen.dpi;
        if (d.sqrMagnitude < minDistance * minDistance) {
            uiShoot.ResetIndicatorPosition();
            return;
        }// DRAG TOO SHORT

        // [endPosition] debe estar a mayor altura de [startPosition]
        if (endPosition.y < startPosition.y) {
            uiShoot.ResetIndicatorPosition();
            return;
        }

        // [middlePosition] debe estar a mayor altura de [startPosition]
        if (middlePosition.y < startPosition.y) {
            uiShoot.ResetIndicatorPosition();
            return;
        }


        ShootInfo shootInfo = new ShootInfo();

        // Ray from the projecting camera through the final touch point; where it hits a plane
        // gives the aim point.
        Ray ray = projectingCamera.ScreenPointToRay(new Vector3(endPosition.x, endPosition.y));
        Plane goalPlane = new Plane(goalNormal, targetPosition.position);
        Plane groundPlane = new Plane(groundNormal, groundPosition.position);
        float distance = 0;

        // A goal-plane hit sets the target and a unit force from the camera to the hit point.
        if (goalPlane.Raycast(ray, out distance)) {
            Vector3 point = ray.GetPoint(distance);
            shootInfo.TargetPosition = point;
            shootInfo.Force = (point - projectingCamera.transform.position).normalized;
        }

        float groundDistance = 0;
        // A ground hit nearer along the ray than the goal-plane hit overrides it, so a ray
        // pointing down at the pitch aims at the ground in front of the target.
        if (groundPlane.Raycast(ray, out groundDistance) && groundDistance < distance) {
            Vector3 point = ray.GetPoint(groundDistance);
            shootInfo.TargetPosition = point;
            shootInfo.Force = (point - projectingCamera.transform.position).normalized;
        }

        //Check if the shoot was aimed towards the goal

        Vector3 direction = porteria.position - pelota.position;
        // Unsigned angle in degrees between the ball-to-goal direction and the shot direction,
        // checked later against the allowed cone.
        float angle = Vector3.Angle(direction, shootInfo.Force);

        Vector2 directionEnd = endPosition - startPosition;
        Vector2 middleEnd = middlePosition - startPosition;
        float angleEnd = Mathf.Atan2(directionEnd.y, directionEnd.x) * rad2DegFactor;
        float angleMid = Mathf.Atan2(middleEnd.y, middleEnd.x) * rad2DegFactor;

        // Signed difference from the end heading to the middle heading, in -180..180. For example,
        // start (0,0), middle (10,20) and end (0,40) give headings 90 and about 63.4 degrees, so
        // Curve is about -26.6.
        float diffAngles = Mathf.DeltaAngle(angleEnd, angleMid);

        // Limited to 0..uiShoot.GetMaxTime() before it is stored in ShootInfo.
        gestureTime = Mathf.Clamp(gestureTime, 0, uiShoot.GetMaxTime());

        shootInfo.gestureTime = gestureTime;
        shootInfo.Curve = diffAngles; //Use the middle point of the drag gesture directional change as a curving factor
        shootInfo.gestureHeight = (endPosition.y - startPosition.y)/ Screen.dpi; //Use the total height of the touch to determine the elevation of the shoot

        // Camera yaw in radians. (cos, 0, -sin) is the camera's right vector flattened onto the
        // ground: yaw 0 gives (1,0,0) and yaw 90 gives (0,0,-1).
        float yawRadians = projectingCamera.transform.rotation.eulerAngles.y / rad2DegFactor;
        Vector3 perpendicularForce = new Vector3(Mathf.Cos(yawRadians), 0, -Mathf.Sin(yawRadians));
        shootInfo.PerpendicularForce = perpendicularForce;

        angle = angle > 0 ? angle : -angle;
        // The shot fires only within half of the widened cone. The defaults 60 and 0 accept up to
        // 30 degrees, and a deviation of 15 raises that to 37.5.
        if (angle < (maxShootAngle + cameraDeviation)/2) {
            OnShotGesture(shootInfo);
        } else {
            uiShoot.ResetIndicatorPosition();
        }
        
    }

    /// <summary>
    /// Besides opening the gesture gate, this shows the shot UI panel.
    /// </summary>
    public void EnableKickGesture() {
        canShoot = true;
        uiShoot.ShowPanel();
        Debug.Log("UISHOT PANEL SHOW");
    }

    public void DisableKickGesture() {
        canShoot = false;
    }

    public void SetCameraDeviation(float value) {
        cameraDeviation = value;

    }

}

/// <summary>
/// Result handed to OnShotGesture subscribers. Force is a unit aim direction, TargetPosition the
/// plane hit, Curve a signed angle in degrees, gestureHeight the vertical drag in inches and
/// gestureTime the clamped drag duration in seconds.
/// </summary>
public class ShootInfo {
    public Vector3 Force { get; set; }
    public Vector3 PerpendicularForce { get; set; }
    public float gestureHeight { get; set; }
    public float gestureTime { get; set; }
    public Vector3 TargetPosition { get; set; }
    public float Curve { get; set; }
}
