/*
 * Drifts a cloud sideways at a random speed of 0 to 0.99 units per second, rerolled every frame,
 * and puts it back at local x -5.9 once it passes 5.9.
 */
using UnityEngine;

public class yunmove : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        float speednumber = Random.Range(0, 100);
        transform.Translate(new Vector3(1, 0, 0) * 0.01f * speednumber * Time.deltaTime);
        if (transform.localPosition.x > 5.9f)
        {
            transform.localPosition = new Vector3(-5.9f, transform.localPosition.y, transform.localPosition.z);
        }
    }
}
