/*
 * Follow camera. Each LateUpdate it copies its position and field of view to secondCamera. While
 * GameManger.Gameiskanguai is set or the player is flying, it also damps toward the target plus
 * the offsets x, y and z. Only DOTween tweens change y, z and the field of view, and each method
 * that starts tweens first calls cameramovedoKill. saveMyCameraParameter stores y, z and the field
 * of view in static fields, and loadMyCameraParameter tweens back to them with a second set of
 * tweeners.
 */
using UnityEngine;
using DG.Tweening;

public class cameracontrol : MonoBehaviour
{
    public static cameracontrol _instance;



    /// <summary>
    /// Scratch vector for the damped position, reused every frame.
    /// </summary>
    Vector3 position;

    // where the camera is pointed
    public GameObject target;
    /// <summary>
    /// Mirrors this camera's position and field of view every frame.
    /// </summary>
    public Camera secondCamera;

    /// <summary>
    /// x stays fixed, while the y and z offsets from the target are animated by the tweens below.
    /// </summary>
    public float x = 0f;

    // the height we want the camera to be above the target
    public float y;
    public float z;
    /// <summary>
    /// Saved values used by loadMyCameraParameter, which zeroes them after starting its tweens.
    /// </summary>
    public static float myY;
    public static float myZ;
    public static float myFieldOfView;


    /// <summary>
    /// Approximate SmoothDamp time. Each branch overwrites it after its first frame: 0.15 in the
    /// normal state and 0.1 while flying. The initial 0.3 therefore applies only to the first
    /// damped frame.
    /// </summary>
    public float smoothtime = 0.3f;

    public Tweener mycameratweenerview;
    public Tweener mycameratweenery;
    public Tweener mycameratweenerz;

    public Tweener mycameratweenerview2;
    public Tweener mycameratweenery2;
    public Tweener mycameratweenerz2;

    public bool isguzhen;
    /// <summary>
    /// Per-axis velocity state for SmoothDamp, shared by both branches so switching modes keeps the
    /// motion continuous.
    /// </summary>
    private Vector3 velocity = new Vector3(1f, 1f, 1f);

    // Start is called before the first frame update
    void Awake()
    {
        // Caps the frame rate for the whole application.
        Application.targetFrameRate = 60;
        _instance = this;
    }

    void Start()
    {
    }

    void LateUpdate()
    {
        // Copied before this frame's damping, so secondCamera holds the position left by the
        // previous LateUpdate.
        secondCamera.transform.position = transform.position;
        secondCamera.fieldOfView = GetComponent<Camera>().fieldOfView;


        // When the player is flying this branch is skipped and the one below runs instead, so at
        // most one damping step happens per frame.
        if (GameManger.Gameiskanguai && !playercontrol._instance.isfly)//设置忍者正常状态没有移动的时候的镜头
        {
            position = transform.position;
            position.x = Mathf.SmoothDamp(position.x, target.transform.position.x + x, ref velocity.x, smoothtime);//.3f  控制平滑移动的速度
            position.y = Mathf.SmoothDamp(position.y, target.transform.position.y + y, ref velocity.y, smoothtime);
            position.z = Mathf.SmoothDamp(position.z, target.transform.position.z + z, ref velocity.z, smoothtime);
            transform.position = position;

            smoothtime = 0.15f;

        }

        if (playercontrol._instance.isfly)
        {
            position = transform.position;
            position.x = Mathf.SmoothDamp(position.x, target.transform.position.x + x, ref velocity.x, smoothtime);//.3f  控制平滑移动的速度
            position.y = Mathf.SmoothDamp(position.y, target.transform.position.y + y, ref velocity.y, smoothtime);
            position.z = Mathf.SmoothDamp(position.z, target.transform.position.z + z, ref velocity.z, smoothtime);
            transform.position = position;
            smoothtime = 0.1f;
        }


    }

    /// <summary>
    /// Tweens back to the default framing over 1 s: field of view 72, y 4.08, z -5.05, and
    /// cameraraodong scaled to 1.
    /// </summary>
    public void ChangerCamera()
    {
        cameramovedoKill();
        mycameratweenerview = GetComponent<Camera>().DOFieldOfView(72, 1);
        mycameratweenery = DOTween.To(() => y, x => y = x, 4.08f, 1f);
        mycameratweenerz = DOTween.To(() => z, x => z = x, -5.05f, 1f);
        GameManger._instance.cameraraodong.transform.DOScale(1, 1);
    }


