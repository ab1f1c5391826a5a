/*
 * Shows or hides rune buttons by their horizontal position. VCValueChanged walks myfuwen's
 * showfuwen list and, for each button, enables or disables its Image, Button and fuwenbtn
 * components depending on whether its world x lies inside a band derived from the scroll view's
 * position. The first check runs 0.3 s after Start; later checks happen whenever VCValueChanged is
 * called. The item prefab, list and maxCount fields are not read by this code.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class AchieveManage : MonoBehaviour
{
    public static AchieveManage _instance;

    public ScrollRect scroRect;
    public HorizontalLayoutGroup group;
    public GameObject prefab_item;
    public int maxCount = 200;
    private List<GameObject> list;

    // 边界
    private float scroRect_MinX;
    private float scroRect_MaxX;

    private void Awake()
    {
        _instance = this;
     
    }
    // Use this for initialization
    void Start()
    {
   
        Debug.Log("scpos= " + scroRect.transform.position.x);
        Debug.Log("sclopos= " + scroRect.transform.localPosition.x);
        // The band is symmetric around world x 0 rather than around the scroll view; with the
        // scroll view at x 2, buttons between -2.5 and 2.5 are shown.
        scroRect_MaxX = scroRect.transform.position.x + 0.5f;

               StartCoroutine(IEShowInit());
    }

    /// <summary>
    /// 遍历所有item，滚动Scrollview时进行设置
    /// </summary>

    public void VCValueChanged()
    {
        
            // Skips the pass when the rune list is null or empty.
            if (myfuwen._instance.showfuwen != null &&myfuwen._instance.showfuwen.Count>0 )
            {
                myfuwen._instance.showfuwen.ForEach(p =>
                {
                    CheckPos(p.transform);
                });
            }
    }

    /// <summary>
    /// 遍历item的边界检测
    /// </summary>
    /// <param name="item"></param>
    private void CheckPos(Transform item)
    {
        Vector3 v3 = item.position;
        GameObject go = item.gameObject;
        if (v3.x >= -scroRect_MaxX && v3.x <= scroRect_MaxX)
        {
            ShowItem(go);
        }
        else
        {
            HideItem(go);
        }
    }

    /// <summary>
    /// 显示
    /// </summary>
    /// <param name="go"></param>
    private void ShowItem(GameObject go)
    {
        // Only components are toggled; the GameObject stays active and keeps its place.
        go.GetComponent<Image>().enabled = true;
        go.GetComponent<Button>().enabled = true;
        go.GetComponent<fuwenbtn>().enabled = true;
    }
    /// <summary>
    /// 隐藏
    /// </summary>
    /// <param name="go"></param>
    private void HideItem(GameObject go)
    {
        go.GetComponent<Image>().enabled = false;
        go.GetComponent<Button>().enabled = false;
        go.GetComponent<fuwenbtn>().enabled = false;
    }


    System.Collections.IEnumerator IEShowInit()
    {
        yield return new WaitForSeconds(0.3f);
        VCValueChanged();
    }
}
