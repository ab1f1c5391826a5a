/*
 * Ends the player's invincible state: clears iswudi, clears isinvincible only at normal time
 * scale, and resets and hides wudishow and wuditu.
 */
using DG.Tweening;
using UnityEngine;

public class wuditushanshuo : MonoBehaviour
{
    public void shanshuojieshu()
    {
        playercontrol._instance.iswudi = false;
        if (Time.timeScale == 1)
            playercontrol._instance.isinvincible = false;
        playercontrol._instance.wudishow.transform.localScale = new Vector3(1, 1, 1);
        playercontrol._instance.wudishow.SetActive(false);
        playercontrol._instance.wuditu.transform.gameObject.SetActive(false);
    }
}
