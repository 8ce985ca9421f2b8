/// <summary>
/// シーンロードイベントインターフェース
/// </summary>
public interface ISceneLoadEvent
{
	/// <summary>
	/// ロード直後
	/// </summary>
	void LoadFirst();

	/// <summary>
	/// ロードスタート時
	/// </summary>
	void LoadStart();

	/// <summary>
	/// ロードエフェクト中（アウト）
	/// </summary>
	bool LoadEffectOut();

	/// <summary>
	/// ロードエフェクト中（ロード中）
	/// </summary>
	bool LoadEffectIdle();

	/// <summary>
	/// ロードエフェクト中（イン）
	/// </summary>
	bool LoadEffectIn();

	/// <summary>
	/// ロード終了時
	/// </summary>
	void LoadEnd();
}
