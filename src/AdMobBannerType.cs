/// <summary>
/// The banner kinds; the ad plug-in takes them as a number.
/// </summary>
public enum AdMobBannerType
{
	Banner,
	MediumRectangle,
	FullBanner,
	Leaderboard,
	SmartBanner
}
