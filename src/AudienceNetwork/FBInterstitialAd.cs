/*
 * Interstitial callback delegates: internal forms carry an int unique id, public forms omit it,
 * and error forms add a string.
 */
using UnityEngine;

namespace AudienceNetwork
{
    internal delegate void FBInterstitialAdBridgeExternalCallback(int uniqueId);
    public delegate void FBInterstitialAdBridgeCallback();
    internal delegate void FBInterstitialAdBridgeErrorExternalCallback(int uniqueId, string error);
    public delegate void FBInterstitialAdBridgeErrorCallback(string error);
}
