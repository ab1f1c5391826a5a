/*
 * Forwards a boss death event to BossManager's OnBossDie.
 */
using DG.Tweening;
using UnityEngine;

public class BossChenNian : MonoBehaviour
{
    public void OnBossDie()
    {
        BossManager._instance.OnBossDie();
    }
 
}
