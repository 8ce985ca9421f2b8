/*
 * Holds point costs, indexed first by challenge and then by level 0 to 4.
 */
using UnityEngine;

public class ChallengeSelectManager : MonoBehaviour
{
    // チャレンジごと、レベル（0～4）ごとのポイントコスト
    public static int[][] ChallengeCost = new int[][]
    {
        new int[] { 10, 20, 30, 40, 50 },
        new int[] { 20, 30, 40, 50, 60 },
        new int[] { 30, 40, 50, 60, 80 }
    };
}
