using UnityEngine;

/// <summary> 相机控制器 </summary>
public class CameraManager : MonoBehaviour
{
    /// <summary> 相机组件 </summary>
    private Camera mainCamera;
    /// <summary> 默认的裁剪距离 </summary>
    private int defaultNear = 1;
    /// <summary> ios的剪裁距离 </summary>
    private int iosNear = 10;
    /// <summary> android的剪裁距离 </summary>
    private int androidNear = 5;
    /// <summary> 当前视野大小 </summary>
    private float currentView;
    /// <summary> 目标视野大小 </summary>
    private float targetView;
    /// <summary> 在Update中是否 需要 刷新视野大小 </summary>
    private bool isFreshView;
    /// <summary> 初始化 </summary>
    public void init()
    {
        mainCamera = transform.GetComponent<Camera>();
    }
    /// <summary> 跟随着角色 </summary>
    public void followTheRole(Vector3 target)
    {
        // Only height follows the target, 13 units above it; x and z keep the camera's own values.
        target.x = transform.position.x;
        target.y += 13;
        target.z = transform.position.z;
        transform.position = target;
    }
    /// <summary> 设置目标的视野大小 </summary>
    public void setTargetView(float viewSize)
    {
        targetView = viewSize;
        isFreshView = true;
    }
    /// <summary> 刷新视野大小(Update中调用) </summary>
    public void refreshTheView()
    {
        if (isFreshView)
        {
            currentView = mainCamera.fieldOfView;
            // Closes a fraction deltaTime * 2 of the remaining gap each frame, e.g. about 3% at 60
            // fps, so it eases in and never lands exactly.
            mainCamera.fieldOfView = Mathf.Lerp(currentView, targetView, Time.deltaTime * 2f);
        }
    }
    /// <summary> 返回原来的裁剪距离 </summary>
    public void switchDefaultNear()
    {
        mainCamera.nearClipPlane = defaultNear;
    }
    /// <summary> 启用游戏的裁剪距离 </summary>
    public void switchGameNear()
    {
        // Always uses androidNear, whatever the platform.
        mainCamera.nearClipPlane = androidNear;
    }
}
