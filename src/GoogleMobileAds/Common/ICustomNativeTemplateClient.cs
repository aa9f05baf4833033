using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // Defined an interface for clients that produce CustomNativeTemplateAds.
    internal interface ICustomNativeTemplateClient
    {
        // Returns the template id assigned to the ad by the Google AdMob server.
        string GetTemplateId();

        // Returns the image asset mapped to the provided key as a byte array.
        byte[] GetImageByteArray(string key);

        // Returns the available custom native template asset names.
        List<string> GetAvailableAssetNames();

        // Returns the string asset mapped to the provided key.
        string GetText(string key);

        // Records a click on the asset mapped to the provided key.
        void PerformClick(string assetName);

        // Records an impression on the provided CustomNativeTemplateAd data.
        void RecordImpression();
    }
}
