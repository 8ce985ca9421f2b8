namespace JALNEDOR.Purchase4
{
	/// <summary>
	/// 検証エラータイプEnum
	/// </summary>
	public enum CheckReceiptErrorType
	{
		/// <summary>
		/// None is 0, meaning no error and the default.
		/// </summary>
		None,

		/// <summary>
		/// サーバーとの通信失敗
		/// </summary>
		CommunicationError,

		/// <summary>
		/// サーバーにレスポンスが無かった
		/// </summary>
		MarketNotIncluded
	}
}
