// Stand-in for the game's ad network (ads are not rebuilt here): as with no ad network reached,
// no banner shows and no interstitial is ever loaded, so every game end shows its own dialog.
public class AdsIntegration
{
    public static AdsIntegration Instance { get; } = new AdsIntegration();
    public void HideBanner() { }
    public void LoadInterstitial() { }
    public bool IsInterstitialLoaded() => false;
    public void ShowInterstitial() { }
}
