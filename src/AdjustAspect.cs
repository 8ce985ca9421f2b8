/*
 * Letterboxes or pillarboxes a camera so its viewport keeps a chosen width to height ratio, 9:16
 * by default, centred on the screen. The component reapplies the ratio to its own Camera when
 * enabled and when values change in the Inspector, including in edit mode. The static Adjust
 * overloads do the same for any camera or GameObject.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AdjustAspect : MonoBehaviour
{
    public const float Width = 9f;
    public const float Height = 16f;

    public Camera target;
    Vector2 oldScreenSize;

    public float width = Width;
    public float height = Height;

    void OnEnable()
    {
        Reset();
    }

    void OnValidate()
    {
        Reset();
    }

    void Update()
    {

    }

    public void Reset()
    {
        if (target == null)
        {
            target = gameObject.GetComponent<Camera>();
        }

        Adjust(target, width, height);
    }

    /// <summary>
    /// カメラの描画をwidthとheight比率に合わせる
    /// width : height
    /// </summary>
    /// <param name="camera">カメラ</param>
    /// <param name="width">横にしたいスケール</param>
    /// <param name="height">縦にしたいスケール</param>
    public static void Adjust(Camera camera, float width, float height)
    {
        if (camera == null)
        {
            Debug.Log("cameraが設定されていません。");
            return;
        }

        Vector3 targetRect = Vector3.zero;

        // The z component holds the short side over the long side, so the shape is compared apart
        // from orientation.
        if (width > height)
        {
            targetRect.Set(width, height, height / width);
        }
        else
        {
            targetRect.Set(width, height, width / height);
        }

        Vector3 screenRect = Vector3.zero;

        if (Screen.width > Screen.height)
        {
            screenRect.Set(Screen.width, Screen.height, (float)Screen.height / (float)Screen.width);
        }
        else
        {
            screenRect.Set(Screen.width, Screen.height, (float)Screen.width / (float)Screen.height);
        }

        Vector2 viewRect = Vector2.zero;

        //通常の比率が合わないときの計算
        if (targetRect.z > screenRect.z)
        {
            if (screenRect.x > screenRect.y)
            {
                //横のサイズに合わせて
                viewRect.Set((screenRect.y / targetRect.y) * (targetRect.x / screenRect.x), 1);
            }
            else
            {
                //縦のサイズに合わせて
                viewRect.Set(1, (screenRect.x / targetRect.x) * (targetRect.y / screenRect.y));
            }
        }
        else
        {
            if (targetRect.x > targetRect.y)
            {
                //縦のサイズに合わせて
                viewRect.Set(1, (screenRect.x / targetRect.x) * (targetRect.y / screenRect.y));
            }
            else if (targetRect.x < targetRect.y)
            {
                //横のサイズに合わせて
                viewRect.Set((screenRect.y / targetRect.y) * (targetRect.x / screenRect.x), 1);
            }
        }

        // Centres the viewport: for (1, 0.8) the rect is x 0, y 0.1, width 1, height 0.8.
        camera.rect = new Rect((1 - viewRect.x) * 0.5f, (1 - viewRect.y) * 0.5f, viewRect.x, viewRect.y);
    }

    /// <summary>
    /// カメラの描画を9:16に設定
    /// </summary>
    /// <param name="camera">カメラ</param>
    public static void Adjust(Camera camera)
    {
        if (camera == null)
        {
            Debug.Log("cameraが設定されていません。");
            return;
        }

        Adjust(camera, Width, Height);
    }

    /// <summary>
    /// Checks that the object has a Camera, then forwards to the GameObject overload with the 9:16
    /// default.
    /// </summary>
    public static void Adjust(GameObject camera)
    {
        if (camera == null)
        {
            Debug.Log("cameraが設定されていません。");
            return;
        }

        Camera cmr = camera.GetComponent<Camera>();

        if (cmr == null)
        {
            Debug.Log("gameObjectにCameraのComponentが付いていません。");
            return;
        }

        Adjust(camera, Width, Height);
    }

    public static void Adjust(GameObject camera, float width, float height)
    {
        if (camera == null)
        {
            Debug.Log("cameraが設定されていません。");
            return;
        }

        Camera cmr = camera.GetComponent<Camera>();

        if (cmr == null)
        {
            Debug.Log("gameObjectにCameraのComponentが付いていません。");
            return;
        }

        Adjust(cmr, width, height);
    }
}
