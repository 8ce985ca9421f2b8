/// <summary>
/// ビルド設定のシーン番号
/// </summary>
public enum SceneList
{
	Title = 0,
	Setting = 1
}
