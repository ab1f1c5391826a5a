/*
 * A MonoBehaviour of which one instance lives for the whole game: Instance returns the one it
 * made, or makes it on a new GameObject kept across scene loads.
 */
using UnityEngine;

public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject gb = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(gb);
                instance = gb.AddComponent<T>();
            }
            return instance;
        }
    }
}
