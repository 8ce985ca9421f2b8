/*
 * Declares one callback that receives a bool result and an IncentiveController.
 */
namespace JALNEDOR
{
	/// <summary>
	/// 広告イベントインターフェース
	/// </summary>
	public interface IIncentiveEvent
	{
		void OnJudge(bool judge, IncentiveController incentiveController);
	}
}
