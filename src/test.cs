/*
 * Turns every child toward the cameracontrol._instance camera each frame, so children added later
 * also face it.
 */
using UnityEngine;

public class test : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).transform.LookAt(cameracontrol._instance.transform);
        }
    }
}
