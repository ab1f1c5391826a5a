/*
 * Unpauses the game by restoring time scale 1 and hiding the player's fangchuban object.
 */
using UnityEngine;

public class ButtonChange : MonoBehaviour {


    public void TimeScaleRecover() {
        Time.timeScale = 1;
        playercontrol._instance.fangchuban.SetActive(false);
    }
}
