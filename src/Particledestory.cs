/*
 * Destroys its object once more than two seconds of scaled game time have passed.
 */
using UnityEngine;

public class Particledestory : MonoBehaviour {
	float time;
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;
		if (time > 2)
		{
			Destroy(gameObject);
			time = 0;
		}
	}
}
