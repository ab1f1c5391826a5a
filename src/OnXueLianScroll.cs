/*
 * Every frame tilts each child around the x axis by the angle between the direction (0,0,-1) and
 * the direction from that child to tarGetPos. Children below the target get a positive angle,
 * those level with it or above get a negative one.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnXueLianScroll : MonoBehaviour
{

    public GameObject tarGetPos;
    private bool istrue;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        OnScrollChange();
    }

    public void OnScrollChange()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            var dir = tarGetPos.transform.position - transform.GetChild(i).transform.position;
            ////获取目标方向
            var angle = Vector3.Angle(new Vector3(0, 0, -1), dir);
            if (tarGetPos.transform.position.y > transform.GetChild(i).transform.position.y)
            {
                transform.GetChild(i).transform.rotation = Quaternion.Euler(angle, 0, 0);
            }
            else
            {
                transform.GetChild(i).transform.rotation = Quaternion.Euler(-angle, 0, 0);
            }

        }

    }
}
