/*
 * Keeps yueliang at a fixed offset from the player. Both offsets are measured once in Start, and
 * each frame yueliang moves to the player's position plus its offset.
 */
using UnityEngine;

public class Bgmanager : MonoBehaviour
{
    public GameObject yueliang;
    public GameObject BG;
    public GameObject player;

    private Vector3 destance_yueliang;
    private Vector3 destance_bg;
    // Use this for initialization
    void Start()
    {
        destance_yueliang = yueliang.transform.position - player.transform.position;
        destance_bg = BG.transform.position - player.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // For example, an offset of (0, 5, 20) with the player at (3, 0, 40) places yueliang at
        // (3, 5, 60).
        Vector3 position_yueliang = destance_yueliang + player.transform.position;
        Vector3 position_bg = destance_bg + player.transform.position;
        yueliang.transform.position = new Vector3(position_yueliang.x, position_yueliang.y, position_yueliang.z);
    }
}
