/*
 * Static state telling which mode and challenge are being played.
 */
using UnityEngine;

public class PlayGameController : MonoBehaviour
{
    // チャレンジモードか
    public static bool GimmickGame;
    // チャレンジの番号、1から
    public static int GimmickNumber = 1;
    // チャレンジのレベル、0～4
    public static int GimmickLevel;
}
