/*
 * Defines a six-value menu enum and two static settings, an integer level and a float interval
 * starting at 1.
 */
using UnityEngine;

public class TrainingGameController : MonoBehaviour
{
    // TrainingSelectNodeの並びと同じ
    public enum TrainingMenu
    {
        Rally,
        Break,
        Spin,
        Stamina,
        Control,
        Serve
    }

    // 難易度、0から
    public static int trainingLevel;
    // 次の的が出るまでの秒数
    public static float intervalTime = 1f;
}
