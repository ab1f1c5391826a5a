/*
 * An alternative follow camera. Each LateUpdate it mirrors its position, rotation and field of
 * view onto secondCamera, then moves only if a target is set. In rotating mode it eases its
 * rotation toward the target's yaw, pitched by x minus PitchAngle, and eases its position to a
 * point distance behind that rotation and targetHeight above the target. Otherwise it keeps its
 * rotation and damps each axis toward the target plus targetX, targetY and targetZ.
 */
using UnityEngine;

public class CamFollow : MonoBehaviour
{
    public static CamFollow _instance;

    Vector3 CameraPos;

    public Camera secondCamera;
    // where the camera is pointed
    public Transform target;

    // the distance in the x-z plane to the target
    public float distance;

    // the height we want the camera to be above the target
    public float targetHeight;
    public float targetX;
    public float targetY;
    public float targetZ;
    public float PitchAngle;
    private float x;
    private float y;
    public float smoothtime = 0.3f;
    public bool isRoationCamera = true;
    /// <summary>
    /// Per-axis SmoothDamp velocity, used only by the non-rotating mode.
    /// </summary>
    private Vector3 velocity = new Vector3(1f, 1f, 1f);
    void Awake()
    {
        _instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        // The pitch is taken once from the starting rotation and never updated, so PitchAngle is
        // applied relative to it.
        x = transform.eulerAngles.x;
        y = transform.eulerAngles.y;
    }
    void LateUpdate()
    {
        // Mirroring happens before the target check, so secondCamera follows even with no target.
        secondCamera.transform.position = transform.position;
        secondCamera.transform.eulerAngles = transform.eulerAngles;
        secondCamera.fieldOfView = GetComponent<Camera>().fieldOfView;

        if (!target)
        {
            return;
        }
        if (isRoationCamera)//控制是老镜头还是新的镜头 true为老镜头 自动修改角度
        {
            y = target.eulerAngles.y;
            Quaternion rotation = Quaternion.Euler(x - PitchAngle, y, 0);

            //得到一个方向
            transform.rotation = Quaternion.Lerp(transform.rotation, rotation, smoothtime * Time.deltaTime);

            //面向的点设置
            Vector3 position = target.position - (rotation * Vector3.forward * distance + new Vector3(0, -targetHeight, 0));
            // The position is eased with the same frame-based factor as the rotation.
            transform.position = Vector3.Lerp(transform.position, position, smoothtime * Time.deltaTime);
        }
        else
        {
            CameraPos = transform.position;//告诉摄像头需要瞄准的位置   deltaTime 慢速显示
            //x控制
            CameraPos.x = Mathf.SmoothDamp(CameraPos.x, target.position.x + targetX, ref velocity.x, smoothtime);
            //y
            CameraPos.y = Mathf.SmoothDamp(CameraPos.y, target.position.y + targetY, ref velocity.y, smoothtime);
            //z
            CameraPos.z = Mathf.SmoothDamp(CameraPos.z, target.position.z + targetZ, ref velocity.z, smoothtime);
            transform.position = CameraPos;
        }
    }
}
