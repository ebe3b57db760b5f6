/*
 * Scene identifiers, requested ad kinds and request states as enums numbered from 1. The interface
 * is how an ad request reports success with a CAScene or failure for an ad type and scene id, with
 * a flag for whether it happened during initialization.
 */
using UnityEngine;

public enum SceneTypes
{
    MenuPlay = 1,
    MenuExit = 2,
    InappPlay = 3,
    OnPause = 4,
    OnRestart = 5,
    Home = 6,
    Add1 = 7,
    Add2 = 8,
    Add3 = 9,
    Add4 = 10,
    Add5 = 11,
    RewardedVideo = 12,
    WatchVideo = 13,
    MainMenu = 14,
    Gameplay = 15,
    AppExit = 16,
}

public enum RequestedAdType
{
    InterstitialAd = 1,
    RewardedVideoAd = 2,
}

public interface RTBNetworkResponseInterface
{
    void OnRequestSucceedWithScene (RequestedAdType requestedAdType, int sceneID, CAScene scene, bool initializing);
    void OnRequestFailed (RequestedAdType requestedAdType, int sceneID, bool initializing);
}

public enum RequestState
{
    Idle = 1,
    Requested = 2,
    Completed = 3,
    Failed = 4,
}
