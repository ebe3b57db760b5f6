#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;

public enum Analytics
{
    NoAnalytics = 0,
    Google = 16,
    Flurry = 17,
}
public enum Platform
{
    Google = 41,
    Apple = 42,
    Amazon = 43,
}
public enum CAAnalytics
{
    FireBaseAnalytics = 1,
    GoogleAnalytics = 2,
    FlurryAnalytics = 3,
}
public enum ConsoliAdsShowAdMechanism
{
    RoundRobin = 1,
    Priority = 2,
}
