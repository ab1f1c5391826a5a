/*
 * Plays an achievement pop-up. The panel scales to 1.2 while the baiguang glow fades in, then the
 * glow fades out. After a 0.6 second pause the panel settles back to scale 1 and fades out with
 * its text and icon, and the object destroys itself 1.3 seconds after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class showachievement : MonoBehaviour
{
    private Tweener tw, tw_baiguang;
    public GameObject baiguang;
    public Text des;
    public Image chenjiutu;

    void Start()
    {
        tw = this.GetComponent<RectTransform>().DOScale(1.2f, 0.15f);
        baiguang.GetComponent<Image>().DOColor(new Color(1f, 1f, 1f, 1f), 0.15f);
        Destroy(gameObject, 1.3f);
    }

    // Update is called once per frame
    void Update()
    {
        // Assigning OnComplete replaces the previous callback, so setting it every frame still
        // makes Ontwcomplete run once, when the scale-up ends.
        tw.OnComplete(Ontwcomplete);
    }

    public void Ontwcomplete()
    {
        baiguang.GetComponent<Image>().DOColor(new Color(1f, 1f, 1f, 0f), 0.3f);
        StartCoroutine(OnTwComplete());
    }

    IEnumerator OnTwComplete()
    {
        yield return new WaitForSeconds(0.6f);
        transform.DOScale(1f, 0.3f);
        // The panel's own color with alpha 0 is the fade target for des and chenjiutu too, so they
        // also take on the panel's RGB as they fade.
        Color fadeColor = transform.GetComponent<Image>().color;
        fadeColor.a = 0f;
        transform.GetComponent<Image>().DOColor(fadeColor, 0.7f);
        des.DOColor(fadeColor, 0.7f);
        chenjiutu.DOColor(fadeColor, 0.7f);
    }
}
