namespace JALNEDOR.Ad
{
	/// <summary>
	/// 広告ステータスEnum
	/// </summary>
	public enum AdStatus
	{
		/// <summary>
		/// None is 0, the default value of an unset AdStatus field.
		/// </summary>
		None,
		Loading,
		FailedToLoad,
		Loaded,
		Show,
	}
}
