/*
 * Runs a confirm dialog. Tip sets the message and callback and pops the panel open, and HidePanel
 * shrinks it, deactivates it and passes the chosen button code to the callback. isShow stops
 * repeated opens from restarting the pop-in, and both paths play the button sound depending on the
 * scene and the boss state.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TipPanel : MonoBehaviour
{
    public Text tipText;
    bool isShow = false;
    System.Action<int> cb;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// 0 取消 1 确认
    public void Tip(string text, System.Action<int> _cb = null)
    {
        tipText.text = text;
        ShowPanel();
        // This is assigned even when ShowPanel returned early, so a second Tip on an open panel
        // swaps the text and callback without replaying the animation.
        cb = _cb;
    }

    public void HidePanel(int type)
    {
        // The callback fires only after the 0.2 second shrink ends and the panel is inactive;
        // reopening the panel first kills the shrink.
        transform.DOScale(0, 0.2f).OnComplete(() =>
        {
            this.gameObject.SetActive(false);
            if (cb != null)
                cb(type);
        });
        isShow = false;
        // The else pairs with the GameManger null check: outside build index 3, the sound plays
        // when there is no GameManger or when it is not a boss scene.
        if (SceneManager.GetActiveScene().buildIndex != 3)
            if (GameManger._instance != null)
            {
                if (!GameManger._instance.isBossScence)
                {
                    Uimanager._instance.au_anniu.Play();
                }
            }
            else
            {
                Uimanager._instance.au_anniu.Play();
            }
    }

    public void ShowPanel()
    {
        if (isShow)
            return;
        isShow = true;
        transform.DOKill();
        transform.localScale = Vector3.zero;
        transform.DOScale(1, 0.2f);
        Debug.Log(SceneManager.GetActiveScene().buildIndex + "SceneManager.sceneCountInBuildSettings");
        if (SceneManager.GetActiveScene().buildIndex != 3)
        {
            if (GameManger._instance != null && !GameManger._instance.isBossScence)
                Uimanager._instance.au_anniu.Play();
        }
        else
            Uimanager._instance.au_anniu.Play();
    }
}
