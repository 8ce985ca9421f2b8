/// <summary>
/// 再生する音の名前、Resources/Sound/以下のファイル名と同じ
/// </summary>
public class SoundName
{
    /// <summary>
    /// The member's name identifies the clip; its number does not.
    /// </summary>
    public enum Bgm
    {
        BGM_Title
    }

    public enum Se
    {
        SE_Break
    }
}
