/*
 * Shows a 3, 2, 1 countdown through On3s, On2s and On1s, then OnTheEnd restores
 * GameManger.gmeTimeScale, resumes a playing cross tween and hides both overlays.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PauseDaoShu : MonoBehaviour
{
    public Text number;

    public void On3s()
    {
        number.text = "3";
    }

    public void On2s()
    {
        number.text = "2";
    }

    public void On1s()
    {
        number.text = "1";
    }
    public void OnTheEnd()
    {

        Time.timeScale = GameManger.gmeTimeScale;
		if(playercontrol._instance.crosstweener!=null && playercontrol._instance.crosstweener.IsPlaying())
			playercontrol._instance.crosstweener.Play();
        playercontrol._instance.fangchuban.SetActive(false);
       number.gameObject.SetActive(false);
		
    }
}
