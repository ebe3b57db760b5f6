/*
 * Rewarded video callback delegates: internal forms carry an int unique id, public forms omit it,
 * and error forms add a string.
 */
using UnityEngine;

namespace AudienceNetwork
{
    internal delegate void FBRewardedVideoAdBridgeExternalCallback(int uniqueId);
    public delegate void FBRewardedVideoAdBridgeCallback();
    internal delegate void FBRewardedVideoAdBridgeErrorExternalCallback(int uniqueId, string error);
    public delegate void FBRewardedVideoAdBridgeErrorCallback(string error);
}
