/*
 * Ad view size and position enums plus callback delegates: internal ones take an int unique id,
 * public ones take nothing, and each has an error-string form.
 */
using UnityEngine;

namespace AudienceNetwork
{
    public enum AdSize {
        BANNER_HEIGHT_50 = 0,
        BANNER_HEIGHT_90 = 1,
        RECTANGLE_HEIGHT_250 = 2
    }

    public enum AdPosition {
        CUSTOM = 0,
        TOP = 1,
        BOTTOM = 2
    }

    internal delegate void FBAdViewBridgeExternalCallback(int uniqueId);
    public delegate void FBAdViewBridgeCallback();
    internal delegate void FBAdViewBridgeErrorExternalCallback(int uniqueId, string error);
    public delegate void FBAdViewBridgeErrorCallback(string error);
}
