/*
 * Base for components that receive ad callbacks; AdLauncher looks up the IAdEvent on its own
 * object and passes on the SDK's sender and arguments.
 */
using UnityEngine;

namespace JALNEDOR.Ad
{
	/// <summary>
	/// 広告イベントを受け取るMonoBehaviourの基底クラス
	/// </summary>
	public abstract class AdEventBase : MonoBehaviour, IAdEvent
	{
		public abstract void OnAdLoaded(params object[] args);
		public abstract void OnAdFailedToLoad(params object[] args);
		public abstract void OnAdOpening(params object[] args);
		public abstract void OnAdClosed(params object[] args);
		public abstract void OnAdLeavingApplication(params object[] args);
		public abstract void OnAdRewarded(params object[] args);
	}
}
