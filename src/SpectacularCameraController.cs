/*
 * Camera rig for match play. After Animate it drifts toward positionTarget and turns to face the
 * ball by yaw only, unless the current shot type is PASE, and it keeps doing so until Stop. Update
 * pins the rig to the fake ball or the ball when those modes are set. While CanRotate is on, it
 * reads horizontal swipes on the upper part of the screen and steps the rig's yaw left or right
 * within a limit. Each step reports the absolute yaw offset to the ShootGestureListener through
 * SetCameraDeviation.
 */
using System.Collections;
using UnityEngine;

public class SpectacularCameraController : MonoBehaviour {

    public ShootGestureListener shootGestureListener;
    public Transform positionTarget;
    public Vector3 positionOffset;
    public Transform lookAtTarget;
    public Transform fakeBall;
    private bool running;
    private bool moved;
    private bool dribbling;
    private bool controlling;
    public float movingDuration = 1f;
    public float lookingDuration = 2.5f;
    public float movementIntensity = 0.05f;
    public float rotationIntensity = 0.05f;
    public float rotationLimit = 90f;
    /// <summary>
    /// Maximum yaw offset in degrees either way from the yaw saved by CanRotate.
    /// </summary>
    public float rotationAngleLimit = 15f;
    /// <summary>
    /// Degrees added or removed per swipe step.
    /// </summary>
    public float rotationAmount = 0.5f;
    private bool canRotate;
    private float currentRotation;
    private Vector3 originalRot;
    private float gestureTime;
    private Vector2 mStartPosition;
    private readonly Vector2 mXAxis = new Vector2(1, 0);
    private bool mouseIsTracked;

    private Vector3 originalLocalCamPosition;
    private Camera camara;
    /// <summary>
    /// Viewport height a rotate swipe must start above; touches that begin lower are ignored.
    /// </summary>
    private float minGestureOriginHeight = 0.325f;
    /// <summary>
    /// A swipe counts when it is within 30 degrees of horizontal, longer than 100 pixels and within
    /// 2 seconds of the touch start.
    /// </summary>
    private const float mAngleRange = 30;
    private const float mMinSwipeDist = 100;
    private const float mMaxTime = 2f;

    private void Start() {
        camara= GetComponentInChildren<Camera>();
        originalLocalCamPosition = camara.transform.localPosition;
    }

    public void Animate() {
        if (!moved) {
            SetTarget();
            moved = true;
            running = true;

            // Pass shots mark the animation as running but start no movement or rotation
            // coroutine.
            if (con.sim.jugadorMover.GetTipoTiro() != JugadorMover.TipoMovimiento.PASE) {
                StartCoroutine(DoMoving());
                StartCoroutine(DoLooking());
            }
        }
    }

    public void Stop() {
        moved = false;
        running = false;
        StopAllCoroutines();
    }

    public void SetTarget() {
        GameObject balon = GameObject.FindGameObjectWithTag("Ball");
        if (balon != null) {
            lookAtTarget = balon.transform;
        }

    }
    void Awake() {
        if (shootGestureListener != null) {
            shootGestureListener.OnShotGesture += OnShotGesture;
        }
    }

    void OnDestroy() {
        if (shootGestureListener != null) {
            shootGestureListener.OnShotGesture -= OnShotGesture;
        }
    }

    void OnShotGesture(ShootInfo shootInfo) {     
    }

    private IEnumerator DoMoving() {
        Vector3 target = Vector3.zero;
        if (positionTarget != null) {
            target = positionTarget.position;
        }
        float normalizedTime = 0;
        float animTimeInversed = 1.0f / movingDuration;

        // Runs until Stop clears running, not for movingDuration; waiting for the end of the frame
        // gives one step per frame.
        while (running) {
            float instantIntensity = (-4.0f * normalizedTime + 4.0f) * normalizedTime;
            transform.position = Vector3.Lerp(transform.position, target + positionOffset, movementIntensity * instantIntensity);
            normalizedTime += Time.unscaledDeltaTime * animTimeInversed;
            yield return new WaitForEndOfFrame();
        }
    }

    private IEnumerator DoLooking() {
        float normalizedTime = 0;
        float animTimeInversed = 1.0f / lookingDuration;

        while (running) {
            float instantIntensity = (-4.0f * normalizedTime + 4.0f) * normalizedTime;
            Vector3 lookDirection = lookAtTarget.position - transform.position;
            Quaternion targetOrientation = Quaternion.LookRotation(lookDirection, Vector3.up);
            // Keeps only the yaw, so the rig turns horizontally without pitching or rolling toward
            // the ball.
            targetOrientation.eulerAngles = new Vector3(0, targetOrientation.eulerAngles.y, 0);
            transform.rotation = Quaternion.Slerp(transform.rotation, targetOrientation, rotationIntensity * instantIntensity);
            normalizedTime += Time.unscaledDeltaTime * animTimeInversed;
            yield return new WaitForEndOfFrame();
        }
    }

