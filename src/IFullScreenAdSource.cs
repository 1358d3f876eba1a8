/*
 * The interstitial ads and the timing of the commercial break, as FullScreenAdSource serves them.
 */
public interface IFullScreenAdSource
{
	void RequestInterstitial ();

	bool IsInterstitialLoaded ();

	void ShowInterstitial ();

	void ShowCommercialBreakInRightTime ();

	void ResetTime ();
}
