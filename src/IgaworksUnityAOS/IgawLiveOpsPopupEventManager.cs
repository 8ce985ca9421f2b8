/*
 * Declares the same two-method popup listener interface, with a popup click and a cancel button
 * click, in two separate namespaces.
 */
using UnityEngine;
using IgaworksUnityAOS.IgaworksUnityAOS.IgawLiveOpsPopupEventManager;

namespace IgaworksUnityAOS
{
    interface IgawLiveOpsPopupUnityEventListener
    {
        void onPopupClick();
        void onCancelPopupBtnClick();
    }
}

namespace IgaworksUnityAOS.IgaworksUnityAOS.IgawLiveOpsPopupEventManager
{
    interface IgawLiveOpsPopupUnityEventListener
    {
        void onPopupClick();
        void onCancelPopupBtnClick();
    }
}
