// Stand-in for the ad network's scene type, named in src/RTBEnum.cs. Ads aren't rebuilt.
public class CAScene
{
}
