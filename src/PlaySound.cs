/*
 * Plays one BGM or SE chosen in the inspector through SoundManager. int.MinValue marks an unset
 * choice, and BGM takes priority when both are set.
 */
using UnityEngine;

/// <summary>
/// 指定した通達のSEBGMを再生するクラス
/// </summary>
public class PlaySound : MonoBehaviour
{
    [SerializeField]
    private bool _onEnable;
    [SerializeField]
    private bool _reset;
    [SerializeField]
    private SoundName.Bgm _bgm = (SoundName.Bgm)int.MinValue;
    [SerializeField]
    private SoundName.Se _se = (SoundName.Se)int.MinValue;

    /// <summary>
    /// Ticking _reset works as a button: OnValidate runs on the change, clears every field and
    /// unticks itself.
    /// </summary>
    void OnValidate()
    {
        if(_reset) {
            _reset = false;
            _bgm = (SoundName.Bgm)int.MinValue;
            _se = (SoundName.Se)int.MinValue;
            _onEnable = false;
        }
    }

    void OnEnable()
    {
        if(_onEnable) {
            Play();
        }
    }

    public void Play()
    {
        if(_bgm != (SoundName.Bgm)int.MinValue) {
            // The enum member's name is the sound name passed to SoundManager.
            SoundManager.PlayBgm(_bgm.ToString());
        }
        else if(_se != (SoundName.Se)int.MinValue) {
            SoundManager.PlaySe(_se.ToString());
        }
    }

    public void Stop()
    {
        if(_bgm != (SoundName.Bgm)int.MinValue) {
            SoundManager.StopBgm();
        }
        else if(_se != (SoundName.Se)int.MinValue) {
            SoundManager.StopSe(_se.ToString());
        }
    }
}
