/*
 * Holds the fixed opponent table, weakest first. The current opponent is picked by indexing the
 * table with EnemyRacket.setNumber, a static value that any script can set.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyAI : MonoBehaviour
{
    //対戦相手パラメータ、弱い順
    static public List<AIParameter> aiPara = new List<AIParameter>
    {
        new AIParameter("タナカ", "Tanaka", 100, 4f, 4f, 4.5f, 4f),
        new AIParameter("スズキ", "Suzuki", 80, 5.5f, 5f, 5.5f, 5f),
        new AIParameter("リー", "Lee", 60, 7f, 6.5f, 7f, 6.5f),
        new AIParameter("ミュラー", "Muller", 50, 8.5f, 8f, 8f, 8f),
        new AIParameter("ベルナール", "Bernard", 40, 10f, 9.5f, 9.5f, 9.5f),
        new AIParameter("ペトロフ", "Petrov", 30, 11.5f, 11f, 11f, 11f),
        new AIParameter("シルバ", "Silva", 20, 13f, 12.5f, 12.5f, 12.5f),
        new AIParameter("キム", "Kim", 10, 14.5f, 14.5f, 14f, 14f),
        new AIParameter("ワン", "Wang", 5, 16.5f, 16.5f, 16f, 16f),
        new AIParameter("チャン", "Zhang", 1, 19f, 19f, 18.5f, 18.5f)
    };

    /// <summary>
    /// 今の対戦相手
    /// </summary>
    public AIParameter para
    {
        // setNumber must stay between 0 and 9, because the table has ten entries and any other
        // index throws.
        get { return aiPara[EnemyRacket.setNumber]; }
    }
}
