using UnityEngine;

public class CameraRotate : MonoBehaviour
{
    [SerializeField]
    float moveSpeed = 1f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The yaw advances by moveSpeed degrees per second, independent of frame rate. Reading
        // back eulerAngles can wrap, but the yaw keeps increasing.
        transform.rotation = Quaternion.Euler(new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + Time.deltaTime * moveSpeed, transform.eulerAngles.z));
    }
}
