/*
 * Static match state that scripts share without needing an instance.
 */
using UnityEngine;

public class EnemyRacket : MonoBehaviour
{
    // プレイヤーが打った後、相手が打つまでtrue
    public static bool PlayerShot;
    // 対戦相手の番号（EnemyAI.aiPara）
    public static int setNumber;
}
