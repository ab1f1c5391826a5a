/*
 * Holds the state of a run: coins, life, the game's time scale and the game-over and watching
 * flags, plus the scene objects that the bosses change (camera shaker, ninja material, light and
 * its colours).
 */
using UnityEngine;

public class GameManger : MonoBehaviour
{
    public static GameManger _instance;
    public static int coin;
    public static int num_lifetime;
    public static float gmeTimeScale = 1;
    public static bool Gameiskanguai;
    public static bool GameOver;

    public bool isBossScence;
    public float chenNianBossAddSpeed;
    public GameObject cameraraodong;
    public Material blackrenzhe;
    public Light mLight;
    public Color[] lightcolor;
    public Color[] lightAmbient;

    void Awake()
    {
        _instance = this;
    }
}
