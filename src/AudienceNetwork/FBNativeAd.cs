/*
 * Native ad callback delegates in internal id-carrying and public id-free forms with error-string
 * variants, plus a public validation callback taking a bool.
 */
using UnityEngine;

namespace AudienceNetwork
{
    internal delegate void FBNativeAdBridgeExternalCallback(int uniqueId);
    public delegate void FBNativeAdBridgeCallback();
    internal delegate void FBNativeAdBridgeErrorExternalCallback(int uniqueId, string error);
    public delegate void FBNativeAdBridgeErrorCallback(string error);
    public delegate void FBNativeAdHandlerValidationCallback(bool success);
}
