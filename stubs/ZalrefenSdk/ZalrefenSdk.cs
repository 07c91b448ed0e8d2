// Stand-in for the rewarded-ad SDK (ZalrefenSdk): no ad network here. An ad is always ready, and
// showing one finishes at once and hands its reward to adsHandler, as the SDK's completion callback does.
public class ZalrefenSdk
{
    public static ZalrefenSdk Instance { get; } = new ZalrefenSdk();

    public bool isRewAvailable() => true;

    public void showRewPriority() => adsHandler.instance.reward();
}
