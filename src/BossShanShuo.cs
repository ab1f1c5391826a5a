/*
 * Resets the boss time slider's scale to 1 and hides both the slider and its image.
 */
using UnityEngine;

public class BossShanShuo : MonoBehaviour {

	public void shanshuojieshu() {

		BossManager._instance.bossTimeSlider.transform.localScale = new Vector3 (1f, 1f, 1f);
		BossManager._instance.bossTimeSlider.SetActive (false);
		BossManager._instance.bossTimeSliderTu.SetActive (false);
	}

}
