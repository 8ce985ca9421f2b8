/*
 * Lists the states and failure kinds of a JSON connection.
 */
namespace JALNEDOR.Json
{
	/// <summary>
	/// 接続ステータスEnum
	/// </summary>
	public enum JsonConnectionStatus
	{
		Connecting,

		Success,
		Failure,
		Error,
		WWWError,

		JsonLack,
		JsonDeserializationFailure,

		TimeOut
	}
}
