namespace JALNEDOR.Purchase4
{
	/// <summary>
	/// 購入処理
	/// </summary>
	public interface IPurchase
	{
		/// <summary>
		/// レシート検証に失敗した理由
		/// </summary>
		CheckReceiptErrorType ErrorType { get; }
	}
}
