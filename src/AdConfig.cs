/*
 * Enums with explicit numeric values for banner and native ad networks, AdMob banner sizes and
 * IronSource banner position and size, plus string constants naming keys for interstitial and
 * rewarded ads, their failover forms and an RTB flag.
 */
using System;

public enum AdNetworkTypeBanner
{
    ADMOBBANNER = 28,
    APPLOVINBANNER = 42,
}

public enum NativeAds
{
    ADMOBNATIVEAD = 27,
}

public enum AdmobBannerSize
{
    Banner = 1,
    MediumRectangle = 2,
    IABBanner = 3,
    Leaderboard = 4,
    SmartBanner = 5
}

public enum IronSourceBannerPosition
{
    TOP = 1,
    BOTTOM = 2
}

public enum IronSourceBannerSize
{
    BANNER = 1,
    LARGE_BANNER = 2,
    RECTANGLE_BANNER = 3,
    [Obsolete]
    TABLET_BANNER = 4,
    SMART_BANNER = 5
}

public static class RTBConstants
{
    public const string Interstitial_Hash_Key = "interstitialAd";
    public const string Rewarded_Hash_Key = "RewardedAd";
    public const string Interstitial_Failover_Hash_Key = "interstitialFailover";
           public const string Rewarded_Failover_Hash_Key = "rewardedFailover";
    public const string RTBKey = "isRtb";
}
