/*
 * Places a spin-check target at one of three preset positions, sets its block back by a
 * level-dependent distance, and hands the shared TrainingCheck to its breakable part.
 */
using UnityEngine;

public class SpinCheckObje : MonoBehaviour {

    int rootNumber;
    int trainingLevel;

    [SerializeField]
    GameObject block;

    [SerializeField]
    SpinBreakObje breakObje;

    [SerializeField]
    float[] breakObjDistance;

    public Vector3[] positions = new Vector3[] {
        new Vector3(0.0f, 1.0f, 1.2f),
        new Vector3(-0.5f, 1.0f, 1.2f),
        new Vector3(0.5f, 1.0f, 1.2f)
    };
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// 配置位位置設定 起動時に呼ぶ
    /// </summary>
    /// <param name="number">ポジションナンバー</param>
    public void SpinObjeSet(int number,TrainingCheck check) {
        rootNumber = number;
        // number must index positions, which holds three entries by default.
        transform.position = positions[rootNumber];
        breakObje.check = check;
        block.transform.localPosition = new Vector3(0.0f, -0.08f, -breakObjDistance[TrainingGameController.trainingLevel]);
    }
}
