namespace JALNEDOR.Ad
{
	/// <summary>
	/// 広告イベント
	/// </summary>
	public interface IAdEvent
	{
		/// <summary>
		/// 読み込み成功時に呼ばれる。
		/// </summary>
		void OnAdLoaded(params object[] args);

		/// <summary>
		/// 読み込み失敗時に呼ばれる。
		/// </summary>
		void OnAdFailedToLoad(params object[] args);

		/// <summary>
		/// 広告が開かれた際に呼ばれる。
		/// </summary>
		void OnAdOpening(params object[] args);

		/// <summary>
		/// 広告が閉じられた際に呼ばれる。
		/// </summary>
		void OnAdClosed(params object[] args);

		/// <summary>
		///	広告クリック時に別アプリケーションに切り替わるときに呼ばれる。
		/// </summary>
		void OnAdLeavingApplication(params object[] args);

		/// <summary>
		///	リワード広告報酬取得時
		/// </summary>
		void OnAdRewarded(params object[] args);
	}
}
