// Stand-in for the ad service (AdsManager): it shows no ads and keeps which ones the game asked to show.
public class AdsManager {
	static readonly AdsManager shared = new AdsManager();
	public bool bannerShown;
	public bool interstitialShown;

	public static AdsManager SharedObject()
	{
		return shared;
	}

	public void ShowBanner()
	{
		bannerShown = true;
	}

	public void HideBanner()
	{
		bannerShown = false;
	}

	public void ShowAdmobInterstitial()
	{
		interstitialShown = true;
	}

	public void HideAdmobInterstitial()
	{
		interstitialShown = false;
	}
}
