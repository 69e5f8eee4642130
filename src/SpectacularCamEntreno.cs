/*
 * Moves a camera rig that, 0.4 seconds after each shot gesture from the linked
 * ShootGestureListenerEntreno, glides toward positionTarget and turns to face the ball. Animate
 * starts its two coroutines only once per Stop, and both share the running flag. Update can
 * instead pin the rig to the fake ball or to the ball. The child camera can be pushed back along
 * its line to the rig and restored to the local position saved in Start.
 */
using System.Collections;
using UnityEngine;

public class SpectacularCamEntreno : MonoBehaviour {

    public ShootGestureListenerEntreno shootGestureListener;
    public Transform positionTarget;
    public Vector3 positionOffset;
    public Transform lookAtTarget;

    public float movingDuration = 1f;
    public float lookingDuration = 2.5f;
    public float movementIntensity = 0.05f;
    public float rotationIntensity = 0.05f;
    public float rotationLimit = 90f;
    public Transform fakeBall;

    private bool running;
    private bool moved;
    private bool dribbling;
    private bool controlling;
    private Vector3 originalLocalCamPosition;

    private void Start() {
        originalLocalCamPosition = GetComponentInChildren<Camera>().transform.localPosition;
    }

    public void Animate() {
        // moved blocks repeated starts until Stop clears it, even after both coroutines have
        // finished.
        if (!moved) {
            SetTarget();
            moved = true;
            running = true;
            StartCoroutine(DoMoving());
            StartCoroutine(DoLooking());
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
        StartCoroutine(Moverse());
       

    }

    IEnumerator Moverse() {
        yield return new WaitForSeconds(0.4f);
        Animate();
    }

    private IEnumerator DoMoving() {
        Vector3 target = Vector3.zero;
        if (positionTarget != null) {
            target = positionTarget.position;
        }
        float normalizedTime = 0;
        float animTimeInversed = 1.0f / movingDuration;

        while (normalizedTime < 1.0f) {
            // Bell-shaped weight 4t(1-t): 0 at the start and end, 1 at t = 0.5 and 0.75 at t =
            // 0.25. Scaled by movementIntensity, it is the share of the remaining distance covered
            // this frame.
            float instantIntensity = (-4.0f * normalizedTime + 4.0f) * normalizedTime;
            transform.position = Vector3.Lerp(transform.position, target + positionOffset, movementIntensity * instantIntensity);
            // Unscaled time keeps the duration in real seconds regardless of Time.timeScale.
            normalizedTime += Time.unscaledDeltaTime * animTimeInversed;
            yield return null;
        }
    }

    private IEnumerator DoLooking() {
        float normalizedTime = 0;
        float animTimeInversed = 1.0f / lookingDuration;

        while (normalizedTime < 1.0f && running) {
            float instantIntensity = (-4.0f * normalizedTime + 4.0f) * normalizedTime;
            Vector3 lookDirection = lookAtTarget.position - transform.position;
            Quaternion targetOrientation = Quaternion.LookRotation(lookDirection, Vector3.up);
            // The yaw's distance from 180 degrees scales the turn: at yaw 180 the multiplier is
            // -1, and at 270 (90 away, the default limit) it is 0.
            float currentYAngle = transform.rotation.eulerAngles.y - 180;
            currentYAngle = currentYAngle > 0 ? currentYAngle : -currentYAngle;
            float limitMultiplier = (1 - currentYAngle / rotationLimit) * -1;
            transform.rotation = Quaternion.Slerp(transform.rotation, targetOrientation, rotationIntensity * instantIntensity * limitMultiplier);
            normalizedTime += Time.unscaledDeltaTime * animTimeInversed;
            yield return null;
        }
    }

    public void TriggerCameraAnimation() {
        Animate();
    }

    void Update() {
        if (controlling) {
            transform.position = fakeBall.position;
        }

        // Checked after controlling, so when both flags are set the ball's position wins.
        if (dribbling) {
            transform.position = lookAtTarget.position;
        }
    }

    public void SetDribbling(bool value) {
        dribbling = value;
    }

    public void SetControlling(bool value) {
        controlling = value;
    }

    public void ZoomOut(float dist) {
        Camera c = GetComponentInChildren<Camera>();

        // Moves the child camera dist units further from the rig pivot along the pivot-to-camera
        // line; ResetCamPosition undoes any number of calls.
        Vector3 dir = transform.position- c.transform.position;
        c.transform.position -= dir.normalized * dist;
    }

    public void ResetCamPosition() {
        GetComponentInChildren<Camera>().transform.localPosition = originalLocalCamPosition;
    }
}
