/*
 * Animates a floating hit label. On Start it tweens colorA to 0 over 2 s and picks a tilt from the
 * scene and boss flags. It then places the label to one side and drifts it farther out with
 * DOTween, alternating sides through a static field, and destroys it after 2 s.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AtkUi : MonoBehaviour
{
    private Color textColor;
    private float colorA;
    private static int randNum = 0;
    // Start is called before the first frame update
    void Start()
    {

        // 方法种方法是对 colorA进行的操作但是对相应的 DOGetter 有用  也就是让该值的变化过程渐变动画  DOSetter是最终的值  time 是渐变时间
        //所谓渐变意思是初始值转化为 目标值的过程不是一开始就跳转到目标值 而是经过多少时间缓慢的完成这个过程
        DOTween.To(() => colorA, x => colorA = x, 0f, 2f);


        // The default tilt is 40 degrees; boss scenes use -70 for two boss types and 0 for
        // another.
        float eulerAnglesX = 40;
        if (GameManger._instance.isBossScence)
        {
            if (BossManager._instance.isTanNianBoss || BossManager._instance.isWangNianBoss)
            {
                eulerAnglesX = -70;
            }
            else if (BossManager._instance.isZhiNianBoss)
            {
                eulerAnglesX = 0;
            }
        }
        // randNum is shared by every label: after a label goes left it is 1, which forces the next
        // label right. A label goes left only on a coin flip, so two labels never go left in a
        // row.
        if (Random.Range(0, 2) == 0 && randNum == 0)
        {
            randNum = 1;
            transform.eulerAngles = new Vector3(eulerAnglesX, -20, Random.Range(10, 30));
            // The label is first shifted one unit along its own right axis, then tweened a further
            // 1.5 units over 1.5 s.
            transform.position = transform.position - transform.right;
            transform.DOLocalMove(transform.position - transform.right * 1.5f, 1.5f);

        }
        else
        {
            randNum = 0;
            transform.eulerAngles = new Vector3(eulerAnglesX, 20, Random.Range(-10, -30));
            transform.position = transform.position + transform.right;
            transform.DOLocalMove(transform.position + transform.right * 1.5f, 1.5f);
        }

        // Destroyed after 2 s, which matches the length of the fade tween.
        Destroy(this.gameObject, 2);
    }




}
