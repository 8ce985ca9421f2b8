using GoogleMobileAds.Api;
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// A native ad defined using a custom format, rendered by the publisher.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        // Retrieves the native template id.
        string GetTemplateId();

        // Returns the image by key. If not exists, returns null.
        byte[] GetImageByteArray(string key);

        // Returns the list of available assets.
        List<string> GetAvailableAssetNames();

        // Returns a text asset by key. If not exists, returns null.
        string GetText(string key);

        // Performs a click by asset name.
        void PerformClick(string assetName);

        // Records an impression.
        void RecordImpression();
    }
}
