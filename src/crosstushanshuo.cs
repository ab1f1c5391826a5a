/*
 * Kills the player's cross tween without jumping to its end, resets the cross display's scale and
 * hides it and the cross image.
 */
using UnityEngine;
using DG.Tweening;

public class crosstushanshuo : MonoBehaviour {


    public void shanshuojieshu() {
        playercontrol._instance.crosstweener.Kill(false);
        playercontrol._instance.crossshow.transform.localScale = new Vector3(1f, 1f, 1f);
       
        playercontrol._instance.crossshow.SetActive(false);
        playercontrol._instance.crosstu.transform.gameObject.SetActive(false);
    }
}
