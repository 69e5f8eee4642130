/*
 * On start, destroys the object named "Game manager", deletes all PlayerPrefs, waits three seconds
 * and loads build scene 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TotalReset : MonoBehaviour
{

    void Start()
    {
        StartCoroutine(ResetTotal());
    }
    IEnumerator ResetTotal()
    {
        Destroy(GameObject.Find("Game manager"));
        PlayerPrefs.DeleteAll();
        

        yield return new WaitForSeconds(3);

        SceneManager.LoadScene(0);
    }

    void Update()
    {
        
    }
}