    public void TriggerCameraAnimation() {
        Animate();
    }

    private Vector2 ScreenToViewport(Vector2 screenPosition) {
        return new Vector2(
            screenPosition.x / Screen.width,
            screenPosition.y / Screen.height
        );
    }

    void Update() {
        if (controlling) {
            transform.position = fakeBall.position;
        }

        if (dribbling) {
            transform.position = lookAtTarget.position;          
        }

        if (canRotate) {
            if (Input.touchCount > 0) {
                Touch t = Input.GetTouch(0);
                switch (t.phase) {
                    case TouchPhase.Began:
                        if (ScreenToViewport(t.position).y> minGestureOriginHeight) {
                            mStartPosition = new Vector2(t.position.x, t.position.y);
                            gestureTime = 0;
                            mouseIsTracked = true;
                        }
                        break;

                    case TouchPhase.Moved:
                        // Time accumulates on every Moved event; past mMaxTime, tracking ends
                        // until a new touch begins above the threshold.
                        gestureTime += Time.deltaTime;
                        if (gestureTime > mMaxTime) {
                            mouseIsTracked = false;
                        }
                        if (mouseIsTracked) {                         
                            var endPosition = new Vector2(t.position.x, t.position.y);
                            Vector2 directionSwipe = endPosition - mStartPosition;
                            // The start point never moves, so every Moved event beyond the
                            // threshold triggers another rotation step.
                            if (mouseIsTracked && directionSwipe.sqrMagnitude > (mMinSwipeDist* mMinSwipeDist)) {
                                directionSwipe.Normalize();
                                // The dot product with the x-axis gives the cosine. For example, a
                                // swipe of (150, 40) pixels gives about 0.966, roughly 14.9
                                // degrees, so it counts as right. Angles near 180 count as left,
                                // and steeper swipes do nothing.
                                float angle = Vector2.Dot(directionSwipe, mXAxis);
                                angle = Mathf.Acos(angle) * Mathf.Rad2Deg;
                                if (angle < mAngleRange) {
                                    ManageSwipeRight();
                                } else
                                if (180 - angle < mAngleRange) {
                                    ManageSwipeLeft();
                                }                                
                            }                        
                        }
                        break;
                    case TouchPhase.Ended:
                        mouseIsTracked = false;
                        break;
                }
            }
        }
    }

    public void SetDribbling(bool value) {
        dribbling = value;

        // When dribbling starts on a non-pass shot, lookAtTarget is moved to the fake ball's
        // position; this needs lookAtTarget to carry a Pelota component.
        if (dribbling && lookAtTarget.GetComponent<Pelota>().GetTipoTiro() != JugadorMover.TipoMovimiento.PASE) {
            lookAtTarget.position = fakeBall.position;
        }
    }

    public void SetControlling(bool value) {
        controlling = value;
    }

    public void ZoomOut(float dist) {

        // Pushes the child camera dist units further from the rig pivot along their connecting
        // line; ResetCamPosition restores it.
        Vector3 dir= transform.position - camara.transform.position;
        camara.transform.position -= dir.normalized * dist;
    }

    public void ResetCamPosition() {
        camara.transform.localPosition = originalLocalCamPosition;
    }

    public void CanRotate(bool value) {
        canRotate = value;

        if (canRotate) {
            // Snapshot of the rig's rotation that every swipe step is applied to; the offset and
            // the listener's deviation are reset to 0.
            originalRot = transform.rotation.eulerAngles;
            currentRotation = 0;
            shootGestureListener.SetCameraDeviation(currentRotation);
        }
    }

    private void ManageSwipeRight() {
        // The limit is checked before adding, so with steps of 0.5 and a limit of 15 the offset
        // reaches exactly 15 after 30 steps. A step size that does not divide the limit can pass
        // it by less than one step.
        if (currentRotation< rotationAngleLimit) {
            currentRotation += rotationAmount;
            transform.rotation = Quaternion.Euler(originalRot.x, originalRot.y + currentRotation, originalRot.z);
            // The listener receives the offset without its sign.
            shootGestureListener.SetCameraDeviation(currentRotation>0? currentRotation: -currentRotation);
        }       
    }

    private void ManageSwipeLeft() {       
            // Mirror of ManageSwipeRight, stepping toward -rotationAngleLimit.
            if (currentRotation > -rotationAngleLimit) {
            currentRotation -= rotationAmount;
            transform.rotation = Quaternion.Euler(originalRot.x, originalRot.y + currentRotation, originalRot.z);
            shootGestureListener.SetCameraDeviation(currentRotation > 0 ? currentRotation : -currentRotation);
        }            
    }

    public Camera GetCamara() {
        return camara;
    }
}
