/*
 * Makes the camera trail target at the offset (x, y, z), easing each axis with SmoothDamp in
 * FixedUpdate.
 */
using UnityEngine;

public class cameracontrol2 : MonoBehaviour
{

    public GameObject target;
    public float smoothtime = 0.3f;
    public float x;
    public float y;
    public float z;
    private Vector3 position;

    /// <summary>
    /// The per-axis velocities are passed by ref so SmoothDamp keeps momentum between steps; they
    /// start at 1 on each axis.
    /// </summary>
    private Vector3 velocity = new Vector3(1f, 1f, 1f);

    void FixedUpdate()
    {
        position = transform.position;
        position.x = Mathf.SmoothDamp(position.x, target.transform.position.x + x, ref velocity.x, smoothtime);
        position.y = Mathf.SmoothDamp(position.y, target.transform.position.y + y, ref velocity.y, smoothtime);
        position.z = Mathf.SmoothDamp(position.z, target.transform.position.z + z, ref velocity.z, smoothtime);
        transform.position = position;

    }

}