    /// <summary>
    /// Zooms out in proportion to num_lianji. With num_lianji at 10, the field-of-view tween runs
    /// 100 s and the y and z tweens 35 s, and larger counts shorten them. At 0 it restores the
    /// default framing, and negative counts change nothing.
    /// </summary>
    public void MyCameraMove()
    {
        if (playercontrol._instance.num_lianji > 0)
        {
            cameramovedoKill();
            mycameratweenerview = GetComponent<Camera>().DOFieldOfView(126, 1000 / playercontrol._instance.num_lianji);
            mycameratweenery = DOTween.To(() => y, x => y = x, 2.5f, 350 / playercontrol._instance.num_lianji);
            mycameratweenerz = DOTween.To(() => z, x => z = x, -1.11f, 350 / playercontrol._instance.num_lianji);
            GameManger._instance.cameraraodong.transform.DOScale(3, 1000 / playercontrol._instance.num_lianji);
        }
        else if (playercontrol._instance.num_lianji == 0)
        {
            cameramovedoKill();
            mycameratweenerview = GetComponent<Camera>().DOFieldOfView(72, 1);
            mycameratweenery = DOTween.To(() => y, x => y = x, 4.08f, 1f);
            mycameratweenerz = DOTween.To(() => z, x => z = x, -5.05f, 1f);
            GameManger._instance.cameraraodong.transform.DOScale(1, 1);
        }
    }
    /// <summary>
    /// Flying framing; unlike the other presets it leaves cameraraodong's scale alone.
    /// </summary>
    public void PlayerFlyCamera()
    {
        cameramovedoKill();
        mycameratweenerview = GetComponent<Camera>().DOFieldOfView(69, 1);
        mycameratweenery = DOTween.To(() => y, x => y = x, 4.23f, 1f);
        mycameratweenerz = DOTween.To(() => z, x => z = x, -5.42f, 1f);

    }

    /// <summary>
    /// Kill(false) stops the tweens, the load tweens too, without completing them, so y, z and
    /// the field of view stay wherever they were.
    /// </summary>
    public void cameramovedoKill()
    {
        mycameratweenerview.Kill(false);
        mycameratweenery.Kill(false);
        mycameratweenerz.Kill(false);
        cameramovedoKill2();
    }

    public void cameramovedoKill2()
    {
        mycameratweenerview2.Kill(false);
        mycameratweenery2.Kill(false);
        mycameratweenerz2.Kill(false);
    }



    /// <summary>
    /// Pause and play act only on the first set of tweeners, not on the load tweens.
    /// </summary>
    public void cameramovedoPause()
    {
        mycameratweenerview.Pause();
        mycameratweenery.Pause();
        mycameratweenerz.Pause();
    }

    public void cameramovedoPlay()
    {
        mycameratweenerview.Play();
        mycameratweenery.Play();
        mycameratweenerz.Play();
    }



    public void saveMyCameraParameter()
    {
        myY = y;
        myZ = z;
        myFieldOfView = GetComponent<Camera>().fieldOfView;
        Debug.Log(myY + "myY " + myZ + "myZ");
    }
    /// <summary>
    /// The end values are passed into the tweens when they are created, so zeroing the static
    /// fields afterwards does not change them; calling this twice without saving again tweens
    /// toward 0.
    /// </summary>
    public void loadMyCameraParameter()
    {
        cameramovedoKill();
        mycameratweenerview2 = GetComponent<Camera>().DOFieldOfView(myFieldOfView, 1);
        mycameratweenery2 = DOTween.To(() => y, x => y = x, myY, 1f);
        mycameratweenerz2 = DOTween.To(() => z, x => z = x, myZ, 1f);
        myY = 0;
        myZ = 0;
        myFieldOfView = 0;
        Debug.Log(y + "y " + z + "Z" + playercontrol._instance.isfly + "playercontrol._instance.isfly");
    }


    /// <summary>
    /// Zooms by 10 degrees over 0.1 s, relative to the current field of view. Reversing mid-tween
    /// starts from the partial value: starting from 72, if it is called with false 0.05 s after
    /// true, the zoom stops near 67 and heads to 77.
    /// </summary>
    public void OnZiDanTime(bool istrue)
    {
        if (istrue)
        {
            cameramovedoKill();
            mycameratweenerview = GetComponent<Camera>().DOFieldOfView(GetComponent<Camera>().fieldOfView - 10, 0.1f);
        }
        else
        {
            cameramovedoKill();
            mycameratweenerview = GetComponent<Camera>().DOFieldOfView(GetComponent<Camera>().fieldOfView + 10, 0.1f);
        }
    }

}
