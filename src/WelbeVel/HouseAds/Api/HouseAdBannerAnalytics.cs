/*
 * Sets default analytics event fields for banner house ad clicks.
 */
using UnityEngine;

namespace WelbeVel.HouseAds.Api
{
	public class HouseAdBannerAnalytics: HouseAdAnalyticsBase
	{
		private void Reset()
		{
			_eventCategory = "House Ad - Banner Ad";
			_eventAction = "Click";
		}
	}
}
