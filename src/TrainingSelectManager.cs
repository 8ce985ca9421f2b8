/*
 * Keeps the chosen menu value in a static field, readable without any instance.
 */
using UnityEngine;

public class TrainingSelectManager : MonoBehaviour
{
    // 選択されたトレーニング、Trainingシーンが読む
    public static TrainingGameController.TrainingMenu menu;
}
