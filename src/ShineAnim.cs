/*
 * Sweeps a shine Image diagonally at random intervals. OnEnable resets its position and alpha and
 * draws a delay between minTime and maxTime. Update starts the DoShine coroutine once the delay
 * has passed and no shine is running. DoShine moves t from 0 to 1, driving scale, alpha and
 * position, then hides the image and draws a new delay. HideShine stops new shines from starting
 * until ShowShine is called.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ShineAnim : MonoBehaviour {

    public AnimationCurve _alphaAnim;
    public AnimationCurve _positionAnim;
    public AnimationCurve _scaleAnim;


    public float animSpeed;



    /// <summary>
    /// Animation progress, advanced from 0 towards 1 by DoShine.
    /// </summary>
    float t;

    float tLastShine;
    float nextShine;

    Image shine;
    bool _active;

    bool hidden;

    public float minTime = 2f;
    public float maxTime = 7f;

    void Awake()
    {
        shine = GetComponent<Image>();

        shine.color = new Color(1, 1, 1, 0);
        
    }


    Vector3 initPosition;
    Vector3 finalPosition;
    // Use this for initialization
    void Start () {
        initPosition = new Vector3(-236, 262, 0);
        finalPosition = new Vector3(258, -238, 0);



    }

    private void OnEnable()
    {
        transform.localPosition = initPosition;

        shine.color = new Color(1, 1, 1, 0);

        
        t = 0;
        tLastShine = Time.time;

        nextShine = Random.Range(minTime, maxTime);
    }
	
	// Update is called once per frame
	void Update () {

        if (hidden)
        {
            return;
        }

	    // tLastShine is reset when a shine starts, so the delay is counted from the start of the
	    // previous shine, not from its end.
	    if(Time.time - tLastShine >= nextShine)
        {
            if (!_active)
            {
                tLastShine = Time.time;


                _active = true;

                StartCoroutine(DoShine());
            }
        }
	}


    void OnDisable()
    {
        StopAllCoroutines();

        // Clearing the flag lets Update start a new shine after the object is enabled again.
        _active = false;
    }

    IEnumerator DoShine()
    {
        yield return new WaitForEndOfFrame();

        shine.enabled = true;

        t = 0;
            while (t < 1)
            {

                // With animSpeed 2, t reaches 1 after about half a second. The last step can
                // overshoot 1, and the curves are evaluated there.
                t += Time.deltaTime * animSpeed;
              
                
                shine.transform.localScale = new Vector3(_scaleAnim.Evaluate(t), _scaleAnim.Evaluate(t), 0);

                shine.color = new Color(1, 1, 1, _alphaAnim.Evaluate(t));


                transform.localPosition = Vector3.Lerp(initPosition, finalPosition, t);

                yield return new WaitForEndOfFrame();
            }

        shine.color = new Color(1, 1, 1, 0);

        shine.enabled = false;



        _active = false;

        nextShine = Random.Range(minTime, maxTime);
        
    }


    internal void HideShine()
    {
        hidden = true;

        // A shine that is already running keeps writing its alpha until it finishes.
        if (shine)
        {
            shine.color = new Color(1, 1, 1, 0);
        }
    }

    internal void ShowShine()
    {
        hidden = false;
    }
}
