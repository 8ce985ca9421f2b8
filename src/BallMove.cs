/*
 * Holds each ball's gravity acceleration, which is negative by default.
 */
using UnityEngine;

public class BallMove : MonoBehaviour
{
    // ボールにかかる重力加速度
    public float grabity = -9.81f;
}
