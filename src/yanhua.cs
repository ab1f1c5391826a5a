/*
 * Spawns a firework under this object 1 second after Start and every 2 seconds after that, at a
 * random local spot and scale 200; each one is destroyed after 2 seconds.
 */
using UnityEngine;

public class yanhua : MonoBehaviour
{
    public GameObject mYanHua;
    // Use this for initialization
    void Start()
    {
        InvokeRepeating("InitYanHua", 1, 2);
    }

    public void InitYanHua()
    {
        GameObject go = GameObject.Instantiate(mYanHua);
        go.transform.SetParent(transform);
        go.transform.localPosition = new Vector3(UnityEngine.Random.Range(-300f, 300f), UnityEngine.Random.Range(-523.6f, 523.6f), 0);
        go.transform.localEulerAngles = Vector3.zero;
        go.transform.localScale = new Vector3(200, 200, 200);
        Destroy(go, 2f);
    }
}
