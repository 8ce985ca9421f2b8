/*
 * Button handlers that toggle the ball between two sizes and two gravity values. Each is gated by
 * the chenge switch and its own inspector flag, and the gravity toggle updates both the BallMove
 * field and the global Physics.gravity.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RigidBodyChenge : MonoBehaviour
{

    [SerializeField]
    bool chenge;
    //ボールの大きさを変える
    [SerializeField]
    bool ballSizeChenge;
    bool ballChenge = false;
    //ボールの仕様加速度を変える
    [SerializeField]
    bool gravityScaleChenge;
    bool gravityChenge = false;
    [SerializeField]
    BallMove ball;
    float gravityScale_A = -9.81f;
    [SerializeField]
    float gravityScale_B = -5;

    void Start()
    {
        // This is an exact float comparison: any starting ball.grabity other than -9.81 counts as
        // already switched, so the first GravityChenge press sets A.
        if (ball.grabity == gravityScale_A)
        {
            gravityChenge = false;
        }
        else
        {
            gravityChenge = true;
        }
    }

    void Update()
    {
    }

    //ボールのスケール変更(ボタン用)
    public void BallSizeChenge()
    {
        if (!ballSizeChenge || !chenge)
        {
            return;
        }

        if (ballChenge)
        {
            // ballChenge true means the ball is currently at scale 1.5, so this press restores
            // scale 1.
            ball.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
        }
        else
        {
            ball.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        }

        ballChenge = !ballChenge;
    }
    //重力変更(ボタン用)
    public void GravityChenge()
    {
        if (!gravityScaleChenge || !chenge)
        {
            return;
        }

        float grabity;

        // Flip between A and B; for example, starting at -9.81, the first press sets -5 and the
        // second returns to -9.81.
        if (gravityChenge)
        {
            grabity = gravityScale_A;
        }
        else
        {
            grabity = gravityScale_B;
        }
        gravityChenge = !gravityChenge;
        ball.grabity = grabity;
        Physics.gravity = (new Vector3(0f, grabity, 0f));
    }

}
