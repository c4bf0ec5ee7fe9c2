/*
 * Compile-time settings for the game: package names for iOS and Android, a CDN host, an iTunes app
 * ID, per-platform keys for third-party SDKs, a share link, and the ad provider named for each
 * format (rewarded, playable, interstitial, banner).
 */
namespace DradaVia.Utils {

    public static class EmbededCoreConfig {
        public const string IOS_PACKAGE_NAME = "com.example.game";
        public const string CLOUDFRONT_URL = "cdn.example";
        public const string TENJIN_KEY = "YOUR_TENJIN_KEY";
        public const string ITUNES_APP_ID = "YOUR_ITUNES_APP_ID";
        public const string ANDROID_PACKAGE_NAME = "com.example.game";
        public const string SUPERSONIC_APP_KEY_ANDROID = "YOUR_SUPERSONIC_APP_KEY_ANDROID";
        public const string ADS_REWARD_PROVIDER = "IronSource";
        public const string ADS_PLAYABLE_PROVIDER = "";
        public const string SUPERSONIC_APP_KEY_AMAZON = "";
        public const string ADS_INTERSTITIAL_PROVIDER = "IronSource";
        public const string NATIVE_SHARE_LINK = "";
        public const string APPSFLYER_DEV_KEY = "YOUR_APPSFLYER_DEV_KEY";
        public const string ADS_BANNER_PROVIDER = "IronSource";
        public const string SUPERSONIC_APP_KEY_IOS = "YOUR_SUPERSONIC_APP_KEY_IOS";
    }
}
